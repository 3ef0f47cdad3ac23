/*
 * Keeps the client's world objects in step with server object messages. OnInit registers three
 * network handlers, and OnDestroy removes them. The clear handler removes indices from
 * EntityContainer. The incremental handler resolves each object to the main player or a container
 * character, drops stale order ids, then records, walks or applies actions and positions. For
 * unknown objects it sends a request through SendUpdateObj under the same protocol id the
 * full-update handler listens on. The full-update handler builds CharacterData or ItemEntityData,
 * stores character data in EntityDataHolder, and updates or creates entities through
 * EntityFactory. Both object handlers do nothing while BattleDataHolder.IsInBattle is set.
 */
using System.Collections.Generic;
using cfg.Npc;
using Hotfix.Core;
using Hotfix.Entity;
using Hotfix.Entity.Character;
using Hotfix.Entity.Item;
using protocol.external;
using protocol.net;
using UnityEngine;

public class EntityManager : Manager<EntityManager>
{
    /// <summary>
    /// Created in OnInit and destroyed and set to null in OnDestroy; it is not dispatched by the
    /// handlers here.
    /// </summary>
    public MEvent <object>OnEvent;
    /// <summary>
    /// Dispatched with the object index, x and y after EntityDataHolder records a new position in
    /// the incremental handler, so listeners see the stored data already updated.
    /// </summary>
    public MEvent<int,int,int> OnEventRefreshObjXY;

