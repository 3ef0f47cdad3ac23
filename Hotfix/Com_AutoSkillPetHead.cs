/*
 * Wraps the pet-head row of the auto-skill panel: it fetches a nested Com_PetHead and two images
 * from the ReferenceCollector and releases them again on clear.
 */
using Hotfix_UI;
using UnityEngine;

public class Com_AutoSkillPetHead : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_autoskillpethead.prefab";
	public ReferenceCollector collector;
	public Com_PetHead m_Com_PetHead;
	public UnityEngine.UI.Image m_Img_State;
    public UnityEngine.UI.Image m_Img_Healthy;
    public string GetResPath() { return RESPATH; }
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;

		// Slot 0 holds the nested component's own exporter, so a new Com_PetHead is built and
		// wired from it; ClearGeneralObjects clears that child before dropping it.
		m_Com_PetHead = new Com_PetHead();
		m_Com_PetHead.InitGeneralObjects(objs[0] as ExportUI);
		m_Img_State = objs[1] as UnityEngine.UI.Image;
        m_Img_Healthy = objs[2] as UnityEngine.UI.Image;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Img_State = null;
        m_Img_Healthy = null;
    }
}
