/*
 * Base class for UI panels, holding layer, queue group, repel settings and canvas sort orders.
 * Open and Close go through setAlive. On opening, setAlive gives the panel a rising OpenIndex and
 * adds it to its UILayer. It then calls alive() at once, or, for a nonzero queue group, only when
 * the panel's UIQueueLinker is at the head of its queue. showUI repels other panels, renumbers
 * canvases, raises the show callbacks and starts a scale tween. destroy reverses this, returns the
 * linker to the queue and calls alive() on the new queue head. UIQueueLinker is a doubly linked
 * node, with parentLinker toward the head and childLinker toward the tail, taken from and returned
 * to ClassPool.
 */
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// 面板基类
/// </summary>
public abstract class UIPanel : UIBase
{
    /// <summary>
    /// 打开的面板归属层级
    /// </summary>
    public EUILayer eUILayer { get; protected set; }
    /// <summary>
    /// 打开的面板窗口队列组
    /// </summary>
    public int eUIQueueGroup { get; protected set; }
    /// <summary>
    /// 面板的排斥设置
    /// </summary>
    public EUIRepelType eUIRepelType { get; protected set; }
    /// <summary>
    /// 面板的接受排斥类型;
    /// 注:请注意该值跟<see cref="customRepelGroupId"/>配置相关.
    /// </summary>
    public EUIRepelType eUIReceiveRepelType { get; protected set; }
    /// <summary>
    /// default:EUIAnimType.Scale
    /// </summary>
    public EUIAnimType eUIAnimType { get; protected set; }
    /// <summary>
    /// 界面开启特效
    /// </summary>
    public bool IsPlayPanelAudioEffect { get; protected set; } = true; 
    /// <summary>
    /// 开始层级
    /// </summary>
    internal int BeginOrder { get; private set; }
    /// <summary>
    /// 结束层级
    /// </summary>
    internal int EndOrder { get; private set; }
    /// <summary>
    /// 开启的序列;
    /// </summary>
    internal ulong OpenIndex { get; private set; }
    /// <summary>
    /// 如果存在自定义源排斥，记录自定义源排斥数量(或被自定义排斥，记录被自定义排斥数量).
    /// 注:请注意从无<see cref="UIPanel.customRepelCount"/>到有<see cref="UIPanel.customRepelCount"/>的变化，或相反，都会调用<see cref="OnCustomRepel"/>.
    /// </summary>
    protected int customRepelCount { get; private set; }
    /// <summary>
    /// 不需要设置成:EUIRepelType.CustomLayer,也非此排斥源,同样会产生自定义类型的排斥;设置大于0：表示自定义排斥组.
    /// 注:请注意该值跟<see cref="UIPanel.eUIReceiveRepelType"/>配置相关.
    /// </summary>
    public int customRepelGroupId { get; protected set; }
    /// <summary>
    /// 用于下一层级动画效果
    /// </summary>
    private static UIAnimData DefaultScaleUIAnimData = new UIAnimData()
    {
        beginValue = new Vector3(0.8f, 0.8f, 1f),
        endValue = Vector3.one,
        durationTime = 0.5f
    };
    /// <summary>
    /// 唯一标记序列
    /// </summary>
    private static ulong OpenIndexSpawn = 0;
    /// <summary>
    /// The layer the panel was added to; it is null before opening and after destroy, and
    /// RefreshOrder skips layer sorting while it is null.
    /// </summary>
    private UILayer mUILayer;
    /// <summary>
    /// Snapshot of every child Canvas, inactive ones included, refreshed by RefreshOrder; SetOrder
    /// numbers only those with overrideSorting.
    /// </summary>
    private Canvas[] canvases;

    /// <summary>
    /// The current scale tween; it is killed before a new one starts and on destroy.
    /// </summary>
    private UITween tween;

    //队列相关;
    private UIQueueLinker queueLinker;

    /// <summary>
    /// True from a successful RepelOtherUI until tryCancelRepeal, so each show repels at most once
    /// and a cancel happens only after a repel.
    /// </summary>
    private bool isRepeling;

    /// <summary>
    /// 构造面板
    /// </summary>
    /// <param name="layer"></param>
    /// <param name="repelType"></param>
    /// <param name="receiveRepelType"></param>
    /// <param name="queueGroup"></param>
    protected UIPanel(EUILayer layer = EUILayer.Normal, EUIRepelType repelType = EUIRepelType.None, EUIRepelType receiveRepelType = EUIRepelType.LowerLayer | EUIRepelType.CustomLayer, int queueGroup = 0) : base()
    {
        // The defaults put the panel in the Normal layer, repelling nothing, accepting LowerLayer
        // and CustomLayer repels, with queue group 0 meaning no queue.
        this.eUILayer = layer;
        this.eUIRepelType = repelType;
        this.eUIReceiveRepelType = receiveRepelType;
        this.eUIQueueGroup = queueGroup;
    }

