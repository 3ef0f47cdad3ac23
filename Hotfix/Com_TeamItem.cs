/*
 * Fills one player line from a Proto_PlayerInfo. InitGeneralObjects binds the three texts by
 * ReferenceMap position and takes the clickable Button from the collector's own object.
 * SetFamilyBattleData then writes the name, level and job.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player line of a list (the family battle's players): name, level and job; the line itself
/// is the button.
/// </summary>
public class Com_TeamItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_teamitem.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Job;
    public Button Button;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Txt_Name = objects[0] as TextMeshProUGUI;
        m_Txt_Level = objects[1] as TextMeshProUGUI;
        m_Txt_Job = objects[2] as TextMeshProUGUI;
        // The Button is not a ReferenceMap entry; it must sit on the same object as the
        // ReferenceCollector.
        Button = collector.GetComponent<Button>();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Txt_Job = null;
        Button = null;
    }

    public void SetFamilyBattleData(Proto_PlayerInfo info)
    {
        m_Txt_Name.text = info.Name;
        // A level of 35 shows as Lv.35.
        m_Txt_Level.text = $"Lv.{info.Level}";
        m_Txt_Job.text = info.JobName;
    }
}
