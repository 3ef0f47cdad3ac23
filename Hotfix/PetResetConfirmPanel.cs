/*
 * Acts as one confirmation box for several pet actions, chosen by an integer type passed to Open
 * with the pet, a cost count, a confirm callback and an optional item id. OnShow wires the
 * buttons, shows the count and, per type, switches between the reset and polishing sections and
 * fills the icon, name line and title. Confirming runs the callback, sets
 * PlayerDataHolder.ResetPetTipFlag when the toggle is on, and closes; cancel and close only close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PetResetConfirmPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petresetconfirmpanel.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_Reset;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Num;
    public GameObject m_Obj_Polishing;
    public Com_PetHead m_Com_PetHead;
    public Toggle m_Tog_Select;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;


    //洗档和补档共用的面板
    Action m_ConfirmCallback;
    Proto_PetInfo m_PetInfo;
    int m_Num;//消耗的数量
    int m_Type;//0表示钻石洗档，1表示道具洗档，2表示补档，3表示洗随机档
    int m_ItemId;

    public string GetResPath() => RESPATH;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Indices 0 to 10 must follow the prefab's collector order. Entry 7 must be a
    /// ReferenceCollector, or the direct cast throws.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_Txt_Title = data[0] as TextMeshProUGUI; 
        m_Btn_Close = data[1] as CustomButton; 
        m_Obj_Reset = data[2] as GameObject;
        m_Txt_Name = data[3] as TextMeshProUGUI; 
        m_Img_Icon = data[4] as Image; 
        m_Txt_Num = data[5] as TextMeshProUGUI; 
        m_Obj_Polishing = data[6] as GameObject; 
        Com_PetHead com_PetHead = new Com_PetHead();
        com_PetHead.InitGeneralObjects((ReferenceCollector)data[7] as ExportUI);
        m_Com_PetHead = com_PetHead;
        m_Tog_Select = data[8] as Toggle; 
        m_Btn_Cancel = data[9] as CustomButton; 
        m_Btn_Confirm = data[10] as CustomButton; 

    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        m_Obj_Reset = null;
        m_Txt_Name = null;
        m_Img_Icon = null;
        m_Txt_Num = null;
        m_Obj_Polishing = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Tog_Select = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;

    }
    public PetResetConfirmPanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary>
    /// type and itemid default to -1. With type -1, or any value outside 0 to 3, OnShow only wires
    /// the buttons and sets the count, leaving the title, icon and sections as the prefab has them.
    /// </summary>
    public void Open(Proto_PetInfo petInfo,int num,Action _callback,int type = -1,int itemid=-1)
    {
        m_ConfirmCallback = _callback;
        m_PetInfo = petInfo;
        m_Num = num;
        m_Type = type;
        m_ItemId = itemid;

		Open();
    }

    protected override void OnShow()
    {
        m_Btn_Confirm.onClick.AddListener(OnSubmit);
        m_Btn_Cancel.onClick.AddListener(OnCancel);
        m_Btn_Close.onClick.AddListener(OnClickClose);
        m_Txt_Num.text = m_Num.ToString();
        if(m_Type == 0)
        {
            m_Obj_Reset.gameObject.SetActive(true);
            m_Obj_Polishing.gameObject.SetActive(false);
            m_Img_Icon.LoadSpriteFromProject(@"assets/res/art/ui/atlastex/commoniconresource/diamond.png");
            m_Txt_Name.text = "是否确定对【<color=#3AE84A>" + m_PetInfo.Name + "</color>】进行洗档";
            m_Txt_Title.text = "确认洗档";
        }
        else if(m_Type == 1)
        {
            m_Obj_Reset.gameObject.SetActive(true);
            m_Obj_Polishing.gameObject.SetActive(false);

            // The icon is looked up from item config by m_ItemId. If no entry exists, for example
            // with the default -1, the image keeps whatever sprite it already had.
            cfg.Item.ItemConfig itemconfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(m_ItemId);
            if(itemconfig != null)
            {
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)itemconfig.Imagenumber);
            }
            m_Txt_Name.text = "是否确定对【<color=#3AE84A>" + m_PetInfo.Name + "</color>】进行洗档";
            m_Txt_Title.text = "确认洗档";
        }
        else if(m_Type == 2)
        {
            // This type hides the reset section and shows the pet head with its level instead;
            // m_Txt_Name is not set in this branch.
            m_Txt_Title.text = "确认补档";
            m_Obj_Reset.gameObject.SetActive(false);
            m_Obj_Polishing.gameObject.SetActive(true);
            m_Com_PetHead.SetData(m_PetInfo);
            m_Com_PetHead.m_Txt_Level.text = m_PetInfo.Level.ToString();
        }
        else if(m_Type == 3)
        {
            m_Txt_Title.text = "确认洗随机档";
            m_Obj_Reset.gameObject.SetActive(true);
            m_Obj_Polishing.gameObject.SetActive(false);
            m_Img_Icon.LoadSpriteFromProject(@"assets/res/art/ui/atlastex/commoniconresource/coin.png");
            m_Txt_Name.text = "是否确定对【<color=#3AE84A>" + m_PetInfo.Name + "</color>】洗随机档位";
        }

    }

    protected override void OnDestroy()

    {
        // Drops the caller's delegate so the destroyed panel no longer holds it.
        m_ConfirmCallback = null;
    }

    void OnClickBack()
    {
        OnClickClose();
    }

    void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// The callback runs before the flag is set, so code inside it still sees the flag's earlier
    /// value. The toggle is read only here, so cancelling or closing ignores it.
    /// </summary>
    private void OnSubmit()
    {
        m_ConfirmCallback?.Invoke();
        if(m_Tog_Select.isOn)
        {
            PlayerDataHolder.ResetPetTipFlag = true;
        }
        Close();
    }

    private void OnCancel()
    {
        Close();
    }
}
