using UnityEngine;

/// <summary>
/// The full-screen block of ScreenLocker: it takes the clicks under it, and after a short wait
/// shows its waiting mark (its first child) so a long lock shows that something is running.
/// ResetHandle starts the wait again.
/// </summary>
public class ScreenLockerHandle : MonoBehaviour
{
    public float ShowWaitDelay = 1f;
    private float m_LockedTime;

    public void ResetHandle()
    {
        m_LockedTime = 0;
        SetWaitMark(false);
    }

    private void Update()
    {
        if (m_LockedTime >= ShowWaitDelay)
        {
            return;
        }
        m_LockedTime += Time.unscaledDeltaTime;
        if (m_LockedTime >= ShowWaitDelay)
        {
            SetWaitMark(true);
        }
    }

    private void SetWaitMark(bool show)
    {
        if (transform.childCount > 0)
        {
            transform.GetChild(0).gameObject.SetActive(show);
        }
    }
}
