/*
 * Binds a prefab's reference slots to typed UI fields and wires four buttons that dispatch
 * runestone events through MakeManager, each event carrying m_Index. Six Set* methods act as
 * mutually exclusive display states, and each shows exactly one of six elements while hiding the
 * rest. InitGeneralObjects must run before any Set* call or click, because it fills the fields
 * those methods use. ClearGeneralObjects releases the references afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//------------------------------------------------------------------------------
// 此Cs代码由工具自动生成,任何对此Cs的手动修改都将被覆盖
// 工具版本：3.0.20210531
// Cs生成时间： 05/07/2021 15:28:28
//------------------------------------------------------------------------------

public class Com_RunestoneTemplate : IUIGeneral
{
	/// <summary>
	/// Prefab path that GetResPath returns.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/com_runestonetemplate.prefab";
	//ExportUIType:Collector
	public ReferenceCollector collector;
	//ExportUIType:Image
	public Image m_Img_Bg;
	//ExportUIType:TextMeshProUGUI
	public TextMeshProUGUI m_Txt_Attr;
	//ExportUIType:Collector
	public CustomButton m_Btn_Lock;
	//ExportUIType:Collector
	public CustomButton m_Btn_UnLock;
	//ExportUIType:GameObject
	public GameObject m_Obj_Refresh;
	//ExportUIType:Collector
	public CustomButton m_Btn_Refresh;
	//ExportUIType:Collector
	public CustomButton m_Btn_UnRefresh;
	//ExportUIType:GameObject
	public GameObject m_Obj_AddImg;
	/// <summary>
	/// Slot index sent with every dispatched event. Every click callback dispatches only when this
	/// value is above zero, so at its default of 0 all four buttons do nothing.
	/// </summary>
	public int m_Index;

	/// <summary>
	/// Runs at the end of InitGeneralObjects, once the buttons have been assigned. Listeners are
	/// added rather than replaced, so each further InitGeneralObjects call on the same buttons adds
	/// another copy.
	/// </summary>
	private void OnInit()
	{
		m_Btn_Lock.onClick.AddListener(OnClickLockCallback);
		m_Btn_UnLock.onClick.AddListener(OnClickUnLockCallback);
		m_Btn_Refresh.onClick.AddListener(OnClickRefreshCallback);
		m_Btn_UnRefresh.onClick.AddListener(OnClickUnRefreshCallback);
	}
	/// <summary>
	/// Empty, and called first by ClearGeneralObjects, so clearing leaves the listeners that OnInit
	/// added in place.
	/// </summary>
	private void OnClear()
	{
	}

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Looks up the ReferenceCollector on the object and does nothing if there is none, which
	/// leaves every field as it was.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Slots are read by fixed position, 0 to 7. Because `as` yields null on a type mismatch
	/// instead of throwing, a reordered prefab only shows up later as a NullReferenceException in a
	/// Set* method or in OnInit.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Img_Bg = objs[0] as Image;
		m_Txt_Attr = objs[1] as TextMeshProUGUI;
		m_Btn_Lock = objs[2] as CustomButton;
		m_Btn_UnLock = objs[3] as CustomButton;
		m_Obj_Refresh = objs[4] as GameObject;
		m_Btn_Refresh = objs[5] as CustomButton;
		m_Btn_UnRefresh = objs[6] as CustomButton;
		m_Obj_AddImg = objs[7] as GameObject;
		OnInit();
	}

	/// <summary>
	/// After this call every field is null, so any Set* call throws until InitGeneralObjects runs
	/// again.
	/// </summary>
	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Img_Bg = null;
		m_Txt_Attr = null;
		m_Btn_Lock = null;
		m_Btn_UnLock = null;
		m_Obj_Refresh = null;
		m_Btn_Refresh = null;
		m_Btn_UnRefresh = null;
		m_Obj_AddImg = null;
	}

	/// <summary>
	/// The lock, unlock, refresh and unrefresh callbacks share the same guard and differ only in
	/// the event type they dispatch with m_Index.
	/// </summary>
	private void OnClickLockCallback()
	{
		if (m_Index > 0)
		{
			Manager<MakeManager>.Instance.OnRunestoneEvent.Dispatch(MAKE_RUNESTONE_TYPE_EVENT.BTN_LOCK, m_Index);
		}
	}

	private void OnClickUnLockCallback()
	{
		if (m_Index > 0)
		{
			Manager<MakeManager>.Instance.OnRunestoneEvent.Dispatch(MAKE_RUNESTONE_TYPE_EVENT.BTN_UNLOCK, m_Index);
		}
	}

	private void OnClickRefreshCallback()
	{
		if (m_Index > 0)
		{
			Manager<MakeManager>.Instance.OnRunestoneEvent.Dispatch(MAKE_RUNESTONE_TYPE_EVENT.BTN_REFRESH, m_Index);
		}
	}

	private void OnClickUnRefreshCallback()
	{
		if (m_Index > 0)
		{
			Manager<MakeManager>.Instance.OnRunestoneEvent.Dispatch(MAKE_RUNESTONE_TYPE_EVENT.BTN_UNREFRESH, m_Index);
		}
	}

	/// <summary>
	/// Hides all six elements; each of the other five Set* methods turns exactly one of them back
	/// on.
	/// </summary>
	public void SetNormal()
	{
		m_Btn_Lock.gameObject.SetActive(false);
		m_Btn_UnLock.gameObject.SetActive(false);
		m_Obj_Refresh.gameObject.SetActive(false);
		m_Btn_Refresh.gameObject.SetActive(false);
		m_Btn_UnRefresh.gameObject.SetActive(false);
		m_Obj_AddImg.gameObject.SetActive(false);
	}

	/// <summary>
	/// m_Obj_Refresh is a separate object from m_Btn_Refresh, and this state shows it with both
	/// refresh buttons hidden. Calling .gameObject on a GameObject returns the object itself.
	/// </summary>
	public void SetObjRefresh()
	{
		m_Btn_Lock.gameObject.SetActive(false);
		m_Btn_UnLock.gameObject.SetActive(false);
		m_Obj_Refresh.gameObject.SetActive(true);
		m_Btn_Refresh.gameObject.SetActive(false);
		m_Btn_UnRefresh.gameObject.SetActive(false);
		m_Obj_AddImg.gameObject.SetActive(false);
	}

	public void SetBtnLock()
	{
		m_Btn_Lock.gameObject.SetActive(true);
		m_Btn_UnLock.gameObject.SetActive(false);
		m_Obj_Refresh.gameObject.SetActive(false);
		m_Btn_Refresh.gameObject.SetActive(false);
		m_Btn_UnRefresh.gameObject.SetActive(false);
		m_Obj_AddImg.gameObject.SetActive(false);
	}

	public void SetBtnUnLock()
	{
		m_Btn_Lock.gameObject.SetActive(false);
		m_Btn_UnLock.gameObject.SetActive(true);
		m_Obj_Refresh.gameObject.SetActive(false);
		m_Btn_Refresh.gameObject.SetActive(false);
		m_Btn_UnRefresh.gameObject.SetActive(false);
		m_Obj_AddImg.gameObject.SetActive(false);
	}

	public void SetBtnRefresh()
	{
		m_Btn_Lock.gameObject.SetActive(false);
		m_Btn_UnLock.gameObject.SetActive(false);
		m_Obj_Refresh.gameObject.SetActive(false);
		m_Btn_Refresh.gameObject.SetActive(true);
		m_Btn_UnRefresh.gameObject.SetActive(false);
		m_Obj_AddImg.gameObject.SetActive(false);
	}

	public void SetBtnUnRefresh()
	{
		m_Btn_Lock.gameObject.SetActive(false);
		m_Btn_UnLock.gameObject.SetActive(false);
		m_Obj_Refresh.gameObject.SetActive(false);
		m_Btn_Refresh.gameObject.SetActive(false);
		m_Btn_UnRefresh.gameObject.SetActive(true);
		m_Obj_AddImg.gameObject.SetActive(false);
	}

	public void SetAddImage()
	{
		m_Btn_Lock.gameObject.SetActive(false);
		m_Btn_UnLock.gameObject.SetActive(false);
		m_Obj_Refresh.gameObject.SetActive(false);
		m_Btn_Refresh.gameObject.SetActive(false);
		m_Btn_UnRefresh.gameObject.SetActive(false);
		m_Obj_AddImg.gameObject.SetActive(true);
	}
}
