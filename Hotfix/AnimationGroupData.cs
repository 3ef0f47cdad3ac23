/*
 * Loads and serves the sprite animation data for one animation id. Init reads a shared index file
 * once, mapping each animation id to a byte offset in a shared data file whose reader stays open.
 * LoadAnimInfo seeks to that offset and parses actions, directions and per-frame sprite and sound
 * ids into AnimationInfo objects keyed by action*1000+direction. Separately, LoadAtlas loads a
 * SpriteAtlas and fires OnAtlasLoadedEvent once it is ready, and GetSprite caches sprites from it
 * by id. Instances come from ClassPool through Create, are reference counted, and either release
 * their atlas or go back to the pool.
 */
using System.Collections.Generic;
using System.IO;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 动画组数据（一个角色的动画数据）
/// </summary>
public class AnimationGroupData
{
    /// <summary>
    /// A shared placeholder with animId 0, built directly rather than through Create.
    /// </summary>
    public static readonly AnimationGroupData Default = new AnimationGroupData(0);

    /// <summary>
    /// Maps an animation id to an absolute byte offset in animdata.bin. Init fills it and
    /// StaticDestroy sets it to null, so LoadAnimInfo needs Init to have run first.
    /// </summary>
    private static Dictionary<uint, uint> dicAllAnimFilePosInfo = null;
    /// <summary>
    /// One reader is shared by every instance and each LoadAnimInfo seeks it, so one parse has to
    /// finish before another starts.
    /// </summary>
    private static BinaryReader animDataReader = null;

    public static readonly string animDataF = "assets/res/animationdata/{0}/animdata.bytes";
    /// <summary>
    /// The {0} placeholder takes animId; for example, id 5 gives
    /// assets/res/animationdata/5/animatlas.spriteatlas in LoadAtlas.
    /// </summary>
    public static readonly string animAtlasF = "assets/res/animationdata/{0}/animatlas.spriteatlas";

    private bool isDestoryed = false;
    /// <summary>
    /// Nonzero while an async atlas load is pending. onAnimAtlasLoaded clears it, and clearAsset
    /// cancels the load through it.
    /// </summary>
    private int animAtlasLoadHandle;
    private Dictionary<int, AnimationInfo> dicAnimInfos;
    /// <summary>
    /// Holds ids in file order, one per parsed direction. Ids that the dictionary rejected as
    /// duplicates are listed too. The index-based GetAnimInfo and GetFirstAnimInfo read through
    /// this list.
    /// </summary>
    private List<int> listAnimInfoIds;
    private SpriteAtlas atlas;
    /// <summary>
    /// Caches sprites taken from the atlas by sprite id. clearAsset destroys them and empties the
    /// cache.
    /// </summary>
    private Dictionary<uint, Sprite> dicAllSprite;
    private bool atlasIsReady;

    /// <summary>
    /// A pooled instance keeps the id and flags it had when Destroy pushed it, so this resets every
    /// per-load flag and clears leftover atlas listeners before returning it.
    /// </summary>
    public static AnimationGroupData Create(uint animId)
    {
        var animGroup = ClassPool.Instance.Pop<AnimationGroupData>();
        if (animGroup == null)
        {
            animGroup = new AnimationGroupData(animId);
        }
        animGroup.animId = animId;
        animGroup.isDestoryed = false;
        animGroup.atlasIsReady = false;
        animGroup.IsValid = false;
        animGroup.StartRun = false;
        animGroup.EndRun = false;
        animGroup.OnAtlasLoadedEvent.Clean();
        return animGroup;
    }

    /// <summary>
    /// The index file holds an Int32 count followed by that many UInt32 pairs of (animation id,
    /// offset). If an id repeats, its last offset wins. The data file is then opened read-only and
    /// left open for later seeks.
    /// </summary>
    public static void Init()
    {
        string animDataInfoPath = GlobalDefine.ClientResourcePath + "/animdata/animdatainfo.bin";
        string animDataPath = GlobalDefine.ClientResourcePath + "/animdata/animdata.bin";

        var tmpDataInfoReader = new BinaryReader(File.Open(animDataInfoPath, FileMode.Open, FileAccess.Read, FileShare.Read));
        int animCount = tmpDataInfoReader.ReadInt32();
        dicAllAnimFilePosInfo = new Dictionary<uint, uint>(animCount);
        for (int i = 0; i < animCount; i++)
        {
            dicAllAnimFilePosInfo[tmpDataInfoReader.ReadUInt32()] = tmpDataInfoReader.ReadUInt32();
        }
        tmpDataInfoReader.Dispose();

        animDataReader = new BinaryReader(File.Open(animDataPath, FileMode.Open, FileAccess.Read, FileShare.Read));
    }

