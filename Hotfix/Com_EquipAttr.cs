/*
 * Drives a small equipment-attribute widget. InitGeneralObjects binds four prefab objects by fixed
 * index from the collector. SetData (a min–max range) or SetRealEquip (one value with an optional
 * comparison) then fills the text and shows or hides the widget's root, returning whether it is
 * visible. ClearGeneralObjects resets the stored value and drops every reference, so the setters
 * need a fresh init before they are used again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_EquipAttr : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_equipattr.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Up;
    public GameObject m_Obj_Down;
    public TMPro.TextMeshProUGUI m_Txt_Attr;
    public GameObject m_Obj_Perfect;

    private int m_AttrValue;
    
    private void OnInit()
    {
    }

    private void OnClear()
    {
        m_AttrValue = 0;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        // ReferenceMap slots 0–3 feed the four fields in declaration order; if the prefab's order
        // changes, the as casts give null.
        m_Obj_Up = objects[0] as GameObject;
        m_Obj_Down = objects[1] as GameObject;
        m_Txt_Attr = objects[2] as TextMeshProUGUI;
        m_Obj_Perfect = objects[3] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Up = null;
        m_Obj_Down = null;
        m_Txt_Attr = null;
        m_Obj_Perfect = null;
    }

    public bool SetData(int min, int max)
    {
        // The root is hidden only when both bounds are zero, so (0, 5) still shows "0~+5".
        bool isShow = min != 0 || max != 0;
        collector.gameObject.SetActive(isShow);
        
        string minStr;
        // Positive numbers get an explicit plus sign, while zero and negatives print as they are,
        // e.g. -3 stays "-3".
        if (min > 0)
        {
            minStr = string.Format("+{0}", min);
        }
        else
        {
            minStr = string.Format("{0}", min);
        }
        string maxStr;
        if (max > 0)
        {
            maxStr = string.Format("+{0}", max);
        }
        else
        {
            maxStr = string.Format("{0}", max);
        }

        // Equal bounds collapse to one number, e.g. (4, 4) shows "+4" rather than "+4~+4".
        if (min == max)
        {
            m_Txt_Attr.text = minStr;
        }
        else
        {
            m_Txt_Attr.text = minStr + "~" + maxStr;
        }
        return isShow;
    }

    public bool SetRealEquip(int value, int modify, int compareValue = 0)
    {
        m_AttrValue = value;
        if (value != 0)
        {
            if (modify == 0)
            {
                m_Txt_Attr.text = value.ToString();
            }
            else
            {
                // A nonzero modify treats value as a percentage around 100: 115 shows "+15%", 90
                // shows "-10%" and 100 shows "0%".
                int realValue = value - 100;
                m_Txt_Attr.text = realValue > 0 ? string.Format("+{0}%", realValue) : string.Format("{0}%", realValue);
            }

            // The comparison uses the raw value, not realValue. A compareValue of 0 means no
            // comparison, and equal values hide both indicators as well.
            if (compareValue != 0)
            {
                m_Obj_Up.SetActive(value > compareValue);
                m_Obj_Down.SetActive(value < compareValue);
            }
            else
            {
                m_Obj_Up.SetActive(false);
                m_Obj_Down.SetActive(false);
            }
            collector.gameObject.SetActive(true);
            return true;
        }
        // A zero value hides the root whatever modify is, and leaves the indicators as they were.
        collector.gameObject.SetActive(false);
        return false;
    }

    public void ShowPerfect(bool show)   //展示是否圆满
    {
        m_Obj_Perfect.SetActive(show);
    }
}
