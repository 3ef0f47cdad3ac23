/*
 * Turns the primary mouse button into click, press, release and drag callbacks, checked once per
 * frame through the update hook registered in OnInit. A press over UI is ignored. A release fires
 * OnClickUp and, if the press lasted under 0.2 seconds, OnClick. While the button is held, OnDrage
 * fires once the pointer has moved 100 pixels from the press point and on every held frame after
 * that.
 */
using System;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// 输入管理器
/// 鼠标（Input.mousePosition）按下记录下位置，
/// PC：在拖拽过程中，实时的返回鼠标当当前位置、Down位置
/// Mobile：在拖动过程中，返回触摸点的当前位置、Down位置（检测Touch起始阶段位置）
/// 
/// </summary>
public class InputManager : Manager<InputManager>
{
    /// <summary>
    /// Kept so OnDestroy can remove the same update hook.
    /// </summary>
    private MEventHandle m_handle;
    /// <summary>
    /// Compared with a squared distance, so the real threshold is 100 pixels.
    /// </summary>
    private readonly int dragedistance = 10000;

    private  int m_FirstDownFingerId=-1;
    /// <summary>
    /// Set only by a press that did not hit UI. It gates both OnClick and dragging.
    /// </summary>
    private bool m_ClickDown;
    private Vector2 m_DownPosition;
    private bool m_Draging;
    private float m_DownTime;


    //委托事件----------------------------------
    /// <summary>
    /// 点击按下委托
    /// </summary>
    public Action<Vector2> OnClickDown;
    /// <summary>
    /// 点击抬起委托
    /// </summary>
    public Action<Vector2> OnClickUp;
    /// <summary>
    /// 拖拽委托
    /// </summary>
    public Action<Vector2, Vector2> OnDrage;
    /// <summary>
    /// 点击委托
    /// </summary>
    public Action OnClick;

    protected override void OnInit()
    {
        base.OnInit();
        m_handle = EventCenter.Instance.UpdateBeat.Add(update);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        EventCenter.Instance.UpdateBeat.Remove(m_handle);
        m_ClickDown = false;
        m_FirstDownFingerId = -1;
        m_Draging = false;

        OnClickDown = null;
        OnClickUp = null;
        OnDrage = null;
        OnClick = null;
    }

    private void update()
    {
        //--------------------点击鼠标按下-----------------------------------
        if (Input.GetMouseButtonDown(0))
        {
            //不能是点击UI（包括有射线的透明背景和NGUI）
            if (UIManager.IsClickUI())
                return;
            m_ClickDown = true;
            m_DownPosition = Input.mousePosition;
            OnClickDown?.Invoke(m_DownPosition);
            m_DownTime += Time.deltaTime;
        }
        //鼠标抬起
        if (Input.GetMouseButtonUp(0))
        {
            // OnClickUp fires on every release, even when the press hit UI. OnClick also needs a
            // recorded press.
            OnClickUp?.Invoke(Input.mousePosition);
            bool clickDown = m_ClickDown;
            m_ClickDown = false;
            m_Draging = false;
            if (clickDown && m_DownTime < 0.2f)
            {
                OnClick?.Invoke();
            }
            m_DownTime = 0.0f;
        }

        if (m_ClickDown && Input.GetMouseButton(0))
        {
            m_DownTime += Time.deltaTime;
            var currPos = (Vector2)Input.mousePosition;
            // While the pointer is off screen no drag is reported, though hold time keeps adding
            // up.
            if (currPos.x < 0 || currPos.y < 0 || currPos.x > AppManager.ScreenWidth || currPos.y > AppManager.ScreenHeight)
                return;

            if (m_Draging == false)
            {
                // Example: with the press at (100,100) and the pointer at (180,170), 80² + 70² =
                // 11300, which is at least 10000, so dragging begins.
                if ((currPos - m_DownPosition).sqrMagnitude >= dragedistance)
                {
                    m_Draging = true;
                    OnDrage?.Invoke(m_DownPosition, currPos);
                }
            }
            else //正在拖拽中
            {
                OnDrage?.Invoke(m_DownPosition, currPos);
            }
        }
    }

}