    /// <summary>
    /// After this, LoadAnimInfo cannot find any id until Init runs again.
    /// </summary>
    public static void StaticDestroy()
    {
        dicAllAnimFilePosInfo = null;
        if (animDataReader != null)
        {
            animDataReader.Dispose();
        }
    }

    public uint animId { get; private set; }

    /// <summary>
    /// 动画高
    /// </summary>
    public int height { get; private set; } = -1;

    /// <summary>
    /// 动画宽
    /// </summary>
    public int width { get; private set; } = -1;

    /// <summary>
    /// 支点x坐标
    /// </summary>
    public float pivotx { get; private set; } = 0.5f;

    /// <summary>
    /// 支点y坐标
    /// </summary>
    public float pivoty { get; private set; } = 0.5f;

    /// <summary>
    /// 引用计数
    /// </summary>
    public int referenceCount { get; private set; }

    /// <summary>
    /// Set true only at the end of a complete parse. SubReference also uses it to choose between
    /// releasing assets and destroying the instance.
    /// </summary>
    public bool IsValid { get; private set; }
    /// <summary>
    /// Counts distinct stored ids. Duplicate ids logged during parsing are not counted.
    /// </summary>
    public int animationCount { get; private set; }

    /// <summary>
    /// 是否有启动动作（据说水之翼需要用到）
    /// </summary>
    public bool StartRun { get; private set; }

    /// <summary>
    /// 是否有结束动作（据说水之翼需要用到）
    /// </summary>
    public bool EndRun { get; private set; }

    /// <summary>
    /// Listeners are dispatched once and then cleared when the atlas arrives. Create and clearAsset
    /// also clear them without dispatching.
    /// </summary>
    public MEvent OnAtlasLoadedEvent { get; private set; }
    public bool AtlasIsReady
    {
        get
        {
            return atlasIsReady;
        }
    }

    private AnimationGroupData(uint animId)
    {
        this.animId = animId;
        this.dicAnimInfos = new Dictionary<int, AnimationInfo>();
        this.listAnimInfoIds = new List<int>();
        this.dicAllSprite = new Dictionary<uint, Sprite>();
        this.OnAtlasLoadedEvent = MEvent.Create();
    }
    
