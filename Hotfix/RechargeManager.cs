/*
 * Drives the payment flow over the single protocol id LSSPROTO_PAY_LUA, where each request and
 * reply carries a Type string that selects the step. SendS2CGetPlats or SendS2CGetPlatsMagicCore
 * stores RechargeTipData and asks for platform config, and the reply opens RechargeTipPanel.
 * SendC2SRecharge or SendC2SRechargeMagicCore then creates an order. The "创建订单" reply forwards the
 * order number to the web createPayOrder endpoint and shows a loading overlay, which
 * OnRechargeWebCallback closes after showing a QR code or opening a pay URL. Purchase-limit
 * replies are cached per player uid in LimitDic, and CommonList and MigicCoreCommonList lazily
 * filter the recharge config table.
 */
using cfg;
using cfg.Other;
using Hotfix.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RechargeManager : Manager<RechargeManager>
{
    public Hotfix.Core.MEvent<object> OnEvent;
    private List<RechargeConfig> commonList;

    public List<RechargeConfig> CommonList
    {
        get
        {
            // Built on the first access by scanning the config table; every later call returns the
            // same cached list without reading the table again.
            if (commonList == null)
            {
                commonList = new List<RechargeConfig>();
                List<RechargeConfig> tbItemRechargeConfigs = ConfigManager.Instance.GetTbRechargeConfig().DataList;
                for (int i = 0; i < tbItemRechargeConfigs.Count; i++)
                {
                    // Keeps only rows tagged "common" with Type 0, while MigicCoreCommonList takes
                    // the Type 1 rows of the same tag.
                    if (tbItemRechargeConfigs[i].Tag == "common" && tbItemRechargeConfigs[i].Type == 0)
                    {
                        commonList.Add(tbItemRechargeConfigs[i]);
                    }
                }
            }
            return commonList;
        }
    }

    public List<RechargeConfig> MigicCoreCommonList
    {
        get
        {
            if (m_migicCoreCommonList == null)
            {
                m_migicCoreCommonList = new List<RechargeConfig>();
                List<RechargeConfig> tbItemRechargeConfigs = ConfigManager.Instance.GetTbRechargeConfig().DataList;
                for (int i = 0; i < tbItemRechargeConfigs.Count; i++)
                {
                    if (tbItemRechargeConfigs[i].Tag == "common" && tbItemRechargeConfigs[i].Type == 1)
                    {
                        m_migicCoreCommonList.Add(tbItemRechargeConfigs[i]);
                    }
                }
            }
            return m_migicCoreCommonList;
        }
    }

    /// <summary>
    /// Assigned by SendS2CGetPlats and SendS2CGetPlatsMagicCore; the "自定配置" reply writes into its
    /// MoneyNum, so one of those calls must come first.
    /// </summary>
    public RechargeTip RechargeTipData;
    //充值记录
    public Dictionary<string, Dictionary<int, Proto_RechargeLimit>> LimitDic;
    private List<RechargeConfig> m_migicCoreCommonList;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<object>.Create();
        LimitDic = new Dictionary<string, Dictionary<int, Proto_RechargeLimit>>();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PAY_LUA, OnRechargeCallBack);
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PAY_LUA);
        // Resetting commonList to null makes the next CommonList access rebuild it from the config
        // table.
        if (commonList != null)
        {
            commonList.Clear();
            commonList = null;
        }
        LimitDic.Clear();
        LimitDic = null;
    }
    protected override void OnDisConnect()
    {
        return;
    }

    private void OnRechargeCallBack(byte[] rData)
    {
        Proto_SC_PayLua msg = NetManager.ReadMsg<Proto_SC_PayLua>(rData);
        switch (msg.Type)
        {
            case "创建订单":
                //调用Web充值接口
                var from = NetManager.Instance.GetWWWFrom("createPayOrder");
                from["data"].Add("orderNo", msg.Orderid);
                NetManager.Instance.SendWeb(OnRechargeWebCallback, true);
                // The loading overlay stays until either a "充值成功" reply or the web callback closes
                // it, or the 5 second timeout text appears.
                LoginManager.Instance.OpenLoading(5.0f,"服务器连接超时");
                break;
            case "充值成功":
                LoginManager.Instance.CloseLoading();
                break;
            case "获取配置":
                RechargeTipPanel tipPanel = UIManager.GetUIPanel<RechargeTipPanel>();
                // The panel is opened only while it is not in the DESTROY state, and CanPlats is
                // copied into a new dictionary before being handed over.
                if (tipPanel.eUIState != EUIState.DESTROY)
                {
                    tipPanel.Open(msg.Id, new Dictionary<string, string>(msg.CanPlats));
                }
                break;
            case "自定配置":
                // Reads RechargeTipData, so a SendS2CGetPlatsMagicCore call must have set it
                // before this reply arrives.
                RechargeTipData.MoneyNum = msg.Min;
                RechargeTipPanel tipPanel2 = UIManager.GetUIPanel<RechargeTipPanel>();
                if (tipPanel2.eUIState != EUIState.DESTROY)
                {
                    tipPanel2.Open(msg.Id, new Dictionary<string, string>(msg.CanPlats));
                }
                break;
            case "限购信息":
                // Duplicate ids inside ListLimit overwrite each other, so for two entries with Id
                // 3 only the later one is kept.
                Dictionary<int, Proto_RechargeLimit> dic = new Dictionary<int, Proto_RechargeLimit>();
                for (int i = 0; i < msg.ListLimit.Count; i++)
                {
                    if (dic.ContainsKey(msg.ListLimit[i].Id))
                    {
                        dic[msg.ListLimit[i].Id] = msg.ListLimit[i];
                    }
                    else
                    {
                        dic.Add(msg.ListLimit[i].Id, msg.ListLimit[i]);
                    }
                }
                // The whole inner dictionary for the uid is replaced, so any limit id absent from
                // the newest message is dropped for that player.
                if (LimitDic.ContainsKey(msg.KUid))
                {
                    LimitDic[msg.KUid] = dic;
                }
                else
                {
                    LimitDic.Add(msg.KUid, dic);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Base64加密
    /// </summary> 
    /// <param name="plainText">需要加密的文本</param>
    public static string EncodeToBase64(string plainText)
    {
        // UTF-8 bytes are Base64 encoded, so "ab" becomes bytes 0x61 0x62 and then "YWI=".
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        return Convert.ToBase64String(bytes);
    }

    private void OnRechargeWebCallback(bool flg, string json)
    {
        // When flg is false the JSON is not parsed, but the loading overlay is still closed at the
        // end.
        if (flg)
        {
            RechargeTipPanel tipPanel = UIManager.GetUIPanel<RechargeTipPanel>();
            Dictionary<string, string> data = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            // A state of "0" shows the server message as a tip, "1" continues to payment, and any
            // other value only closes the loading overlay.
            if (data["state"].Equals("0"))
            {
                //调用MSG提示， Fail
                NotifyManager.Instance.Tip(data["msg"]);
            }
            else if (data["state"].Equals("1"))
            {
                //跳转
                string trade_no = data["trade_no"];
                // Scan and H5 Alipay types share this branch; urltype "qrcode" shows the code with
                // trade_no inside the panel, and any other urltype opens the URL outside the game.
                if (data["type"] == "ALI_SCAN_PAY" || data["type"] == "ALI_H5_PAY")
                {
                    if (data["urltype"] == "qrcode")
                    {
                        tipPanel.ShowPayCode(data["url"], trade_no, "手机截图，用支付宝扫一扫即可完成支付");
                    }
                    else
                    {
                        PlatformBridge.OpenURL(data["url"]);
                        // Close is called only when the panel reports the DESTROY state.
                        if (tipPanel.eUIState == EUIState.DESTROY)
                        {
                            tipPanel.Close();
                        }
                    }
                }
                else if (data["type"] == "WECHAT_SCAN_PAY" || data["type"] == "WECHAT_H5_PAY")
                {
                    if (data["urltype"] == "qrcode")
                    {
                        tipPanel.ShowPayCode(data["url"], trade_no, "手机截图，用微信扫一扫即可完成支付");
                    }
                    else
                    {
                        PlatformBridge.OpenURL(data["url"]);
                        if (tipPanel.eUIState == EUIState.DESTROY)
                        {
                            tipPanel.Close();
                        }
                    }
                }
            }
        }
        // Runs on every path, including a failed request and an unknown state.
        LoginManager.Instance.CloseLoading();
    }

    /// <summary>
    /// 发送充值协议
    /// </summary>
    ///<param name="plat">第三方类型</param>
    public void SendC2SRecharge(string m_Uid, string plat, int selectID)
    {
        Proto_CS_PayLua msg = new Proto_CS_PayLua();
        // The reply carries the same Type, which sends it into the web order step of
        // OnRechargeWebCallback; Mac is always "pc".
        msg.Type = "创建订单";
        msg.Mac = "pc";
        msg.Plat = plat;
        msg.Id = selectID;
        msg.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, msg);
    }

    /// <summary>
    /// 创建自定义充值创建订单
    /// </summary>
    public void SendC2SRechargeMagicCore(string m_Uid, string plat, int rmb)
    {
        Proto_CS_PayLua msg = new Proto_CS_PayLua();
        // A custom order sends the amount in Rmb instead of a config Id.
        msg.Type = "自定订单";
        msg.Mac = "pc";
        msg.Plat = plat;
        msg.Rmb = rmb;
        msg.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, msg);
    }

    /// <summary>
    /// 发送获取第三方平台
    /// </summary>
    public void SendS2CGetPlats(string m_Uid, RechargeTip data)
    {
        // Stored before sending so that reply handling and the custom config step can read it.
        RechargeTipData = data;
        Proto_CS_PayLua msg = new Proto_CS_PayLua();
        msg.Type = "获取配置";
        msg.Id = data.ID;
        msg.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, msg);
    }

    public void SendS2CGetPlatsMagicCore(string m_Uid, RechargeTip data)
    {

        RechargeTipData = data;
        Proto_CS_PayLua msg = new Proto_CS_PayLua();
        // No Id is set here; the panel is opened with whatever Id the reply carries.
        msg.Type = "自定配置";
        msg.KUid = m_Uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PAY_LUA, msg);
    }
}
