/*
 * Code entry box that sends the typed code through ActivityManager, using the uid given at Open or
 * later by ChangeUid.
 */
using UnityEngine;
using TMPro;

public class Com_Cdkey: UIChild,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_cdkey.prefab";
	public ReferenceCollector collector;
	public TMP_InputField m_ITxt_Input;
	public CustomButton m_Btn_Submit;
	private string m_Uid;
	public string GetResPath()
	{
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (tempCollector != null)
		{
			InitGeneralObjects(tempCollector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_ITxt_Input = objs[0] as TMP_InputField;
		m_Btn_Submit = objs[1] as CustomButton;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_ITxt_Input = null;
		m_Btn_Submit = null;
	}
	public void Open(UIBase ui, Transform trans, string uid)
	{
		m_Uid = uid;
		Open(ui, trans);
	}
	/// <summary>
	/// Each OnShow replaces the submit listener; OnDestroy removes it.
	/// </summary>
	protected override void OnShow()
	{
		m_Btn_Submit.onClick.RemoveAllListeners();
		m_Btn_Submit.onClick.AddListener(() =>
		{
			// Empty input sends nothing. A code containing N_ goes out as giftCode and any other
			// code as the other exchange action; both pass the same 0 and 4 arguments.
			if (!string.IsNullOrEmpty(m_ITxt_Input.text))
			{
				if (m_ITxt_Input.text.Contains("N_"))
				{
					Manager<ActivityManager>.Instance.SendActivity("giftCode", m_Uid, 0, 4, m_ITxt_Input.text);
				}
				else
				{
					Manager<ActivityManager>.Instance.SendActivity("CDKey兑换", m_Uid, 0, 4, m_ITxt_Input.text);
				}
			}
		});
	}
	protected override void OnDestroy()
	{
		m_Btn_Submit.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// The click handler reads m_Uid when it runs, so a new uid applies to the next click without
	/// reopening.
	/// </summary>
	public void ChangeUid(string uid)
	{
		m_Uid = uid;
	}
}
