/*
 * Base for prefab-backed UI objects. alive() starts an asynchronous load through
 * UIBaseConfiger.LoadUI; assetReady instantiates the prefab under the stored parent, and showUI
 * then applies the active, hide and update state. The transform setters cache their values with a
 * flag, so values set before the instance exists are applied in createInstance, and any value left
 * unset is taken from the prefab. Hiding moves the object far back on local z instead of
 * deactivating it, and the hidden state combines the object's own request with a counter raised by
 * other panels. destroy() releases the update handle, the trusted event handles, the prefab and
 * the children, and resets all cached state so the object can be made alive again.
 */
using System.Collections.Generic;
using UnityEngine;
using Hotfix.Core;
/// <summary>
/// 1UIPanel层:直接由面板管理器创建，必须指定挂载层，数据源为Prefab
/// 2UIChild工件层:依附于挂载父节点，需要实现Open和Close方法
/// </summary>
public abstract class UIBase
{
    /// <summary>
    /// Shared by every UIBase subclass, so instanceID is unique across all UI objects, not per
    /// type.
    /// </summary>
    static private int IDSpawn = 0;
    public string Sign;
    /// <summary>
    /// 控件是否活着
    /// </summary>
    public bool alived { get; internal set; }
    /// <summary>
    /// 当前UI状态
    /// </summary>
    public EUIState eUIState { get; internal set; }
    /// <summary>
    /// 资源路径
    /// </summary>
    protected string resPath;
    /// <summary>
    /// 实例的唯一ID
    /// </summary>
    public int instanceID { get; internal set; }
    /// <summary>
    /// UI是否已隐藏
    /// </summary>
    public bool isHided
    {
        get
        {
            // Example: reqHide false with _repelHideCount 2 reads as hidden, and SetHide(false)
            // cannot show the object until the counter drops to 0.
            return reqHide || _repelHideCount > 0;
        }
    }
    /// <summary>
    /// 资源路径
    /// </summary>
    public string ResPath
    {
        get
        {
            return resPath;
        }
    }
    /// <summary>
    /// Seconds of accumulated deltaTime between UpdateStep calls; destroy resets it to 1.
    /// </summary>
    protected float updateStepTime = 1f;
    Dictionary<int, UIChild> mDicChildren;
    MEventHandle updateHandle;//内核刷新句柄
    bool _needUpdate;
    float curStepUpdatePassTime;
    public bool active { get; internal set; } = true;
    bool reqHide = false;
    int _repelHideCount;
    public int repelHideCount
    {
        get
        {
            return _repelHideCount;
        }
        // Values below zero are clamped to 0, so an extra decrement cannot leave a negative count.
        // refreshHide runs on every assignment, even when the value is unchanged.
        internal set
        {
            _repelHideCount = value;
            if (_repelHideCount < 0)
            {
                _repelHideCount = 0;
            }
            refreshHide();
        }
    }
    List<MEventHandle> listMEventHandles;//事件句柄列表
    public UIBase()
    {
        // resPath comes from the subclass's IUIGeneral implementation, so every concrete UI type
        // is expected to implement that interface.
        IUIGeneral general = this as IUIGeneral;
        if (general == null)
        {
            Debug.Log("UIBase's child class must be IUIExport Type");
        }
        resPath = general.GetResPath();
        eUIState = EUIState.Init;
        active = true;
        instanceID = ++IDSpawn;
        // The counter starts at 0, so the first id is 1. If it wraps through the negatives back to
        // 0, it is bumped once more so that 0 is never handed out.
        if (instanceID == 0)
        {
            instanceID = ++IDSpawn;
        }
    }
    /// <summary>
    /// The children dictionary is recreated on every alive() call, so children from an earlier life
    /// are never carried over.
    /// </summary>
    internal void alive()
    {
        OnAlive();
        mDicChildren = new Dictionary<int, UIChild>(5);
        eUIState = EUIState.Loading;
        loadui();
    }
    /// <summary>
    /// Runs once the instantiated prefab exists. Re-assigning NeedUpdate matters because any
    /// request made before IsReady only stored the flag without registering an update handle.
    /// </summary>
    internal virtual void showUI()
    {
        eUIState = EUIState.IsReady;
        SetActive(active);
        if (isHided)
            refreshHide();
        NeedUpdate = _needUpdate;
    }
    /// <summary>
    /// refreshHide runs only when the combined hidden state actually flips. Example: with
    /// repelHideCount 1, SetHide(true) changes nothing visible.
    /// </summary>
    public void SetHide(bool hide)
    {
        bool preHide = isHided;
        reqHide = hide;
        if (isHided == preHide)
        {
            return;
        }
        refreshHide();
    }
    /// <summary>
    /// The update handle is valid only while the object is visible and active, so Update and
    /// UpdateStep pause while it is hidden.
    /// </summary>
    void refreshHide()
    {
        hideui();
        if (updateHandle != null)
        {
            updateHandle.isValid = !isHided && active;
        }
        OnSetHide(isHided);
    }
    public void SetActive(bool bActive)
    {
        active = bActive;
        if (gameObject != null)
        {
            gameObject.SetActive(active);
        }
        if (updateHandle != null)
        {
            updateHandle.isValid = !isHided && active;
        }
    }

