/*
 * Extends the UI Button with callback slots for click, pointer down, pointer up, double click and
 * long press, each receiving the button itself. Pointer down shrinks the image and starts timing;
 * pointer up restores the scale, raises the static click-effect event at the rect's center, and
 * decides between a double click and a single release. Long press is polled through
 * Events.UpdateEvent, subscribed only while a long-press callback is set. SetGray and SetNormal
 * switch a greyscale material and enable or disable the component.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CustomButton : Button
{
    [HideInInspector]
    public float SignFloat;
    [HideInInspector]
    public int SignInt;
    [HideInInspector]
    public string SignString;
    [HideInInspector]
    public System.Object SignObject;

    public bool ClickScale = true;     //按下变小
    public float Scale = 0.98f;     //按下后的缩放比例

    public bool OpenClickEffect = true; //点击特效
    /// <summary>
    /// Static, so every CustomButton raises the same event and one subscriber sees all clicks with
    /// effect enabled.
    /// </summary>
    public static event Action<Vector3> OnClickEffect;



    Vector3 originScale;    // 原始缩放比例

    bool isPressDown;       // 按下状态

    /// <summary>
    /// Filled from the serialized value in Awake, so the shorter SetLongPressListener overloads
    /// keep using the inspector timing even after an earlier call changed longPressBeginTime.
    /// </summary>
    float longPressDefaultBeginTime = 0.4f;     // 默认长按开始检测时间
    [SerializeField]    // 长按开始检测时间
    float longPressBeginTime = 0.4f;
    [SerializeField]    // 长按检测循环时间
    float longPressLoopStepTime = 0.55f;
    float longPressDefaultLoopStepTime;     // 默认长按检测循环时间
    /// <summary>
    /// Number of long-press callbacks allowed per press; kept at 1 or more.
    /// </summary>
    uint longPressLoopTimes = 1;            // 长按检测循环次数
    uint longPressCurLoopTimes;             // 当前长按检测循环次数
    /// <summary>
    /// Realtime of the press or of the last long-press firing; the next interval is measured from
    /// it.
    /// </summary>
    float longPressCheckTime;               // 记录了时间

    /// <summary>
    /// Realtime of the last release that was not part of a double click; 0 after a double click.
    /// </summary>
    float pressUpTime;

    Action<CustomButton> onDoubleClick;
    Action<CustomButton> onLongPress;
    Action<CustomButton> _onClick;
    Action<CustomButton> m_OnPointerDown;
    Action<CustomButton> m_OnPointerUp;
    

    TextMeshProUGUI title;
    Transform selfTransform;
    RectTransform rectTransform;
    TMP_Outline btnTextOutLine;

    /// <summary>
    /// The setter writes this object's transform, while pressing scales image.transform back to
    /// this value.
    /// </summary>
    public Vector3 OriginScale
    {
        set
        {
            //设置原始缩放
            originScale = value;
            transform.localScale = value;
        }
        get
        {
            return originScale;
        }
    }

    /// <summary>
    /// Captures the starting scale and the serialized long-press timings before any listener call
    /// can change them.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        selfTransform = transform;
        originScale = selfTransform.localScale;
        longPressDefaultBeginTime = longPressBeginTime;
        longPressDefaultLoopStepTime = longPressLoopStepTime;
        rectTransform = selfTransform as RectTransform;
    }

    /// <summary>
    /// Looks up a child named Text lazily and caches the TextMeshProUGUI found there; returns null
    /// if there is none.
    /// </summary>
    public TextMeshProUGUI Title
    {
        get
        {
            // 如果已经找过text但是没找到，又或者就没有，就重新找了
            if (this.title == null)
            {
                Transform textTrans = this.gameObject.transform.Find("Text");
                if (textTrans != null)
                {
                    this.title = textTrans.GetComponent<TextMeshProUGUI>();
                }
            }
            return this.title;
        }

        set
        {
            // 如果已经找过text但是没找到，又或者就没有，就重新找了
            if (this.title == null)
            {
                Transform textTrans = this.gameObject.transform.Find("Text");
                if (textTrans != null)
                {
                    this.title = textTrans.GetComponent<TextMeshProUGUI>();
                }
            }
            this.title = value;
        }
    }

    #region 长按

    public void SetLongPressListener(Action<CustomButton> callBack)
    {
        SetLongPressListener(callBack, this.longPressDefaultBeginTime, 1, longPressDefaultLoopStepTime);
    }

    public void SetLongPressListener(Action<CustomButton> callBack, uint loopTimes)
    {
        SetLongPressListener(callBack, this.longPressDefaultBeginTime, loopTimes, longPressDefaultLoopStepTime);
    }

    public void SetLongPressListener(Action<CustomButton> callBack, uint loopTimes, float loopStepTime)
    {
        SetLongPressListener(callBack, this.longPressDefaultBeginTime, loopTimes, loopStepTime);
    }

    /// <summary>
    /// Replacing one callback with another keeps the single existing subscription; only the change
    /// from no callback to a callback subscribes. With beginTime 0.4, loopTimes 3, loopStepTime
    /// 0.55 the callback fires 0.4, 0.95 and 1.5 seconds after the press, then stops.
    /// </summary>
    public void SetLongPressListener(Action<CustomButton> callBack, float beginTime, uint loopTimes, float loopStepTime)
    {
        bool haveCallBack = this.onLongPress != null;
        this.onLongPress = callBack;

        this.longPressBeginTime = beginTime;
        // A loopTimes of 0 is treated as 1.
        this.longPressLoopTimes = loopTimes >= 1 ? loopTimes : 1;
        this.longPressCurLoopTimes = 0;
        this.longPressLoopStepTime = loopStepTime;

        if (!haveCallBack && callBack != null)
        {
            Events.UpdateEvent += this.updateCheck;
        }
    }

    public void RemoveLongPressListener()
    {
        // Unsubscribes only when a callback was set, matching the condition under which
        // SetLongPressListener subscribed.
        if (onLongPress != null)
        {
            Events.UpdateEvent -= this.updateCheck;
        }

        this.onLongPress = null;
    }
    #endregion

    #region 单击
    /// <summary>
    /// 设置按钮单击事件
    /// </summary>
    /// <param name="callBack"></param>
    public void SetClickListener(Action<CustomButton> callBack)
    {
        this._onClick = callBack;
    }

    /// <summary>
    /// 移除按钮单击事件
    /// </summary>
    public void RemoveClickListener()
    {
        this._onClick = null;
    }
    #endregion

    #region 按下
    /// <summary>
    /// 设置按下监听
    /// </summary>
    /// <param name="callBack"></param>
    public void SetPointerDownListener(Action<CustomButton> callBack)
    {
        this.m_OnPointerDown = callBack;
    }

    /// <summary>
    /// 移除按下监听
    /// </summary>
    public void RemovePointerDownListener()
    {
        this.m_OnPointerDown = null;
    }
    #endregion

    #region 按下抬起
    /// <summary>
    /// 按下抬起监听，和单击区别在于按下抬起在界面滑动的过程中不会触发
    /// </summary>
    /// <param name="callBack"></param>
    public void SetPointerUpListener(Action<CustomButton> callBack)
    {
        this.m_OnPointerUp = callBack;
    }

    /// <summary>
    /// 移除按下抬起监听
    /// </summary>
    public void RemovePointerUpListener()
    {
        this.m_OnPointerUp = null;
    }
    #endregion


    #region 双击
    /// <summary>
    /// 设置双击事件
    /// </summary>
    /// <param name="callBack"></param>
    public void SetDoubleClickListener(Action<CustomButton> callBack)
    {
        this.onDoubleClick = callBack;
    }

    /// <summary>
    /// 移除双击监听
    /// </summary>
    public void RemoveDoubleClickListener()
    {
        this.onDoubleClick = null;
    }
    #endregion

    #region 监听长按事件
    /// <summary>
    /// Runs every frame through Events.UpdateEvent while subscribed; it does nothing unless the
    /// button is held and loops remain.
    /// </summary>
    private void updateCheck()
    {
        if (!this.isPressDown)
            return;
        if (this.longPressCurLoopTimes >= this.longPressLoopTimes)
        {
            return;
        }

        // Realtime is used, so Time.timeScale does not change long-press timing.
        float now = Time.realtimeSinceStartup;
        float tempTime = now - this.longPressCheckTime;

        // The first firing waits longPressBeginTime; each later one waits longPressLoopStepTime
        // from the previous firing.
        if (this.longPressCurLoopTimes == 0)
        {
            if (tempTime >= this.longPressBeginTime)
            {
                this.longPressCurLoopTimes++;
                this.longPressCheckTime = now;
                if (this.onLongPress != null)
                {
                    this.onLongPress(this);
                }
            }
        }
        else
        {
            if (tempTime >= this.longPressLoopStepTime)
            {
                this.longPressCurLoopTimes++;
                this.longPressCheckTime = now;
                if (this.onLongPress != null)
                {
                    this.onLongPress(this);
                }
            }
        }
    }
    #endregion

    #region 监听按钮按下
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        // The press shrinks image.transform relative to originScale, e.g. 0.98 times a unit scale.
        if (this.ClickScale && this.image)
        {
            //调整大小
            this.image.transform.localScale = this.originScale * Scale;
        }

        isPressDown = true;
        // Resetting the loop count and start time here lets each new press run the full long-press
        // sequence again.
        this.longPressCurLoopTimes = 0;
        this.longPressCheckTime = Time.realtimeSinceStartup;
        this.m_OnPointerDown?.Invoke(this);
    }
    #endregion

    #region 监听按钮抬起

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (this.ClickScale && this.image)
        {
            // 还原大小
            this.image.transform.localScale = this.originScale; 
        }

        // Fires only when effects are on, something subscribes, and the transform is a
        // RectTransform.
        if (OpenClickEffect && OnClickEffect != null && rectTransform)
        {
            var size = rectTransform.sizeDelta;
            var pivot = rectTransform.pivot;
            // Converts the pivot to the rect's center in local space: pivot (0,0) with size
            // (200,100) gives offset (100,50); a centered pivot gives zero.
            Vector3 offset = new Vector3((0.5f - pivot.x) * (size.x), (0.5f - pivot.y) * (size.y), 0);
            OnClickEffect(Util.TransformPoint(selfTransform, offset));
        }

        float now = Time.realtimeSinceStartup;
        var isDoubleClick = false;
        // Measured between releases: a release at 10.0 followed by a press and release at 10.3 is
        // a double click (0.3 < 0.4); the isPressDown check requires a matching press.
        if (isPressDown && (now - pressUpTime) < 0.4f)
        {
            isDoubleClick = true;
        }
        isPressDown = false;
        if (isDoubleClick)
        {
            // Resetting to 0 stops a third quick tap from counting as another double click.
            pressUpTime = 0;
            this.onDoubleClick?.Invoke(this);
        }
        else
        {
            pressUpTime = now;
        }
        
        // Runs on every release, including the second release of a double click.
        this.m_OnPointerUp?.Invoke(this);
    }

    #endregion

    #region 监听离开按钮监听
    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
    }
    #endregion

    #region 监听点击按钮

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);

        // Invoked after the base handler, without the interactable check the base Button applies
        // before its own onClick.
        this._onClick?.Invoke(this);
    }

    // 禁止重写该方法
    public void OnPointerClickEx(PointerEventData eventData)
    {
        OnPointerClick(eventData);
    }
    #endregion

    #region  设置灰态
    /// <summary>
    /// 设置按钮为灰态
    /// </summary>
    public void SetGray()
    {
        // Disabling the component stops the event system from sending it pointer events, so the
        // greyed button ignores input.
        this.image.material = SpriteMaterialProvider.GetGreyscale();
        this.enabled = false;
    }

    public void SetNormal()
    {
        // A null material returns the image to its default material.
        this.image.material = null;
        this.enabled = true;
    }
    #endregion

    #region 释放资源
    protected override void OnDestroy()
    {
        // Unsubscribes only when a long-press callback is set, the same condition used by
        // RemoveLongPressListener.
        if (this.onLongPress != null)
        {
            Events.UpdateEvent -= this.updateCheck;
        }
        this.SignObject = null;
        this.SignString = null;
        this.onLongPress = null;
        this.onDoubleClick = null;
        this._onClick = null;
        this.m_OnPointerDown = null;
        this.m_OnPointerUp = null;
        this.title = null;
        this.selfTransform = null;
        base.OnDestroy();
    }
    #endregion

}
