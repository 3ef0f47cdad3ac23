/*
 * Links entity-related game events to visible reactions. On init it subscribes to entity click and
 * setting change messages through the global message broker, and registers a handler on the chat
 * manager's event. A character speak event plays a talk effect on the speaking character. A click
 * collects the data of entities at the clicked location for the interaction panel. Setting changes
 * toggle the name and title HUD or refresh effect switches. OnDestroy clears the entity container
 * and undoes both registrations, so it relies on OnInit having set them up.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Hotfix.Core;

public class EntityProcesser : ProcesserBase
{
    public EntityProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
        
    }
    MEventHandle m_Mevent = null;
    /// <summary>
    /// Holds the broker subscriptions so OnDestroy can dispose them together.
    /// </summary>
    CompositeDisposable m_Subscriptions = new CompositeDisposable();

    public override void OnInit()
    {
        base.OnInit();
        // 全局角色被点击时响应
        m_Subscriptions.Add(MessageBroker.Default.Receive<EntityClickMessage>().Subscribe(OnReceivedEntityClickMessage));


        m_Subscriptions.Add(MessageBroker.Default.Receive<SettingChangeMessage>().Subscribe(OnReceivedSettingChangedMessage));

        m_Mevent = Manager<ChatManager>.Instance.OnEvent.Add(OnEvent);
    }

    private void OnEvent(CHAT_TYPE_EVENT type,object _obj)
    {
        if (type == CHAT_TYPE_EVENT.CHARACTER_SPEAK)
        {
            // The payload is the speaker's object index. The local player is matched against the
            // player data, and everyone else is looked up in the entity container; a missing entry
            // leaves entity null, so no effect plays.
            int objindex = (int)_obj;
            EntityBase entity;
            if (objindex == PlayerDataHolder.playerData.objindex)
            {
                entity = Manager<PlayerManager>.Instance.playerEntity;
            }
            else
            {
                EntityContainer.entities.TryGetValue(objindex, out entity);
            }
            if (entity != null)
            {
                ((CharacterEntity)entity).characterEffectManager.DoEffect(CharacterEffectType.TalkToNpc, 1, -1, -1, true);
            }
        }
    }

    /// <summary>
    /// Reused between clicks and cleared at the start of each one; the panel receives this same
    /// list instance.
    /// </summary>
    private List<object> objectClickedList = new List<object>();
    private void OnReceivedEntityClickMessage(EntityClickMessage msg)
    {
        objectClickedList.Clear();
        EntityContainer.ForEach((entity)=>
        {
            if(entity.location == msg.body)
            {
                // Items always qualify, non-NPC characters qualify unless they are the player NPC
                // type, and NPCs qualify only as bus or vendor.
                if (entity is ItemEntity)
                {
                    objectClickedList.Add((entity as ItemEntity).data);
                }
                else if (entity is CharacterEntity && !(entity is NPCEntity)&& (entity as CharacterEntity).data.charEntityType != CharacterEntityType.PlayerNpc)
                {
                    objectClickedList.Add((entity as CharacterEntity).data);
                }
                else if (entity is NPCEntity)
                {
                    if((entity as NPCEntity).data.IsBus()|| (entity as NPCEntity).data.IsVender())
                    {
                        objectClickedList.Add((entity as NPCEntity).data);
                    }
                }
            }
        });
        if (objectClickedList.Count != 0)
        {
            UIManager.GetUIPanel<EntityInteractionPanel>().Open(objectClickedList);
        }
        
    }

    void OnReceivedSettingChangedMessage(SettingChangeMessage msg)
    {
        if (msg.sender == "DisplayNameSwitch")
        {
            // The setting value is tiered: above 0 shows names, and above 1 also shows titles, so
            // a value of 1 shows names without titles.
            Manager<PlayerManager>.Instance.playerEntity.worldUI.SetNameEnabled(msg.body > 0);
            (Manager<PlayerManager>.Instance.playerEntity.worldUI as CharacterUI)?.SetTitleVisable(msg.body > 1);
            EntityContainer.SetPlayerEntityHudEnabled(msg.body > 0, msg.body > 1);
        }
        else if (msg.sender == "EffectSwitch")
        {
            EntityContainer.ForEach((entity) =>
            {
                if (entity is CharacterEntity)
                {
                    ((CharacterEntity)entity).characterEffectManager.RefreshEffectSwitch();
                }
            });
            // The local player's entity is also refreshed directly through the player manager.
            Manager<PlayerManager>.Instance.playerEntity.characterEffectManager.RefreshEffectSwitch();
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EntityContainer.Clear();
        Manager<ChatManager>.Instance.OnEvent.Remove(m_Mevent);
        m_Mevent = null;
        m_Subscriptions.Clear();
    }
}
