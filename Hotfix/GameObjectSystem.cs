/*
 * Wraps a GameObject as an ECSSystem, caching its Transform and, for UI objects, its
 * RectTransform. It offers setters for position, rotation, scale, layer and active state.
 * Instances come from ClassPool through Create, which runs init on each use. originalLocalScale
 * records the scale to return to, and OnDestroy restores that scale and an identity local rotation
 * before dropping the references, so the GameObject is left in its default pose when the system is
 * pooled.
 */
using UnityEngine;

public class GameObjectSystem : ECSSystem
{
    public static GameObjectSystem Create(GameObject gameObject)
    {
        var goSys = Hotfix.Core.ClassPool.Instance.Pop(typeof(GameObjectSystem)) as GameObjectSystem;

        if (goSys == null)
        {
            goSys = new GameObjectSystem();
        }

        goSys.init(gameObject);
        return goSys;
    }

    public Vector3 originalLocalScale { get; private set; } = Vector3.one;

    private GameObjectSystem() { }

    private void init(GameObject gameObject)
    {
        this.gameObject = gameObject;
        transform = gameObject.transform;
        // Null when the transform is not a RectTransform, so the anchored-position setters work
        // only on UI objects.
        rectTransform = transform as RectTransform;
        // Captures the scale at attach time as the default that SetToDefaultScale and OnDestroy
        // restore.
        originalLocalScale = transform.localScale;
    }

    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    public RectTransform rectTransform { get; private set; }

    public void SetPosition(Vector3 worldPos)
    {
        transform.position = worldPos;
    }

    public void SetLocalPosition(Vector3 localPos)
    {
        transform.localPosition = localPos;
    }

    public void SetLocalPosition(float x = 0, float y = 0, float z = 0)
    {
        transform.localPosition = new Vector3(x, y, z);
    }

    public void Set2DLocalPosition(float x, float y)
    {
        var v2 = transform.localPosition;
        v2.x = x;
        v2.y = y;
        transform.localPosition = v2;
    }

    public void SetAnchoredPosition(Vector2 anchorPos)
    {
        rectTransform.anchoredPosition = anchorPos;
    }


    public void SetAnchoredPosition(float x = 0, float y = 0)
    {
        rectTransform.anchoredPosition = new Vector2(x, y);
    }

    /// <summary>
    /// 将localScale设置为预设值（originalLocalScale）
    /// </summary>
    public void SetToDefaultScale()
    {
        transform.localScale = originalLocalScale;
    }

    /// <summary>
    /// 设置预设值
    /// </summary>
    /// <param name="scale"></param>
    public void SetOriginalScale(Vector3 scale)
    {
        originalLocalScale = scale;
        transform.localScale = scale;
    }

    /// <summary>
    /// 设置localScale（修改当前值，注意和预设值不一样！）
    /// </summary>
    public void SetScale(Vector3 scale)
    {
        transform.localScale = scale;
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void SetLocalRotation(Quaternion localRotation)
    {
        transform.localRotation = localRotation;
    }

    public void SetRotation(Quaternion worldRotation)
    {
        transform.rotation = worldRotation;
    }


    public void SetLayer(int layer)
    {
        // Skips the assignment when the layer already matches.
        if (gameObject != null && gameObject.layer != layer)
        {
            gameObject.layer = layer;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Restoring must happen before the references are cleared, because both calls go through
        // transform.
        SetToDefaultScale();
        SetLocalRotation(Quaternion.identity);

        gameObject = null;
        transform = null;
        originalLocalScale = Vector3.one;
    }
}
