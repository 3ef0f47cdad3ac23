/*
 * Renders one level of the adventure reward track as two rows: free rewards in the first
 * Com_AdventurerItem and paid explorer rewards in the second. SetData takes the claim flags, the
 * player's current level and whether the explorer tier is open. From these it sets the masks,
 * highlights, lock and claim button. The button hands this level to the caller's callback.
 * SetAwardsData fills the slots from the config's PrizeFree and PrizeBuy lists.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using cfg.Active;

public class Com_AdventurerTemp : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/adventurerpanel/com_adventurertemp.prefab";

    public ReferenceCollector collector;
    public Com_AdventurerItem m_Com_AdventurerItem1;
    public Com_AdventurerItem m_Com_AdventurerItem2;
    public CustomButton m_Btn_GetAwards;
    private Action<int> action;
    private ZLAdventruePrizeConfig m_Config;

    private void OnInit()
    {
        m_Btn_GetAwards.onClick.AddListener(OnClick);
    }

    private void OnClear()
    {
        action = null;
        m_Config = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var _objs = collector.ReferenceMap;
        m_Com_AdventurerItem1 = new Com_AdventurerItem();
        m_Com_AdventurerItem1.InitGeneralObjects(_objs[0] as ExportUI);
        m_Com_AdventurerItem2 = new Com_AdventurerItem();
        m_Com_AdventurerItem2.InitGeneralObjects(_objs[1] as ExportUI);
        m_Btn_GetAwards = _objs[2] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_AdventurerItem1.ClearGeneralObjects();
        m_Com_AdventurerItem1 = null;
        m_Com_AdventurerItem2.ClearGeneralObjects();
        m_Com_AdventurerItem2 = null;
        m_Btn_GetAwards = null;
    }

    private void OnClick()
    {
        // Passes only the level of the bound config to the owner's callback.
        action?.Invoke(m_Config.Lv);
    }

    public void SetData(ZLAdventruePrizeConfig config, bool adventrueGeted, bool explorerGeted, int nowLevel, bool explorOpen, Action<int> action)
    {
        this.action = action;
        m_Config = config;
        SetAwardsData(config);
        // Once a row's rewards are claimed, both of its slots are masked, even when the second
        // slot is hidden.
        m_Com_AdventurerItem1.m_Com_PetAndItem1.m_Img_Mask.gameObject.SetActive(adventrueGeted);
        m_Com_AdventurerItem1.m_Com_PetAndItem2.m_Img_Mask.gameObject.SetActive(adventrueGeted);
        m_Com_AdventurerItem2.m_Com_PetAndItem1.m_Img_Mask.gameObject.SetActive(explorerGeted);
        m_Com_AdventurerItem2.m_Com_PetAndItem2.m_Img_Mask.gameObject.SetActive(explorerGeted);

        // A row is highlighted when its level has been reached and it is unclaimed; the explorer
        // row also needs the tier to be open.
        m_Com_AdventurerItem1.m_Obj_Select.gameObject.SetActive(!adventrueGeted && config.Lv <= nowLevel);
        m_Com_AdventurerItem2.m_Obj_Select.gameObject.SetActive(!explorerGeted && explorOpen == true && !(config.Lv > nowLevel));
        // Example: with nowLevel 5, config.Lv 5, the free reward claimed and the explorer tier
        // open and unclaimed, showBtn is true; with the explorer tier closed it is false. Below
        // the level it is always false.
        bool showBtn = nowLevel >= config.Lv && (!adventrueGeted || (explorOpen && !explorerGeted));
        m_Btn_GetAwards.gameObject.SetActive(showBtn);
        // The lock depends only on whether the explorer tier is open, not on the level.
        m_Com_AdventurerItem2.m_Obj_Lock.SetActive(!explorOpen);
    }

    public void SetAwardsData(ZLAdventruePrizeConfig config)
    {
        // Each list needs at least one entry, because index 0 is read directly. Only the first two
        // entries are shown, and the second slot and the line are hidden when a list has just one.
        List<cfg.Award_s> _awards = config.PrizeFree;
        m_Com_AdventurerItem1.m_Txt_AdventurerLevel.text = string.Format("LV.{0}", config.Lv);
        m_Com_AdventurerItem1.m_Com_PetAndItem1.SetData(_awards[0]);
        m_Com_AdventurerItem1.m_Obj_Line.SetActive(_awards.Count > 1);
        m_Com_AdventurerItem1.m_Com_PetAndItem2.collector.gameObject.SetActive(_awards.Count > 1);
        if (_awards.Count > 1)
        {
            m_Com_AdventurerItem1.m_Com_PetAndItem2.SetData(_awards[1]);
        }

        List<cfg.Award_s> _explorerAwards = config.PrizeBuy;
        m_Com_AdventurerItem2.m_Txt_AdventurerLevel.text = string.Format("LV.{0}", config.Lv);
        m_Com_AdventurerItem2.m_Com_PetAndItem1.SetData(_explorerAwards[0]);
        m_Com_AdventurerItem2.m_Obj_Line.SetActive(_explorerAwards.Count > 1);
        m_Com_AdventurerItem2.m_Com_PetAndItem2.collector.gameObject.SetActive(_explorerAwards.Count > 1);
        if (_explorerAwards.Count > 1)
        {
            m_Com_AdventurerItem2.m_Com_PetAndItem2.SetData(_explorerAwards[1]);
        }
    }
}
