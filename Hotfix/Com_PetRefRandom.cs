/*
 * A coin-paid reroll ("wash") panel for a pet's random base attributes. It shows current and new
 * values side by side, has a Replace button that accepts the pending temp values, and has a toggle
 * that repeats the reroll. OnClickRefinement may first warn when a pending temp value is above
 * every base value, then show a cost confirmation, after which ResetPet sends the request through
 * PetManager and locks the controls. A SetData call with fromPage false is treated as the result
 * of a reroll. OnComplete then either schedules another Refinement through Timer in continuous
 * mode or ends through OnClickCancel, which unlocks the controls and dispatches RESETING false.
 * SetData also works out, from the rate config table, how many rerolls remain until a guaranteed
 * bonus, and it stops continuous mode once a temp value reaches that bonus.
 */
using System;
using DG.Tweening;
using Moli.Common;
using SGF;
using SGF.Network;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SGF.Utils;
using BeetleNetwork;
using cfg.Common;
using cfg.Pet;
public class Com_PetRefRandom : IUIGeneral
{
    //asset路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrefrandom.prefab";

    public ReferenceCollector collector;

    //展示角色UI节点
    public GameObject m_Obj_Show;

    //原属性
    public Com_RefRandomItem m_Com_RefRandomSelf;

    //新属性
    public Com_RefRandomItem m_Com_RefRandomNew;

    //是否连续
    public Toggle m_Tog_Continuous;

    //设置
    public CustomButton m_Btn_Setting;

    //自动锁定组件
    public Com_TipBtn m_Com_TipBtn;

    //替换类型按钮
    public CustomButton m_Btn_Replace;

    //洗档按钮节点
    public GameObject m_Obj_Refinement;

    //洗档按钮
    public CustomButton m_Btn_Refinement;

    //货币组件
    public Com_Money m_Com_Money;

    //取消洗档
    public CustomButton m_Btn_Cancel;

    //推荐
    public Com_PetReRandomTips m_Com_PetReRandomTips;

    /// <summary>
    /// Used both for the money display and for the not-enough-currency tip in Refinement.
    /// </summary>
    private PROTO_CURRENCY moneyType = PROTO_CURRENCY.PROTO_CURRENCY_COINS;

    private string m_Uid;
    public Proto_PetInfo m_Info;

    //增加try计时器
    private int m_TimeId;

    //自动洗档
    private bool m_IsContinuous;
    //洗一次档需求的金币数
    private int cost;

    private int LastRandAttrRateID;


    //====================

    //初始化
    private void OnInit()
    {
        LastRandAttrRateID = 0;
        // Read once at init; the same cost goes to Com_Money, the confirm panel and the currency
        // tip.
        cost = Manager<cfg.ConfigManager>.Instance.GetTbPetResetBaseConfig().ResetBasePointCost;

        //显示提示界面
        m_Btn_Setting.onClick.AddListener(() =>
        {  
            // Only shows the tips popup; that popup hides itself on an outside click in its own
            // OnUpdate.
            m_Com_PetReRandomTips.collector.gameObject.SetActive(true);
        });
        //点击替换
        m_Btn_Replace.onClick.AddListener(OnClickReplace);

        m_Btn_Refinement.onClick.AddListener(OnClickRefinement);
        //取消洗档
        m_Btn_Cancel.onClick.AddListener(OnClickCancel);

        //连续洗档Toggle默认不勾选
        m_Tog_Continuous.isOn = false;

        
    }

