/*
 * An NPC character that sets its interaction state and name label from its data, sizes its 2D box
 * collider to the current display sprite, and handles taps by turning the player to face it and
 * sending a look-NPC request. A tap from more than two cells away starts a 200 ms poll that waits
 * until the player is within one cell before doing the same. Pending polls are kept in
 * EntityDataHolder.characterDownDatas, keyed by object index; a new tap or checkNpcDown disposes
 * them. OnDespawned drops the OnCharacterChange subscription that Init adds.
 */
using System;
using System.Collections.Generic;
using cfg;
using UIEnum;
using UniRx;
using UnityEngine;

/// <summary>
/// NPC角色
/// </summary>
public class NPCEntity : CharacterEntity
{
    private SpriteRenderer m_SpriteRenderer;
    /// <summary>
    /// An npcindex equal to this value turns on OpenOcclusionShowEffect in the data setter.
    /// </summary>
    private const int CullingShowFlag = 1000000;

    public override void Init()
    {
        base.Init();//初始化基类
        DisplaySys.OnCharacterChange += refreshCollider;
    }

    public bool isInteraction = true;
    public override CharacterData data
    {
        protected set {
            base.data = value;
            // NPCs with an empty name, hidden data or invalid data get no trigger, no interaction
            // and no name label. Any other NPC shows its name according to displayNameSwitch, in
            // the colour (255, 246, 0).
            if (string.IsNullOrEmpty(m_Data.name) || m_Data.IsHide() || !m_Data.IsValid())
            {
                trigger.enabled = false;
                isInteraction = false;
                worldUI.SetNameEnabled(false);
            }
            else
            {
                trigger.enabled = true;
                isInteraction = true;
                worldUI.SetNameEnabled(GameConfig.systemConfig.displayNameSwitch != 0);
                worldUI.SetNameColor(new Color(255 / 255f, 246 / 255f, 0 / 255f, 255 / 255f));
                worldUI.InitNpc(this, value.objindex);
            }
            // This runs after base.data is assigned, so it tests the new value.
            if (data.npcindex == CullingShowFlag) OpenOcclusionShowEffect();
        }
    }

    private bool clickScaleflag;

    /// <summary>
    /// Keeps only the pending tap whose NPC stands exactly at point and disposes the poll of every
    /// other entry.
    /// </summary>
    public static void checkNpcDown(Vector2Int point)
    {
        if (EntityDataHolder.characterDownDatas.Count > 0)
        {
            NPCEntity temp = null;
            foreach (var entity in EntityDataHolder.characterDownDatas)
            {
                if (point.x != entity.Value.data.x || point.y != entity.Value.data.y)
                {
                    entity.Value.clickdisposable?.Dispose();
                }
                else
                {
                    temp = entity.Value;
                }

            }
            // Entries are cleared and re-added after the loop because changing a Dictionary while
            // enumerating it throws.
            EntityDataHolder.characterDownDatas.Clear();
            if (temp != null)
            {
                EntityDataHolder.characterDownDatas.Add(temp.data.objindex, temp);
            }
        }
    }

    /// <summary>
    /// 碰撞盒适应npc
    /// </summary>
    void refreshCollider()
    {
        BoxCollider2D box = this.gameObject.GetComponent<BoxCollider2D>();
        if (box == null) return;

        var width = DisplaySys.GetWidth();
        var height = DisplaySys.GetHeight();
        var offset = new Vector2(0.5f, 0.5f) - DisplaySys.GetPivot();
        // The box is at least 30 by 48 display units. When a side is clamped, its offset is zeroed
        // so the larger box is centred.
        if (width < 30)
        {
            width = 30;
            offset.x = 0;
        }
        if (height < 48)
        {
            height = 48;
            offset.y = 0;
        }
        // The factor 0.01 turns display units into world units: a 20 by 60 sprite gives a size of
        // (0.3, 0.6).
        box.size = new Vector2(width, height) * 0.01f;
        // The offset is a fraction of the size: a pivot of (0.5, 0) gives offset.y 0.5, so
        // box.offset.y is 0.5 × 0.6 = 0.3.
        box.offset = offset * box.size;
    }

