//----------------------------------------------
//             MoliTools UI 框架生成器
// 该文件由工具自动生成，请勿直接修改该文件！
//----------------------------------------------
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Framework;
using UnityEngine.UI;
using Moli;
using cfg.Other;


/// <summary>
/// Shows the special gift pack rows of one activity, with a countdown to its end. Open stores the
/// activity data and uid before base.Open runs. OnShow keeps only the recharge config rows tagged
/// "tehuilibao", starts an empty row list, then calls RefreshUI. RefreshUI writes the remaining
/// time from server time and Endtime, and creates or restarts a Timer whose callback redraws the
/// countdown. It then calls RefreshItem, which reuses existing rows or clones the template under
/// the scroll content and binds each to a config row. OnDestroy releases the rows, the data list
/// and the timer.
/// </summary>
public class SpecialGiftPackChildPanel : UIChild //请不要修改父类，若想变更父类，请联系工具作者
    , IUIGeneral  //请不要移除该接口，否则UI中导出的成员会丢失
{
    //生成代码-开始
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/specialgiftpackchildpanel.prefab"; //该UIPanel对应的Prefab资源路径

    /// <summary>
    /// 自动生成的引用收集器
    /// </summary>
    public ReferenceCollector collector;


    /// <summary>
    /// 类型：TextMeshProUGUI
    /// </summary>
    public TextMeshProUGUI m_Txt_ActivityTime;
    /// <summary>
    /// 自定义UI组件
    /// </summary>
    public Com_SpecialGiftPackTemp m_Com_SpecialGiftPackTemp;
    /// <summary>
    /// 类型：ScrollRect
    /// </summary>
    public ScrollRect m_URollv_Infos;

    //生成代码-结束

    //自定义代码-开始
    #region 成员
    /// <summary>
    /// 活动数据
    /// </summary>
    Proto_SC_Activity m_info;
    ///<summary>
    /// UID
    /// </summary>
    string m_Uid;
    /// <summary>
    /// 数据
    /// </summary>
    List<RechargeConfig> m_ListData;
    /// <summary>
    /// 模版列表
    /// </summary>
    List<Com_SpecialGiftPackTemp> m_TempList;
    /// <summary>
    /// 计数器
    /// </summary>
    Timer m_Time;
    #endregion
    //自定义代码-结束

    #region UI窗口生命周期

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
        //生成代码-开始

        this.collector = collector;
		// Slots are read by position, so indices 0 to 2 must match the exported order; a
		// mismatched type gives null through the as cast.
		object[] objs = collector.ReferenceMap;
        m_Txt_ActivityTime = objs[0] as TextMeshProUGUI;
        // The template wrapper is built from the ExportUI in slot 1, and its collector's game
        // object is the source that RefreshItem clones for every row.
        m_Com_SpecialGiftPackTemp = new Com_SpecialGiftPackTemp();
        m_Com_SpecialGiftPackTemp.InitGeneralObjects(objs[1] as ExportUI);
        m_URollv_Infos = objs[2] as ScrollRect;
        
        //生成代码-结束
    }

    public void ClearGeneralObjects()
    {
        //生成代码-开始
        
        collector = null;
        m_Txt_ActivityTime = null;
        // The template's own references are cleared before this panel drops it.
        m_Com_SpecialGiftPackTemp.ClearGeneralObjects();
        m_Com_SpecialGiftPackTemp = null;
        m_URollv_Infos = null;
        
        //生成代码-结束
    }
    #endregion

    //自定义代码-开始

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        // Both values are stored before base.Open runs, because RefreshUI reads m_info.Endtime and
        // RefreshItem passes m_Uid to each row.
        m_info = info;
        m_Uid = uid;
        base.Open(ui, trans);
    }
    protected override void OnShow()
    {
        InitData();
        // The list is created after InitData and before RefreshUI, because RefreshItem iterates
        // it.
        m_TempList = new List<Com_SpecialGiftPackTemp>();
        RefreshUI();
    }

    /// <summary>
    /// 面板销毁
    /// </summary>
    protected override void OnDestroy()
    {
        // Each cloned row clears its references before the list is dropped; the timer uses a
        // null-conditional call because it exists only if time remained at some refresh.
        m_ListData.Clear();
        m_ListData = null;
        foreach(Com_SpecialGiftPackTemp temp in m_TempList){
            temp.ClearGeneralObjects();
        }
        m_TempList.Clear();
        m_TempList = null;
        m_Time?.Destroy();
        m_Time = null;

    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData(){
        m_ListData = new List<RechargeConfig>();
         //取出数据
        foreach (var item in Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().DataList)
        {
            // Only rows whose Tag equals this exact string are kept, in DataList order.
            if(item.Tag == "tehuilibao"){
                m_ListData.Add(item);
            }
        }
    }
    /// <summary>
    /// 刷新显示
    /// </summary>
    public void RefreshUI(){
        int nowTime =TimeManager.GetServerTime();
        // Remaining seconds, e.g. Endtime − now = 90061 gives 1 day, 1 hour, 1 minute, shown as
        // "限时01天01时01分"; leftover seconds are not shown.
        int time = m_info.Endtime - nowTime;
        if(time > 0){
            TimeSpan span = TimeSpan.FromSeconds(time);
            m_Txt_ActivityTime.text = string.Format("限时{0:D2}天{1:D2}时{2:D2}分", span.Days, span.Hours, span.Minutes);
            if(m_Time == null){
                 // The timer is created once with the remaining seconds; later refreshes reuse it
                 // by resetting the loop count with SetLoop and restarting it.
                 m_Time = Timer.Create(OnTimeCall, 1, time);
            }else{
                m_Time.SetLoop(time);
            }
            m_Time.ReStart();
        }else{
            // With zero or negative time, only the text changes and the timer is left as it was.
            m_Txt_ActivityTime.text = "已结束";
        }
        // Rows are refreshed whether or not the activity has ended.
        RefreshItem();
    }

    void OnTimeCall(){
        // CurLoopTimes is read as the remaining seconds; once it reaches 0, the text switches to
        // ended and the timer stops.
        if(m_Time.CurLoopTimes > 0){
            TimeSpan span = TimeSpan.FromSeconds(m_Time.CurLoopTimes);
            m_Txt_ActivityTime.text = string.Format("限时{0:D2}天{1:D2}时{2:D2}分", span.Days, span.Hours, span.Minutes);
        }else{
            m_Txt_ActivityTime.text = "已结束";
            m_Time.Stop();
        }
        
    }
    /// <summary>
    /// 刷新Item
    /// </summary>
    void RefreshItem(){
        // Every row is hidden first, so when the data shrinks, extra rows stay hidden instead of
        // showing stale data.
        foreach(Com_SpecialGiftPackTemp temp in m_TempList){
            temp.collector.gameObject.SetActive(false);
        }
        for(int i = 0; i < m_ListData.Count; i++){
            Com_SpecialGiftPackTemp temp;
            if(m_TempList.Count > i){
                temp = m_TempList[i];
            }else{
                temp = new Com_SpecialGiftPackTemp();
                // A new row is cloned under the scroll content only when the index passes the
                // existing count; the template itself is never added to the list.
                var obj = GameObject.Instantiate(m_Com_SpecialGiftPackTemp.collector.gameObject, m_URollv_Infos.content);
                temp.InitGeneralObjects(obj);
                m_TempList.Add(temp);
            }
            temp.collector.gameObject.SetActive(true);
            temp.SetData(m_ListData[i],m_Uid);
        }
    }

    //自定义代码-结束
}