    public void LoadAnimInfo()
    {
        IsValid = false;

        uint animDataPos = 0;
        if (!dicAllAnimFilePosInfo.TryGetValue(animId, out animDataPos))
        {
            return;
        }

        // Offsets are absolute, so seeking from Begin lands on this animation's record whatever
        // the shared reader read before.
        animDataReader.BaseStream.Seek(animDataPos, SeekOrigin.Begin);

        //获取配件动画坐标信息
        uint accId = Manager<AnimationManager>.Instance.GetAccessoryId(animId);
        // Coordinates come from the accessory id when the manager returns a nonzero one, and
        // otherwise from animId itself. A null table means no coordinates are attached.
        Dictionary<int, Vector2[]> dic = Manager<AnimationManager>.Instance.GetAnimationCoordInfo(accId == 0 ? animId : accId);

        // Dash and DashEnd actions set StartRun and EndRun only for the ids listed here.
        bool isShuiZhiYi = (animId >= 101120 && animId <= 101123) ||
            (animId >= 101510 && animId <= 101513) ||
            (animId >= 101530 && animId <= 101533) ||
            animId == 108161;

        short animInfoCount = animDataReader.ReadInt16();
        for (short i = 0; i < animInfoCount; i++)
        {
            ActionType animActionType = (ActionType)animDataReader.ReadUInt16();

            if (isShuiZhiYi)
            {
                if (animActionType == ActionType.Dash)
                {
                    this.StartRun = true;
                }
                else if (animActionType == ActionType.DashEnd)
                {
                    this.EndRun = true;
                }
            }

            short dirCount = animDataReader.ReadInt16();
            for (byte j = 0; j < dirCount; j++)
            {
                Direction animDirection = (Direction)animDataReader.ReadUInt16();
                AnimationInfo animInfo = new AnimationInfo(animActionType, animDirection);
                // A duplicate id is logged and not stored, but its fields are still read below,
                // which keeps the stream aligned for the next entry.
                if (dicAnimInfos.ContainsKey(animInfo.id))
                {
                    Log.Error(string.Format("动画数据中存在同ID动画:{0}", animInfo.id), false);
                }
                else
                {
                    dicAnimInfos.Add(animInfo.id, animInfo);
                }
                this.listAnimInfoIds.Add(animInfo.id);

                animInfo.duration = animDataReader.ReadUInt32();
                animInfo.frameCount = (int)animDataReader.ReadUInt32();
                animInfo.frameSounds = new ushort[animInfo.frameCount];
                animInfo.frameSprites = new uint[animInfo.frameCount];
                for (int k = 0; k < animInfo.frameCount; k++)
                {
                    animInfo.frameSprites[k] = animDataReader.ReadUInt32();
                    //子动作ID
                    ushort soundID = animDataReader.ReadUInt16();
                    animInfo.frameSounds[k] = soundID;
                }

                //鸣雷需要特殊处理
                if (animId == 104398 || animId == 104399)
                {
                    if (animActionType == ActionType.Special_Attack_1)
                    {
                        //马上召唤闪电音效
                        animInfo.frameSounds[1] = animInfo.frameSounds[0];
                    }
                }

                //获取此方向此动作是否有配件坐标信息
                Vector2[] partInfos;
                // The coordinate table is keyed by the same action*1000+direction id as the
                // AnimationInfo, e.g. 3002 for action 3, direction 2.
                if (dic != null && dic.TryGetValue(animInfo.id, out partInfos))
                {
                    animInfo.coordInfos = partInfos;
                }
            }
        }

        //读取图片信息
        pivotx = animDataReader.ReadSingle();
        pivoty = animDataReader.ReadSingle();
        // Width and height widen UInt16 values into int, so they fall in 0..65535 once loaded and
        // -1 before that.
        width = animDataReader.ReadUInt16();
        height = animDataReader.ReadUInt16();

        this.animationCount = this.dicAnimInfos.Count;
        this.IsValid = true;
    }

    /// <summary>
    /// 刷新动画坐标信息
    /// </summary>
    /// <param name="animId"></param>
    /// <param name="animInfoId"></param>
    public void RefreshAnimCoord(uint animId, int animInfoId)
    {
        // The animId parameter can differ from this instance's id, which lets coordinates from
        // another animation be attached. An unknown animInfoId changes nothing, and a missing
        // table entry keeps the current coordinates.
        AnimationInfo animInfo;
        if (this.dicAnimInfos.TryGetValue(animInfoId, out animInfo))
        {
            //获取配件动画坐标信息
            uint accId = Manager<AnimationManager>.Instance.GetAccessoryId(animId);
            Dictionary<int, Vector2[]> dic = Manager<AnimationManager>.Instance.GetAnimationCoordInfo(accId == 0 ? animId : accId);
            Vector2[] partInfos;
            if (dic != null && dic.TryGetValue(animInfo.id, out partInfos))
            {
                animInfo.coordInfos = partInfos;
            }
            dicAnimInfos[animInfoId] = animInfo;
        }
    }

    /// <summary>
    /// Does nothing once an atlas is held. The async path keeps the handle so clearAsset can cancel
    /// it. The sync path calls the same callback directly, so both paths finish in
    /// onAnimAtlasLoaded.
    /// </summary>
    public void LoadAtlas(bool asyncLoad = true)
    {
        if (this.atlas != null)
            return;

        this.atlasIsReady = false;
        string path = string.Format(animAtlasF, animId);
        if (asyncLoad)
        {
            this.animAtlasLoadHandle = ExternalAbManager.ResMgr.LoadAssetAsync(path, typeof(SpriteAtlas), this.onAnimAtlasLoaded);
        }
        else
        {
            var obj = ExternalAbManager.ResMgr.LoadAsset(path, typeof(SpriteAtlas));
            this.onAnimAtlasLoaded(obj);
        }
    }

