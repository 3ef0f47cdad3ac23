/*
 * Holds the widgets of one red-pack list entry: three alternative pack icons, the click button and
 * the time text, bound by position from its ReferenceCollector.
 */
using UnityEngine.UI;
using Hotfix.Core;

public class DropRedPackItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/dropredpack/dropredpackitem.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_RedPack1;
    public UnityEngine.GameObject m_Obj_RedPack2;
    public UnityEngine.GameObject m_Obj_RedPack3;
    public CustomButton m_Btn_RedPack;
    public TMPro.TextMeshProUGUI m_Txt_TimeDesc;

    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Indices 0 to 4 must match the collector order in the prefab; a mismatched type yields null
    /// through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var ReferenceMap = collector.ReferenceMap;

        m_Obj_RedPack1 = ReferenceMap[0] as UnityEngine.GameObject;
        m_Obj_RedPack2 = ReferenceMap[1] as UnityEngine.GameObject;
        m_Obj_RedPack3 = ReferenceMap[2] as UnityEngine.GameObject;
        m_Btn_RedPack = ReferenceMap[3] as CustomButton;
        m_Txt_TimeDesc = ReferenceMap[4] as TMPro.TextMeshProUGUI;
    }

    /// <summary>
    /// Drops the references only; the cloned GameObject itself is left in the scene.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_RedPack1 = null;
        m_Obj_RedPack2 = null;
        m_Obj_RedPack3 = null;
        m_Btn_RedPack = null;
        m_Txt_TimeDesc = null;
    }

}
