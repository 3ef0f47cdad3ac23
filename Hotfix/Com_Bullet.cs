/*
 * Wraps one barrage row: binding caches its text, the root's Image and HorizontalLayoutGroup, and
 * its starting anchored position, and ResetData restyles the row from the BattleWatchManager
 * barrage config by level index.
 */
using System;

public class Com_Bullet : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_bullet.prefab";
    
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_BulletText;
    private UnityEngine.UI.Image m_BgImage;
    public UnityEngine.Vector2 m_InitPosition;
    private UnityEngine.UI.HorizontalLayoutGroup m_LayOut;

    /// <summary>
    /// The Image is fetched only if not already cached, while the layout group and the position are
    /// read again on every bind.
    /// </summary>
    private void OnInit()
    {
        if (this.m_BgImage == null)
        {
            this.m_BgImage = this.collector.GetComponent<UnityEngine.UI.Image>();
        }
        this.m_LayOut = this.collector.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        m_InitPosition = this.collector.rectTransform().anchoredPosition;
    }

    private void OnClear()
    {
        m_BgImage = null;
        m_LayOut = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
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
        UnityEngine.Object[] array = collector.ReferenceMap;
        this.m_Txt_BulletText = array[0] as TMPro.TextMeshProUGUI;
        this.OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        this.m_Txt_BulletText = null;
    }

    /// <summary>
    /// 单条弹幕依据等级重新设置颜色、背景色、显示文本
    /// </summary>
    public void ResetData(int index,string msg)
    {
        // bgSprites, contentColors and padding are parallel arrays indexed by level; only the
        // bgSprites length is checked, so the other two must be at least as long. An index out of
        // that range returns and leaves the row unchanged.
        BarrageAsset _asset = Manager<BattleWatchManager>.Instance.m_BarrageConfig.barrageAssets;
        if (index < 0 || index >= _asset.bgSprites.Length)
        {
            return;
        }
        //背景图片
        m_BgImage.sprite = _asset.bgSprites[index];
        m_Txt_BulletText.text = msg;
        m_Txt_BulletText.color = _asset.contentColors[index];
        // Padding is packed as x left, y right, z top, w bottom and cast to int, so (10.7, 12, 4,
        // 6) gives a left padding of 10.
        var pad = _asset.padding[index];
        m_LayOut.padding.left =(int) pad.x;
        m_LayOut.padding.right = (int)pad.y;
        m_LayOut.padding.top =  (int)pad.z;
        m_LayOut.padding.bottom =(int) pad.w;
    }
}