    /// <summary>
    /// Parses the same record layout as LoadAnimInfo, but from an in-memory array: index moves
    /// forward by each field's size. For example, the Int16 count at 0 puts the first action type
    /// at 2 and its direction count at 4. BitConverter reads in the machine's byte order.
    /// </summary>
    private void onAnimDataLoaded(byte[] bytes)
    {
        //获取配件动画坐标信息
        uint accId = Manager<AnimationManager>.Instance.GetAccessoryId(animId);
        Dictionary<int, Vector2[]> dic = Manager<AnimationManager>.Instance.GetAnimationCoordInfo(accId == 0 ? animId : accId);

        bool isShuiZhiYi = (this.animId >= 101120 && this.animId <= 101123) ||
            (this.animId >= 101510 && this.animId <= 101513) ||
            (this.animId >= 101530 && this.animId <= 101533) ||
            this.animId == 108161;

        int index = 0;
        short animInfoCount = System.BitConverter.ToInt16(bytes, index);
        index += 2;
        for (short i = 0; i < animInfoCount; i++)
        {
            ActionType animActionType = (ActionType)System.BitConverter.ToUInt16(bytes, index);
            index += 2;

            if (isShuiZhiYi)
            {
                if (animActionType == ActionType.Dash)
                {
                    this.StartRun = true;
                }
                else if (animActionType == ActionType.DashEnd)
                {
                    this.EndRun = true;
                }
            }

            short dirCount = System.BitConverter.ToInt16(bytes, index);
            index += 2;
            for (byte j = 0; j < dirCount; j++)
            {
                Direction animDirection = (Direction)System.BitConverter.ToUInt16(bytes, index);
                index += 2;
                AnimationInfo animInfo = new AnimationInfo(animActionType, animDirection);
                if (dicAnimInfos.ContainsKey(animInfo.id))
                {
                    Log.Error(string.Format("动画数据中存在同ID动画:{0}", animInfo.id), false);
                }
                else
                {
                    dicAnimInfos.Add(animInfo.id, animInfo);
                }
                this.listAnimInfoIds.Add(animInfo.id);

                animInfo.duration = System.BitConverter.ToUInt32(bytes, index);
                index += 4;
                animInfo.frameCount = (int)System.BitConverter.ToUInt32(bytes, index);
                index += 4;
                animInfo.frameSounds = new ushort[animInfo.frameCount];
                animInfo.frameSprites = new uint[animInfo.frameCount];
                for (int k = 0; k < animInfo.frameCount; k++)
                {
                    animInfo.frameSprites[k] = System.BitConverter.ToUInt32(bytes, index);
                    index += 4;

                    //子动作ID
                    ushort soundID = System.BitConverter.ToUInt16(bytes, index);
                    animInfo.frameSounds[k] = soundID;	
                    index += 2;
                }

                //鸣雷需要特殊处理
                if (this.animId == 104398 || this.animId == 104399)
                {
                    if (animActionType == ActionType.Special_Attack_1)
                    {
                        //马上召唤闪电音效
                        animInfo.frameSounds[1] = animInfo.frameSounds[0];
                    }
                }

                //获取此方向此动作是否有配件坐标信息
                Vector2[] partInfos;
                if (dic != null && dic.TryGetValue(animInfo.id, out partInfos))
                {
                    animInfo.coordInfos = partInfos;
                }
            }
        }

        //读取图片信息
        pivotx = System.BitConverter.ToSingle(bytes, index);
        index += 4;
        pivoty = System.BitConverter.ToSingle(bytes, index);
        index += 4;
        width = System.BitConverter.ToUInt16(bytes, index);
        index += 2;
        height = System.BitConverter.ToUInt16(bytes, index);
        index += 2;

        this.animationCount = this.dicAnimInfos.Count;
        this.IsValid = true;
    }

