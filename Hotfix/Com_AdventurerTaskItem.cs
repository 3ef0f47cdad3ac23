/*
 * Shows one adventure task row: its description, a clamped progress bar, the experience reward and
 * an action button. SetData chooses the button's mode and stores it in state, and OnClickButton
 * acts on that mode. In state 1 it sends a claim request with the task id and uid. In state 2 it
 * jumps to the task's source and then invokes the callback the caller supplied. The click listener
 * is attached once, in InitGeneralObjects, so later SetData calls on the same row do not add more
 * listeners.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using cfg.Active;

public class Com_AdventurerTaskItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/adventurerpanel/com_adventurertaskitem.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Task;
    public Image m_Img_Progress;
    public TextMeshProUGUI m_Txt_Progress;
    public TextMeshProUGUI m_Txt_Exp;
    public CustomButton m_Btn_Go;
    public GameObject m_Obj_Complete;
    private string m_Uid;
    //0 进行中  1完成未领取   2跳转未完成
    private int state = 0;
    private ZLAdventrueTaskConfig m_Config;
    private Action m_JumpCallback;

    private void OnInit()
    {
        m_Btn_Go.onClick.AddListener(OnClickButton);
    }

    private void OnClear()
    {
        state = 0;
        m_Config = null;
        m_JumpCallback = null;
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
        m_Txt_Task = _objs[0] as TextMeshProUGUI;
        m_Img_Progress = _objs[1] as Image;
        m_Txt_Progress = _objs[2] as TextMeshProUGUI;
        m_Txt_Exp = _objs[3] as TextMeshProUGUI;
        m_Btn_Go = _objs[4] as CustomButton;
        m_Obj_Complete = _objs[5] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Task = null;
        m_Img_Progress = null;
        m_Txt_Progress = null;
        m_Txt_Exp = null;
        m_Btn_Go = null;
        m_Obj_Complete = null;
    }

    public void SetData(ZLAdventrueTaskConfig config, int progress, bool geted, string uid, Action action)
    {
        m_Uid = uid;
        m_Config = config;
        m_JumpCallback = action;
        // For costMoney tasks, Condition holds a currency enum value. If that currency's sprite
        // index is known, the text becomes an inline sprite plus the needed amount; otherwise the
        // config description is used.
        if (config.Snum == "costMoney")
        {
            PROTO_CURRENCY type = (PROTO_CURRENCY)(config.Condition);
            string _assetResName = RoleManager.Instance.GetCurrenyResName(type);
            if (ChatManager.Instance.OtherAssetDic.ContainsKey(_assetResName))
            {
                m_Txt_Task.text = string.Format("消耗<sprite={0}>{1}", ChatManager.Instance.OtherAssetDic[_assetResName], config.NeedNum);
            }
            else
            {
                m_Txt_Task.text = config.Desc;
            }
        }
        else
        {
            m_Txt_Task.text = config.Desc;
        }

        // Progress is capped at NeedNum for display only. Example: progress 12 with NeedNum 10
        // shows 10/10 and a full bar, while progress 3 shows 3/10 and a fill of 0.3.
        int _progress = progress > config.NeedNum ? config.NeedNum : progress;
        
        m_Txt_Progress.text = string.Format("{0}/{1}", _progress, config.NeedNum);
        m_Img_Progress.fillAmount = (float)_progress / (float)config.NeedNum;
        m_Txt_Exp.text = string.Format("x{0}", config.Exp);

        if (geted)
        {
            m_Btn_Go.gameObject.SetActive(false);
            m_Obj_Complete.gameObject.SetActive(true);
        }
        else
        {
            m_Btn_Go.gameObject.SetActive(true);
            m_Obj_Complete.gameObject.SetActive(false);
            // This check uses the raw progress, so any value at or above NeedNum makes the reward
            // claimable.
            if (progress >= config.NeedNum)
            {
                state = 1;
                m_Btn_Go.SetNormal();
                m_Btn_Go.Title.color = new Color32(12, 76, 88, 255);
                m_Btn_Go.Title.text = "领 取";
            }
            else
            {
                // With a JumpId of -1 there is no source to jump to, so the button is grayed and
                // labeled as unfinished.
                if (config.JumpId == -1)
                {
                    m_Btn_Go.SetGray();
                    m_Btn_Go.Title.color = new Color32(255, 255, 255, 255);
                    m_Btn_Go.Title.text = "未完成";
                }
                else
                {
                    state = 2;
                    m_Btn_Go.SetNormal();
                    m_Btn_Go.Title.color = new Color32(12, 76, 88, 255);
                    m_Btn_Go.Title.text = "前 往";
                }
            }
        }
    }

    /// <summary>
    /// Any other state value does nothing, and the row's display is not changed here.
    /// </summary>
    private void OnClickButton()
    {
        if (state == 1)
        {
            ActivityManager.Instance.SendAdventurerMsg("领取经验", m_Uid, m_Config.Id, "");
        }
        else if (state == 2)
        {
            ItemManager.Instance.GoToSource(m_Config.JumpId);
            m_JumpCallback?.Invoke();
        }
    }
}