    /// <summary>
    /// Keeps the GameObject active and leaves x and y untouched. When shown again, z is set back to
    /// 0, so any other z value the object had is not restored.
    /// </summary>
    void hideui()
    {
        if (gameObject != null)
        {
            Vector3 v = transform.localPosition;
            transform.localPosition = new Vector3(v.x, v.y, isHided ? -99999 : 0);
        }
    }
    /// <summary>
    /// 是否需要Update的标志。
    /// </summary>
    protected bool NeedUpdate
    {
        get
        {
            return _needUpdate;
        }
        set
        {
            setNeedUpdate(value);
        }
    }
    /// <summary>
    /// 设置是否需要Update和步进时间，在UIChildUpdate在线UpdateStepTimeOfPanel的优先级更高
    /// </summary>
    protected void SetNeedUpdate(bool needUpdate, float stepUpdateTime)
    {
        updateStepTime = stepUpdateTime;
        setNeedUpdate(needUpdate);
    }
    /// <summary>
    /// Resets the step timer on every call. Before IsReady, only the flag is recorded and showUI
    /// applies it later; afterwards, at most one handle is ever registered on UpdateBeat.
    /// </summary>
    private void setNeedUpdate(bool value)
    {
        _needUpdate = value;
        curStepUpdatePassTime = 0;
        if (eUIState != EUIState.IsReady)
        {
            return;
        }
        if (_needUpdate && updateHandle == null)
        {
            updateHandle = UIBaseConfiger.UpdateBeat.Add(selfUpdate);
        }
        else if (!_needUpdate && updateHandle != null)
        {
            UIBaseConfiger.UpdateBeat.Remove(updateHandle);
            updateHandle = null;
        }
        if (updateHandle != null)
        {
            updateHandle.isValid = !isHided && active;
        }
    }
    /// <summary>
    /// Update runs every tick, and UpdateStep runs when the accumulated time reaches
    /// updateStepTime; the remainder is kept. Example: with a step of 1 and deltas of 0.6 and 0.6,
    /// UpdateStep fires on the second tick with 0.2 left over. A very large delta still triggers
    /// only one UpdateStep per tick.
    /// </summary>
    private void selfUpdate(float deltaTime)
    {
        Update();

        curStepUpdatePassTime += deltaTime;
        if (curStepUpdatePassTime >= updateStepTime)
        {
            curStepUpdatePassTime -= updateStepTime;
            UpdateStep();
        }
    }
    /// <summary>
    /// Ignored unless this parent is alive. A child whose instanceID is already present is not
    /// added twice.
    /// </summary>
    internal void addUIChild(UIChild childui)
    {
        if (!alived || childui == null)
        {
            return;
        }
        if (!mDicChildren.ContainsKey(childui.instanceID))
        {
            mDicChildren.Add(childui.instanceID, childui);
        }
    }
    internal void removeChild(UIChild childui)
    {
        if (!alived || mDicChildren == null)
        {
            return;
        }
        if (mDicChildren.ContainsKey(childui.instanceID))
        {
            mDicChildren.Remove(childui.instanceID);
        }
    }
    /// <summary>
    /// 托管的事件句柄
    /// </summary>
    /// <param name="handle"></param>
    protected void TrustEventHandle(MEventHandle handle)
    {
        if (listMEventHandles == null)
        {
            listMEventHandles = new List<MEventHandle>();
        }
        listMEventHandles.Add(handle);
    }
    protected virtual void OnAlive()
    {
    }
    protected virtual void Update()
    {
    }
    protected virtual void UpdateStep()
    {
    }
    protected virtual void OnSetHide(bool isHide)
    {

    }

