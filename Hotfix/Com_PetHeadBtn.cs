/*
 * Drives one pet entry button built from a prefab. InitGeneralObjects binds the prefab's
 * references by index, builds the nested head widget and hooks the click listeners. SetData then
 * fills the name, the grade label and icon, the health icon, the head, an optional status badge
 * and the mutation button from a PetData. Clicking the head asks PetManager to show that pet, and
 * the mutation button opens the mutation panel. ClearGeneralObjects unhooks the listeners through
 * OnClear before it drops the references, so it must run before the object is reused or discarded.
 */
using GameA.Game;
using UnityEngine;
using UnityEngine.UI;

public class Com_PetHeadBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_petheadbtn.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public Com_PetHead m_Com_PetHead;
    public UnityEngine.UI.Image m_Img_Status;
    public UnityEngine.UI.Image m_Img_Dang;
    public TMPro.TextMeshProUGUI m_Txt_PetAttrStatus;
    public UnityEngine.UI.Image m_Img_Healthy;
    public CustomButton m_Btn_Mutation;
    public CustomToggle Toggle;
    /// <summary>
    /// Set on the first OnInit and reset by OnClear, so the head click listener is added once per
    /// init/clear cycle rather than on every init.
    /// </summary>
    private bool m_FirstFlag = false;
    private PetData m_Info;
    /// <summary>
    /// Keeps the last value given to SetData, even when that entry was hidden because it was null
    /// or unused.
    /// </summary>
    public PetData Info => this.m_Info;
    private void OnClickPet()
    {
        // Passes no extra callbacks and a fixed panel offset, so every head button opens the pet
        // view at the same position.
        Manager<PetManager>.Instance.ShowPet(this.m_Info, new Vector2(-67.54f, 0f), PET_INFO_CLICK_TYPE.NONE, null, null);
    }
    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }
    public void SetData(PetData info, bool isstatus = false, Image dragImage = null)
    {
        // Stored before the visibility check, so Info reports the passed value even for a hidden
        // entry.
        this.m_Info = info;
        // A null entry or one whose useFlag is 0 hides the whole prefab and skips all field
        // updates, so widgets keep whatever they showed before.
        if (info == null || info.useFlag == 0)
        {
            this.collector.gameObject.SetActive(false);
            return;
        }
        this.collector.gameObject.SetActive(true);

        //Name
        if (string.IsNullOrEmpty(info.data.FreeName))
        {
            m_Txt_Name.text = info.data.Name;
        }
        else
        {
            m_Txt_Name.text = info.data.FreeName;
        }

        //档位属性
        int nowValue = Manager<PetManager>.Instance.GetPetNowBaseValue(info.data);
        int totalValue = Manager<PetManager>.Instance.GetPetTotalBaseValue(info.data);
        // Gap between current and total base value; zero or above counts as full, and negative
        // values pick a tier below.
        int cale = nowValue - totalValue;
        if (cale >= 0)
        {
            // The full tier shows a fixed label instead of a number.
            m_Txt_PetAttrStatus.text = $"<color=#eba600>满档</color>"; //金
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png", null, false).SetNativeSize();
        }
        else if (cale >= -5 && cale < 0)
        {
            m_Txt_PetAttrStatus.text = $"<color=#ff59ee>{nowValue - totalValue}档</color>"; //粉
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png", null, false).SetNativeSize();
        }
        else if (cale >= -10 && cale < -5)
        {
            m_Txt_PetAttrStatus.text = $"<color=#27b0ff>{nowValue - totalValue}档</color>"; //蓝
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png", null, false).SetNativeSize();
        }
        else if (cale < -10)
        {
            m_Txt_PetAttrStatus.text = $"<color=#939393>{nowValue - totalValue}档</color>"; //灰
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png", null, false).SetNativeSize();
        }
        //健康
        m_Img_Healthy.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.data.Injury), null, false);

        //头像
        m_Com_PetHead.SetData(info.data, false, dragImage);
        if (isstatus)
        {
            // Only the low four bits select the badge, so 0x12 reads as 2; results 4 to 15 match
            // no case and leave the badge as it was.
            switch (info.data.DepartureBattleStatus & 0xf)
            {
                case 0:
                    this.m_Img_Status.gameObject.SetActive(false);
                    break;
                case 1:
                    this.m_Img_Status.gameObject.SetActive(true);
                    this.m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_dai.png", null, false);
                    break;
                case 2:
                    this.m_Img_Status.gameObject.SetActive(true);
                    this.m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_zhan.png", null, false);
                    break;
                case 3:
                    this.m_Img_Status.gameObject.SetActive(true);
                    this.m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_gen.png", null, false);
                    break;
            }
        }
        else
        {
            this.m_Img_Status.gameObject.SetActive(false);
        }

        // Shown only for a positive Mutation value, so zero or negative hides the button.
        this.m_Btn_Mutation.gameObject.SetActive(info.data.Mutation > 0);
    }
    public void ShowRedPoint(bool state = false)
    {
        // Acts on the head widget's dot image, so it needs InitGeneralObjects to have run first.
        this.m_Com_PetHead.m_Img_RedDot.gameObject.SetActive(state);
    }
    private void OnClickMutationCallback()
    {
        // Opens the panel for the selected player's uid, not for the pet shown in this entry.
        UIManager.GetUIPanel<PetMutationPanel>().Open(PlayerDataHolder.SelectPlayerUid);
    }
    private void OnInit()
    {
        if (!m_FirstFlag)
        {
            m_FirstFlag = true;
            // Only fetched here; this class adds no listener to the toggle, so the caller reads it
            // to wire its own handlers.
            Toggle = this.collector.gameObject.GetComponent<CustomToggle>();
            // The null-conditional skips wiring when the head widget has no button, and OnClear
            // applies the same check when it removes the listener.
            m_Com_PetHead.Button?.onClick.AddListener(OnClickPet);
        }
        // This sits outside the first-time guard, so it runs on every OnInit; OnClear removes it.
        this.m_Btn_Mutation.onClick.AddListener(OnClickMutationCallback);
    }
    private void OnClear()
    {
        m_FirstFlag = false;
        this.m_Btn_Mutation.onClick.RemoveListener(OnClickMutationCallback);
        // Head listener removal mirrors the guarded add in OnInit; resetting m_FirstFlag above
        // lets the next OnInit add it again.
        m_Com_PetHead.Button?.onClick.RemoveListener(OnClickPet);
        Toggle = null;
        this.m_Info = null;
    }

    //Region Basic
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        UnityEngine.GameObject _gameObject = collectorObj;

        // A GameObject without a ReferenceCollector is ignored silently, leaving every field
        // unbound.
        ReferenceCollector rc = _gameObject.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            this.InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;


        // The indexes must match the order of entries in the prefab's collector; an `as` cast on a
        // wrong type yields null, not an exception.
        UnityEngine.Object[] bindData = collector.ReferenceMap;
        this.m_Txt_Name = bindData[0] as TMPro.TextMeshProUGUI;
        this.m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(bindData[1] as ExportUI);
        this.m_Img_Status = bindData[2] as UnityEngine.UI.Image;
        this.m_Img_Dang = bindData[3] as UnityEngine.UI.Image;
        this.m_Txt_PetAttrStatus = bindData[4] as TMPro.TextMeshProUGUI;
        this.m_Img_Healthy = bindData[5] as UnityEngine.UI.Image;
        this.m_Btn_Mutation = bindData[6] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Txt_Name = null;
        // The nested head is cleared before its reference is dropped so it can release its own
        // bindings.
        this.m_Com_PetHead.ClearGeneralObjects();
        this.m_Com_PetHead = null;
        this.m_Img_Status = null;
        this.m_Img_Dang = null;
        this.m_Txt_PetAttrStatus = null;
        this.m_Img_Healthy = null;
        this.m_Btn_Mutation = null;
    }
}
