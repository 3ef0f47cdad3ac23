using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The selection frame of a battle unit: shown while the unit can be picked, and the part of the
/// unit that takes presses (down, up, long press, double click) for BattleRole.
/// </summary>
public class FrameItem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    /// <summary>
    /// Seconds a press must last to count as a long press.
    /// </summary>
    public const float LONG_PRESS_TIME = 0.8f;
    /// <summary>
    /// Most seconds between two clicks of a double click.
    /// </summary>
    public const float DOUBLE_CLICK_TIME = 0.3f;

    public System.Action OnPointerDown;
    public System.Action OnPointerUp;
    public System.Action OnLongPress;
    public System.Action OnDoubleClick;

    private Graphic m_Graphic;
    private Tween m_ScaleTween;
    private float m_PressTime = -1f;
    private float m_LastClickTime = -1f;
    private bool m_LongPressed;

    private Graphic graphic => m_Graphic ? m_Graphic : (m_Graphic = GetComponent<Graphic>());

    public void SetVisible(bool visible)
    {
        FrameDrawer.SetShown(this, visible);
        if (graphic)
        {
            graphic.enabled = visible;
        }
    }

    public void SetColor(Color color)
    {
        if (graphic)
        {
            graphic.color = color;
        }
    }

    /// <summary>
    /// Back to the unselected look: hidden, white, normal size.
    /// </summary>
    public void Resert()
    {
        m_ScaleTween?.Kill();
        m_ScaleTween = null;
        transform.localScale = Vector3.one;
        SetColor(Color.white);
        SetVisible(false);
    }

    /// <summary>
    /// A soft pulse while the frame is up.
    /// </summary>
    public void SetDOScale()
    {
        m_ScaleTween?.Kill();
        transform.localScale = Vector3.one;
        m_ScaleTween = transform.DOScale(1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        m_PressTime = Time.unscaledTime;
        m_LongPressed = false;
        OnPointerDown?.Invoke();
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        m_PressTime = -1f;
        OnPointerUp?.Invoke();
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        if (m_LongPressed)
        {
            return;
        }
        float now = Time.unscaledTime;
        if (m_LastClickTime >= 0f && now - m_LastClickTime <= DOUBLE_CLICK_TIME)
        {
            m_LastClickTime = -1f;
            OnDoubleClick?.Invoke();
        }
        else
        {
            m_LastClickTime = now;
        }
    }

    private void Update()
    {
        if (m_PressTime >= 0f && !m_LongPressed && Time.unscaledTime - m_PressTime >= LONG_PRESS_TIME)
        {
            m_LongPressed = true;
            OnLongPress?.Invoke();
        }
    }

    private void OnDestroy()
    {
        FrameDrawer.SetShown(this, false);
        m_ScaleTween?.Kill();
        m_ScaleTween = null;
    }
}
