/*
 * Shows a fill bar while the player's transfer effect plays and reports the outcome through a
 * one-shot callback. Open stores the callback and opens the panel; OnShow turns the effect on and
 * enables Update. Update fills the slider over m_MaxTime seconds and confirms with true when it is
 * full, while a left click outside the bar cancels with false. The button confirms early. Both
 * paths turn the effect off, close the panel and then call the callback.
 */
using System;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 传送面板
/// </summary>
public class PlayerTransportPanel : UIPanel, IUIGeneral
{
    public ReferenceCollector collector;

    #region 界面组件
    public GameObject m_Obj_GoToBar;
    public Slider m_USld_GoTo;
    public CustomButton m_Btn_GoTo;
    #endregion
    public const string RESPATH = "assets/res/prefabs/ui/panels/playertransportpanel.prefab";
    public string GetResPath() => RESPATH;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var ab = collectorObj.GetComponent<ReferenceCollector>();
        if (ab is not null) InitGeneralObjects(ab);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_Obj_GoToBar = data[0] as GameObject;
        m_USld_GoTo = data[1] as Slider;
        m_Btn_GoTo = data[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Obj_GoToBar = null;
        m_USld_GoTo = null;
        m_Btn_GoTo = null;
    }

    private CharacterEntity m_character;
    private float m_Time;
    private Action<bool> m_action;
    private SpriteFrameAnimator m_HandleAnim;
    /// <summary>
    /// Seconds the bar takes to fill; Update divides by it.
    /// </summary>
    private float m_MaxTime = 1f;

    public PlayerTransportPanel() : base(EUILayer.Middle)
    {
    }

    public void Open(Action<bool> callback)
    {
        // The callback must be stored before base.Open, since the confirm and cancel paths read
        // it.
        m_action = callback;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_GoTo.onClick.AddListener(OnClickGoToBtnCallBack);
        m_character = Manager<PlayerManager>.Instance.playerEntity;
        m_character.ShowTransferEffect(true);
        m_USld_GoTo.value = 0;
        m_Time = 0;
        NeedUpdate = true;
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_GoToBar.transform.localScale = AppManager.ScaleUI;
        }
    }

    protected override void OnDestroy()
    {
        m_character = null;
        NeedUpdate = false;
        m_action = null;
        m_HandleAnim?.Stop();
    }

    private void OnClickGoToBtnCallBack()
    {
        // The callback is copied and cleared before Close, so that OnDestroy clearing m_action
        // cannot lose it and it fires at most once.
        var callback = m_action;
        m_action = null;
        m_character.ShowTransferEffect(false);
        Close();
        callback?.Invoke(true);
    }

    private void OnClickCloseCallBack()
    {
        var callback = m_action;
        m_action = null;
        m_character.ShowTransferEffect(false);
        Close();
        callback?.Invoke(false);
    }

    protected override void Update()
    {
        base.Update();
        // Time.deltaTime is scaled, so the fill follows Time.timeScale.
        m_Time += Time.deltaTime;
        m_USld_GoTo.value = m_Time / m_MaxTime;
        if (m_Time >= m_MaxTime)
        {
            OnClickGoToBtnCallBack();
        }
        // Any left click whose screen point lies outside the bar's rect, tested against the UI
        // camera, cancels the transfer.
        if (Input.GetMouseButtonDown(0) && !RectTransformUtility.RectangleContainsScreenPoint(m_Obj_GoToBar.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
        {
            OnClickCloseCallBack();
        }
    }
}