    /// <summary>
    /// A null result only clears the handle: the atlas stays unready and listeners stay registered.
    /// On success the listeners run once and are then removed.
    /// </summary>
    private void onAnimAtlasLoaded(Object obj)
    {
        this.animAtlasLoadHandle = 0;

        if (obj == null)
            return;

        this.atlas = obj as SpriteAtlas;
        this.atlasIsReady = true;
        this.OnAtlasLoadedEvent.Dispatch();
        this.OnAtlasLoadedEvent.Clean();
    }

    /// <summary>
    /// The three right-facing directions map to their left-facing counterparts, so lookups only
    /// ever use left-side data. All other directions pass through unchanged.
    /// </summary>
    protected Direction getDisplayDirection(Direction direction)
    {
        if (direction == Direction.RightUp)
        {
            return Direction.LeftUp;
        }
        else if (direction == Direction.Right)
        {
            return Direction.Left;
        }
        else if (direction == Direction.RightDown)
        {
            return Direction.LeftDown;
        }

        return direction;
    }

    public AnimationInfo GetAnimInfo(ActionType animType, Direction animDirection)
    {
        if (this.IsValid)
        {
            // With action value 3 and RightUp, the lookup uses LeftUp, giving 3000 plus LeftUp's
            // byte value.
            int animInfoId = (int)animType * 1000 + (byte)getDisplayDirection(animDirection);
            AnimationInfo info;
            if (this.dicAnimInfos.TryGetValue(animInfoId, out info))
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Bounds are checked against the distinct count, and the index follows file order through
    /// listAnimInfoIds.
    /// </summary>
    public AnimationInfo GetAnimInfo(int index)
    {
        if (this.IsValid && this.animationCount > 0 && index >= 0 && index < this.animationCount)
        {
            return this.dicAnimInfos[this.listAnimInfoIds[index]];
        }

        return null;
    }

    public AnimationInfo GetFirstAnimInfo()
    {
        if (this.IsValid && this.listAnimInfoIds.Count > 0)
        {
            return this.dicAnimInfos[this.listAnimInfoIds[0]];
        }

        return null;
    }

    /// <summary>
    /// Needs the atlas to be ready rather than IsValid. animInfo is set whenever the id is found,
    /// even if the atlas has no matching sprite.
    /// </summary>
    public Sprite GetSprite(ActionType animType, Direction animDirection, int frameIndex, out AnimationInfo animInfo)
    {
        animInfo = null;

        if (!this.atlasIsReady)
        {
            return null;
        }

        // As in GetAnimInfo, right-facing directions use their left-facing data.
        int animInfoId = (int)animType * 1000 + (byte)getDisplayDirection(animDirection);
        if (dicAnimInfos.TryGetValue(animInfoId, out animInfo))
        {
            // Wraps the frame index, e.g. frame 10 of an 8-frame animation shows frame 2.
            frameIndex = frameIndex % animInfo.frameCount;
            return GetSprite(animInfo.frameSprites[frameIndex]);
        }
        
        return null;
    }

    /// <summary>
    /// Sprites are looked up by their decimal id as the name. Unity's SpriteAtlas.GetSprite returns
    /// a new Sprite clone, so each cached sprite belongs to this object and is destroyed in
    /// clearAsset. A null result is cached as well.
    /// </summary>
    public Sprite GetSprite(uint spriteId)
    {
        if (!this.atlasIsReady)
        {
            return null;
        }

        Sprite sprite;
        if (this.dicAllSprite.TryGetValue(spriteId, out sprite))
        {
            return sprite;
        }

        if (atlas != null)
        {
            var spr = atlas.GetSprite(spriteId.ToString());
            this.dicAllSprite.Add(spriteId, spr);
            return spr;
        }

        return null;
    }

    public void AddReference()
    {
        this.referenceCount++;
    }

    /// <summary>
    /// The count never goes below zero. When it reaches zero, a parsed instance only releases its
    /// atlas and sprites and keeps its animation info for a later LoadAtlas. An instance still
    /// unparsed is destroyed and pooled.
    /// </summary>
    public void SubReference()
    {
        this.referenceCount--;
        if (this.referenceCount < 0)
        {
            this.referenceCount = 0;
        }

        if (this.referenceCount == 0)
        {
            if (this.IsValid)
            {
                this.clearAsset();
            }
            else
            {
                //IsValid == false 标识加载过程中被删除
                this.Destroy();
            }
        }
    }

    private void clearAsset()
    {
        // Marked not ready first, so GetSprite returns null while the cached sprites are
        // destroyed.
        this.atlasIsReady = false;

        foreach (var obj in this.dicAllSprite)
        {
            Object.Destroy(obj.Value);
        }
        this.dicAllSprite.Clear();

        // Cancels a pending async load so its callback no longer fills this instance.
        if (this.animAtlasLoadHandle != 0)
        {
            ExternalAbManager.ResMgr.RemoveAssetLoadHandle(this.animAtlasLoadHandle);
        }
        this.animAtlasLoadHandle = 0;
        if (this.atlas != null)
        {
            ExternalAbManager.ResMgr.DisposeAsset(this.atlas);
        }
        this.atlas = null;

        this.OnAtlasLoadedEvent.Clean();
    }

    /// <summary>
    /// isDestoryed makes repeat calls no-ops until Create resets the flag. If the pool accepts the
    /// instance, its collections are emptied for reuse; otherwise they are released and the event
    /// is destroyed. height returns to its -1 default either way.
    /// </summary>
    public void Destroy()
    {
        if (this.isDestoryed)
            return;
        this.isDestoryed = true;
        this.clearAsset();

        if (ClassPool.Instance.Push(this))
        {//入池成功
            this.dicAnimInfos.Clear();
            this.listAnimInfoIds.Clear();
            this.OnAtlasLoadedEvent.Clean();
        }
        else
        {
            this.dicAllSprite = null;
            this.dicAnimInfos = null;
            this.listAnimInfoIds = null;
            this.OnAtlasLoadedEvent.Destroy();
            this.OnAtlasLoadedEvent = null;
        }
        this.height = -1;
    }
}

/// <summary>
/// 动画信息
/// </summary>
public class AnimationInfo
{
    public Direction animDirection;
    public ActionType animType;

    public uint duration = 0;//动画时间

    public bool continuity = false;
    public uint startSpriteID = 0;
    public byte continuityCount = 0;

    /// <summary>
    /// Set to action*1000 + direction (as a byte), matching the keys AnimationGroupData uses for
    /// lookups.
    /// </summary>
    public int id { get; private set; }
    /// <summary>
    /// 帧数量
    /// </summary>
    public int frameCount = 0;
	
    /// <summary>
    /// 帧声音数据集
    /// </summary>
    public ushort[] frameSounds;
    public uint[] frameSprites;
    public Vector2[] coordInfos;

#region 动画数据操作函数
    /// <summary>
    /// 0 is None, 1–9999 is Sound and 10000–19999 is DamageEffect. Values above 30000 lose 30000
    /// and are classed again: below 10000 is Sound, below 10100 is DamageEffect, and the rest is
    /// ContinueAttack. For example, 30050 becomes 50 and gives Sound, and 40050 becomes 10050 and
    /// gives DamageEffect. 20000 through 30000 falls through to ContinueAttack.
    /// </summary>
    public static SoundIDType GetSoundIDType(ushort soundID)
    {
        if (soundID == 0)
        {
            return SoundIDType.None;
        }
        else if (soundID < 10000)
        {//1~9999用于攻击时的动作音效
            return SoundIDType.Sound;
        }
        else if (soundID >= 10000 && soundID < 20000)
        {//10000~19999用于受击时的动作音效
            return SoundIDType.DamageEffect;
        }
        else if (soundID > 30000)
        {
            soundID = (ushort)(soundID - 30000);
            if (soundID < 10000)
            {
                return SoundIDType.Sound;
            }
            else if (soundID < 10100)
            {
                return SoundIDType.DamageEffect;
            }
            else
            {
                return SoundIDType.ContinueAttack;
            }
        }
        return SoundIDType.ContinueAttack;
    }
#endregion

    public AnimationInfo(ActionType animType, Direction animDirection)
    {
        this.animType = animType;
        this.animDirection = animDirection;
        this.id = (int)animType * 1000 + (byte)animDirection;
    }

    /// <summary>
    /// An entry with no frames has nothing to show.
    /// </summary>
    public bool IsValid()
    {
        return frameCount != 0;
    }
}
