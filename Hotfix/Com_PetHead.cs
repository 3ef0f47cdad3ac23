/*
 * Drives a pet head slot: it picks a head icon and a frame background from pet instances, entities
 * or config entries, and greys or blanks them. It also lets a player drag one head onto another.
 * OnEnter records the hovered pet in the shared PetManager.PointerPetData, and OnEndDrag on the
 * dragged head reads that value to send a swap request. Drag handlers are hooked in OnInit only
 * when the prefab has a PointerClickListener. The drag image is supplied per SetData call.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg.Pet;
using UnityEngine.EventSystems;

public class Com_PetHead : IUIGeneral
{
	public CustomButton Button;
	/// <summary>
	/// The pet currently shown; drag and hover work only while it is non-null.
	/// </summary>
	private Proto_PetInfo m_Info;
	public EnemyCommBaseConfig m_PetConfig;
	private PointerClickListener pointerClick;
	private Image m_DragImage; 
	/// <summary>
	/// Grey material loaded once in OnInit and applied by SetHeadGrey.
	/// </summary>
	private Material m_Mat;
	public const string RESPATH = "assets/res/prefabs/ui/common/com_pethead.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Bg;
	public Image m_Img_Head;
	public Image m_Img_shut;
	public Image m_Img_Lock;
	public Image m_Img_Empty;
	public GameObject m_Obj_Level;
	public TextMeshProUGUI m_Txt_Level;
	public Image m_Img_Select;
	public Image m_Img_Mutation;
	public Image m_Img_Wild;
	public Image m_Img_RedDot;
	/// <summary>
	/// A null info blanks the slot after storing null, which disables dragging. The lock overlay
	/// shows only when isLock is set and LockStatus is 1.
	/// </summary>
	public void SetData(Proto_PetInfo info,bool isLock = false, Image dragimg = null)
	{
		m_Info = info;
		m_DragImage = dragimg;
		SetHeadGrey(false);
		if (info == null)
		{
			SetEmpty();
			return;
		}
		if (isLock)
		{
			m_Img_shut.gameObject.SetActive(info.LockStatus == 1);
		}
		else
		{
			m_Img_shut.gameObject.SetActive(false);
		}
		Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, (uint)info.AnimationDataID);
		Color c = m_Img_Head.color;
		c.a = 255;
		m_Img_Head.color = c;
		// The frame index is clamped to the range 0 to 2: Headid 5 becomes 2 and -1 becomes 0.
		int headId = info.Headid;
		if (headId < 0)
			headId = 0;
		else if (headId > 2)
			headId = 2;
		SetHeadBox(headId, info.Level);
		SetMutation();
		SetWild();
	}

	public void SetData(MyEntity info)
	{
		SetHeadGrey(false);
		// An avatarID of 0 means no avatar, so the slot is blanked.
		if (info.avatarID == 0)
		{
			SetEmpty();
			return;
		}
		Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, info.avatarID);
		int headId = info.headFrame;
		if (headId < 0)
			headId = 0;
		else if (headId > 2)
			headId = 2;
		SetHeadBox(headId, info.level);
		m_Img_Mutation.gameObject.SetActive(false);
		m_Img_Wild.gameObject.SetActive(false);
	}

	public void SetLockState(bool locked){
		m_Img_Lock.gameObject.SetActive(locked);
	}

	/// <summary>
	/// An ETIMGNUMBER of 0 blanks the slot; otherwise ETRARE, clamped to 0 to 2, picks the frame,
	/// and the level is hidden because level 0 is passed.
	/// </summary>
	public void SetData(EnemyCommBaseConfig info,bool Grey = false)
	{
		m_PetConfig = info;
		if (info.ETIMGNUMBER == 0)
		{
			SetEmpty();
			return;
		}
		Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, (uint)info.ETIMGNUMBER);
		int headId = info.ETRARE;
		if (headId < 0)
			headId = 0;
		else if (headId > 2)
			headId = 2;
		SetHeadBox(headId, 0);
		SetHeadGrey(Grey);
		m_Img_Mutation.gameObject.SetActive(false);
		m_Img_Wild.gameObject.SetActive(false);
		m_Obj_Level.SetActive(false);
	}

	/// <summary>
	/// Uses the frame 2 background, the same sprite SetHeadBox loads for boxId 2.
	/// </summary>
	public void SetEmpty()
	{
		m_Img_Head.sprite = null;
		m_Img_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/petresource/img_petbox_2.png");
		m_Img_RedDot.gameObject.SetActive(false);
		m_Txt_Level.text = "";
		m_Img_Mutation.gameObject.SetActive(false);
		m_Img_Wild.gameObject.SetActive(false);
		m_Obj_Level.SetActive(false);
		SetHeadGrey(false);
	}

	/// <summary>
	/// Changes only the icon; the frame and level stay as they were, and 0 blanks the slot.
	/// </summary>
	public void SetHead(int headId)
	{
		if (headId == 0)
		{
			SetEmpty();
			return;
		}
		Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, (uint)headId);
	}

	/// <summary>
	/// The background sprite path is built from boxId, and a level of 0 clears the level text
	/// instead of showing "0".
	/// </summary>
	public void SetHeadBox(int boxId, int level)
	{
		int recordId = boxId;
		if (level == 0)
		{
			m_Img_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/petresource/img_petbox_" + recordId + ".png");
			m_Txt_Level.text = "";
		}
		else
		{
			m_Img_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/petresource/img_petbox_" + recordId + ".png");
			m_Txt_Level.text = level.ToString();
		}
	}

	public void OnBeginDrag(GameObject thisObj, PointerEventData eventData)
	{
		// A drag shows nothing unless a pet, a loaded head sprite and a drag image are all
		// present.
		if (m_Info == null || m_Img_Head.sprite == null || m_DragImage == null)
        {
			return;
        }
		m_DragImage.sprite = m_Img_Head.sprite;
		m_DragImage.gameObject.SetActive(true);
	}

	public void OnDrag(GameObject thisObj, PointerEventData eventData)
	{
		if (m_Info == null || m_DragImage == null)
		{
			return;
		}
		Vector2 outpos;
		// Maps the mouse into the local space of the collector's grandparent rect, and the drag
		// image follows that point.
		UnityEngine.RectTransformUtility.ScreenPointToLocalPointInRectangle(collector.transform.parent.parent as RectTransform, Input.mousePosition, UIManager.UICamera, out outpos);
		m_DragImage.transform.localPosition = outpos;
	}

	public void OnEndDrag(GameObject thisObj, PointerEventData eventData)
	{
		if (m_DragImage == null)
			return;
		m_DragImage.gameObject.SetActive(false);
		// The drag is dropped with no swap when it ends over no UI object or during battle.
		if (eventData.pointerCurrentRaycast.gameObject == null || BattleDataHolder.IsInBattle)
			return;
		// PointerPetData is the last pet whose head the pointer entered. A swap is sent only when
		// the source and target indices differ, so dropping a head on itself does nothing.
		Proto_PetInfo out_PetInfo = Manager<PetManager>.Instance.PointerPetData;
		Proto_PetInfo in_PetInfo = m_Info;
		if (out_PetInfo != null && in_PetInfo != null && in_PetInfo.Index != out_PetInfo.Index)
			Manager<PetManager>.Instance.SendPetHeadExchange("宠物换位", in_PetInfo.Index, out_PetInfo.Index, PlayerDataHolder.SelectPlayerUid);
	}

	/// <summary>
	/// Records this pet as the drop target for whichever head is being dragged.
	/// </summary>
	public void OnEnter(GameObject thisObj, PointerEventData eventData)
	{
		if (m_Info != null)
		{
			Manager<PetManager>.Instance.PointerPetData = m_Info;
		}
	}

	private void SetMutation()
	{
		if (m_Info == null)
			m_Img_Mutation.gameObject.SetActive(false);
	}

	private void SetWild()
	{
		if (m_Info != null)
			m_Img_Wild.gameObject.SetActive(m_Info.Wild > 1);
		else
			m_Img_Wild.gameObject.SetActive(false);
	}

	/// <summary>
	/// When m_Mat is null, as it is after OnClear, greying has no effect.
	/// </summary>
	public void SetHeadGrey(bool flg)
	{
		this.m_Img_Head.material = flg ? m_Mat : null;
		this.m_Img_Bg.material = flg ? m_Mat : null;
	}

	private void OnInit()
	{
		m_Mat = Singleton<MaterialManager>.Instance.GetMaterial("ImageGreyShader");
		Button = collector.gameObject.GetComponent<CustomButton>();

		
		
		// Without a PointerClickListener the head is not draggable.
		pointerClick = collector.gameObject.GetComponent<PointerClickListener>();
		if (pointerClick != null)
		{
			pointerClick.onBeginDrag = OnBeginDrag;
			pointerClick.onEndDrag = OnEndDrag;
			pointerClick.onDrag = OnDrag;
			pointerClick.onEnter = OnEnter;
		}
	}

	private void OnClear()
	{
		m_Mat = null;
		Button = null;
		m_Info = null;
		m_DragImage = null;
		m_PetConfig = null;
		// Runs while the images are still assigned, which is why ClearGeneralObjects calls OnClear
		// before nulling them.
		SetHeadGrey(false);

	}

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

		// The indices must match the prefab's reference order, 0 to 10.
		var objs = collector.ReferenceMap;

		m_Img_Bg = objs[0] as Image;
		m_Img_Head = objs[1] as Image;
		m_Img_shut = objs[2] as Image;
		m_Img_Lock = objs[3] as Image;
		m_Img_Empty = objs[4] as Image;
		m_Obj_Level = objs[5] as GameObject;
		m_Txt_Level = objs[6] as TextMeshProUGUI;
		m_Img_Select = objs[7] as Image;
		m_Img_Mutation = objs[8] as Image;
		m_Img_Wild = objs[9] as Image;
		m_Img_RedDot = objs[10] as Image;

		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();

		collector = null;

		m_Img_Bg = null;
		m_Img_Head = null;
		m_Img_shut = null;
		m_Img_Lock = null;
		m_Img_Empty = null;
		m_Obj_Level = null;
		m_Txt_Level = null;
		m_Img_Select = null;
		m_Img_Mutation = null;
		m_Img_Wild = null;
		m_Img_RedDot = null;
	}


}
