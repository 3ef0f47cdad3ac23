using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The things on a clicked tile (players, pets, stalls, transport NPCs, items): one button each.
/// An item is picked up, a stall is looked at; for the others the player walks to their tile. The
/// panel then closes.
/// </summary>
public class EntityInteractionPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/entityinteractionpanel/entityinteractionpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public RectTransform m_Tran_Content;
    public ExportUI m_Com_EntityBtn;

    private readonly List<object> objects = new List<object>();
    private readonly List<Com_EntityBtn> buttons = new List<Com_EntityBtn>();

    public EntityInteractionPanel() : base(EUILayer.Popup)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var binder = collector.ReferenceMap;
        m_Btn_Close = binder[0] as CustomButton;
        m_Tran_Content = binder[1] as RectTransform;
        m_Com_EntityBtn = binder[2] as ExportUI;
        m_Com_EntityBtn.gameObject.SetActive(false);
        m_Btn_Close.onClick.AddListener(Close);
    }

    public void ClearGeneralObjects()
    {
        clearButtons();
        collector = null;
        m_Btn_Close = null;
        m_Tran_Content = null;
        m_Com_EntityBtn = null;
    }

    /// <summary>
    /// Opens on the tile's contents: ItemEntityData and CharacterData values.
    /// </summary>
    public void Open(List<object> tileObjects)
    {
        objects.Clear();
        objects.AddRange(tileObjects);
        if (eUIState == EUIState.Open)
        {
            OnShow();
            return;
        }
        Open();
    }

    protected override void OnShow()
    {
        clearButtons();
        foreach (var obj in objects)
        {
            var go = Object.Instantiate(m_Com_EntityBtn.gameObject, m_Tran_Content);
            go.SetActive(true);
            var btn = new Com_EntityBtn();
            btn.InitGeneralObjects(go);
            btn.SetData(toEntity(obj), onClickEntity);
            buttons.Add(btn);
        }
    }

    private static MyEntity toEntity(object obj)
    {
        if (obj is ItemEntityData item)
        {
            return new MyEntity { entityType = EntityType.Item, name = item.name, avatarID = item.animationDataID, itemType = item.itemType, objectData = item };
        }
        var data = (CharacterData)obj;
        var type = data.IsVender() ? EntityType.Vender
            : data.IsBus() ? EntityType.Bus
            : data.charEntityType == CharacterEntityType.Pet ? EntityType.Pet
            : EntityType.Character;
        return new MyEntity { entityType = type, name = data.name, avatarID = data.animationDataID, level = data.level, objectData = data };
    }

    private void onClickEntity(MyEntity entity)
    {
        if (entity.objectData is ItemEntityData item)
        {
            Manager<ItemManager>.Instance.SendItemPickup(item.objindex);
        }
        else if (entity.objectData is CharacterData stall && stall.IsVender())
        {
            Manager<StallManager>.Instance.lookStall(stall.id, PlayerDataHolder.SelectPlayerUid);
        }
        else if (entity.objectData is CharacterData data)
        {
            Manager<PlayerManager>.Instance.playerEntity?.MoveTo(new Vector2Int(data.x, data.y));
        }
        Close();
    }

    private void clearButtons()
    {
        foreach (var btn in buttons)
        {
            var go = btn.collector.gameObject;
            btn.ClearGeneralObjects();
            Object.Destroy(go);
        }
        buttons.Clear();
    }

    protected override void OnDestroy()
    {
        clearButtons();
        objects.Clear();
    }
}