    #region API

    /// <summary> 打开面板 </summary>
    public virtual void Open()
    {
        // Overrides must call this base method, or the panel's alive state never changes.
        setAlive(true);
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public virtual void Close()
    {
        setAlive(false);
    }

    internal void setAlive(bool alived)
    {
        // Calling again with the current value does nothing, so repeated Open or Close calls are
        // harmless.
        if (this.alived == alived)
        {
            return;
        }
        this.alived = alived;
        if (alived)
        {
            // Opening goes ahead only from Init or Dispose; in any other state the flag is rolled
            // back below.
            if (eUIState == EUIState.Init
                || eUIState == EUIState.Dispose)
            {
                // The static counter is shared by all panels and pre-incremented, so the first
                // panel opened gets 1, the next 2, and so on.
                OpenIndex = ++OpenIndexSpawn;
                mUILayer = UIBaseConfiger.GetUILayer(eUILayer);
                mUILayer.AddChild(this);
                eUIState = EUIState.Init;
                // Group 0 skips the queue entirely.
                if (eUIQueueGroup == 0)
                {
                    alive();
                }
                else
                {
                    queueLinker = UIBaseConfiger.GetLinker(this);
                    // A linker with no parent is the queue head, so the panel shows now; otherwise
                    // it waits until destroy of a panel ahead of it calls alive() on it.
                    if (queueLinker.parentLinker == null)
                    {
                        alive();
                    }
                }
            }
            else
            {
                // Restores the old flag so a later Open can try again.
                this.alived = !alived;
            }
        }
        else
        {
            // Every close goes through destroy, including a queued panel that was never shown.
            destroy();
        }
    }

    internal override void showUI()
    {
        base.showUI();
        // Repelling runs before the sort orders are refreshed and before OnShow.
        tryRepeal();
        RefreshOrder();
        (this as IUIGeneral).InitGeneralObjects(gameObject);
        // The global show callback fires before the panel's own OnShow.
        UIBaseConfiger.callUIPanelOnShow(this);
        OnShow();
        if (eUIAnimType == EUIAnimType.Scale)
        {
            showScaleAnim();
        }
        // SetRepelCustom raises OnCustomRepel only in IsReady, so a count gained before the panel
        // was ready is reported here.
        if (customRepelCount > 0)
        {
            /// <summary>
            /// 创建<see cref="UIPanel"/>之后如果<see cref="UIPanel.customRepelCount"/> > 0.
            /// 则会出现赋初始值之后，立马调用排斥操作问题；
            /// 增加<see cref="OnCustomRepel"/>回调时调用，用于排查该问题出现。
            /// 如果<see cref="customRepelCount"/>存在前后变化的，则情况之外，都会调用<see cref="OnCustomRepel"/>;
            /// </summary>
            OnCustomRepel();
        }
    }
    #endregion

    #region inner
    /// <summary>
    /// 面板显示与销毁的通知接口;
    /// <see cref="UIPanel.OnShow"/>
    /// <see cref="UIPanel.OnDestroy"/>
    /// </summary>
    protected abstract void OnShow();
    protected abstract void OnDestroy();


    /// <summary> 排斥操作 </summary>
    private void tryRepeal()
    {
        // If any of these holds, isRepeling stays false, and tryCancelRepeal in destroy then does
        // nothing.
        if (isRepeling
            || eUILayer == EUILayer.Lowest
            || eUIRepelType == EUIRepelType.None
            || isHided
            || !active
            || eUIState != EUIState.IsReady)
        {
            return;
        }
        isRepeling = true;
        UIBaseConfiger.RepelOtherUI(this);
    }

    /// <summary> 取消排斥 </summary>
    private void tryCancelRepeal()
    {
        if (!isRepeling)
        {
            return;
        }
        // The flag is cleared before cancelling, so a second call does not cancel twice.
        isRepeling = false;
        // Only hide, custom layer and custom group repels are undone through the configer here.
        if ((this.eUIRepelType & (EUIRepelType.CustomLayer | EUIRepelType.CustomGroup | EUIRepelType.HideLayer)) > EUIRepelType.None)
        {
            UIBaseConfiger.CancelRepelOtherUI(this);
        }
    }

    /// <summary>
    /// 重新刷新层级顺序;
    /// 注：请在UGUI层级改变的情况下,调用该方法
    /// </summary>
    public void RefreshOrder()
    {
        if (gameObject == null) return;
        // Passing true also collects canvases on inactive children, so their orders are set before
        // they appear.
        canvases = gameObject.GetComponentsInChildren<Canvas>(true);
        // Panels in the Lowest layer keep their canvas orders; others are renumbered from their
        // current BeginOrder before the layer refresh.
        if (mUILayer != null && mUILayer.LayerId != EUILayer.Lowest)
        {
            SetOrder(BeginOrder);
            mUILayer.RefreshOrder(this);
        }
    }

    private void showScaleAnim()
    {
        if (transform == null) return;
        // Any tween still running is stopped first, so two tweens never drive the same scale.
        if (tween != null)
        {
            tween.Kill();
            tween = null;
        }
        // DoScale returns null when the duration is not positive or the transform is null, leaving
        // the field null.
        this.tween = UITween.Get(transform).DoScale(DefaultScaleUIAnimData);
    }

    /// <summary>
    /// 根据基层的开始层级,设置UI的各个Canvas,排序,返回结束层级;
    /// 注意:如果UI下的Canvas层级太多且没必要,请手动设置OverrideSort = false;
    /// </summary>
    /// <param name="beginOrder"></param>
    /// <returns></returns>
    internal int SetOrder(int beginOrder)
    {
        // For example, beginOrder 10 with canvases A (override), B (no override) and C (override)
        // gives A 10 and C 11, and EndOrder is 11; with no overriding canvas, EndOrder equals
        // BeginOrder.
        this.BeginOrder = beginOrder;
        EndOrder = beginOrder;

        //设置实际扫描到的所有Canvas排序,组合成一个结束层级;
        if (canvases != null && canvases.Length > 0)
        {
            int idx = 0;
            foreach (var item in canvases)
            {
                // Null entries are skipped without using up an order number.
                if (item != null && item.overrideSorting)
                {
                    EndOrder = beginOrder + idx;
                    item.sortingOrder = EndOrder;
                    idx++;
                }
            }
        }

        return EndOrder;
    }
    /// <summary>
    /// 当被排斥为隐藏的时候,需要调用该方法;
    /// <see cref="UIBaseConfiger.RepelOtherUI(UIPanel)"/>
    /// </summary>
    internal void SetRepelHide(bool hide)
    {
        // Panels whose receive type lacks HideLayer ignore hide repels; for the rest, each
        // hide(true) must be paired with a hide(false).
        if ((this.eUIReceiveRepelType & EUIRepelType.HideLayer) <= 0)
        {
            return;
        }
        if (hide)
        {
            repelHideCount++;
        }
        else
        {
            repelHideCount--;
        }
    }
    /// <summary>
    /// 当被排斥为自定义的时候,需要调用该方法;
    /// <see cref="UIBaseConfiger.RepelOtherUI(UIPanel)"/>
    /// </summary>
    internal void SetRepelCustom(bool repel)
    {
        // Ignored unless the receive type includes CustomLayer.
        if ((this.eUIReceiveRepelType & EUIRepelType.CustomLayer) <= 0)
        {
            return;
        }
        if (repel)
        {
            customRepelCount++;
            // Only the change from 0 to 1 notifies; for example, with two repellers the second
            // increment to 2 is silent.
            if (customRepelCount == 1
                && eUIState == EUIState.IsReady)
            {
                OnCustomRepel();
            }
        }
        else
        {
            customRepelCount--;
            // Only the change from 1 to 0 raises the cancel callback, and only while IsReady.
            if (customRepelCount == 0)
            {
                if (eUIState == EUIState.IsReady)
                {
                    OnCustomCancelRepel();
                }
            }
            else if (customRepelCount < 0)
            {
                // Extra cancels are clamped, so the count never goes below zero.
                customRepelCount = 0;
            }
        }
    }
    protected virtual void OnCustomRepel()
    {

    }
    protected virtual void OnCustomCancelRepel()
    {

    }
    /// <summary>
    /// 销毁
    /// </summary>
    internal override void destroy()
    {
        // The subclass's OnDestroy runs first, while the layer, tween and queue link are still in
        // place.
        NeedUpdate = false;
        OnDestroy();
        // Repels are undone before the panel leaves its layer.
        tryCancelRepeal();
        if (mUILayer != null)
        {
            mUILayer.ReoveChild(this);
            mUILayer = null;
        }
        if (tween != null)
        {
            tween.Kill();
            tween = null;
        }
        (this as IUIGeneral).ClearGeneralObjects();
        canvases = null;
        if (queueLinker != null)
        {
            // DeleteLinker hands back a link as the next candidate; it is started only if this
            // panel had got past Init, so closing a panel that is still waiting does not start
            // another one.
            var nextParentLink = UIBaseConfiger.DeleteLinker(eUIQueueGroup, queueLinker);
            if (nextParentLink != null)
            {
                if (eUIState == EUIState.IsReady
                    || eUIState == EUIState.Loading)
                {
                    nextParentLink.uiPanel.alive();
                }
            }
            queueLinker = null;
        }
        // The count is reset without OnCustomCancelRepel, so a reopened panel starts from zero.
        customRepelCount = 0;
        base.destroy();
        // The global close callback fires last, after the base teardown.
        UIBaseConfiger.callUIPanelOnClose(this);
    }
    #endregion
}

/// <summary>
/// UIPanel链索引;
/// 注意:
/// 执行队列的操作,操作的单位是<see cref="UIQueueLinker"/>;
/// 在创建新的<see cref="UIQueueLinker"/>前,该方法必须保证是没有其他引用的,以免其他地方未释放.
/// </summary>
internal class UIQueueLinker
{
    /// <summary>
    /// Toward the queue head; null means this node is the head.
    /// </summary>
    internal UIQueueLinker parentLinker;
    /// <summary>
    /// Toward the queue tail; null means this node is the tail.
    /// </summary>
    internal UIQueueLinker childLinker;
    /// <summary>
    /// 加载与创建LinqInfo的接口,如果使用ClassPool类来缓存LinqInfo回收利用;
    /// 该类需要从Pool里面创建;避免创建太多Class;
    /// </summary>
    internal static UIQueueLinker Get(UIPanel uipanel)
    {
        // A pooled node has already had its links cleared by Destroy, so only the panel needs
        // setting.
        UIQueueLinker classInfo = ClassPool.Instance.Pop(typeof(UIQueueLinker)) as UIQueueLinker;
        if (classInfo == null)
        {
            classInfo = new UIQueueLinker(uipanel);
        }
        else
        {
            classInfo.uiPanel = uipanel;
        }
        return classInfo;
    }
    /// <summary>
    /// 队列中的<see cref="UIPanel"/>
    /// </summary>
    internal UIPanel uiPanel { get; private set; }
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="uipanel"></param>
    private UIQueueLinker(UIPanel uipanel)
    {
        this.uiPanel = uipanel;
    }

