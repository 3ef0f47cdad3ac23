/*
 * Shows a skin preview with a price block. OnInit wraps the bound animator object in an
 * AnimatorBaseEntity, which SetAnim then drives and OnClear destroys. SetAnim chooses between a
 * static sprite and an animated character by calling HotfixDef.CheckIsAnimator.
 */
using UnityEngine;

public class Com_skinlist : IUIGeneral {

    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_skinlist.prefab";
    public ReferenceCollector collector;

    public GameObject m_Obj_Animator;
    public Com_Money m_Com_Money;

    /// <summary>
    /// Set in OnInit and set back to null in OnClear, so SetAnim needs the object to be bound
    /// first.
    /// </summary>
    public AnimatorBaseEntity AnimatorEnity { get; private set; }

    void OnInit() {
        this.AnimatorEnity = new AnimatorBaseEntity(m_Obj_Animator);
    }
    void OnClear() {
        this.AnimatorEnity.Destroy();
        this.AnimatorEnity = null;
    }

    /// <summary>
    /// Ids that fail the animator check load as a sprite, and the mirror table decides the scale;
    /// the other ids reset the animator, set the id and play idle facing right.
    /// </summary>
    public void SetAnim(uint animId) {
        if (!HotfixDef.CheckIsAnimator(animId)) {
            AnimatorEnity.Animator.ResetData();
            AnimatorEnity.renderSys.LoadSprite(animId, true);
            var mirrorconfig = Manager<cfg.ConfigManager>.Instance.GetTbNpcMirrorConfig().GetOrDefault((int)animId);
            // Example: an id with no mirror entry gets scale (1.4, 1.4, 1); an id with an entry
            // gets (-1.4, 1.4, 1), which flips it horizontally.
            AnimatorEnity.gameObjectSys.SetScale(new Vector3(mirrorconfig == null ? 1.4f : -1.4f, 1.4f, 1));
        } else {
            AnimatorEnity.Animator.ResetData();
            AnimatorEnity.Animator.SetAnimId(animId);
            AnimatorEnity.Animator.PlayIdle(Direction.Right);
        }
    }

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {

        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if(_collector != null) {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// The reference map order must match: 0 animator object, 1 money block.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Obj_Animator = objs[0] as GameObject;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[1] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        this.collector = null;
        this.m_Obj_Animator = null;
        m_Com_Money.ClearGeneralObjects();
        this.m_Com_Money = null;
    }
}
