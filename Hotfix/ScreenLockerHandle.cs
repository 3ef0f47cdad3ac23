using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The handle of ScreenLocker: the player drags it along its track (across, TrackLength long);
/// let go at the track's end it unlocks the screen (closes ScreenLocker), let go short of it it
/// goes back to the start and the screen stays locked. ResetHandle puts it at the start.
/// </summary>
public class ScreenLockerHandle : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public float TrackLength = 400f;
    private RectTransform m_Rect;
    private float m_StartX;

    public void ResetHandle()
    {
        if (m_Rect == null)
        {
            m_Rect = transform as RectTransform;
            m_StartX = m_Rect.anchoredPosition.x;
        }
        m_Rect.anchoredPosition = new Vector2(m_StartX, m_Rect.anchoredPosition.y);
    }

    public void OnDrag(PointerEventData eventData)
    {
        var x = Mathf.Clamp(m_Rect.anchoredPosition.x + eventData.delta.x, m_StartX, m_StartX + TrackLength);
        m_Rect.anchoredPosition = new Vector2(x, m_Rect.anchoredPosition.y);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (m_Rect.anchoredPosition.x >= m_StartX + TrackLength)
        {
            UIManager.GetUIPanel<ScreenLocker>().Close();
        }
        else
        {
            ResetHandle();
        }
    }
}
