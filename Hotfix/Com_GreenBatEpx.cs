using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The green experience bar: the same bar as Com_RedBat on its own view, for experience values
/// (long). A cap below zero (no next level) shows the bar full with the experience alone.
/// </summary>
public class Com_GreenBatEpx : Com_RedBat
{
    public void SetData(long exp, long maxExp)
    {
        Slider slider = collector.gameObject.GetComponent<Slider>();
        slider.minValue = 0;
        if (maxExp < 0)
        {
            slider.maxValue = 1;
            slider.value = 1;
            m_Txt_Value.text = exp.ToString();
            return;
        }
        slider.maxValue = maxExp;
        slider.value = exp;
        m_Txt_Value.text = string.Format("{0}/{1}", exp, maxExp);
    }
}
