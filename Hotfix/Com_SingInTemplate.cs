/*
 * Renders one day of a sign-in calendar and lets the player claim it. SetData fills in the day
 * label, reward icon and claimed mark. It shows the claim controls only on the day that the server
 * state points to, and only if that day is not yet claimed. The claim click then sends that day
 * number, with the stored uid and activity id, to ActivityManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using Proto;
using cfg;
using cfg.Activity;

public class Com_SingInTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_singintemplate.prefab";

    #region ExportUI
    /// <summary>
    /// 脚本工具生成的代码
    /// </summary>
    public ReferenceCollector collector = null;

    public TextMeshProUGUI m_Txt_Day = null;
    public Com_Item m_Com_Item = null;
    /// <summary>
    /// 领取按钮
    /// </summary>
    public Image m_Img_State = null;
    public CustomButton m_Btn_Get = null;
    #endregion
    string m_Uid;
    int m_Index;
    int m_ActivityId;
    /// <summary>
    /// Kept so the next SetData can remove exactly this delegate; a new lambda would not match in
    /// RemoveListener.
    /// </summary>
    UnityAction m_ItemClickAction;
    void OnInit()
    {
        m_Btn_Get.onClick.AddListener(OnClikcGetCallback);
    }
    void OnClear()
    {
    }

    #region Override

    public string GetResPath()
    {
        return RESPATH;
    }

    #endregion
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

        var mReferenceMap = collector.ReferenceMap;
        #region ReferenceCollectMode
        m_Txt_Day = mReferenceMap[0] as TextMeshProUGUI;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(mReferenceMap[1] as ExportUI);
        m_Img_State = mReferenceMap[2] as Image;
        m_Btn_Get = mReferenceMap[3] as CustomButton;
        #endregion

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        this.collector = null;

        #region ReferenceCollectMode
        m_Txt_Day = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Img_State = null;
        m_Btn_Get = null;
        #endregion
    }

    public void SetData(Proto_AwardData item,bool isGet,int index,int activityId,string uid,int state)
    {
        m_Uid = uid;
        m_Index = index;
        m_ActivityId = activityId;
        // index is zero-based, so index 0 shows day 1.
        m_Txt_Day.text = $"第{index+1}天";
        // Tp 1 is an item reward and Tp 3 is a currency given by Id and Count; other types set no
        // icon data.
        if (item.Tp==1)
        {
            m_Com_Item.SetData(item.Item, true, false);
        }
        else if (item.Tp == 3)
        {
            m_Com_Item.SetCurrencyData((PROTO_CURRENCY)item.Id, item.Count, true);
        }
        // The check mark reflects isGet directly, whatever the current day is.
        m_Com_Item.m_Obj_GouXuan.SetActive(isGet);
        // Replaces the listener added by the previous SetData; only item rewards open a detail view.
        if (m_ItemClickAction != null)
        {
            m_Com_Item.m_Button.onClick.RemoveListener(m_ItemClickAction);
        }
        m_ItemClickAction = () =>
        {
            if (item.Tp == 1)
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(item.Item.Id, new Vector2(-180, 0));
            }
        };
        m_Com_Item.m_Button.onClick.AddListener(m_ItemClickAction);
        // state is the one-based day that can be claimed now; for example, index 2 with state 3
        // and isGet false shows both the state image and the claim button.
        m_Img_State.gameObject.SetActive(m_Index+1== state&&!isGet);
        m_Btn_Get.gameObject.SetActive(m_Index + 1 == state && !isGet);
    }

    void OnClikcGetCallback()
    {
        // Sends the one-based day number, which matches the state comparison in SetData.
        Manager<ActivityManager>.Instance.SendActivity("每日签到", m_Uid, m_Index + 1, m_ActivityId,"",0);
    }
}
