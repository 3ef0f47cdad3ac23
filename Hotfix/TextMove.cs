using System;
using UnityEngine;

/// <summary>
/// Runs a broadcast's text from the right edge of its mask to past the left edge, at speed
/// pixels a second, then reports that it is over.
/// </summary>
public class TextMove : MonoBehaviour
{
    public float speed = 100f;

    private BroadcastMsg m_Msg;
    private RectTransform m_Mask;
    private RectTransform m_Rect;
    private LinkImageText m_Text;
    private Action m_OnOver;

    /// <summary>
    /// Starts msg; the broadcast already running goes on undisturbed when it is msg again.
    /// </summary>
    public void InitTextMove(BroadcastMsg msg, RectTransform mask, Action onOver, LinkImageText text)
    {
        if (m_Msg == msg)
            return;
        m_Msg = msg;
        m_Mask = mask;
        m_OnOver = onOver;
        m_Text = text;
        m_Rect = transform as RectTransform;
        m_Text.text = msg.msg;
        m_Rect.anchoredPosition = new Vector2(m_Mask.rect.width, m_Rect.anchoredPosition.y);
    }

    void Update()
    {
        if (m_Msg == null)
            return;
        var pos = m_Rect.anchoredPosition;
        pos.x -= speed * Time.deltaTime;
        m_Rect.anchoredPosition = pos;
        if (pos.x < -m_Text.preferredWidth)
        {
            m_Msg = null;
            m_OnOver?.Invoke();
        }
    }
}