    /// <summary>
    /// 注:添加索引至第一个索引之前
    /// </summary>
    internal void AddLinkerAtFirst(UIQueueLinker linker)
    {
        // The walk starts from any node, so this can be called on any member of the queue.
        var pLinkar = this;
        while (pLinkar.parentLinker != null)
        {
            pLinkar = pLinkar.parentLinker;
        }

        // For example, with queue A then B, calling this on B with X makes X the head and A its
        // child; any earlier links X had are overwritten.
        pLinkar.parentLinker = linker;
        linker.childLinker = pLinkar;
        linker.parentLinker = null;
    }

    /// <summary>
    /// 注:添加索引至最后一个索引之后
    /// </summary>
    internal void AddLinkerAtLast(UIQueueLinker linker)
    {
        // Walks to the tail, then appends linker there and clears its child link.
        var cLinkar = this;
        while (cLinkar.childLinker != null)
        {
            cLinkar = cLinkar.childLinker;
        }

        cLinkar.childLinker = linker;
        linker.parentLinker = cLinkar;
        linker.childLinker = null;
    }

    /// <summary>
    /// 注:删除该索引，会返回该索引的第一个索引
    /// </summary>
    /// <returns></returns>
    internal UIQueueLinker Delete()
    {
        // The neighbours are joined around this node, but this node keeps its own links until
        // Destroy clears them.
        if (this.parentLinker != null)
        {
            this.parentLinker.childLinker = this.childLinker;
        }
        if (this.childLinker != null)
        {
            this.childLinker.parentLinker = this.parentLinker;
        }

        // If this node was the head, its child becomes the new head, which may be null.
        if (this.parentLinker == null)
        {
            return this.childLinker;
        }
        else
        {
            // Otherwise the walk climbs from the parent up to the head of the remaining queue.
            var nextLinker = this.parentLinker;

            while (nextLinker.parentLinker != null)
            {
                nextLinker = nextLinker.parentLinker;
            }
            return nextLinker;
        }
    }

    /// <summary>
    /// 用于释放
    /// </summary>
    internal void Destroy()
    {
        // References are cleared before pooling, so a pooled node keeps no panel or queue alive.
        uiPanel = null;
        parentLinker = null;
        childLinker = null;
        ClassPool.Instance.Push(this);
    }

}
