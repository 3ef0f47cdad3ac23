/*
 * Shows one entry of the stall sales log with its time, description, amount and a claim button.
 * SetData stores the log record, and the button handler set up in OnInit sends a street request
 * naming that record's Id, so SetData must run before a click. The button is enabled and labelled
 * for claiming only while Flg is 0.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_StallSellLog : IUIGeneral {

    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_stallselllog.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Single;
    public CustomButton m_Btn_Get;
    public TextMeshProUGUI m_Txt_BtnName;
    public TextMeshProUGUI m_Txt_time;
    public TextMeshProUGUI m_Txt_describ;
    public Com_Money m_Com_Money;

    /// <summary>
    /// Read by the click handler when the button is pressed, so the request uses whichever record
    /// SetData stored last.
    /// </summary>
    private Proto_LogInfo logInfo;
    void OnInit() {
        m_Btn_Get.onClick.AddListener(() => {
            Proto_CS_Street request = new Proto_CS_Street();
            // Type names the street action, and Id carries the log Id converted to text.
            request.Type = "领取日志";
            request.Id = logInfo.Id.ToString();
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, request);
        });
    }

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {

        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if(_collector != null) {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Img_Single = objs[0] as Image;
        m_Btn_Get = objs[1] as CustomButton;
        m_Txt_BtnName = objs[2] as TextMeshProUGUI;
        m_Txt_time = objs[3] as TextMeshProUGUI;
        m_Txt_describ = objs[4] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[5] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects() {
        this.collector = null;
        m_Img_Single = null;
        m_Btn_Get = null;
        m_Txt_BtnName = null;
        m_Txt_time = null;
        m_Txt_describ = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
    }

    public void SetData(Proto_LogInfo info, bool isDoubleNum) {
        logInfo = info;
        // The single-row background image shows only when isDoubleNum is false.
        this.m_Img_Single.gameObject.SetActive(!isDoubleNum);
        // The time is parsed by TimeFormat from its string form and shown as month-day
        // hour:minute.
        m_Txt_time.text = TimeFormat.GetDateTime(info.Time.ToString()).ToString("MM-dd HH:mm");
        m_Txt_describ.text = info.Buff;
        // The amount is drawn with the main player's id and the record's currency type, with the
        // two colour strings passed through to Com_Money.
        m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, (PROTO_CURRENCY)info.PricType, info.Pric, false, "#77C200", "#FF7E56");
        // Flg 0 means unclaimed, which enables the button with the claim label; any other value
        // disables it and shows the claimed label.
        m_Btn_Get.interactable = info.Flg == 0;
        m_Txt_BtnName.text = info.Flg == 0 ? "领取" : "已领取";
    }



}
