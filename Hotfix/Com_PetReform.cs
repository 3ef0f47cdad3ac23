/*
 * Drives a pet's reform page: it shows the current and pending reform results, charges the
 * configured currency per request, and can repeat reforms automatically until targets set by the
 * player are met. SetData stores the pet, then RefreshPage shows either an empty message or the
 * before and after views, the target editor and the buttons. A reform click may first ask for
 * confirmation, then RefinementReform checks funds and sends the request. PlayAnimation's
 * completion refreshes the data and, in continuous mode, schedules the next request on a
 * 0.25-second timer. OnClickCancel ends the loop and re-enables the locked controls.
 */
using UnityEngine;
using Moli;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

public class Com_PetReform : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petreform.prefab";

    public ReferenceCollector           collector;
    public GameObject                   m_Obj_Show;                         //GameObject
    public Com_RefinementBeforeBg       m_Com_RefinementBeforeBg;           //Com_RefinementBeforeBg
    public GameObject                   m_Obj_ShowT;                        //GameObject
    public Com_RefinementAfterBg        m_Com_RefinementAfterBg;            //Com_RefinementAfterBg
    public GameObject                   m_Obj_Select;                       //GameObject
    public CustomToggle                 m_Tog_Continuous;                   //Toggle
    public TextMeshProUGUI              m_Txt_Continuous;                   //Text
    public CustomButton                 m_Btn_Setting;                      //Button
    public CustomButton                 m_Btn_Replace;                      //Button                                 
    public CustomButton                 m_Btn_Cancel;                       //Button
    public GameObject                   m_Obj_Reform;                       //GameObject
    public CustomButton                 m_Btn_Reform;
    public Com_Money                    m_Com_ReformMoney;
    public CustomButton                 m_Btn_ReformExchange;
    public Com_PetReformTips            m_Com_PetReformTips;
    public Com_Empty                    m_Com_Empty;

    string                              m_Uid;
    public Proto_PetInfo                m_Info;
    public Proto_PetInfo                m_PolishingInfo;

    PetData                             m_PetData;
    int                                 m_TimeId;
    /// <summary>
    /// Taken from the toggle at each successful request; while true, OnComplete keeps chaining
    /// reforms and RefreshReformUI shows only the cancel button.
    /// </summary>
    bool                                m_IsContinuous;
    int                                 m_SelectPolishingIndex;

    List<PetData>                       m_listData;

    int                                 m_Mrege1;
    int                                 m_Mrege2;
    /// <summary>
    /// Selects ReformCostBackup instead of ReformCost for the displayed price and is passed with
    /// each reform request; flipped by the exchange button.
    /// </summary>
    bool                                m_isUseBackup = false;
    /// <summary>
    /// Per-stat targets in the order Vit, Str, Tou, Qui, Mag, and a zero entry means no target for
    /// that stat. The same array is handed to Com_PetReformTips, which writes into it directly.
    /// </summary>
    int[]                               m_ReformAutoValue;

    void OnInit()
    {
        m_Btn_Setting.onClick.AddListener(OnClickSettingCallback);
        m_Btn_Replace.onClick.AddListener(OnClickReplace);
        m_Btn_Reform.onClick.AddListener(OnClcikReformCallback);
        m_Btn_Cancel.onClick.AddListener(OnClickCancel);
        m_Btn_ReformExchange.onClick.AddListener(OnClickReformExchangeCallback);
        m_ReformAutoValue = new int[5];
        m_isUseBackup = false;
    }
    void OnClear()
    {
        m_Uid = "";
        m_Info = null;
        m_PolishingInfo = null;
        // Stops a pending continuous tick so it cannot fire after the page is cleared.
        if (m_TimeId>0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        m_PetData = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Bound by position: indices 0 to 15 must match the prefab's ReferenceCollector order.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Obj_Show = objs[0] as GameObject;                         //GameObject
        m_Com_RefinementBeforeBg = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg.InitGeneralObjects(objs[1] as ExportUI);            //Com_RefinementBeforeBg
        m_Obj_ShowT = objs[2] as GameObject;                        //GameObject
        m_Com_RefinementAfterBg = new Com_RefinementAfterBg();
        m_Com_RefinementAfterBg.InitGeneralObjects(objs[3] as ExportUI);            //Com_RefinementAfterBg
        m_Obj_Select = objs[4] as GameObject;                         //GameObject
        m_Tog_Continuous = objs[5] as CustomToggle;                    //Toggle
        m_Txt_Continuous = objs[6] as TextMeshProUGUI;                    //Text
        m_Btn_Setting = objs[7] as CustomButton;        
        m_Btn_Replace = objs[8] as CustomButton;         //Button
        m_Btn_Cancel = objs[9] as CustomButton;                        //Button
        m_Obj_Reform = objs[10] as GameObject;                        //GameObject
        m_Btn_Reform = objs[11] as CustomButton;
        m_Com_ReformMoney = new Com_Money();
        m_Com_ReformMoney.InitGeneralObjects(objs[12] as ExportUI);
        m_Btn_ReformExchange = objs[13] as CustomButton;
        m_Com_PetReformTips = new Com_PetReformTips();
        m_Com_PetReformTips.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[15] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Obj_Show = null;                          //GameObject
        m_Com_RefinementBeforeBg.ClearGeneralObjects();            //Com_RefinementBeforeBg
        m_Com_RefinementBeforeBg = null;            //Com_RefinementBeforeBg
        m_Obj_ShowT = null;                         //GameObject
        m_Com_RefinementAfterBg.ClearGeneralObjects();            //Com_RefinementAfterBg
        m_Com_RefinementAfterBg = null;            //Com_RefinementAfterBg
        m_Obj_Select = null;                          //GameObject
        m_Tog_Continuous = null;                     //Toggle
        m_Txt_Continuous = null;                     //Text
        m_Btn_Setting = null;         
        m_Btn_Replace = null;          //Button
        m_Btn_Cancel = null;         
        m_Obj_Reform = null;                         //GameObject
        m_Btn_Reform = null;
        m_Com_ReformMoney.ClearGeneralObjects();
        m_Com_ReformMoney = null;
        m_Btn_ReformExchange = null;
        m_Com_PetReformTips.ClearGeneralObjects();
        m_Com_PetReformTips = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    public void OnClickCancel()
    {
        // Ends continuous mode, unlocks the three controls that ResetReformPet disabled, and
        // dispatches PET_REFORM_RESETING false. It is also the stop path for ResetReformPet,
        // OnTimeInvoke and OnComplete.
        m_IsContinuous = false;
        m_Btn_Replace.interactable = true;
        m_Tog_Continuous.interactable = true;
        m_Btn_Setting.interactable = true;
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.PET_REFORM_RESETING, false);
        RefreshReformUI();
    }
    private void OnClickReplace()
    {
        // The replace request always carries false for the backup-cost flag.
        Manager<PetManager>.Instance.SendRrfrom("替换改造", m_Info.Index, m_Uid, false);
    }

    private void RefreshReformUI()
    {
        // During a run only the cancel button stays visible; the reform group and replace button
        // are hidden.
        if(m_IsContinuous)
        {
            m_Btn_Cancel.gameObject.SetActive(true);
            m_Obj_Reform.SetActive(false);
            m_Btn_Replace.gameObject.SetActive(false);
        }
        else
        {
            m_Btn_Cancel.gameObject.SetActive(false);
            // Replace is offered only when ReformBack is above zero.
            m_Btn_Replace.gameObject.SetActive(m_Info.ReformBack > 0);
            m_Obj_Select.gameObject.SetActive(true);
            m_Obj_Reform.SetActive(true);
            m_Com_ReformMoney.collector.gameObject.SetActive(true);
            // Each time a run ends, the button label is restored and the price is reread.
            m_Txt_Continuous.text = "连续改造";
            RefreshReformMoney();
        }
        m_Obj_Show.SetActive(true);
        m_Obj_ShowT.SetActive(true);
        m_Com_Empty.collector.gameObject.SetActive(false);
    }
    private void RefreshReformMoney()
    {
        // A pet with no entry under m_Info.Id leaves the price display untouched; otherwise only
        // the first entry of the chosen cost list is shown.
        Dictionary<int, cfg.Pet.PetResetPriceConfig> dic = Manager<cfg.ConfigManager>.Instance.GetTbPetResetPriceConfig().DataMap;
        if (dic.ContainsKey(m_Info.Id))
        {
            cfg.Award_s award;
            if (m_isUseBackup)
            {
                award = dic[m_Info.Id].ReformCostBackup[0];
                m_Com_ReformMoney.SetData(m_Uid, (PROTO_CURRENCY)award.Id, award.Count, true, "#77C200", "#FF7E56");
            }
            else
            {
                award = dic[m_Info.Id].ReformCost[0];
                m_Com_ReformMoney.SetData(m_Uid, (PROTO_CURRENCY)award.Id, award.Count, true, "#77C200", "#FF7E56");
            }
        }
    }
    private void OnClcikReformCallback()
    {
        // oldMax is the highest current reform stat and newMax the highest pending ReformBack
        // stat. Example: current 3,5,2,1,4 gives 5 and pending 6,1,1,1,1 gives 6, so the
        // confirmation path is taken.
        int oldMax = m_PetData.ReformVit > m_PetData.ReformStr ? m_PetData.ReformVit : m_PetData.ReformStr;
        oldMax = oldMax > m_PetData.ReformTou ? oldMax : m_PetData.ReformTou;
        oldMax = oldMax > m_PetData.ReformQui ? oldMax : m_PetData.ReformQui;
        oldMax = oldMax > m_PetData.ReformMag ? oldMax : m_PetData.ReformMag;

        int newMax = m_PetData.ReformBackVit > m_PetData.ReformBackStr ? m_PetData.ReformBackVit : m_PetData.ReformBackStr;
        newMax = newMax > m_PetData.ReformBackTou ? newMax : m_PetData.ReformBackTou;
        newMax = newMax > m_PetData.ReformBackQui ? newMax : m_PetData.ReformBackQui;
        newMax = newMax > m_PetData.ReformBackMag ? newMax : m_PetData.ReformBackMag;

        string desc = Manager<cfg.ConfigManager>.Instance.GetTbCommonConfig().PetRenovationTipsText;
        // When the pending best does not exceed the current best, the reform goes ahead without a
        // prompt.
        if (newMax > oldMax)
        {
            // The box is skipped only when the "DontShowToday" pref is "true" and either no date
            // is stored or the stored date equals today; a date from another day brings it back.
            if (PlayerPrefs.GetString("DontShowToday_Reform_" + m_Uid, "false") == "true")
            {
                if (PlayerPrefs.HasKey("ShowNoticeTime_Reform_" + m_Uid))
                {
                    if (DateTime.Parse(PlayerPrefs.GetString("ShowNoticeTime_Reform_" + m_Uid)) != DateTime.Today)
                    {
                        // Here the reform continues only through the callback handed to the box.
                        UIManager.GetUIPanel<PetMessageBoxPanel>().Open(m_Uid, "Reform", desc, () => { OnClickReformT(); });
                    }
                    else
                    {
                        OnClickReformT();
                    }
                }
                else
                {
                    OnClickReformT();
                }
            }
            else
            {
                UIManager.GetUIPanel<PetMessageBoxPanel>().Open(m_Uid, "Reform", desc, () => { OnClickReformT(); });
            }           
        }
        else
        {
            OnClickReformT();
        }
    }

    private void OnClickReformT()
    {
        ResetReformPet();
    }

    void ResetReformPet()
    {
        // On success, replace, toggle and setting are locked for the rest of the run, and
        // PET_REFORM_RESETING true is announced.
        if (RefinementReform(true))
        {
            m_Btn_Replace.interactable = false;
            m_Tog_Continuous.interactable = false;
            m_Btn_Setting.interactable = false;
            RefreshReformUI();
            Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.PET_REFORM_RESETING, true);
        }
        else
        {
            // A failed request goes through cancel so the controls and the event match a stopped
            // run.
            OnClickCancel();
        }
    }


    bool RefinementReform(bool flg)
    {
        // When IsFlag is false, a tip is shown and nothing is sent.
        if(m_Com_ReformMoney.IsFlag)
        {
            if(m_Tog_Continuous.isOn)
            {
                m_IsContinuous = true;
            }
            else
            {
                m_IsContinuous = false;
            }
            Manager<PetManager>.Instance.SendRrfrom("宠物改造", m_Info.Index, m_Uid, m_isUseBackup);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("货币不足", false);
            return false;
        }
        return true;
    }

    public void PlayAnimation()
    {
        m_Com_RefinementAfterBg.PlayAnimation(OnComplete,false);
    }
    void OnTimeInvoke()
    {
        // The timer is killed and its id zeroed first, so OnClear and OnComplete never act on a
        // stale id.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if(m_IsContinuous)
        {
            // A run that can no longer pay stops through OnClickCancel.
            if (!RefinementReform(false))
            {
                OnClickCancel();
            }
        }
        else
        {
            OnClickCancel();
        }
    }

    void OnComplete()
    {
        // Rereads m_PetData so the views show the latest values before the stop check.
        SetData(m_Uid,m_PetData);
        if(m_IsContinuous)
        {
            // A stat still needs work while its target is above zero and above its pending value.
            // Example: targets 3,0,0,0,0 keep going at ReformBackVit 2; at 3 every flag is false
            // and the run stops.
            bool vitalFlg = m_ReformAutoValue[0] > 0 && m_ReformAutoValue[0] > m_PetData.ReformBackVit;
            bool strFlg = m_ReformAutoValue[1] > 0 && m_ReformAutoValue[1] > m_PetData.ReformBackStr;
            bool touFlg = m_ReformAutoValue[2] > 0 && m_ReformAutoValue[2] > m_PetData.ReformBackTou;
            bool quiFlg = m_ReformAutoValue[3] > 0 && m_ReformAutoValue[3] > m_PetData.ReformBackQui;
            bool magFlg = m_ReformAutoValue[4] > 0 && m_ReformAutoValue[4] > m_PetData.ReformBackMag;
            // The next tick is scheduled only if some target is unmet and the currency is
            // sufficient.
            if((vitalFlg || strFlg || touFlg || quiFlg || magFlg) && m_Com_ReformMoney.IsFlag)
            {
                // Kills any earlier timer so only one tick is ever pending.
                if (m_TimeId != 0)
                {
                    Timer.KillInvoke(m_TimeId);
                }
                m_TimeId = Timer.AddTimeInvoke(0.25f, OnTimeInvoke);
            }
            else
            {
                OnClickCancel();
            }
        }
        else
        {
            OnClickCancel();
        }
    }

    public void SetData(string uid, PetData info)
    {
        m_Uid = uid;
        m_Info = info.data;
        m_PetData = info;
        m_listData = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        m_Com_RefinementBeforeBg.SetData(info);
        RefreshPage();
    }


    void RefreshPage()
    {
        // A pet with Wild above 1, or with no price config for its Id, gets the empty message
        // instead of the reform view.
        if(m_Info.Wild > 1 || !Manager<cfg.ConfigManager>.Instance.GetTbPetResetPriceConfig().DataMap.ContainsKey(m_Info.Id))
        {
            m_Obj_Show.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Com_Empty.m_Txt_Msg.text = "该宠物无法改造哦！";
        }
        else
        {
            m_Obj_Show.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
            m_Com_RefinementAfterBg.collector.gameObject.SetActive(true);
            m_Com_RefinementAfterBg.SetData(m_Uid, m_PetData, RefinementPageTab.Reform);
            // Passes the shared target array, plus SetAutoReform to receive it back when the
            // editor closes.
            m_Com_PetReformTips.SetData(m_Uid, m_ReformAutoValue, SetAutoReform);
            RefreshReformUI();
        }
    }

    private void OnClickReformExchangeCallback()
    {
        // The next reform request carries the same flag as the price shown.
        m_isUseBackup = !m_isUseBackup;
        RefreshReformMoney();
    }

    public void InitAutoReform(int petIndex)
    {
        // Targets and toggle reset only when no pet is set or the pet index changes, so they
        // survive refreshes of the same pet.
        if (m_Info == null || m_Info.Index != petIndex)
        {
            for (int i = 0; i < m_ReformAutoValue.Length; i++)
            {
                m_ReformAutoValue[i] = 0;
            }
            m_Tog_Continuous.IsOn = false;
        }
    }

    void SetAutoReform(int[] values)
    {
        // Receives the array the editor was given, so edits are already visible here before this
        // runs.
        m_ReformAutoValue = values;
    }

    void OnClickSettingCallback()
    {
        m_Com_PetReformTips.collector.gameObject.SetActive(true);
    }
}
