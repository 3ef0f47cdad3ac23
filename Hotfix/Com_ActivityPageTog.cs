/*
 * Wraps a prefab-based tab toggle. InitGeneralObjects binds the highlight, tag and dot references
 * by position from the ReferenceCollector's ReferenceMap, then OnInit finds the Button, the
 * CustomToggle and the two name texts on the collector's object. SetClickCallBack routes each
 * button click to a handler that receives ItemIndex, and ClearGeneralObjects drops every
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class Com_ActivityPageTog : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/old/com_activitypagetog.prefab";
	
	public ReferenceCollector collector;
	public Image m_Img_highlight;
	public Image m_Img_Tag;
	public GameObject m_Obj_dot;
	public Button button;
	public CustomToggle Toggle;
	private System.Action<int> m_ClickHandler;
	/// <summary>
	/// Stays -1 until a caller assigns ItemIndex, so a click before that passes -1 to the handler.
	/// </summary>
	private int m_ItemIndex = -1;
	private bool isClick;
	
	public TextMeshProUGUI m_Txt_Name;
	public TextMeshProUGUI m_Txt_UnName;
	public int ItemIndex
	{
		get { return m_ItemIndex; }
		set { m_ItemIndex = value; }
	}
	
	public void SetClickCallBack(System.Action<int> clickHandler)
	{
		// Removing all listeners first keeps repeated calls from stacking OnButtonClicked, so one
		// click invokes the handler once; it also drops any other listener on this button.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(OnButtonClicked);
		m_ClickHandler = clickHandler;
	}

	private void OnButtonClicked()
	{
		m_ClickHandler?.Invoke(m_ItemIndex);
	}

	public void SetName(string name)
	{
		m_Txt_Name.text = name;
		m_Txt_UnName.text = name;
	}
	
	private void OnInit()
	{
		button = collector.GetComponent<Button>();
		Toggle = collector.GetComponent<CustomToggle>();
		// Transform.Find returns null when no child has this name, and calling GetComponent on
		// that null then throws, so the prefab needs children named Name and UnName.
		m_Txt_Name = collector.transform.Find("Name").GetComponent<TextMeshProUGUI>();
		m_Txt_UnName = collector.transform.Find("UnName").GetComponent<TextMeshProUGUI>();
		
	}
	
	private void OnClear()
	{
		button = null;
		Toggle = null;
		m_Txt_Name = null;
		m_Txt_UnName = null;
	}
	
	
	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		// If the object has no ReferenceCollector, nothing is bound and every field keeps its
		// previous value.
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}
	
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		// The ReferenceMap order is the contract: slot 0 is the highlight image, 1 the tag image
		// and 2 the dot object; an as-cast gives null on a type mismatch instead of throwing.
		Object[] sarr = collector.ReferenceMap;
		m_Img_highlight = sarr[0] as Image;
		m_Img_Tag = sarr[1] as Image;
		m_Obj_dot = sarr[2] as GameObject;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		this.OnClear();
		this.collector = null;
		m_Img_highlight = null;
		m_Img_Tag = null;
		m_Obj_dot = null;
	}
    
}
