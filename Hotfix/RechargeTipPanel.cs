/*
 * Shows a payment confirmation panel for one recharge request and then a QR code for paying it.
 * Open checks the requested id against the recharge manager's pending tip and stores the platform
 * dictionary and the minimum amount. OnShow wires the buttons and the money input, fills the
 * pay-way dropdown and picks a layout from the tip's type. Confirm sends either a fixed-item
 * request or a custom-amount request for the platform chosen in the dropdown. The public
 * ShowPayCode swaps the form for the code view, and saving captures that view to the gallery and
 * closes the panel.
 */
using cfg.Other;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Widgets are bound by position from a ReferenceCollector, not by name, so the prefab's reference
/// order and the indices in InitGeneralObjects must stay in step.
/// </summary>
public class RechargeTipPanel : UIPanel,IUIGeneral
{
   /// <summary>
   /// Prefab path handed out by GetResPath so the panel's asset can be loaded.
   /// </summary>
   public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/rechargetippanel.prefab";

    /// <summary>
    /// Source of every widget reference below; ClearGeneralObjects sets it to null.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public CustomButton m_Btn_CloseEx;
    /// <summary>
    /// 方式
    /// </summary>
    public GameObject m_Obj_Way;
    /// <summary>
    /// Label of the commodity row; each Show method rewrites it for its tip type.
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_CommodityWay;
    /// <summary>
    /// 商品
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_Commodity;
    /// <summary>
    /// Commodity input; every layout method here hides it.
    /// </summary>
    public TMPro.TMP_InputField m_ITxt_Commodity;
    public Image m_Img_Commodity;
    /// <summary>
    /// 价格
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_Money;
    public TMPro.TMP_InputField m_ITxt_Money;
    public Image m_Img_Money;
    /// <summary>
    /// 支付方式
    /// </summary>
    public TMP_CustomDropdown m_Drd_PayWay;
    /// <summary>
    /// 提示
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_Tip;
    /// <summary>
    /// 确定按钮
    /// </summary>
    public CustomButton m_Btn_Confirm;
    /// <summary>
    /// 支付码
    /// </summary>
    public GameObject m_Obj_PayCode;
    /// <summary>
    /// Amount shown in the code view: the custom amount for customMagicCore, otherwise the tip's
    /// MoneyNum.
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_PayMoney;
    public Image m_Img_PayMoney;
    /// <summary>
    /// Receives the order id passed to ShowPayCode.
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_CommodityCode;
    /// <summary>
    /// 二维码图片
    /// </summary>
    public RawImage m_RImg_PayCode;

    /// <summary>
    /// Receives the message passed to ShowPayCode.
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_PayMessage;
    /// <summary>
    /// 保存图片
    /// </summary>
    public CustomButton m_Btn_SaveCode;

    /// <summary>
    /// Tip accepted by Open; its Type selects the layout, and its Uid and ID go into the recharge
    /// request.
    /// </summary>
    private RechargeTip m_Data;
    /// <summary>
    /// Maps platform key to display name; the dropdown shows the names and DropdownValueChanged
    /// maps the selected name back to a key.
    /// </summary>
    private Dictionary<string, string> m_canPlatsDic;
    /// <summary>
    /// Key of the selected platform, sent with every request and used to look up the maximum
    /// amount.
    /// </summary>
    private string m_plat;

    /// <summary>
    /// Amount typed into the money input; only the customMagicCore path reads it when confirming.
    /// </summary>
    private int m_customMoney;
    /// <summary>
    /// Lower bound for a custom amount, taken from the tip's MoneyNum in Open.
    /// </summary>
    private int m_minMoney;
    /// <summary>
    /// Upper bound for a custom amount; OnShow seeds it with the minimum, then DropdownValueChanged
    /// replaces it with the selected platform's configured maximum.
    /// </summary>
    private int m_maxMoney;

    /// <summary>
    /// Config table read in OnShow; it supplies the coin multiplier, the platform order and the
    /// per-platform maximums.
    /// </summary>
    private TbRechargeBaseConfig m_baseConfig;

    #region override