    /// <summary>
    /// Resets the state that showUI and the setters rely on, then releases resources. Children are
    /// closed only after this object's own prefab instance is destroyed, and the state ends as
    /// Dispose, which is one of the two states a UIChild can be reopened from.
    /// </summary>
    internal virtual void destroy()
    {
        active = true;
        reqHide = false;
        _repelHideCount = 0;
        updateStepTime = 1;
        Sign = null;
        if (updateHandle != null)
        {
            UIBaseConfiger.UpdateBeat.Remove(updateHandle);
            updateHandle = null;
        }
        if(listMEventHandles!=null)
        {
            int i = 0, len = listMEventHandles.Count;
            for (; i < len; i++)
            {
                listMEventHandles[i].Destroy();
            }
            listMEventHandles = null;
        }
        destroyPrefab();
        if (mDicChildren != null)
        {
            foreach (KeyValuePair<int, UIChild> item in mDicChildren)
            {
                item.Value.setAlive(false, null, null);
            }
            mDicChildren = null;
        }
        eUIState = EUIState.Dispose;
    }
    public GameObject gameObject { get ; private set; }
    public Transform transform { get ; private set; }
    public bool IsDestroy { get; private set; }
    public bool IsReady { get; private set; }
    int loaderHandle;
    /// <summary>
    /// No-op while a load is pending or while the prefab is already held. Without a configured
    /// loader, the callback runs synchronously with null.
    /// </summary>
    internal void loadui()
    {
        if (loaderHandle != 0 || _orginalGameObject != null)
            return;
        IsDestroy = false;
        loaderHandle = UIBaseConfiger.LoadUI(resPath, assetReady);
    }
    /// <summary>
    /// The handle is cleared first because the load has completed. If destroyPrefab ran while the
    /// load was pending, IsDestroy is set and the result is ignored. On a null result the error is
    /// logged and eUIState stays Loading.
    /// </summary>
    private void assetReady(UnityEngine.Object obj)
    {
        loaderHandle = 0;
        if (IsDestroy)
            return;
        if (obj == null)
        {
            Debug.LogError(string.Format("资源加载失败:{0}",resPath));
            return;
        }
        IsReady = true;
        _orginalGameObject = obj as GameObject;
        createInstance();
        showUI();
    }
    GameObject _orginalGameObject;
    /// <summary>
    /// Values the caller never set are copied from the prefab. For a RectTransform the offsets and
    /// anchored position are taken from the prefab, and localPosition is applied only when the
    /// caller set it explicitly; a plain Transform always gets _position.
    /// </summary>
    private bool createInstance()
    {
        if (IsDestroy || !IsReady || gameObject != null || _orginalGameObject == null)
        {
            return false;
        }
        gameObject = GameObject.Instantiate(_orginalGameObject,_parent);
        if(!_posBl)
        {
            _position = _orginalGameObject.transform.localPosition;
        }
        if (!_sclBl)
        {
            _scale = _orginalGameObject.transform.localScale;
        }
        if(!_rotBl)
        {
            _rotation = _orginalGameObject.transform.localRotation;
        }
        transform = gameObject.transform;
        if (transform is RectTransform)
        {
            _rectTransform = transform as RectTransform;
            RectTransform ort = _orginalGameObject.transform as RectTransform;
            offsetMin = ort.offsetMin;
            offsetMax = ort.offsetMax;
            if(!_anchorPosBl)
            {
                _anchoredPosition = ort.anchoredPosition;
            }
            SetAnchorPosition(_anchoredPosition);
            if (_posBl)
            {
                SetPosition(_position);
            }

        }
        else
        {
            SetPosition(_position);
        }
        SetScale(_scale);
        SetRotation(_rotation);
        // The prefab reference is kept after the instance is made, so destroyPrefab unloads it.
        return true;
    }
    /// <summary>
    /// 父节点，展示前有效
    /// </summary>
    /// <param name="parent"></param>
    Transform _parent;
    /// <summary>
    /// Before instantiation this only records the parent that createInstance will use. Afterwards
    /// it reparents and reapplies the cached anchor, offsets, position, scale and rotation, because
    /// Transform.SetParent(parent) keeps the world pose and so changes the local values.
    /// </summary>
    public void SetParent(Transform parent)
    {
        _parent = parent;
        if (gameObject != null)
        {
            gameObject.transform.SetParent(parent);
            if (_rectTransform != null)
            {
                _rectTransform.anchoredPosition = _anchoredPosition;
                _rectTransform.offsetMax = offsetMax;
                _rectTransform.offsetMin = offsetMin;
            }
            SetPosition(_position);
            SetScale(_scale);
            SetRotation(_rotation);
        }
    }
    Vector3 _position = Vector3.zero;
    /// <summary>
    /// False means the value has not been set by the caller, so createInstance takes it from the
    /// prefab; destroyPrefab clears it again.
    /// </summary>
    bool _posBl;
    RectTransform _rectTransform;
    public void SetPosition(float x, float y, float z)
    {
        SetPosition(new Vector3(x, y, z));
    }
    public void SetPosition(Vector3 vPos)
    {
        _position = vPos;
        _posBl = true;
        if (transform != null)
        {
            transform.localPosition = _position;
        }
    }
    Vector2 _anchoredPosition;
    bool _anchorPosBl;
    public void SetAnchorPosition(float x, float y)
    {
        SetAnchorPosition(new Vector2(x, y));
    }
    public void SetAnchorPosition(Vector2 vPos)
    {
        _anchoredPosition = vPos;
        _anchorPosBl = true;
        if (_rectTransform != null)
        {
            _rectTransform.anchoredPosition = _anchoredPosition;
        }
    }
    Vector3 _scale = Vector3.one;
    bool _sclBl;
    public void SetScale(float x, float y, float z)
    {
        SetScale(new Vector3(x, y, z));
    }

