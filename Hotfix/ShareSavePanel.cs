/*
 * Shows a share pop-up with a QR code built from the player's uid and zone id, and saves a
 * screenshot of the card area to the device gallery. Open stores the uid, and OnShow sets the
 * title, wires the close and save buttons and draws the QR code at once. Saving runs as a chain of
 * callbacks: screen capture, then scaling and gallery save, then a tip and closing the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using ZXing;

/// <summary>
/// Generate By MoliTool , Please Do Not Modify !!!
/// </summary>
public class ShareSavePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/sharesavepanel.prefab";

    public ReferenceCollector collector;

    public CustomButton m_Btn_Close;

    public TextMeshProUGUI m_Txt_Title;

    public GameObject m_Obj_TabList;

    public CustomToggle m_Tog_Tab_1;

    public CustomToggle m_Tog_Tab_2;

    public CustomToggle m_Tog_Tab_3;

    public CustomToggle m_Tog_Tab_4;

    public CustomToggle m_Tog_Tab_5;

    public Com_Mulit m_Com_Mulit;

    public GameObject m_Obj_Default;

    public Image m_Img_Back;

    public CustomButton m_Btn_Save;

    public RawImage m_RImg_Icon;

    public TextMeshProUGUI m_Txt_GiftCode1;

    public TextMeshProUGUI m_Txt_GiftCode2;

    public TextMeshProUGUI m_Txt_GiftCode3;

    public Com_Currency m_Currency;


    public ShareSavePanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.Other, 0)
    {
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

    /// <summary>
    /// Slots 0 to 16 must follow prefab export order; slots 8 and 16 are exported sub-components
    /// wrapped in their own classes.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var tmpObjs = collector.ReferenceMap;
        this.m_Btn_Close = tmpObjs[0] as CustomButton;
        this.m_Txt_Title = tmpObjs[1] as TextMeshProUGUI;
        this.m_Obj_TabList = tmpObjs[2] as GameObject;
        this.m_Tog_Tab_1 = tmpObjs[3] as CustomToggle;
        this.m_Tog_Tab_2 = tmpObjs[4] as CustomToggle;
        this.m_Tog_Tab_3 = tmpObjs[5] as CustomToggle;
        this.m_Tog_Tab_4 = tmpObjs[6] as CustomToggle;
        this.m_Tog_Tab_5 = tmpObjs[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(tmpObjs[8] as ExportUI);
        this.m_Obj_Default = tmpObjs[9] as GameObject;
        this.m_Img_Back = tmpObjs[10] as Image;
        this.m_Btn_Save = tmpObjs[11] as CustomButton;
        this.m_RImg_Icon = tmpObjs[12] as RawImage;
        this.m_Txt_GiftCode1 = tmpObjs[13] as TextMeshProUGUI;
        this.m_Txt_GiftCode2 = tmpObjs[14] as TextMeshProUGUI;
        this.m_Txt_GiftCode3 = tmpObjs[15] as TextMeshProUGUI;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(tmpObjs[16] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Img_Back = null;
        this.m_Btn_Save = null;
        this.m_RImg_Icon = null;
        this.m_Txt_GiftCode1 = null;
        this.m_Txt_GiftCode2 = null;
        this.m_Txt_GiftCode3 = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }


    private string m_Uid;

    /// <summary>
    /// QR encoder created in OnShow and dropped in OnDestroy; OnClickJiFen needs it to exist.
    /// </summary>
    private QRCodeTool m_QrCodeTool;
    
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "分 享";
        // Close is wired here and again after a save attempt, so the panel always closes once the
        // gallery save reports back.
        m_Btn_Close.onClick.AddListener(Close);
        m_QrCodeTool = new QRCodeTool();
        m_Btn_Save.onClick.AddListener(OnClickSaveImg);
        OnClickJiFen();
    }

    protected override void OnDestroy()
    {
        m_QrCodeTool = null;
    }
    
    private void OnClickSaveImg()
    {
        // Only the card behind the QR code is captured, given by m_Img_Back's rect; the result
        // arrives in OnCaptureCallback.
        UIManager.CaptureScreenTexture(OnCaptureCallback, m_Img_Back.rectTransform);
    }

    private void OnCaptureCallback(Texture2D texture2D)
    {
       // The file name uses seconds within the hour: at minute 34, second 56 it is
       // TestSave2096.png, so names repeat each hour.
       NativeGallery.SaveImageToGallery(CommonUtils.ScaleImg(texture2D, 1024), "cross", 
           
             "TestSave" + (DateTime.Now.Minute*60+DateTime.Now.Second) + ".png", OnSaveImageCallback);
       
        
        // The full-size capture is destroyed after the scaled copy has been passed to the save
        // call.
        GameObject.Destroy(texture2D);
    }

    /// <summary>
    /// The panel closes before the tip, on success and on failure alike.
    /// </summary>
    private void OnSaveImageCallback(bool success, string path)
    {
        Close();
        if (success)
        {
            Manager<NotifyManager>.Instance.Tip("保存成功");

        }else{
            Manager<NotifyManager>.Instance.Tip("保存失败");
        }
    }
    //分享积分
    private void OnClickJiFen()
    {
        
        // QR texture size is the icon's size rounded down plus 100 on each axis; a 200 by 200 icon
        // gives a 300 by 300 texture.
        Vector2Int size = Vector2Int.FloorToInt(m_RImg_Icon.rectTransform.sizeDelta) + Vector2Int.one*100;
        Texture2D texture = m_QrCodeTool.NormalEncodeQRCode(GetArg(), size);
        m_RImg_Icon.texture = texture;
    }

    private string GetArg()
    {
        string url = "";
        // Zone ids above 900 build the link from GameSetting's ServerUrl with a /share path; all
        // other zones use a fixed public share address. Both links carry the uid and zone id as
        // query parameters.
        if (Manager<NetManager>.Instance.GetZoneId() > 900)
        {
            //测试
            url = string.Format("{0}/share?uid={1}&zoneId={2}", GameSetting.Instance.ServerUrl, m_Uid,
                Manager<NetManager>.Instance.GetZoneId());
        }
        else
        {
            //外网
            url = string.Format("{0}?uid={1}&zoneId={2}","https://www.game.example/share", m_Uid,
                Manager<NetManager>.Instance.GetZoneId());
        }

        return url;
    }
    
}
