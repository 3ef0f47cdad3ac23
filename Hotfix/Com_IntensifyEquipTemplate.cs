/*
 * Shows one enhancement attribute as its current value plus an optional next range with a minimum
 * and a maximum. InitGeneralObjects binds the texts and the separator image by ReferenceMap index.
 * SetData either hides the whole row, shows only the current value, or derives both range ends
 * from a base value backed out of the current value.
 */
using cfg;
using cfg.Item;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_IntensifyEquipTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/com_intensifyequiptemplate.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_CurrAttr;
    public TextMeshProUGUI m_Txt_NextAttr1;
    public GameObject m_Obj_Img;
    public TextMeshProUGUI m_Txt_NextAttr2;

    #region 虚函数
    void OnInit()
    {
        

    }

    void OnClear()
    {

    }
    #endregion

    #region 接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject _collectorObj)
    {
        ReferenceCollector _collector = _collectorObj.GetComponent<ReferenceCollector>();

        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// The ReferenceMap order must be current text, first next text, image, then second next text.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector _collector)
    {
        collector = _collector;

        var _RefObjs = _collector.ReferenceMap;

        m_Txt_CurrAttr = _RefObjs[0] as TextMeshProUGUI;
        m_Txt_NextAttr1 = _RefObjs[1] as TextMeshProUGUI;
        m_Obj_Img = _RefObjs[2] as GameObject;
        m_Txt_NextAttr2 = _RefObjs[3] as TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        m_Txt_CurrAttr = null;
        m_Txt_NextAttr1 = null;
        m_Obj_Img = null;
        m_Txt_NextAttr2 = null;
    }

    #endregion

    /// <summary>
    /// minNext and maxNext are percentages of the base value; levelUpNum is the percent already
    /// applied to the current value.
    /// </summary>
    public void SetData(string type, int value, int minNext = 0, int maxNext = 0, int levelUpNum = 0)
    {
        // A value of zero or less hides the whole row, and the texts are left unchanged.
        if (value > 0)
        {
            collector.gameObject.SetActive(true);
            m_Txt_CurrAttr.text = string.Format("{0}+{1}", type, value);
            // When both bounds are zero or less, only the current value stays visible.
            if (minNext <= 0 && maxNext <= 0)
            {
                m_Txt_NextAttr1.gameObject.SetActive(false);
                m_Txt_NextAttr2.gameObject.SetActive(false);
                m_Obj_Img.SetActive(false);
                return;
            }
            // Integer math backs out the pre-bonus base. For example, value 120 and levelUpNum 20
            // give 120*100/120 = 100; minNext 5 then gives round(100*5/100f)+120 = 125, shown as
            // "/125", and maxNext 10 gives 130.
            int baseNum = value * 100 / (100 + levelUpNum);
            int minAttrNum = Mathf.RoundToInt(baseNum * minNext / 100f) + value;
            m_Txt_NextAttr1.text = string.Format("/{0}", minAttrNum);
            int maxAttrNum = Mathf.RoundToInt(baseNum * maxNext / 100f) + value;
            m_Txt_NextAttr2.text = string.Format("{0}", maxAttrNum);
            m_Txt_NextAttr1.gameObject.SetActive(true);
            m_Txt_NextAttr2.gameObject.SetActive(true);
            m_Obj_Img.SetActive(true);
        }
        else
        {
            collector.gameObject.SetActive(false);
        }
       
    }
}