    public void SetScale(Vector3 vScale)
    {
        _scale = vScale;
        _sclBl = true;
        if (transform != null)
        {
            transform.localScale = _scale;
        }
    }
    Quaternion _rotation = Quaternion.identity;
    bool _rotBl;
    /// <summary>
    /// Arguments are Euler angles in degrees, as Quaternion.Euler expects.
    /// </summary>
    public void SetRotate(float x, float y, float z)
    {
        SetRotation(Quaternion.Euler(x, y, z));
    }
    public void SetRotation(float x, float y, float z, float w)
    {
        SetRotation(new Quaternion(x, y, z, w));
    }
    public void SetRotation(Quaternion rotation)
    {
        _rotation = rotation;
        _rotBl = true;
        if (transform != null)
        {
            transform.localRotation = _rotation;
        }
    }
    Vector2 offsetMax;
    Vector2 offsetMin;
    /// <summary>
    /// IsDestroy is set first so a load callback still in flight drops its result. The pending load
    /// handle is cancelled, the prefab is handed back to UIBaseConfiger.UnloadUI and the instance
    /// is destroyed. The cache is then reset so the next alive() starts again from the prefab's own
    /// values.
    /// </summary>
    private void destroyPrefab()
    {
        IsDestroy = true;
        if (loaderHandle != 0)
        {
            UIBaseConfiger.RemoveUILoadHandle(loaderHandle);
            loaderHandle = 0;
        }
        if (_orginalGameObject != null)
        {
            UIBaseConfiger.UnloadUI(_orginalGameObject);
            _orginalGameObject = null;
        }
        if (gameObject != null)
        {
            UnityEngine.Object.Destroy(gameObject);
            gameObject = null;
        }
        _parent = null;
        transform = null;
        _rectTransform = null;
        IsReady = false;
        _anchoredPosition = Vector2.zero;
        _anchorPosBl = false;
        _posBl = false;
        _position = Vector3.zero;
        _rotation = Quaternion.identity;
        _rotBl = false;
        _scale = Vector3.one;
        _sclBl = false;
        offsetMax = Vector2.zero;
        offsetMin = Vector2.zero;
    }
}