    //释放
    private void OnClear()
    {
        m_Uid = "";
        m_Info = null;
        // Kills a pending reroll timer so OnTimeInvoke cannot fire after the data is cleared.
        if (m_TimeId > 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var exportUI = collectorObj.GetComponent<ReferenceCollector>();
        if (exportUI != null)
        {
            InitGeneralObjects(exportUI);
        }
    }

    /// <summary>
    /// ReferenceMap slots 0 to 11 must match the prefab order assigned below; OnInit comes last
    /// because it adds listeners to these buttons.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector; var referenceMap = collector.ReferenceMap;

        m_Obj_Show = referenceMap[0] as GameObject;
        m_Com_RefRandomSelf = new Com_RefRandomItem();
        m_Com_RefRandomSelf.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Com_RefRandomNew = new Com_RefRandomItem();
        m_Com_RefRandomNew.InitGeneralObjects(referenceMap[2] as ExportUI);
        m_Tog_Continuous = referenceMap[3] as Toggle;
        m_Btn_Setting = referenceMap[4] as CustomButton;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(referenceMap[5] as ExportUI);
        m_Btn_Replace = referenceMap[6] as CustomButton;
        m_Obj_Refinement = referenceMap[7] as GameObject;
        m_Btn_Refinement = referenceMap[8] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(referenceMap[9] as ExportUI);
        m_Btn_Cancel = referenceMap[10] as CustomButton;
        m_Com_PetReRandomTips = new Com_PetReRandomTips(); 
        m_Com_PetReRandomTips.InitGeneralObjects(referenceMap[11] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Obj_Show = null;
        m_Com_RefRandomSelf.ClearGeneralObjects();
        m_Com_RefRandomSelf = null;
        m_Com_RefRandomNew.ClearGeneralObjects();
        m_Com_RefRandomNew = null;
        m_Tog_Continuous = null;
        m_Btn_Setting = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_Replace = null;
        m_Obj_Refinement = null;
        m_Btn_Refinement = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Cancel = null;
        m_Com_PetReRandomTips.ClearGeneralObjects();
        m_Com_PetReRandomTips = null;
    }

    /// <summary>
    /// True while a continuous reroll loop is running; it is set in Refinement and cleared by
    /// OnClickCancel or SetData.
    /// </summary>
    public bool IsAutoWashing
    {
        get
        {
            return m_IsContinuous;
        }
    }

    //取消洗档
    public void OnClickCancel()
    {
        m_IsContinuous = false;
        m_Btn_Refinement.interactable = true;
        m_Btn_Replace.interactable = true;
        m_Tog_Continuous.interactable = true;
        m_Btn_Setting.interactable = true;
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, false);// 告诉refpanel大循环可以结束了
        RefreshBtn();
    }

    //替换
    private void OnClickReplace()
    {
        // Uses its own label and all five values set to 0, sent with the pet's index from m_Info.
        Manager<PetManager>.Instance.SendResetBaseAttr("替换洗档", m_Info.Index, m_Uid, 0, 0, 0, 0, 0);
    }

    /// <summary>
    /// While continuous, only Cancel is visible. Otherwise Replace shows only if some temp value is
    /// above 0 (for example, temps 0,0,3,0,0 show it), and the refine node is always visible.
    /// </summary>
    private void RefreshBtn()
    {
        if (m_IsContinuous)
        {
            m_Btn_Cancel.gameObject.SetActive(true);
            this.m_Obj_Refinement.SetActive(false);
            this.m_Btn_Replace.gameObject.SetActive(false);
        }
        else
        {
            var info = m_Info.ResetBaseInfo;
            bool isReplace = info.Vitaltemp > 0 || info.Strtemp > 0 || info.Tghtemp > 0 || info.Quicktemp > 0 || info.Magictemp > 0;

            m_Btn_Cancel.gameObject.SetActive(false);
            this.m_Btn_Replace.gameObject.SetActive(isReplace);
            this.m_Obj_Refinement.SetActive(true);
        }
    }

