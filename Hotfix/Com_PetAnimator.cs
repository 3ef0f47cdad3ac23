/*
 * Binds the pet animator prefab to a halo image and a character display widget, and exposes that
 * widget to callers through a node wrapper. InitGeneralObjects must be called before
 * ToCharacterDisplayer or the halo is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class Com_PetAnimator : IUIGeneral
{

	public const string RESPATH = "assets/res/prefabs/ui/common/old/com_petanimator.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Halo;
	public Com_UICharacterDisplay m_Com_UICharacterDisplay;
	
	/// <summary>
	/// Each call returns a new wrapper around the current display widget, so after
	/// ClearGeneralObjects it wraps null.
	/// </summary>
	public UICharacterUINodes ToCharacterDisplayer() => new UICharacterUINodes
	    {uiCharacterDisplay = m_Com_UICharacterDisplay};

	public string GetResPath()
    {
        return RESPATH;
    }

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

        // Index 0 must be the halo image and index 1 the display's exported UI.
        var objs = collector.ReferenceMap;

		m_Img_Halo = objs[0] as Image;
		m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
		m_Com_UICharacterDisplay.InitGeneralObjects(objs[1] as ExportUI);
		
	}

    public void ClearGeneralObjects()
    {
		
		collector = null;

		m_Img_Halo = null;
		m_Com_UICharacterDisplay.ClearGeneralObjects();
		m_Com_UICharacterDisplay = null;
		
	}
	
}
