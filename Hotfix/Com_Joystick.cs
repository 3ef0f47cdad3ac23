/*
 * Drives an on-screen virtual joystick: the knob follows the finger within the base's radius, and
 * an arrow points along the drag. The player is steered by sending the map manager a point one
 * unit from the player along one of four diagonals. SetAlive moves the base to the press point,
 * sets the map manager's joystick-moving flag and applies the first drag. OnDrag handles later
 * drag frames. Hide recentres the knob, stops walking and clears the flag one frame later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 模型自动生成，请勿修改此文件
/// </summary>
public class Com_Joystick : IUIGeneral
{
	#region Collector

	public ReferenceCollector collector;
	public Image m_Img_Move;
	public RectTransform m_Tran_Direction;
	
	public const string RESPATH = "assets/res/prefabs/ui/panels/middlebtnspanel/com_joystick.prefab";
	
	#endregion

	#region Ctor

	RectTransform m_HandleBg;
	RectTransform m_Handle;
	/// <summary>
	/// True between SetAlive and Hide; Hide does nothing while it is false.
	/// </summary>
	private bool continueMove = false;
	/// <summary>
	/// Knob travel radius, half the base width: a base 200 wide gives 100.
	/// </summary>
	private float halfBgW = 0;
	/// <summary>
	/// Timer handle for the pending one-frame final hide; 0 means none is pending.
	/// </summary>
	private int delayHandle;
	
	private void OnInit()
	{
		m_HandleBg = collector.transform.rectTransform();
		m_Handle = m_Img_Move.transform.rectTransform();
		halfBgW = m_HandleBg.sizeDelta.x * 0.5f;
	}

	private void OnClear()
	{
		if (delayHandle != 0)
		{
			Timer.KillInvoke(delayHandle);
			delayHandle = 0;
		}
		m_HandleBg = null;
		m_Handle = null;
		continueMove = false;
	}
	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		var cte = collectorObj.GetComponent<ReferenceCollector>();
		if (cte != null)
		{
			InitGeneralObjects(cte);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var data = collector.ReferenceMap;
		m_Img_Move = data[0] as Image;
		m_Tran_Direction = data[1] as RectTransform;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Img_Move = null;
		m_Tran_Direction = null;
	}

	#endregion

	#region Callback
	public void OnDrag(Vector2 mousePos)
	{
		updateMousePos(mousePos);
	}

	private void updateMousePos(Vector2 mousePos)
	{
		RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleBg, mousePos, CameraManager.UICamera, out var localPos);
		var pos = localPos.normalized;
		// The knob is placed along the drag direction, clamped to halfBgW. A drag 150 units right
		// with radius 100 puts it at (100, 0).
		m_Handle.anchoredPosition = pos * Mathf.Min(localPos.magnitude, halfBgW);
		m_Tran_Direction.up = pos;
		
		/*上面是ui控制  下面是真正的移动控制*/
		var dir = EightDirectionTofourDirection(localPos);
		// The target is one unit from the player's 2D position along the chosen diagonal.
		MonoSingleton<MapManager>.instance.JoyStickUpdateMouse(Manager<PlayerManager>.Instance.playerEntity.position2D+dir);
	}
	
	/// <summary>
	/// Maps a drag vector to its quadrant's normalized diagonal, with zero components counted as
	/// non-negative. So (0, -5) gives about (0.707, -0.707) and (3, 0) gives about (0.707, 0.707).
	/// </summary>
	private Vector2 EightDirectionTofourDirection(Vector2 pos)
	{
		Vector2 returnVal;
		if(pos.x>=0&&pos.y>=0){
			returnVal=Vector2.one;
		} else if(pos.x>=0&&pos.y<0){
			returnVal=new Vector2(1,-1);
		}else if(pos.x<0&&pos.y>=0){
			returnVal=new Vector2(-1,1);
		}else{
			returnVal=new Vector2(-1,-1);
		}
		return returnVal.normalized;
	}
	
	
	public void SetAlive(Vector2 startPos, Vector2 endPos)
	{
		// The base moves to the press point in its parent's local space, so the joystick appears
		// where the touch began.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(collector.transform.parent.rectTransform(), startPos, CameraManager.UICamera, out var localPosition);
		collector.transform.localPosition = localPosition;
		m_Tran_Direction.gameObject.SetActive(true);
		continueMove = true;

		// Cancels a final hide still pending from the last release, so it cannot clear
		// isJoystickMoving during this new drag.
		if (delayHandle != 0)
		{
			Timer.KillInvoke(delayHandle);
			delayHandle = 0;
		}
		MonoSingleton<MapManager>.instance.isJoystickMoving = true;
		Debug.Log("==========>clickFlagGameObject.SetActive,pos=1");
		MonoSingleton<MapManager>.instance.clickFlagGameObject.SetActive(false);
		GameManager.SetReporterSleep(true);
		
		//画面出现和移动是同一个动作
		updateMousePos(endPos);
	}

	public void Hide()
	{
		if (continueMove)
		{
			m_Handle.anchoredPosition = Vector2.zero;
			m_Tran_Direction.gameObject.SetActive(false);
			continueMove = false;
			
			//隐藏时打断自动寻路
			Manager<PlayerManager>.Instance.playerEntity?.walkSys.StopMove(false, EWalkError.CustomCancel);

			//不直接隐藏,下次按下手感不是很好,稍微给固定框左减点大小
			collector.transform.localPosition=new Vector3(0,0,-999999);
			
			// isJoystickMoving stays true for one more frame, until onFinalHide clears it.
			delayHandle = Timer.AddFrameInvoke(1, onFinalHide);
		}
	}

	private void onFinalHide()
	{
		delayHandle = 0;
		MonoSingleton<MapManager>.instance.isJoystickMoving = false;
		GameManager.SetReporterSleep(false);
	}

	#endregion

}
