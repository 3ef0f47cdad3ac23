/*
 * Child widget that lives inside an already open UIBase rather than under a layer. Open marks it
 * alive, registers it with the parent, records the parent node and starts the load. Once the
 * prefab is shown, showUI binds the IUIGeneral objects and calls OnShow. Close, or the parent's
 * destroy, runs destroy, which unregisters from the parent and releases everything.
 */
using UnityEngine;

public abstract class UIChild : UIBase
{
    UIBase parentui;
    /// <summary>
    /// 需要调用这个方法显示UI
    /// </summary>
    public virtual void Open(UIBase uibase, Transform parentNode)
    {
        setAlive(true, uibase, parentNode);
    }
    /// <summary>
    /// 需要调用这个方法销毁UI
    /// </summary>
    public virtual void Close()
    {
        setAlive(false, null, null);
    }
    protected abstract void OnShow();
    protected abstract void OnDestroy();
    /// <summary>
    /// Calling it again with the same state does nothing. Opening works only from Init or Dispose,
    /// so an Open while loading or already shown restores the flag and returns. SetParent runs
    /// before alive() so that createInstance instantiates the prefab under parentNode.
    /// </summary>
    internal virtual void setAlive(bool alived, UIBase uibase = null, Transform parentNode = null)
    {
        if (this.alived == alived)
            return;
        this.alived = alived;
        if (alived)
        {
            if (this.eUIState == EUIState.Init || this.eUIState == EUIState.Dispose)
            {
                eUIState = EUIState.Init;
                parentui = uibase;
                uibase.addUIChild(this);
                SetParent(parentNode);
                base.alive();
            }
            else
            {
                this.alived = !alived;
                return;
            }
        }
        else
        {
            destroy();
        }
    }
    internal override void showUI()
    {
        base.showUI();
        (this as IUIGeneral).InitGeneralObjects(gameObject);
        OnShow();
    }
    protected virtual void OnAlive() { }
    protected virtual void UpdateStep() { }
    /// <summary>
    /// The update is stopped first, and OnDestroy runs while the instance still exists. The child
    /// then leaves its parent's dictionary and clears its general objects before the base releases
    /// the prefab.
    /// </summary>
    internal override void destroy()
    {
        NeedUpdate = false;
        OnDestroy();
        if (parentui != null)
        {
            parentui.removeChild(this);
            parentui = null;
        }
        (this as IUIGeneral).ClearGeneralObjects();
        base.destroy();
    }
}
