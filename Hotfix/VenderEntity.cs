/*
 * A pooled map stall that shows a static sprite, a name label and a visited flag at its data's
 * grid cell. Awake caches five components from the ReferenceCollector by fixed index. SetData
 * fills the display, places the stall and registers the click listener. OnDespawned stops
 * rendering, resets the data and removes the listener, so each spawn needs SetData again. A click
 * walks the player to the stall and, on arrival, opens EntityInteractionPanel with the stall's
 * data.
 */
using System;
using System.Collections.Generic;
using Hotfix;
using TMPro;
using UIEnum;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// 摊位
/// </summary>
public class VenderEntity : MonoBehaviour, IPool
{
    public CharacterData data { get; private set; } = CharacterData.invalid;
    public Vector2Int location { get; private set; }
    public Vector2 position2D { get; private set; }
    public Vector3 position { get; private set; }
    public Transform SelfTransform
    {
        get { return mTransform; }
    }
    [SerializeField]
    private AntCanvas antCanvas;
    [SerializeField]
    private ReferenceCollector referenceCollector;
    #region 引用
    private SpriteLoader m_Character;
    private HudText_TMPUGUI m_TxtNameLabel;
    private AntImage m_FlagBg;
    private HudText_TMPUGUI m_TxtViewFlag;
    private RectTransform m_Name;

    private Transform mTransform;
    private void initGeneralObjects(ReferenceCollector collector)
    {
        var objs = collector.ReferenceMap;
        // Indices 0 to 4 must hold the sprite loader, the name label, the flag background, the
        // flag label and the name RectTransform in that order. A wrong type gives null through the
        // as cast.
        m_Character = objs[0] as SpriteLoader;
        m_TxtNameLabel = objs[1] as HudText_TMPUGUI;
        m_FlagBg = objs[2] as AntImage;
        m_TxtViewFlag = objs[3] as HudText_TMPUGUI;
        m_Name = objs[4] as RectTransform;
    }

    private void clearGeneralObjects()
    {
        m_Character = null;
        m_TxtNameLabel = null;
        m_FlagBg = null;
        m_TxtViewFlag = null;
        m_Name = null;
    }

    #endregion


    private AntText mNameText;
    private AntText mFlagText;
    private UIEventTrigger mCharacterTrigger;
    private RectTransform mCharacterRectTrans;
    StaticPicInfo characterPicInfo = StaticPicInfo.Default;

    void Awake()
    {
        mTransform = base.transform;
        initGeneralObjects(referenceCollector);
        mNameText = m_TxtNameLabel.gameObject.GetComponent<AntText>();
        mFlagText = m_TxtViewFlag.gameObject.GetComponent<AntText>();
        mCharacterTrigger = m_Character.gameObject.GetComponent<UIEventTrigger>();
        mCharacterRectTrans = m_Character.transform as RectTransform;
    }

    public void SetData(ref CharacterData data)
    {
        this.data = data;
        SetAnimation(data.animationDataID);
        SetName(data.name);
        SetNameEnable(GameConfig.systemConfig.displayNameSwitch != 0);
        SetVisitEnable(EntityContainer.IsStallVisited(data.id));
        SetLocation(new Vector2Int(data.x, data.y));
        // Matched by RemoveClickListener in clean when the stall despawns.
        mCharacterTrigger.AddClickListener(onClick);
    }

    public void SetNameEnable(bool bl)
    {
        mNameText.IsNeedRender = bl;
    }

    public void SetLocation(Vector2Int targetLoc)
    {
        position2D = MapManager.LocationToWorldPos(targetLoc);
        Vector3 wordcheckpos = position2D;
        // position2D keeps the flat world point, while position and the transform take the
        // depth-adjusted point from GetPlayerPostionWithDepth with offset 0.
        wordcheckpos = MapManager.GetPlayerPostionWithDepth(wordcheckpos, 0f);
        this.position = wordcheckpos;
        mTransform.position = this.position;
        this.location = targetLoc;
    }

    public void SetAnimation(uint animId)
    {
        // Animator ids are skipped, which leaves the sprite, pivot and name position unchanged.
        if (HotfixDef.CheckIsAnimator(animId))
        {
            return;
        }
        characterPicInfo = ExternalAbManager.GetStaticPicInfo(animId);

        mCharacterRectTrans.pivot = new Vector2(characterPicInfo.pivotx, characterPicInfo.pivoty);
        m_Character.LoadSprite(characterPicInfo.assetPath, null, true, true);
        // The name sits 12 units above the sprite's top edge: a height of 100 and pivoty 0.2 give
        // 80 + 12 = 92.
        int offsetheight = ((int)(characterPicInfo.height * (1 - characterPicInfo.pivoty))) + 12;
        m_Name.localPosition = new Vector3(0, offsetheight, 0);
    }

    public void SetVisitEnable(bool bl)
    {
        m_FlagBg.IsNeedRender = bl;
        mFlagText.IsNeedRender = bl;
    }

    public void SetName(string name)
    {
        m_TxtNameLabel.text = name;
    }

    #region PoolMange

    public void OnSpawned()
    {
        antCanvas.NeedRender = true;
    }

    public void OnDespawned()
    {
        antCanvas.NeedRender = false;
        clean();
    }
    #endregion

    private void clean()
    {
        characterPicInfo = StaticPicInfo.Default;
        data = CharacterData.invalid;
        m_Character.SetToNull();
        mCharacterTrigger.RemoveClickListener(onClick);
    }

    private void onClick(GameObject obj)
    {
        // Once the walk ends, onReachStall gets the walk result.
        Manager<PlayerManager>.Instance.playerEntity.MoveTo(location, onReachStall);
    }

    private void onReachStall(bool isSuccess, EWalkError error)
    {
        // Continues on a successful walk or when the player was already at the target. It stops if
        // the stall stopped rendering during the walk, e.g. because it despawned.
        if ((!isSuccess && EWalkError.HaveAtTarget != error) || antCanvas == null || !antCanvas.NeedRender)
        {
            return;
        }

        EntityInteractionPanel panel = UIManager.GetUIPanel<EntityInteractionPanel>();
        var param = new List<object>();
        // The panel gets a one-item list holding this stall's CharacterData.
        param.Add(data);
        panel.Open(param);
    }
    
    void OnDestroy()
    {
        // Same reset as a despawn, then all cached references are dropped.
        clean();
        clearGeneralObjects();
        antCanvas = null;
        referenceCollector = null;
        mTransform = null;
        mNameText=null;
        mFlagText = null;
    }
}