    public IDisposable clickdisposable;

    /// <summary>
    /// 点击：NPC
    /// </summary>
    public override void OnDown()
    {
        base.OnDown();
        // Taps that land on UI are ignored unless ignoreRaycast is set.
        if (UIManager.IsClickUI() && !ignoreRaycast) return;
        EntityDataHolder.currentNPCData = this.data;
        // For venders only currentNPCData is recorded; no walk wait and no look request follow.
        if (data.charEntityType == CharacterEntityType.Vender)
        {
            return;
        }
        // Only one pending far tap is kept at a time, so an earlier NPC's poll is stopped here.
        if (EntityDataHolder.characterDownDatas.Count > 0)
        {
            foreach (var item in EntityDataHolder.characterDownDatas)
            {
                item.Value.clickdisposable?.Dispose();
            }
            EntityDataHolder.characterDownDatas.Clear();
        }

        var distanceheight = this.location - PlayerDataHolder.location;
        var hmm = Math.Abs(distanceheight.x);
        var yyy = Math.Abs(distanceheight.y);

        //长距离处理
        if (hmm > 2 || yyy > 2)
        {
            clickdisposable?.Dispose();
            clickdisposable = Observable.Interval(System.TimeSpan.FromMilliseconds(200))
            .Subscribe(_ =>
            {
                Vector2Int curDistance = this.location - PlayerDataHolder.location;
                var hm = Math.Abs(curDistance.x);
                var yy = Math.Abs(curDistance.y);
                if (hm < 2 && yy < 2)
                {
                    // Disposing from inside its own callback stops any later ticks.
                    clickdisposable?.Dispose();
                    EntityDataHolder.characterDownDatas.Remove(data.objindex);
                    Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(this.location);
                    Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);
                    MapManager.instance.IsNpcLookFlag = true;
                    CommonUtils.DelayFrameDoAction(1, () =>
                    {
                        MapManager.instance.IsNpcLookFlag = false;
                        if (data.charEntityType != CharacterEntityType.Vender)
                        {
                            SendNPCMessage(data.objindex);
                        }
                    });
                }
                // This flag is set on every tick, whether or not the player has arrived.
                MapManager.instance.m_ClickFromNpc = true;
            });
            if (!EntityDataHolder.characterDownDatas.ContainsKey(data.objindex))
            {
                EntityDataHolder.characterDownDatas.Add(data.objindex, this);
            }
        }
        else
        {
            Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(this.location);
            Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);
            MapManager.instance.IsNpcLookFlag = true;
            MapManager.instance.m_ClickFromNpc = true;
            MapManager.instance.SetClickFlagLocation(this.location);
            // IsNpcLookFlag stays true for one frame, then it is cleared and the request is sent.
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                MapManager.instance.IsNpcLookFlag = false;
                if (data.charEntityType != CharacterEntityType.Vender)
                {
                    SendNPCMessage(data.objindex);
                }
            });
        }
    }

    public static void SendNPCMessage(int objindex)
    {
        // The player's current direction is sent as a byte along with the NPC's object index.
        Manager<NpcManager>.Instance.SendLookNpc((byte)Manager<PlayerManager>.Instance.playerEntity.direction, objindex);
    }

    /// <summary>
    /// 地图资源初始化完成后执行
    /// </summary>
    public override void OnSpawned()
    {
        base.OnSpawned();
    }

    public override void OnDespawned()
    {
        DisplaySys.OnCharacterChange -= refreshCollider;
        // Stops any poll still pending so it cannot act on a recycled entity.
        clickdisposable?.Dispose();
        clickdisposable = null;
        // Restores the name label that the data setter may have hidden, before the object goes
        // back to the pool.
        worldUI.SetNameEnabled(true);
        base.OnDespawned();
    }

    public override string GetDescription()
    {
        return m_Data.name;
    }
    public override UnityEngine.Color GetDescriptionColor()
    {
        return UnityEngine.Color.white;
    }
}