    /// <summary>
    /// Compares the largest base value with the largest temp value. Only when the temp max is
    /// higher (for example base max 8, temp max 9) can a warning box appear before
    /// OnClickRefinementT runs. The "DontShowToday" preference, stored per uid as the string
    /// "true", skips the box unless a saved date exists that is not today.
    /// </summary>
    private void OnClickRefinement()
    {
        var info = m_Info.ResetBaseInfo;
        int maxBaseValue = info.Vitalbase > info.Strbase ? info.Vitalbase : info.Strbase;
        maxBaseValue = (maxBaseValue > info.Tghbase ? maxBaseValue : info.Tghbase);
        maxBaseValue = (maxBaseValue > info.Quickbase ? maxBaseValue : info.Quickbase);
        maxBaseValue = (maxBaseValue > info.Magicbase ? maxBaseValue : info.Magicbase);
        int maxTempValue = info.Vitaltemp > info.Strtemp ? info.Vitaltemp : info.Strtemp;

        maxTempValue = (maxTempValue > info.Tghtemp ? maxTempValue : info.Tghtemp);
        maxTempValue = (maxTempValue > info.Quicktemp ? maxTempValue : info.Quicktemp);
        maxTempValue = (maxTempValue > info.Magictemp ? maxTempValue : info.Magictemp);
        var str = Manager<cfg.ConfigManager>.Instance.GetTbCommonConfig().PetRandomTipsText;
        if (maxTempValue > maxBaseValue)
        {
            if (PlayerPrefs.GetString("DontShowToday_Random_" + m_Uid, "false") == "true")
            {
                //需要判断时差
                if (PlayerPrefs.HasKey("ShowNoticeTime_Random_" + m_Uid))
                {
                    // DateTime.Today carries a midnight time, so equality holds only when the
                    // saved string parses to that same midnight date.
                    DateTime nowtime = DateTime.Today;

                    string ShowNoticeTime500 = PlayerPrefs.GetString("ShowNoticeTime_Random_" + m_Uid);

                    DateTime returnTime = DateTime.Parse(ShowNoticeTime500);
                    if (returnTime != nowtime)//只比较年月日
                    {
                        UIManager.GetUIPanel<PetMessageBoxPanel>().Open(m_Uid, "Random", str, () =>
                        {
                            OnClickRefinementT();
                        });

                        return;
                    }

                    OnClickRefinementT();
                }
                else
                {
                    OnClickRefinementT();
                }
            }
            else
            {
                UIManager.GetUIPanel<PetMessageBoxPanel>().Open(m_Uid, "Random", str, () =>
                {
                    OnClickRefinementT();
                });
            }
        }
        else
        {
            OnClickRefinementT();
        }
    }