    /// <summary>
    /// The events are created before the handlers are registered, so a message handled right after
    /// registration finds OnEventRefreshObjXY non-null when it dispatches.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<object>.Create();
        OnEventRefreshObjXY = MEvent<int, int, int>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, OnUpdateObjCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC, OnObjAdditionalCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CLEAR_OBJ_FUNC, OnClearObjCallback);
    }

    protected override void OnDisConnect()
    {
   
    }

    /// <summary>
    /// Handlers are unregistered before the events are destroyed and nulled, so no late message can
    /// reach a handler that dispatches on a null event.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CLEAR_OBJ_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        OnEventRefreshObjXY.Destroy();
        OnEventRefreshObjXY = null;
    }
    
    /// <summary>
    /// Each index in the message is passed to EntityContainer.Remove in list order; an empty list
    /// changes nothing.
    /// </summary>
    private void OnClearObjCallback(byte[] data)
    {
        var clearObjMsg = NetManager.ReadMsg<Proto_SC_ClearObj>(data);
        
        for (int i = 0; i < clearObjMsg.Indexs.Count; ++i)
        {
            EntityContainer.Remove(clearObjMsg.Indexs[i]);
        }
    }

    private void OnObjAdditionalCallback(byte[] data)
    {
        // Declared outside the loop but refilled by TryGetValue on every non-main object;
        // TryGetValue writes null on a miss, so no entity carries over from an earlier object.
        EntityBase entity=null;
        Proto_SC_ObjAdditional bOj = NetManager.ReadMsg<Proto_SC_ObjAdditional>(data);
        
        // Position updates are dropped during battle, after the message has already been read.
        if (BattleDataHolder.IsInBattle)
        {
            return;
        }
        
        for (var i = 0; i < bOj.Objs.Count; i++)
        {
            Proto_ObjEx obj = bOj.Objs[i];
            var objIndex = obj.Index;
            var x = obj.X;
            var y = obj.Y;
            var act = obj.Act;
            var dir =obj.Dir;
            int effect=-1;
            int effectArg1=-1;
            int effectArg2=-1;
            
            effect=obj.Effect;
            effectArg1 = obj.Effectarg1;
            effectArg2 = obj.Effectarg2;
            
            CharacterEntity character=null;
            var main = false;

            // The main player is matched by object index and uses the player entity, never the
            // container.
            if (PlayerDataHolder.playerData.objindex == objIndex)
            {
                main = true;
                character = Manager<PlayerManager>.Instance.playerEntity;
                // The family battle action on the main player stores the raw effect value, before
                // any decrement below, into familyBattleCaseName; the full update fills the same
                // field from ActiveCamp.
                if (act == (int)CharacterEntityAction.CharacterEntityAction_OnFamilyBattle)
                {
                    PlayerDataHolder.playerData.familyBattleCaseName = effect;
                }
            }
            else
            {
                //检查entity是否已存在
                EntityContainer.entities.TryGetValue(objIndex, out entity);
                
                // Entries that exist but are not CharacterEntity, such as items or gold under the
                // same index, also take the else branch and trigger a request.
                if (entity != null && entity is CharacterEntity)
                {
                    character = entity as CharacterEntity;
                }
                else
                {
                    // An unknown object is not created from this message. Unless a shield flag is
                    // set, a full update for it is requested, and it is skipped either way.
                    PROTO_CHAR_FS cyf = PlayerDataHolder.playerData.etcFlag;
                    if (cyf.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER) ||
                        cyf.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPET) ||
                        cyf.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDSTREET))
                    {
                        continue;
                    }

                    // The request goes out once per unknown object in the batch, so a batch naming
                    // the same unknown index twice sends two requests.
                    SendUpdateObj(objIndex);
                    continue;
                }
            }
            if (character != null)
            {
                // An order id that is stale or repeated skips only this object; later objects in
                // the batch are still applied.
                if (obj.Orderid <= character.curOrderid)
                {
                    continue;
                }
                // The id is stored before any branch below, so objects that later hit a continue
                // still count this id as seen. Example: curOrderid 10 with Orderid 10 is skipped,
                // while 11 is applied and curOrderid becomes 11.
                character.curOrderid = obj.Orderid;
                
                if (main)
                {
                    // For the main player, standby and move only record the server position; the
                    // local walk is not driven by them.
                    if (act == (int)CharacterEntityAction.CharacterEntityAction_StandBy ||
                        act == (int)CharacterEntityAction.CharacterEntityAction_Move ||
                        act == (int)CharacterEntityAction.CharacterEntityAction_OnSetMoveToMap)
                    {
                        // This continue, like the earlier ones, also skips the EntityDataHolder
                        // refresh and the XY event at the end of the loop body.
                        PlayerDataHolder.serverLocation = new Vector2Int(x, y);
                        continue;
                    }
                }
                if (act == (int)CharacterEntityAction.CharacterEntityAction_Move ||
                    act == (int)CharacterEntityAction.CharacterEntityAction_OnSetMoveToMap)
                {
                    // Team members marked true in TeamObjs are not moved by the server here.
                    if (!TeamManager.Instance.TeamObjs.ContainsKey(objIndex) ||
                        !TeamManager.Instance.TeamObjs[objIndex])
                    {
                        // Only OnSetMoveToMap sets Running to true; a plain Move sets it back to
                        // false each time.
                        character.Running = act == (int)CharacterEntityAction.CharacterEntityAction_OnSetMoveToMap;
                        character.walkSys.ServerSynceMove(new Vector2Int(x, y), false);
                    }
                }
                else
                {
                    if (act == (int)CharacterEntityAction.CharacterEntityAction_Attack
                        || act == (int)CharacterEntityAction.CharacterEntityAction_BeAttacked
                        || act == (int)CharacterEntityAction.CharacterEntityAction_OnPetBattle)
                    {
                        // Attack, be-attacked and pet-battle effect values come off the wire one
                        // higher than ChangeAction expects. A wire value of 3 becomes 2, matching
                        // the BattleNo - 1 call in the full update.
                        effect--;
                        effectArg1--;
                    }
                    // Direction goes through a byte cast, so only the low 8 bits of dir are kept.
                    // For example 258 becomes 2.
                    character.ChangeAction(act, (Direction)(byte)dir, effect, effectArg1, effectArg2);
                    // Transformation actions keep their current location.
                    if (act != (int)CharacterEntityAction.CharacterEntityAction_OnHuanHua)
                    {
                        // Location is written only when it differs, so an action at the current
                        // tile leaves the walk untouched.
                        if (character.location.x != x || character.location.y != y)
                        {
                            // A moving entity is corrected along its path rather than snapped, so
                            // the walk does not jump.
                            if (character.walkSys.IsMoving)
                            {
                                character.CorrectLocation(new Vector2Int(x,y));
                            }
                            else
                            {
                                character.SetLocation(new Vector2Int(x, y));
                            }
                        }
                    }
                }
            }

            // Recorded character data gets the new position and listeners are notified, even for
            // objects the branch above did not update.
            if (EntityDataHolder.Contains(obj.Index))
            {
                // The stored data gets the raw wire coordinates, not the character's corrected
                // location.
                EntityDataHolder.RefreshCharacterXY(obj.Index, obj.X, obj.Y);
                OnEventRefreshObjXY.Dispatch(obj.Index, obj.X, obj.Y);
            }
        }
    }

    /// <summary>
    /// Returns before parsing while in battle, so the bytes are discarded unread. The public
    /// overload it calls has no battle check of its own.
    /// </summary>
    private void OnUpdateObjCallback(byte[] data)
    {
        if (BattleDataHolder.IsInBattle)
        {
            return;
        }
     
        Proto_SC_UpdateObj updateObjMsg = NetManager.ReadMsg<Proto_SC_UpdateObj>(data);
        OnUpdateObjCallback(updateObjMsg);
    }
    /// <summary>
    /// Handles each object by type. Characters get new CharacterData, which is stored, merged into
    /// an existing entity or used to create one, and then their state actions are reapplied. Items
    /// and gold get ItemEntityData on an existing or new entity. Types other than the three handled
    /// cases do nothing. A group-member hit anywhere in the batch triggers one party refresh at the
    /// end.
    /// </summary>
    public void OnUpdateObjCallback(Proto_SC_UpdateObj msg)
    {
        EntityBase entity=null;
        // 有同组成员传送
        bool IsGropuTeams = false;

        for (var i = 0; i < msg.Objs.Count; i++)
        {
            // Reset each iteration so that a character skipped by continue or a non-character type
            // cannot leave an earlier object's entity in place.
            entity = null;
            Proto_ObjData obj = msg.Objs[i];
            var objType =(CHAROBJ_TYPE) obj.Type;
            switch ((CHAROBJ_TYPE)objType)
            {
                case CHAROBJ_TYPE.OBJTYPE_CHARA:
                {
                    Proto_Obj_Char character = obj.Char;
                    PlayerData playerData = PlayerDataHolder.playerData;
                    
                    // Character updates are ignored until the main player has an object index.
                    if (playerData.objindex == -1)
                    {
                        continue;
                    }
                    
                    var objIndex = character.Index ;
                    CharacterEntityType charEntityType =(CharacterEntityType) character.Type;
                    // Every full update builds a fresh record with useFlag false, and the indexer
                    // assignment replaces any earlier record for the same index.
                    var characterData = new CharacterData
                    {
                        useFlag = false,
                        objindex = objIndex,
                        id = character.Id,
                        charEntityType = charEntityType,
                        headFrame = character.HeadFrame,
                        talkFrame = character.TalkFrame,
                        name = character.Name,
                        animationDataID = (uint) character.Grano,
                        headId = (uint) character.Headgrano,
                        level = character.Level,
                        x = character.X,
                        y = character.Y,
                        direction = (Direction)(byte) character.Dir,
                        category = objType,
                        titleName = character.Titlename,
                        titleBack = character.Titleback,
                        showChat = character.Chat,
                        Badge =character.Badge,
                        PerfectPet = character.Perfectpet,
                        AccesoryNo = (uint)character.Accsoryno,
                        npcindex  = character.Npcindex,
                        halo = character.Halo,      //光环
                        rideSkinId = character.Rideskin,   //坐骑皮肤ID
                        roleHole =character.Rolehalo,    //角色光环
                        activeCamp=character.ActiveCamp,  //行为阵营
                        canFight = character.CanFight,   //玩家攻击状态
                        teamLeader=character.TeamLeader,  //当前是否主动入队状态 0-未入队或被动入队 1-主动入队
                        maxCrestUseId =character.MaxCrestUseId, // 玩家当前最晚解锁的能力徽记ID 玩家未解锁徽记则值为0
                };

                    // 刷新数据
                    EntityDataHolder.characterDatas[objIndex] = characterData;
                    // 是主人物单位
                    if (objIndex == playerData.objindex)
                    {
                        // For the main player the player entity is used directly and the container
                        // lookup is skipped.
                        entity = Manager<PlayerManager>.Instance.playerEntity;
                        // The main player's familyBattleCaseName is refreshed from ActiveCamp on
                        // every full update.
                        PlayerDataHolder.playerData.familyBattleCaseName = character.ActiveCamp;       
                    }
                    else
                    {
                        // Stalls live in a separate stall container and never become character
                        // entities.
                        if (charEntityType == CharacterEntityType.Vender)
                        {
                            // This continue also skips the group-member check and the state
                            // actions, so stalls never set IsGropuTeams.
                            updateVender(ref characterData);
                            continue;
                        }
                        //检查entity是否已存在
                        EntityContainer.entities.TryGetValue(objIndex, out entity);

                    }

                    CharacterEntity characterEntity ;
                    
                    // Team members in MulitObjindex get their appearance rebuilt from the weapon
                    // and head ids before the entity takes the data.
                    if (TeamManager.Instance.MulitObjindex.ContainsKey(objIndex))
                    {
                        //刷新队员动画
                        string npcid =  TeamManager.Instance.MulitObjindex[objIndex];
                        // characterData is passed by ref, so the appearance rebuilt here is what
                        // SetData receives below.
                        PlayerDataHolder.RefreshPlayerData(ref characterData,(uint) character.Baseweapongrano,(uint) character.Headgrano, npcid);
                    }
                    characterEntity = null;
                    if (objIndex == playerData.objindex)
                    {
                        characterEntity = Manager<PlayerManager>.Instance.playerEntity;
                        // The effect switches are refreshed before SetData applies the new data.
                        characterEntity.characterEffectManager.RefreshEffectSwitch();
                        characterEntity.SetData(characterData);
                        // As in the incremental handler, a moving entity is corrected along its
                        // path and a standing one is placed directly.
                        if (characterEntity.walkSys.IsMoving)
                        {
                            characterEntity.CorrectLocation(new Vector2Int(characterData.x, characterData.y));
                        }
                        else
                        {
                            characterEntity.SetLocation(new Vector2Int(characterData.x, characterData.y));
                        }
                        
                        characterEntity.DisplaySys.SetAccessory(characterData.AccesoryNo);
                        characterEntity.DisplaySys.SetRide((uint)characterData.RideSkinGrano);
                        characterEntity.DisplaySys.SetHalo(characterData.roleHole);
                        
                        // update server location
                        PlayerDataHolder.serverLocation = new Vector2Int(characterData.x, characterData.y);
                        // A one-shot flag: the first full update after it is set redraws the map
                        // at the server position and clears the flag.
                        if (TeamManager.Instance.IsRefreshPos)
                        {                            
                            // The flag is cleared before the map is drawn, so a second update in
                            // the same batch will not redraw.
                            TeamManager.Instance.IsRefreshPos = false;
                            // draw map
                            PlayerDataHolder.location = PlayerDataHolder.serverLocation;
                            MapManager.instance.DrawMapAtLocation(PlayerDataHolder.serverLocation);
                        }
                    }
                    else
                    {
                        // An Npcindex of -1 means no NPC, so no mapping is recorded.
                        if (character.Npcindex != -1)
                        {
                            // Maps an NPC index to its object index; a later object with the same
                            // Npcindex replaces the mapping.
                            EntityContainer.NpcObjs[character.Npcindex] = character.Index;
                        }

                        // Once a group member is found, it is not checked again for the rest of
                        // the batch.
                        if (!IsGropuTeams)
                        {
                            // CheckGroupMember runs for each non-main, non-stall character until
                            // one returns true.
                            IsGropuTeams = GroupManager.CheckGroupMember(objIndex);
                        }
                        
                        // An existing entry that is not a CharacterEntity is left as it is, and
                        // characterEntity stays null, so the state actions below are skipped for
                        // it.
                        if (entity != null)
                        {
                            if (entity is CharacterEntity)
                            {
                                characterEntity = entity as CharacterEntity;
                                characterEntity.SetData(characterData);
                                if (characterEntity.walkSys.IsMoving)
                                {
                                    characterEntity.CorrectLocation(new Vector2Int(characterData.x, characterData.y));
                                }
                                else
                                {
                                    characterEntity.SetLocation(new Vector2Int(characterData.x, characterData.y));
                                }
                                
                                characterEntity.DisplaySys.SetAccessory(characterData.AccesoryNo);
                                characterEntity.DisplaySys.SetRide((uint)characterData.RideSkinGrano);
                                characterEntity.DisplaySys.SetHalo(characterData.roleHole);

                            }
                        }
                        else
                        {
                            // New entities are created only when the animation id is above 999;
                            // otherwise nothing is created and the later state actions are
                            // skipped.
                            if (characterData.animationDataID > 999)
                            {
                                switch (characterData.charEntityType)
                                {
                                    case CharacterEntityType.Player:
                                    case CharacterEntityType.PlayerNpc:
                                        characterEntity = EntityFactory.CreateOtherPlayerEntity(characterData);
                                        // Newly created other players start with all effects
                                        // hidden. Pets and NPCs are created without this step.
                                        characterEntity.characterEffectManager.HideAllEffect();
                                        break;
                                    case CharacterEntityType.Pet:
                                        characterEntity = EntityFactory.CreatePetEntity(characterData);
                                        break;
                                    default:
                                        // Outside gm mode 999, NPC names get their npc index
                                        // appended.
                                        if (PlayerDataHolder.playerData.gmMode != 999)
                                        {
                                            // For example, name "Guard" with npcindex 12 becomes
                                            // "Guard-12".
                                            characterData.name = $"{character.Name}-{characterData.npcindex}";
                                        }
                                        characterEntity = EntityFactory.CreateNPCEntity(characterData);
                                        break;
                                }

                                // The new entity is stored under its object index, so the next
                                // full update for that index takes the existing-entity branch.
                                EntityContainer.entities[objIndex] = characterEntity;
                            }
                        }
                    }

                    if (characterEntity != null)
                    {
                        // Battle, team-leader and injury states are reapplied on every full
                        // update. The battle numbers arrive one higher than ChangeAction expects.
                        characterEntity.ChangeAction((int)CharacterEntityAction.CharacterEntityAction_OnPetBattle, characterData.direction, character.BattleNo - 1,character.BattleSideNo - 1,character.BattleHelpNo);
                        characterEntity.ChangeAction((int)CharacterEntityAction.CharacterEntityAction_OnTeamLeader, characterData.direction, character.TeamLeader);
                        characterEntity.ChangeAction((int)CharacterEntityAction.CharacterEntityAction_OnCharacterInJury, characterData.direction, character.InJury);
                        characterEntity.ChangeAction((int)CharacterEntityAction.CharacterEntityAction_OnPetInJury, characterData.direction, character.PetInJury);
                    }
                }
                    break;
                // Items always get direction 0; the rest of their data comes straight from the
                // message.
                case CHAROBJ_TYPE.OBJTYPE_ITEM:
                {
                    Proto_Obj_Item item = obj.Item;
                    var objIndex =item.Index  ;
                    EntityContainer.entities.TryGetValue(objIndex, out entity);

                    var x = item.X;
                    var y = item.Y;
                    var grano = (uint) item.Grano;
                    var name = item.Name;
                    var pile = item.Pile;
                    var itemType = item.Type;
                    
                    var itemData = new ItemEntityData
                    {
                        objindex = objIndex,
                        category = objType,
                        animationDataID = grano,
                        x = x,
                        y = y,
                        dir = 0,
                        name = name,
                        pile = pile,
                        itemType = itemType,
                    };
                    // An existing entry only has its data field replaced; no new entity is made
                    // for it.
                    if (entity != null)
                    {
                        (entity as ItemEntity).data = itemData;
                    }
                    else
                    {
                        // The created entity is stored under its object index, so later updates
                        // replace its data instead of creating another.
                        entity = EntityFactory.CreatItemEntity(itemData);

                        EntityContainer.entities[objIndex] = entity;
                    }
                }
                    break;
                case CHAROBJ_TYPE.OBJTYPE_GOLD:
                {
                    Proto_Obj_Gold item = obj.Gold;
                    var objIndex =item.Index;
                    var x = item.X;
                    var y = item.Y;
                    int money = item.Money;
                    
                    EntityContainer.entities.TryGetValue(objIndex, out entity);
                    uint grano;
                    // Picks the coin sprite by amount band, with an exclusive upper bound. For
                    // example 99 uses 27401 and 100 uses 27402; one million or more uses 27409.
                    if (money < 50)
                    {
                        grano = 27400;
                    }
                    else if (money < 100)
                    {
                        grano = 27401;
                    }
                    else if (money < 1000)
                    {
                        grano = 27402;
                    }
                    else if (money < 5000)
                    {
                        grano = 27403;
                    }
                    else if (money < 10000)
                    {
                        grano = 27404;
                    }
                    else if (money < 50000)
                    {
                        grano = 27405;
                    }
                    else if (money < 100000)
                    {
                        grano = 27406;
                    }
                    else if (money < 500000)
                    {
                        grano = 27407;
                    }
                    else if (money < 1000000)
                    {
                        grano = 27408;
                    }
                    else
                    {
                        grano = 27409;
                    }

                    var itemData = new ItemEntityData
                    {
                        objindex = objIndex,
                        category = objType,
                        animationDataID = grano,
                        x = x,
                        y = y,
                        dir = 0,
                        name = $"{money} 魔币",
                        pile = 1
                    };
                    
                    // As with items, an existing entry only gets its data replaced.
                    if (entity != null)
                    {
                        (entity as ItemEntity).data = itemData;
                    }
                    else
                    {
                        entity = EntityFactory.CreatItemEntity(itemData);
                        EntityContainer.entities[objIndex] = entity;
                    }
                }
                    break;
            }
        }

        // The party refresh runs once per message, after all objects are applied.
        if (IsGropuTeams)
        {
            // msg.KUid is passed as the key for the party data refresh.
            PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, msg.KUid);
        }
    }
    
    /// <summary>
    /// Keeps stalls apart from EntityContainer.entities, using the stall methods of EntityContainer
    /// keyed by object index.
    /// </summary>
    private void updateVender(ref CharacterData vendData)
    {
        VenderEntity getVenderEntity;

        // An existing stall only refreshes its visited state, animation and name; other data is
        // set only on creation.
        if (EntityContainer.TryGetStall(vendData.objindex, out getVenderEntity))
        {
            // The visited state is looked up by the stall's id, not by its object index.
            getVenderEntity.SetVisitEnable(EntityContainer.IsStallVisited(vendData.id));
            getVenderEntity.SetAnimation(vendData.animationDataID);
            getVenderEntity.SetName(vendData.name);
            return;
        }
        getVenderEntity = EntityFactory.CreateVenderEntity();

        // The stall is registered before SetData runs, so it is already in the container while its
        // data is applied.
        EntityContainer.AddStall(vendData.objindex, getVenderEntity);
        getVenderEntity.SetData(ref vendData);
    }

    //更新单位
    public void SendUpdateObj(int objindex)
    {
        // Builds a request carrying the main player uid and the object index and sends it under
        // LSSPROTO_UPDATE_OBJ_FUNC. This is the same id the full-update handler is registered for.
        // The incremental handler calls it for objects it cannot resolve.
        Proto_CS_UpdateObj updateObjMsg = new Proto_CS_UpdateObj();
        updateObjMsg.KUid = PlayerDataHolder.MainPlayerUid;
        updateObjMsg.Objindex = objindex;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC,updateObjMsg);
    }
}
