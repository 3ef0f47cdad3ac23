/*
 * Drives a value bar: a Slider found on the prefab root plus a text label showing "current/max",
 * with an optional bonus. OnInit finds the slider and re-anchors the fill once, so
 * InitGeneralObjects must run before SetData.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RedBat : IUIGeneral
{
    
    private                  UnityEngine.UI.Slider m_Slider;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_redbat.prefab";
    
    public ReferenceCollector                    collector;
    public UnityEngine.GameObject                      m_Obj_Fill;
    public TMPro.TextMeshProUGUI                       m_Txt_Value;

    /// <summary>
    /// The first argument is the current value, not a lower bound; the slider range always starts
    /// at 0. For example, (30, 100, 5) fills 30 of 100 and shows "30/100(+5)", while an addvalue of
    /// 0 or less drops the bonus part.
    /// </summary>
    public void SetData(int min, int max, int addvalue = 0)
    {
        m_Slider.minValue = 0;
        m_Slider.maxValue = max;
        m_Slider.value = min;
        if (addvalue > 0)
        {
            m_Txt_Value.text = string.Format("{0}/{1}(+{2})", min, max, addvalue);
        }
        else
        {
            m_Txt_Value.text = string.Format("{0}/{1}", min, max);
        }

    }
    private void OnInit()
    {
        this.m_Slider = this.collector.gameObject.GetComponent<Slider>();
        // Pins both anchors of the fill to the left middle while keeping its current on-screen
        // position.
        m_Obj_Fill.GetComponent<RectTransform>().SetAnchorAndPreservePosition(new Vector2(0, 0.5f), new Vector2(0, 0.5f));
    }

    private void OnClear()
    {
        m_Slider = null;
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
    
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Obj_Fill = objs[0] as UnityEngine.GameObject;
        this.m_Txt_Value = objs[1] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_Fill = null;
        this.m_Txt_Value = null;
    }
}
