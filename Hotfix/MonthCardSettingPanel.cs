/*
 * A settings window for month-card automation, filled from a server message (Proto_SC_MonthCard)
 * and replying with a Proto_CS_MonthCard. Open(info) stores the message before showing the panel,
 * and OnShow branches on the message's Type string into one of two modes. In auto-destroy mode it
 * shows two fixed toggles plus one cloned toggle row per config entry. In auto-repair mode it
 * shows a threshold slider stepped by add and cut buttons. Toggle handlers edit m_Info in place,
 * and confirming or closing builds the reply from m_Info or the slider, sends it through
 * ActivityManager and closes.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using cfg;
using cfg.Active;

public class MonthCardSettingPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab asset path handed back by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/monthcardsettingpanel.prefab";
    /*region ReferenceCollector Generate Begin*/

    public ReferenceCollector collector;

    /*generate by scripts begin*/
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public ScrollRect m_Rollv_Consume;
    public Com_TogSetting m_Com_DestoryCard;
    public Com_TogSetting m_Com_DestoryCrystal;
    public GameObject m_Obj_Repair;
    public TextMeshProUGUI m_Txt_Repair;
    public Slider m_Sld_Num;
    public CustomButton m_Btn_Add;
    public CustomButton m_Btn_Cut;
    public CustomButton m_Btn_Confirm;
    public Com_TogSetting m_Com_TogSetting;
    /*generate by scripts end*/
    /*endregion ReferenceCollector Generate End*/
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, no fields are bound and later use of them
        // fails.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Entries are read by position, so indices 0 to 11 must match the prefab's collector
        // order; a mismatch makes the `as` casts yield null without an error.
        var objs = collector.ReferenceMap;
        {
            m_Txt_Title = objs[0] as TextMeshProUGUI;
            m_Btn_CloseEx = objs[1] as CustomButton;
            m_Rollv_Consume = objs[2] as ScrollRect;
            m_Com_DestoryCard = new Com_TogSetting();
            m_Com_DestoryCard.InitGeneralObjects(objs[3] as ExportUI);
            m_Com_DestoryCrystal = new Com_TogSetting();
            m_Com_DestoryCrystal.InitGeneralObjects(objs[4] as ExportUI);
            m_Obj_Repair = objs[5] as GameObject;
            m_Txt_Repair = objs[6] as TextMeshProUGUI;
            m_Sld_Num = objs[7] as Slider;
            m_Btn_Add = objs[8] as CustomButton;
            m_Btn_Cut = objs[9] as CustomButton;
            m_Btn_Confirm = objs[10] as CustomButton;
            // Entry 11 is a template row that RefreshDestory clones once per config entry.
            m_Com_TogSetting = new Com_TogSetting();
            m_Com_TogSetting.InitGeneralObjects(objs[11] as ExportUI);
        }
    }

    /// <summary>
    /// The three sub-components are dereferenced here, so this must only run after
    /// InitGeneralObjects has set them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        {
            m_Txt_Title = null;
            m_Btn_CloseEx = null;
            m_Rollv_Consume = null;
            m_Com_DestoryCard.ClearGeneralObjects();
            m_Com_DestoryCard = null;
            m_Com_DestoryCrystal.ClearGeneralObjects();
            m_Com_DestoryCrystal = null;
            m_Obj_Repair = null;
            m_Txt_Repair = null;
            m_Sld_Num = null;
            m_Btn_Add = null;
            m_Btn_Cut = null;
            m_Btn_Confirm = null;
            m_Com_TogSetting.ClearGeneralObjects();
            m_Com_TogSetting = null;
        }
    }

    /// <summary>
    /// The server message; toggle handlers write into it directly, and the reply is built from it.
    /// </summary>
    private Proto_SC_MonthCard m_Info;
    private string m_Uid;
    /// <summary>
    /// Set to 0 for auto-destroy and 1 for auto-repair in OnShow; OnClickConfirm uses it to choose
    /// which reply to send.
    /// </summary>
    private int m_Type;
    /// <summary>
    /// Cloned rows keyed by config Index; OnDestroy clears them.
    /// </summary>
    private Dictionary<int, Com_TogSetting> m_SettingDict;

    public MonthCardSettingPanel() : base(EUILayer.Window) {
    }

    /// <summary>
    /// m_Info must be set before Open() because OnShow reads it.
    /// </summary>
    public void Open(Proto_SC_MonthCard info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        Open();
    }

    protected override void OnShow()
    {
        // 其他界面UI事件处理
        m_Btn_CloseEx.onClick.AddListener(OnClickConfirm);
        // The close button is wired to the same handler, so closing also sends the settings.
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        if (m_Info.Type == "请求自动销毁")
        {
            m_Type = 0;
            m_Txt_Title.text = "自动销毁设置";
            m_Rollv_Consume.gameObject.SetActive(true);
            m_Obj_Repair.SetActive(false);
            // Rebuilt on each show, so every config row is cloned again.
            m_SettingDict = new Dictionary<int, Com_TogSetting>();
            RefreshDestory();
        }
        else if (m_Info.Type == "请求自动维修")
        {
            m_Type = 1;
            m_Txt_Title.text = "自动修理设置";
            m_Rollv_Consume.gameObject.SetActive(false);
            m_Obj_Repair.SetActive(true);
            // Only the starting value comes from the server; the slider's range comes from the
            // prefab.
            m_Sld_Num.value = m_Info.RepairThreshold;
            m_Txt_Repair.text = string.Format("穿戴装备低于<color=#FFD73E>{0}%</color>耐久时维修", m_Info.RepairThreshold);

            // The add and cut listeners are registered only in repair mode.
            m_Btn_Add.onClick.AddListener(OnClickAdd);
            m_Btn_Cut.onClick.AddListener(OnClickCut);
            m_Sld_Num.onValueChanged.AddListener(OnValueChange);
        }
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        if (m_SettingDict != null)
        {
            foreach (var value in m_SettingDict.Values)
            {
                value.ClearGeneralObjects();
            }
            m_SettingDict.Clear();
            m_SettingDict = null;
        }
    }

    private void RefreshDestory()
    {
        // Initial states are set before the listeners are attached, so these assignments do not
        // write back into m_Info.
        m_Com_DestoryCard.m_UTog_Selected.isOn = m_Info.IsDestroyCard;
        m_Com_DestoryCrystal.m_UTog_Selected.isOn = m_Info.IsDestroyCrystal;

        m_Com_DestoryCard.m_UTog_Selected.onValueChanged.AddListener(OnDestoryCard);
        m_Com_DestoryCrystal.m_UTog_Selected.onValueChanged.AddListener(OnDestoryCrystal);

        foreach (MonthCardAutoDestroyConfig config in Manager<ConfigManager>.Instance.GetTbMonthCardAutoDestroyConfig().DataMap.Values)
        {
            int index = config.Index;
            Com_TogSetting com;
            if (m_SettingDict.ContainsKey(index))
            {
                com = m_SettingDict[index];
            }
            else
            {
                com = new Com_TogSetting();
                // The template's GameObject is cloned under the scroll view's content, and the new
                // row is bound to it.
                GameObject item = Object.Instantiate(m_Com_TogSetting.collector.gameObject, m_Rollv_Consume.content);
                com.InitGeneralObjects(item);
                m_SettingDict.Add(index, com);
                // The lambda captures this iteration's index. Turning a row on adds the index to
                // DestroyIndexMap and turning it off removes it.
                com.m_UTog_Selected.onValueChanged.AddListener((bool ison)=> {
                    if (ison)
                    {
                        m_Info.DestroyIndexMap.Add(index, true);
                    }
                    else
                    {
                        m_Info.DestroyIndexMap.Remove(index);
                    }
                });
            }
            // Syncing without notify keeps the map untouched. It also means an on-event only
            // arrives when the key is absent, which keeps Add from hitting a duplicate.
            com.m_UTog_Selected.SetIsOnWithoutNotify(m_Info.DestroyIndexMap.ContainsKey(index));
            com.m_Txt_Title.text = config.Name;
            com.collector.gameObject.SetActive(true);
        }
    }

    // 按钮相应
    private void OnClickAdd()
    {
        // The value is truncated first: for example 49.7 becomes 49, then 50 if that does not
        // exceed maxValue.
        int index = (int)m_Sld_Num.value;
        if (index + 1 <= m_Sld_Num.maxValue)
        {
            m_Sld_Num.value = index + 1;
        }
    }
    private void OnClickCut()
    {
        // Mirrors OnClickAdd: 49.7 becomes 49, then 48 if that is at or above minValue.
        int index = (int)m_Sld_Num.value;
        if (index - 1 >= m_Sld_Num.minValue)
        {
            m_Sld_Num.value = index - 1;
        }
    }
    private void OnValueChange(float value)
    {
        // Shows the raw slider value as a percentage each time it changes.
        m_Txt_Repair.text = string.Format("穿戴装备低于<color=#FFD73E>{0}%</color>耐久时维修", value);
    }
    private void OnDestoryCard(bool ison)
    {
        m_Info.IsDestroyCard = ison;
    }
    private void OnDestoryCrystal(bool ison)
    {
        m_Info.IsDestroyCrystal = ison;
    }
    private void OnClickConfirm()
    {
        // The reply is built from whichever mode OnShow chose; the panel closes afterwards in
        // every case.
        if (m_Type == 0)
        {
            // 自动销毁协议发送
            Proto_CS_MonthCard msg = new Proto_CS_MonthCard();
            msg.Type = "更新自动销毁";
            msg.IsDestroyCard = m_Info.IsDestroyCard;
            msg.IsDestroyCrystal = m_Info.IsDestroyCrystal;
            // The selected indices are copied into the outgoing message's own map.
            foreach (KeyValuePair<int, bool> value in m_Info.DestroyIndexMap)
            {
                msg.DestroyIndexMap.Add(value.Key, value.Value);
            }
            msg.KUid = m_Uid;
            Manager<ActivityManager>.Instance.SendMonthCardMsg(msg);
        }
        else if (m_Type == 1)
        {
            // 自动修理协议发送
            Proto_CS_MonthCard msg = new Proto_CS_MonthCard();
            msg.Type = "更新自动维修";
            // Truncated to an int, so a value of 37.9 is sent as 37.
            msg.RepairThreshold = (int)m_Sld_Num.value;
            msg.KUid = m_Uid;
            Manager<ActivityManager>.Instance.SendMonthCardMsg(msg);
        }

        Close();
    }
}
