using System;

/// <summary>
/// The "?" button of a screen: ConfigId names the explanation (the tips table row) that its click
/// opens; the click goes to the one listener set with SetClickListener.
/// </summary>
public class TipsButton : CustomButton
{
    public int ConfigId;
    private Action<CustomButton> m_ClickListener;

    public void SetClickListener(Action<CustomButton> listener)
    {
        RemoveClickListener();
        m_ClickListener = listener;
        onClick.AddListener(OnClickTips);
    }

    public void RemoveClickListener()
    {
        onClick.RemoveListener(OnClickTips);
        m_ClickListener = null;
    }

    private void OnClickTips()
    {
        m_ClickListener?.Invoke(this);
    }
}
