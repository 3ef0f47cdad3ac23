/*
 * Shows the rewards for breaking down pet equipment in a confirmation popup and runs an action
 * supplied by the caller on confirm. Open stores the award dictionary and the callback before
 * Open(). OnShow then binds the buttons and builds one reward row per dictionary entry. The
 * background, close and cancel buttons only close the popup; confirm invokes the callback first
 * and then closes.
 */
using UI.ScrollRect;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System;
using TMPro;
using cst;
public class PetEquipResolvePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipresolvepanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Bg;//Btn_Bg
    public TextMeshProUGUI m_Txt_Title;//Txt_Title
    public CustomButton m_Btn_Close;//Btn_Close
    public ScrollRect m_Rollv_ItemLst;//Rollv_ItemLst
    public Com_PetAndItem m_Com_PetAndItem;//Com_PetAndItem
    public CustomButton m_Btn_Cancel;//Btn_Cancel
    public CustomButton m_Btn_Confirm;//Btn_Confirm

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Reads seven ReferenceMap slots by position. Slot 4 becomes a nested Com_PetAndItem, which
    /// also serves as the clone template for the reward rows.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Btn_Bg = referenceMap[0] as Button;//Btn_Bg
        m_Txt_Title = referenceMap[1] as TextMeshProUGUI;//Txt_Title
        m_Btn_Close = referenceMap[2] as CustomButton;//Btn_Close
        m_Rollv_ItemLst = referenceMap[3] as ScrollRect;//Rollv_ItemLst
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(referenceMap[4] as ExportUI);//Com_PetAndItem
        m_Btn_Cancel = referenceMap[5] as CustomButton;//Btn_Cancel
        m_Btn_Confirm = referenceMap[6] as CustomButton;//Btn_Confirm
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;//Btn_Bg
        m_Txt_Title = null;//Txt_Title
        m_Btn_Close = null;//Btn_Close
        m_Rollv_ItemLst = null;//Rollv_ItemLst
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;//Com_PetAndItem
        m_Btn_Cancel = null;//Btn_Cancel
        m_Btn_Confirm = null;//Btn_Confirm
    }

    /// <summary>
    /// Can be null; OnClickConfirm calls it with ?., so confirming with no callback just closes the
    /// popup.
    /// </summary>
    private Action m_ClickCallBack;//确认
    private List<Com_PetAndItem> m_ItemLst;//奖励列表
    private Dictionary<int, DecomposeAwards> m_AwardDic;//分解奖励

    public PetEquipResolvePanel() : base(EUILayer.HUD, EUIRepelType.DontRefreshAndDontClose) { }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="awardLst">分解奖励</param>
    /// <param name="clickCallBack">确认</param>
    public void Open(Dictionary<int, DecomposeAwards> awardLst, Action clickCallBack)
    {
        m_AwardDic = awardLst;
        m_ClickCallBack = clickCallBack;
        Open();
    }

    protected override void OnShow()
    {
        // The reward row pool starts empty on each show.
        m_ItemLst = new List<Com_PetAndItem>();
        InitEvent();
        RefreshAwardShow();
    }

    private void InitEvent()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
    }

    private void RefreshAwardShow()
    {
        foreach (var item in m_ItemLst)
        {
            item.collector.gameObject.SetActive(false);
        }
        int awardIdx = 0;
        // Builds one row per dictionary entry, in enumeration order. Only the Award type, the
        // Award id and the Num of each value are shown; the key is not displayed.
        foreach(var item in m_AwardDic)
        {
            Com_PetAndItem comItem;
            // Rows are reused by position. A new one is cloned under the scroll content only when
            // the pool has fewer rows than entries.
            if (m_ItemLst.Count> awardIdx)
            {
                comItem = m_ItemLst[awardIdx];
            }
            else
            {
                comItem = new Com_PetAndItem();
                var obj = Util.Clone(m_Com_PetAndItem.collector.gameObject, m_Rollv_ItemLst.content);
                comItem.InitGeneralObjects(obj);
                m_ItemLst.Add(comItem);
            }
            comItem.collector.gameObject.SetActive(true);            
            comItem.SetData(item.Value.Award.Type, item.Value.Award.Id, item.Value.Num, Vector2.zero, false, false);
            awardIdx++;
        }
    }

    private void OnClickConfirm()
    {
        // The callback runs before Close, while the popup is still shown.
        m_ClickCallBack?.Invoke();
        Close();
    }

    protected override void OnDestroy()
    {
        // Drops the award data and the callback, so a later Open has to supply new ones.
        m_ItemLst = null;
        m_AwardDic = null;
        m_ClickCallBack = null;
    }
}