    public string GetResPath() 
    {
        return RESPATH;
    }
    /// <summary>
    /// If the object has no ReferenceCollector, nothing is bound and the fields keep their old
    /// values.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var resRef = collectorObj.GetComponent<ReferenceCollector>();
        if (resRef != null)
        {
            InitGeneralObjects(resRef);
        }
    }
    /// <summary>
    /// Each index must hold the matching widget type, because a mismatch makes the `as` cast yield
    /// null instead of throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_CloseEx = objs[0] as CustomButton;
        m_Obj_Way = objs[1] as GameObject;
        m_Txt_CommodityWay = objs[2] as TMPro.TextMeshProUGUI;
        m_Txt_Commodity = objs[3] as TMPro.TextMeshProUGUI;
        m_ITxt_Commodity = objs[4] as TMPro.TMP_InputField;
        m_Img_Commodity = objs[5] as Image;
        m_Txt_Money = objs[6] as TMPro.TextMeshProUGUI;
        m_ITxt_Money = objs[7] as TMPro.TMP_InputField;
        m_Img_Money = objs[8] as Image;
        m_Drd_PayWay = objs[9] as TMP_CustomDropdown;
        m_Txt_Tip = objs[10] as TMPro.TextMeshProUGUI;
        m_Btn_Confirm = objs[11] as CustomButton;
        m_Obj_PayCode = objs[12] as GameObject;
        m_Txt_PayMoney = objs[13] as TMPro.TextMeshProUGUI;
        m_Img_PayMoney = objs[14] as Image;
        m_Txt_CommodityCode = objs[15] as TMPro.TextMeshProUGUI;
        m_RImg_PayCode = objs[16] as RawImage;
        m_Txt_PayMessage = objs[17] as TMPro.TextMeshProUGUI;
        m_Btn_SaveCode = objs[18] as CustomButton;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_CloseEx = null;
        m_Obj_Way = null;
        m_Txt_CommodityWay = null;
        m_Txt_Commodity = null;
        m_ITxt_Commodity = null;
        m_Img_Commodity = null;
        m_Txt_Money = null;
        m_ITxt_Money = null;
        m_Img_Money = null;
        m_Drd_PayWay = null;
        m_Txt_Tip = null;
        m_Btn_Confirm = null;
        m_Obj_PayCode = null;
        m_Txt_PayMoney = null;
        m_Img_PayMoney = null;
        m_Txt_CommodityCode = null;
        m_RImg_PayCode = null;
        m_Txt_PayMessage = null;
        m_Btn_SaveCode = null;
    }

    /// <summary>
    /// Passes the layer, two repel settings and 0 to the base panel, then sets a custom repel group
    /// id.
    /// </summary>
    public RechargeTipPanel() : base(
        EUILayer.MajorUI,
        EUIRepelType.Normal,
        EUIRepelType.InstanceInvoke | EUIRepelType.ReverseOrder,
        0)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// The panel opens only if id matches the pending tip's ID; otherwise it shows a notice, closes
    /// and never reaches base.Open. The dictionary is kept by reference, so OnDestroy's Clear also
    /// empties the caller's instance.
    /// </summary>
    public void Open(int id, Dictionary<string, string> dic)
    {
        var tip = Manager<RechargeManager>.Instance.RechargeTipData;
        if (tip.ID == id)
        {
            m_Data = tip;
            this.m_canPlatsDic = dic;
            m_minMoney = m_Data.MoneyNum;
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("数据错误");
            this.Close();
            return;
        }
        base.Open();
    }

 

    protected override void OnShow()
    {
        // Config must be loaded before SetPayWayValue and the multiplier below use it.
        m_baseConfig = Manager<cfg.ConfigManager>.Instance.GetTbRechargeBaseConfig();
        // Provisional maximum, overwritten as soon as SetPayWayValue selects a platform.
        m_maxMoney = m_minMoney;

        // Listeners are added on each OnShow call.
        m_Btn_CloseEx.onClick.AddListener(this.Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirmCallback);
        m_Btn_SaveCode.onClick.AddListener(OnClickSaveCodeCallback);
        m_ITxt_Money.onValueChanged.AddListener(OnValueChangeMoneyCallback);
        m_ITxt_Money.onEndEdit.AddListener(OnEndMoneyCallback);

        // Prefills the input with the minimum; for example, MoneyNum 30 and multiplier 10 give
        // "30" here and "300" for the commodity text. Setting the text fires the money listener
        // registered above, so m_customMoney also becomes 30.
        m_ITxt_Money.text = m_minMoney.ToString();
        m_Txt_Commodity.text = (m_minMoney * m_baseConfig.MagicCoreMultiple).ToString();

        // Every show starts on the form view with the QR view hidden.
        m_Obj_Way.SetActive(true);
        m_Obj_PayCode.SetActive(false);
        // Must run before the layout dispatch, since it sets m_plat and m_maxMoney.
        SetPayWayValue();
        // A type not listed here keeps the defaults set above.
        switch (m_Data.Type)
        {
            case RechargeTipType.common:
                ShowCommon();
                break;
            case RechargeTipType.invest:
                ShowInvest();
                break;
            case RechargeTipType.supreCard:
                ShowSuperCard();
                break;
            case RechargeTipType.superSell:
                ShowSuperSell();
                break;
            case RechargeTipType.treasureHunt:
                ShowTreasureHuntSell();
                break;
            case RechargeTipType.magicCore:
                ShowMagicCore();
                break;
            case RechargeTipType.customMagicCore:
                ShowMagicCoreCustom();
                break;
            case RechargeTipType.battleSpeed:
                ShowBatttleSpeedSell();
                break;
            case RechargeTipType.fiveYueKa:
                ShowFiveYueKaSell();
                break;
            case RechargeTipType.shuang11:
                ShowShuang11();
                break;
            case RechargeTipType.lubiGiftBag:
                ShowLuBi();
                break;
            case RechargeTipType.explorer:
                ShowExplorerSell();
                break;
        }
    }
    protected override void OnDestroy()
    {
        m_canPlatsDic.Clear();
        m_canPlatsDic = null;
    }

    /// <summary>
    /// Options follow the config's platform order and keep only platforms in the dictionary. For
    /// example, order [a, b, c] with a dictionary holding c and a gives the options [name(a),
    /// name(c)]. The listener is invoked directly for index 0, so the first platform is selected
    /// even if no change event fires.
    /// </summary>
    private void SetPayWayValue() 
    {
        m_Drd_PayWay.Rotation_Z = 180;
        m_Drd_PayWay.options.Clear();
        var list = m_baseConfig.MagicPlatsOrder;
        for (int i = 0; i < list.Count; i++)
        {
            if (m_canPlatsDic.ContainsKey(list[i])) 
            {
                m_Drd_PayWay.options.Add(new TMPro.TMP_Dropdown.OptionData(m_canPlatsDic[list[i]]));
            }
        }
        m_Drd_PayWay.onValueChanged.AddListener(DropdownValueChanged);
        m_Drd_PayWay.value = 0;
        m_Drd_PayWay.onValueChanged?.Invoke(0);
    }

    /// <summary>
    /// Reverse lookup by display text: the first key whose name equals the selected option wins, so
    /// two platforms with the same name resolve to whichever the dictionary yields first.
    /// </summary>
    private void DropdownValueChanged(int value)
    {
        m_plat = string.Empty;
        foreach (var item in m_canPlatsDic)
        {
            if (item.Value == m_Drd_PayWay.options[value].text)
            {
                m_plat = item.Key;
                break;
            }
        }
        // The maximum is keyed by platform, so changing the dropdown changes the allowed custom
        // amount.
        m_maxMoney = m_baseConfig.MagicCoreMaxClustom[m_plat];
    }
    /// <summary>
    /// 通用支付
    /// </summary>
    private void ShowCommon()
    {
        // Fixed crystal amount: a read-only count and price with the currency icon, and both
        // inputs hidden.
        m_Txt_CommodityWay.text = "彩钻数量";
        m_Txt_Commodity.text = m_Data.CommodityNum.ToString();
        m_Txt_Money.text = m_Data.MoneyNum.ToString();

        m_Img_Commodity.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/coloursdiamond.png");
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

         m_Img_Commodity.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL));
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(true);
    }
    /// <summary>
    /// 投资支付
    /// </summary>
    private void ShowInvest()
    {
        // Read-only layout: the tip's Info is the item text, and no icon is shown.
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);

    }
    /// <summary>
    /// 超值卡
    /// </summary>
    private void ShowSuperCard()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
        
    }
    /// <summary>
    /// 超值售出
    /// </summary>
    private void ShowSuperSell()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);

    }
    /// <summary>
    /// 宝藏售出
    /// </summary>
    private void ShowTreasureHuntSell()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 彩钻支付
    /// </summary>
    private void ShowMagicCore()
    {
        m_Txt_CommodityWay.text = "彩钻数量";
        m_Txt_Commodity.text = m_Data.CommodityNum.ToString();
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        m_Img_Commodity.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE));
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(true);
    }
    /// <summary>
    /// 彩钻自定义支付
    /// </summary>
    private void ShowMagicCoreCustom()
    {
        // Only the money input is shown; the commodity text keeps the value from OnShow and is
        // refreshed by OnEndMoneyCallback.
        m_Txt_CommodityWay.text = "彩钻数量";
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        m_Img_Commodity.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE));
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(true);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(false);
        m_Img_Commodity.gameObject.SetActive(true);
    }
    /// <summary>
    /// 倍速售出
    /// </summary>
    private void ShowBatttleSpeedSell()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 5月卡售出
    /// </summary>
    private void ShowFiveYueKaSell()
    {
        // The item text is a fixed description rather than the tip's Info.
        m_Txt_CommodityWay.text = "月卡天数";
        m_Txt_Commodity.text = "5个角色各加30天月卡";
        m_Img_Commodity.LoadSpriteFromProject("assets/res/art/ui/atlastex/RechargeResource/hbicon_yk.png");
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 礼包售出
    /// </summary>
    private void ShowLuBi()
    {
        m_Txt_CommodityWay.text = "充值选择";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
        // Besides the usual fields, this layout also hides the row label itself.
        m_Txt_CommodityWay.gameObject.SetActive(false);
    }
       
    private void ShowExplorerSell()
    {
        // The label and the item text are fixed strings; the price comes from the tip.
        m_Txt_CommodityWay.text = "探险家";
        m_Txt_Commodity.text = "开通探险家";
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 双十一售出
    /// </summary>
    private void ShowShuang11()
    {
        m_Txt_CommodityWay.text = "充值选择";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_ITxt_Commodity.gameObject.SetActive(false);
        m_ITxt_Money.gameObject.SetActive(false);
        m_Txt_Commodity.gameObject.SetActive(true);
        m_Txt_Money.gameObject.SetActive(true);
        m_Img_Commodity.gameObject.SetActive(false);
    }

    /// <summary>
    /// In the custom path, amounts below the minimum or above the platform maximum are rejected
    /// before anything is sent. For example, with min 30 and max 5000, 20 and 6000 are refused and
    /// 100 is sent. RechargeAction runs only after a request has been sent, because both rejections
    /// return first.
    /// </summary>
    private void OnClickConfirmCallback() 
    {
        if (m_Data.Type == RechargeTipType.customMagicCore)
        {
            if (m_customMoney < m_minMoney)
            {
                Manager<NotifyManager>.Instance.Tip($"自定义充值不低于{m_minMoney}哟");
                return;
            }

            if (m_customMoney <= m_maxMoney) {
             Manager<RechargeManager>.Instance.SendC2SRechargeMagicCore(m_Data.Uid, m_plat, m_customMoney);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip($"当前平台自定义充值不高于{m_maxMoney}哟");
                return;

            }
        }
        else
        {
            // Fixed items send the tip's ID instead of an amount.
            Manager<RechargeManager>.Instance.SendC2SRecharge(m_Data.Uid, m_plat,m_Data.ID);
        }
        m_Data.RechargeAction?.Invoke();
    }
    /// <summary>
    /// The texture size is the image's size floored plus 13 on each axis; for example, 300×300
    /// gives 313×313. Afterwards the form is hidden and the code view shown.
    /// </summary>
    public void ShowPayCode(string url,string orderId,string message) 
    {
        QRCodeTool qr = new QRCodeTool();
        Vector2Int size = Vector2Int.FloorToInt(m_RImg_PayCode.rectTransform.sizeDelta) + Vector2Int.one * 13;
        var codeTex = qr.NormalEncodeQRCode(url, size);
        m_RImg_PayCode.texture = codeTex;
        if (m_Data.Type == RechargeTipType.customMagicCore)
        {
            m_Txt_PayMoney.text = m_customMoney.ToString();
        }
        else
        {
            m_Txt_PayMoney.text = m_Data.MoneyNum.ToString();
        }
        m_Txt_CommodityCode.text = orderId;
        m_Txt_PayMessage.text = message;
        m_Obj_PayCode.SetActive(true);
        m_Obj_Way.SetActive(false);
    }

    private void OnClickSaveCodeCallback()
    {
        // Captures only the pay-code area's rect.
        UIManager.CaptureScreenTexture(OnCaptureCallback, m_Obj_PayCode.transform.rectTransform());
    }
    /// <summary>
    /// Saves a copy scaled with 512. The file name uses minute*60+second, so 12:05:07 gives 307 and
    /// names repeat every hour. The captured texture is destroyed right after the call.
    /// </summary>
    private void OnCaptureCallback(Texture2D texture2D)
    {
        NativeGallery.SaveImageToGallery(
            CommonUtils.ScaleImg(texture2D, 512), 
            "Elravex",
            ($"TestSave{DateTime.Now.Minute * 60 + DateTime.Now.Second}.png"),
            OnSaveImageCallback);
        UnityEngine.Object.Destroy(texture2D);
    }
    /// <summary>
    /// Whatever the result, the user gets a notice and the panel closes.
    /// </summary>
    private void OnSaveImageCallback(bool success,string path) 
    {
        if (success)
        {
            Manager<NotifyManager>.Instance.Tip("保存成功");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("保存失败");
        }
        Log.Debug($"====================>SaveImageToGallery:{success}, path={path}, {Application.persistentDataPath}");
        this.Close();
    }


    /// <summary>
    /// Converts a commodity count to money by integer division; for example, with multiplier 10,
    /// "305" gives 30. Values above the maximum rewrite the input with max times the multiplier.
    /// </summary>
    private void OnValueChangeCommodityCallback(string value) 
    {
        if (this.m_customMoney != value.ToInt() / m_baseConfig.MagicCoreMultiple)
        {
            m_customMoney = value.ToInt() / m_baseConfig.MagicCoreMultiple;
            if (m_customMoney > m_maxMoney) 
            {
                m_ITxt_Commodity.text = (m_maxMoney * m_baseConfig.MagicCoreMultiple).ToString();
            }
        }
    }
    /// <summary>
    /// Values above the maximum rewrite the text to the maximum, which fires this handler again and
    /// stores that maximum. The minimum is not enforced here; Confirm checks it.
    /// </summary>
    private void OnValueChangeMoneyCallback(string value)
    {
        if (this.m_customMoney != value.ToInt())
        {
            m_customMoney = value.ToInt();
            if (m_customMoney > m_maxMoney)
            {
                m_ITxt_Money.text = m_maxMoney.ToString();
            }
        }
    }

    /// <summary>
    /// Copies the current custom amount back into the money input.
    /// </summary>
    private void OnEndCommodityCallback(string value) 
    {
        m_ITxt_Money.text = m_customMoney.ToString();
    }

    /// <summary>
    /// Refreshes the commodity count after editing; for example, 45 with multiplier 10 shows "450".
    /// </summary>
    private void OnEndMoneyCallback(string value)
    {
        m_Txt_Commodity.text = (m_customMoney * m_baseConfig.MagicCoreMultiple).ToString();
    }
    #endregion
}
