/*
 * Holds the icon and time-left text of one buff entry; the owner fills them directly, since the
 * class only binds and releases these references.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A buff of the player's buff bar (PlayerSidebarPanel): its icon and the time left.
/// </summary>
public class Com_Buff : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/playersidebarpanel/com_buff.prefab";
    public ReferenceCollector collector;

    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Value;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap is positional: slot 0 must be the Image and slot 1 the text, or the as cast
        // leaves the field null.
        var objs = collector.ReferenceMap;
        m_Img_Icon = objs[0] as Image;
        m_Txt_Value = objs[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Icon = null;
        m_Txt_Value = null;
    }
}
