/*
 * Drives the login screen. InitGeneralObjects binds sixteen ReferenceMap slots to the window,
 * three nested sub-components (login, register, change-password) and the button row. OnShow then
 * wires listeners, plays the intro tweens and background music, and asks LoginManager to show its
 * notice. Events raised through LoginManager.OnEvent switch which sub-component is visible or
 * close the panel. The link popup (m_Tran_QQUrl) fetches a string dictionary from the web once,
 * caches it on LoginManager and slides in, and its buttons open entries by fixed key.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class LoginPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/loginpanel.prefab";

    public ReferenceCollector collector;

    public RectTransform m_Tran_Window;
    public Com_Login m_Com_Login;
    public Com_Register m_Com_Register;
    public Com_ChangePasswd m_Com_ChangePasswd;

    public RectTransform m_Tran_QQUrl;
    public CustomButton m_Btn_QQUrlClose;
    public CustomButton m_Btn_Group;
    public CustomButton m_Btn_Support;
    public CustomButton m_Btn_Guide;

    public GameObject m_Obj_Btns;
    public CustomButton m_Btn_Homepage;
    public CustomButton m_Btn_Bulletin;
    public CustomButton m_Btn_SwitchVer;
    public CustomButton m_Btn_Custom;
    public CustomButton m_Btn_Community;
    public TMPro.TextMeshProUGUI m_Txt_Version;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices 0–15 are positional and must match the prefab's ReferenceMap order; an as-cast
        // to the wrong type yields null instead of throwing.
        var objs = collector.ReferenceMap;

        this.m_Tran_Window = (objs[0] as RectTransform);

        this.m_Com_Login = new Com_Login();
        m_Com_Login.InitGeneralObjects(objs[1] as ExportUI);

        this.m_Com_Register = new Com_Register();
        m_Com_Register.InitGeneralObjects(objs[2] as ExportUI);

        this.m_Com_ChangePasswd = new Com_ChangePasswd();
        m_Com_ChangePasswd.InitGeneralObjects(objs[3] as ExportUI);

        this.m_Tran_QQUrl = (objs[4] as RectTransform);
        this.m_Btn_QQUrlClose = (objs[5] as CustomButton);
        this.m_Btn_Group = (objs[6] as CustomButton);
        this.m_Btn_Support = (objs[7] as CustomButton);
        this.m_Btn_Guide = (objs[8] as CustomButton);

        this.m_Obj_Btns = (objs[9] as GameObject);
        this.m_Btn_Homepage = (objs[10] as CustomButton);
        this.m_Btn_Bulletin = (objs[11] as CustomButton);
        this.m_Btn_SwitchVer = (objs[12] as CustomButton);
        this.m_Btn_Custom = (objs[13] as CustomButton);
        this.m_Btn_Community = (objs[14] as CustomButton);
        this.m_Txt_Version = (objs[15] as TMPro.TextMeshProUGUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Tran_Window = null;

        m_Com_Login.ClearGeneralObjects();
        m_Com_Login = null;

        m_Com_Register.ClearGeneralObjects();
        m_Com_Register = null;

        m_Com_ChangePasswd.ClearGeneralObjects();
        m_Com_ChangePasswd = null;

        m_Tran_QQUrl = null;
        m_Btn_QQUrlClose = null;
        m_Btn_Group = null;
        m_Btn_Support = null;
        m_Btn_Guide = null;

        m_Obj_Btns = null;
        m_Btn_Homepage = null;
        m_Btn_Bulletin = null;
        m_Btn_SwitchVer = null;
        m_Btn_Custom = null;
        m_Btn_Community = null;
        m_Txt_Version = null;
    }

    public LoginPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    protected override void OnShow ()
	{
        // Runs on every show: it clears the client-login flag and stops LoginManager's stopwatch,
        // then hands the handle returned by OnEvent.Add to the base class through
        // TrustEventHandle.
        Manager<NetManager>.Instance.IsClientLogin = false;
        Manager<LoginManager>.Instance.stopwatch.Stop();
        TrustEventHandle(Manager<LoginManager>.Instance.OnEvent.Add(OnEvent));

        m_Btn_Community.onClick.AddListener(OpenQQ);
        m_Btn_Bulletin.onClick.AddListener(OnclickNaticeBtn);
        m_Btn_Homepage.onClick.AddListener(OnClickHomeWeb);
        m_Btn_Group.onClick.AddListener(OnClickGroupCallback);
        m_Btn_Support.onClick.AddListener(OnClickSupportCallback);
        m_Btn_Guide.onClick.AddListener(OnClickGuideCallback);
        m_Btn_Custom.onClick.AddListener(OnClickCustom);
        m_Btn_QQUrlClose.onClick.AddListener(QQUrlDoToweenEnd);

        // Fills the single placeholder of the format string with
        // GameManager.curAssetVersion.assetVersion.
        m_Txt_Version.text = string.Format("资源号:{0}", GameManager.curAssetVersion.assetVersion);
        Singleton<AudioUtil>.Instance.PlayBGM(18, loop: false, preload: true, relativeVolume: 0.25f);

        // The window starts 200 units below its rest position at half scale. Scale (to 1) and
        // anchored Y (to 0) then tween over the same 0.5 s with OutBounce, so both finish
        // together.
        if (m_Tran_Window)
        {
            m_Tran_Window.anchoredPosition = new Vector2(0f, -200f);
            m_Tran_Window.localScale = Vector3.one * 0.5f;
            m_Tran_Window.DOScale(1f, 0.5f).SetEase(Ease.OutBounce);
            m_Tran_Window.DOAnchorPosY(0f, 0.5f).SetEase(Ease.OutBounce);
        }


        m_Btn_SwitchVer.onClick.AddListener(OnClickSwithZone);
        Manager<LoginManager>.Instance.AutoShowNotice();

        NeedUpdate = true;
    }

    /// <summary>
    /// Kills window tweens and the popup slide tween so they stop driving a destroyed panel; tw5 is
    /// null if the popup never opened, hence the null-conditional.
    /// </summary>
    protected override void OnDestroy ()
	{
        m_Tran_Window.DOKill();
        tw5?.Kill();
	}

    /// <summary>
    /// Only m_Com_Login gets per-frame updates; the register and change-password components receive
    /// none from here.
    /// </summary>
    protected override void Update()
    {
        if(gameObject.activeSelf)
        {
            m_Com_Login.Update();
        }
    }


    void OnEvent(LOGIN_TYPE_EVENT type, object _obj)
    {
        // LOGIN_MAIN shows login and hides both other sub-components. LOGIN_REGISTER and
        // LOGIN_CHANGE_PASSWD hide only login and show their target, leaving the third component
        // as it was. UPDATE_ACCOUNT forwards true to OnClickPhoneLogin, and any other value is
        // ignored.
        switch (type)
        {
            case LOGIN_TYPE_EVENT.UPDATE_ACCOUNT:
                m_Com_Login.OnClickPhoneLogin(true);
                break;
            case LOGIN_TYPE_EVENT.CLOSE_LOGIN:
                Close();
                break;
            case LOGIN_TYPE_EVENT.LOGIN_MAIN:
                m_Com_Login.collector.gameObject.SetActive(true);
                m_Com_Register.collector.gameObject.SetActive(false);
                m_Com_ChangePasswd.collector.gameObject.SetActive(false);
                break;
            case LOGIN_TYPE_EVENT.LOGIN_REGISTER:
                m_Com_Login.collector.gameObject.SetActive(false);
                m_Com_Register.collector.gameObject.SetActive(true);
                break;
            case LOGIN_TYPE_EVENT.LOGIN_CHANGE_PASSWD:
                m_Com_Login.collector.gameObject.SetActive(false);
                m_Com_ChangePasswd.collector.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    #region QQUrl
    void OpenQQ()
    {
        // The cached dictionary is reused when it exists and has entries. Otherwise the request is
        // sent, OpenLoading is called with 5 and a timeout message, and the popup opens only from
        // the callback.
        if (Manager<LoginManager>.Instance.QQUrlDic != null && Manager<LoginManager>.Instance.QQUrlDic.Count > 0)
        {
            QQUrlDoToween();
        }
        else
        {
            Manager<NetManager>.Instance.GetWWWFrom("QQ");
            Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时,请重试", null);
            Manager<NetManager>.Instance.SendWeb(OnQQUrlFromWebCallback, true);
        }
    }
    void OnQQUrlFromWebCallback(bool flg,string json)
    {
        // On failure nothing is cached or shown, so the next click requests the data again.
        if (flg)
        {
            // The parsed JSON replaces the cache; the button callbacks below index it by the keys
            // qq_group, qq_support and qq_guide.
            Manager<LoginManager>.Instance.QQUrlDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            QQUrlDoToween();
        }
    }
    /// <summary>
    /// Keeps the slide-in tween so a later toggle can pause it and OnDestroy can kill it.
    /// </summary>
    Tween tw5;
    void QQUrlDoToween()
    {
        // Acts as a toggle: a visible popup is hidden, and a hidden one is activated and slid to
        // anchored X -306 over 0.3 s.
        if (m_Tran_QQUrl.gameObject.activeSelf)
        {
            QQUrlDoToweenEnd();
        }
        else
        {
            // Pauses any earlier slide before starting a new one, so two tweens do not move the
            // same rect at once.
            tw5?.Pause();
            m_Tran_QQUrl.gameObject.SetActive(true);
            tw5 = m_Tran_QQUrl.DOAnchorPosX(-306f, 0.3f).SetEase(Ease.OutSine);
        }
    }
    void QQUrlDoToweenEnd()
    {
        // Hides the popup and parks it at localPosition (1000, 200, 0), which becomes the starting
        // point of the next slide; a running tween is not stopped here.
        m_Tran_QQUrl.gameObject.SetActive(false);
        m_Tran_QQUrl.localPosition = new Vector3(1000, 200, 0);
    }
    /// <summary>
    /// Each of these three callbacks opens one URL from LoginManager.QQUrlDic by fixed key and then
    /// hides the popup; a null dictionary or an absent key throws before the popup is hidden.
    /// </summary>
    void OnClickGroupCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_group"]);
        QQUrlDoToweenEnd();
    }
    void OnClickSupportCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_support"]);
        QQUrlDoToweenEnd();
    }
    void OnClickGuideCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_guide"]);
        QQUrlDoToweenEnd();
    }
    #endregion


    void OnclickNaticeBtn()
    {
        Manager<LoginManager>.Instance.OpenNoticePanel();
    }

    void OnClickHomeWeb()
    {
    }

    void OnClickCustom()
    {
    }
    void OnClickSwithZone()
    {
        // Opens ChoseVersionPanel first and closes this panel one frame later through
        // DelayFrameDoAction, not in the same frame.
        UIManager.GetUIPanel<ChoseVersionPanel>().Open();
        CommonUtils.DelayFrameDoAction(1, () => Close());
    }

}
