using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A paged horizontal scroll view (on the ScrollRect's object): SetPageNum says how many pages it
/// holds, OnButtonClick(page) (one-based, from the page dots) slides the content to that page.
/// </summary>
public class SmoothMoveImage : MonoBehaviour
{
    public float Speed = 8f;
    private ScrollRect m_ScrollRect;
    private int m_PageNum = 1;
    private float m_Target;
    private bool m_Moving;

    private void Awake()
    {
        m_ScrollRect = GetComponent<ScrollRect>();
    }

    public void SetPageNum(int num)
    {
        m_PageNum = Mathf.Max(1, num);
        m_Target = 0;
        m_Moving = false;
        if (m_ScrollRect != null)
        {
            m_ScrollRect.horizontalNormalizedPosition = 0;
        }
    }

    public void OnButtonClick(int page)
    {
        m_Target = m_PageNum > 1 ? Mathf.Clamp01((page - 1) / (float)(m_PageNum - 1)) : 0;
        m_Moving = true;
    }

    private void Update()
    {
        if (!m_Moving || m_ScrollRect == null)
        {
            return;
        }
        float pos = Mathf.Lerp(m_ScrollRect.horizontalNormalizedPosition, m_Target, Mathf.Clamp01(Speed * Time.unscaledDeltaTime));
        if (Mathf.Abs(pos - m_Target) < 0.001f)
        {
            pos = m_Target;
            m_Moving = false;
        }
        m_ScrollRect.horizontalNormalizedPosition = pos;
    }
}