    /// <summary>
    /// The confirmation panel is shown unless PlayerDataHolder.ResetPetTipFlag is set; either way
    /// ResetPet is what finally starts the reroll.
    /// </summary>
    private void OnClickRefinementT()
    {
        var info = m_Info.ResetBaseInfo;
        if (!PlayerDataHolder.ResetPetTipFlag)
        {
            UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_Info, cost, ResetPet, 3);
        }
        else
        {
            ResetPet();
        }

    }

    /// <summary>
    /// If the request was sent, it locks the controls so they cannot change mid-loop and dispatches
    /// RESETING true; a failed send goes straight to OnClickCancel to restore everything.
    /// </summary>
    private void ResetPet()
    {
        // 开始洗档
        var flag = Refinement(true);
        // 洗档可以进行
        if (flag)
        {
            m_Btn_Refinement.interactable = false;
            m_Btn_Replace.interactable = false;
            m_Tog_Continuous.interactable = false;
            m_Btn_Setting.interactable = false;
            RefreshBtn();
            Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, true);// 告诉refpanel大循环可以进行了
        }
        else
        {
            OnClickCancel();
        }
    }

    /// <summary>
    /// 洗档
    /// </summary>
    private bool Refinement(bool flg)
    {
        //请求
        if (m_Com_Money.IsFlag)
        {
            if (m_Tog_Continuous.isOn)
            {
                m_IsContinuous = true;
            }
            else
            {
                m_IsContinuous = false;
            }
            Manager<PetManager>.Instance.SendResetBaseAttr("宠物洗档", m_Info.Index, m_Uid, 0, 0, 0, 0, 0);
           return true;

        }
        else
        {
            if (flg)
            {
                Manager<NotifyManager>.Instance.NotCurrencyTip(moneyType, cost, m_Uid);
            }
            return false;

        }
        
    }

    /// <summary>
    /// 定时器回调
    /// </summary>
    private void OnTimeInvoke()
    {
        // The id is cleared first, so OnClear and OnComplete never kill a timer that has already
        // fired.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (m_IsContinuous)
        {
            //洗档
            if (!Refinement(false))
            {
                OnClickCancel();
            }
        }
        else
        {
            OnClickCancel();
        }
    }

    /// <summary>
    /// 洗档后调用
    /// </summary>
    private void OnComplete()
    {
        if (m_IsContinuous)
        {
            var info = m_Info.ResetBaseInfo;
            if (m_Com_Money.IsFlag)
            {
                if (m_TimeId != 0)
                {
                    Timer.KillInvoke(m_TimeId);
                }
                // Any earlier timer is killed first, so at most one reroll is ever pending.
                m_TimeId = Timer.AddTimeInvoke(1, OnTimeInvoke);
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

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(string uid, Proto_PetInfo info, bool fromPage)
    {
        this.m_Uid = uid;
        this.m_Info = info;
        this.m_Com_Money.SetData(m_Uid, moneyType, cost, true, "#77C200", "#FF7E56");
        string reName = string.Format("该宠物已洗练<color=#EDD569>{0}</color>次随机档", m_Info.RefRandomCount);
        int PetCleanCount = 0;
        int addValue = 0;

        var data = Manager<cfg.ConfigManager>.Instance.GetTbPetRandAttrRateConfig().DataList;
        for (int i = 0; i < data.Count; i++)
        {
            if (m_Info.RefRandomCount < data[i].BdCnt)
            {
                PetCleanCount = data[i].BdCnt - m_Info.RefRandomCount;
                addValue = data[i].Id;
            }
            else if(i + 1 < data.Count)
            {
                int CalCount = Mathf.FloorToInt((float)(data[i + 1].BdCnt - data[i].BdCnt) / data[i].JgCnt);
                int BdCnt = data[i].BdCnt;
                for (int j = 0; j < CalCount; j++)
                {
                    if (BdCnt > m_Info.RefRandomCount)
                        break;
                    BdCnt += data[i].JgCnt;
                }
                PetCleanCount = BdCnt - m_Info.RefRandomCount;
                addValue = data[i].Id;
            }
            else
            {
                int i1 = data[i].BdCnt;
                while (i1 < m_Info.RefRandomCount)
                {
                    i1 = i1 + data[i].JgCnt;
                }

                PetCleanCount = i1 - m_Info.RefRandomCount;

                addValue = data[i].Id;
            }
            if (PetCleanCount > 0)
            {
                break;
            }
        }

        string newName = string.Format("洗练<color=#EDD569>{0}</color>次后必得单项<color=#EDD569>{1}</color>点加成", PetCleanCount, addValue);

        // Without ResetBaseInfo nothing below runs, including OnComplete, so a continuous loop is
        // neither continued nor cancelled here.
        if (info.ResetBaseInfo != null)
        {
            m_Com_RefRandomSelf.SetData(info, true, reName);
            m_Com_RefRandomNew.SetData(info, false, newName);
            m_Com_PetReRandomTips.SetData(uid, info.ResetBaseInfo, info.Index);
            RefreshBtn();
            var _newinfo = info.ResetBaseInfo;
            // Once any temp value reaches the bonus (for example addValue 3 and Tghtemp 3),
            // continuous mode is switched off, so the OnComplete below cancels instead of
            // scheduling another reroll.
            if(_newinfo.Vitaltemp >= addValue || _newinfo.Strtemp >= addValue || _newinfo.Tghtemp >= addValue || _newinfo.Quicktemp >= addValue || _newinfo.Magictemp >= addValue)
            {
                m_IsContinuous = false;
            }
            // fromPage true marks a plain display refresh, which must not advance or end the
            // reroll loop.
            if (!fromPage)
            {
                OnComplete();
            }
        }
    }

    public void OnUpdate()
    {
        // Forwards the frame tick so the tips popup can run its outside-click check.
        m_Com_PetReRandomTips.OnUpdate();
    }

}
