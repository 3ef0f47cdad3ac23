/*
 * Shows a block-layer panel that stays in front of its siblings while open. OnShow resets the
 * ScreenLockerHandle on the bound object and turns on NeedUpdate. Update then moves the panel back
 * to the last sibling whenever another panel has been placed after it.
 */
#pragma warning disable 1591

using Mellatix.ShortVideo;
using Moli;
using UnityEngine;
using UnityEngine.Events;

#region UI挂件控制脚本
// The Panel controller of ScreenLocker.ui
public partial class ScreenLocker : UIPanel, IUIGeneral
{
	public const string RESPATH = @"assets/res/prefabs/ui/panels/screenlocker.prefab";
	public string GetResPath() 
	{
		return RESPATH;
	}

	public ReferenceCollector collector;
	public GameObject m_Obj_LockHandle;

	public void InitGeneralObjects(GameObject collectorObj) 
	{ 
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null) { InitGeneralObjects(collector); }
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Obj_LockHandle = objs[0] as GameObject;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Obj_LockHandle = null;
	}
}
#endregion

public partial class ScreenLocker : UIPanel
{

	ScreenLockerHandle m_LockHandle;
	public ScreenLocker():base(EUILayer.Block, EUIRepelType.None, EUIRepelType.Default, 0)
	{

	}

	protected override void OnShow()
	{
		m_LockHandle = m_Obj_LockHandle.GetComponent<ScreenLockerHandle>();
		m_LockHandle.ResetHandle();
		// Turned on so the Update override below keeps the panel in front.
		NeedUpdate = true;
	}

	protected override void OnDestroy()
	{
		m_LockHandle = null;
	}

	protected override void Update()
	{
		// The last child under a parent is drawn after the others, so this keeps the locker over
		// panels opened later. The check skips the move when it is already last.
		if(transform.GetSiblingIndex() != transform.parent.childCount - 1)
		{
			transform.SetAsLastSibling();
		}
	}
}
#pragma warning restore 1591
