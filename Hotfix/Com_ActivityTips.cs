/*
 * Holds the references of the activity tips box, which are a background button and a message text.
 * They are taken from its ReferenceCollector and released by ClearGeneralObjects.
 */
using UnityEngine;

/// <summary>
/// The activity page's message box: a full-screen background button that hides it and its text.
/// </summary>
public class Com_ActivityTips : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_activitytips.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public TMPro.TextMeshProUGUI m_Txt_Message;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // The order of the map must match the prefab, with the button first and the text second;
        // an entry of another type becomes null through as.
        m_Btn_Bg = objs[0] as CustomButton;
        m_Txt_Message = objs[1] as TMPro.TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Message = null;
    }
}
