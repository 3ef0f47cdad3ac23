/*
 * Binds the exported references of an item-attributes UI prefab to typed fields and releases them
 * again. InitGeneralObjects reads the collector's ReferenceMap by fixed index: slot 0 becomes the
 * score-level Image, and slots 1 to 20 are each wrapped in a new Com_EquipAttr that initializes
 * itself from that ExportUI. ClearGeneralObjects clears every child and then nulls all fields, so
 * it needs a completed InitGeneralObjects call first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using Moli;

public class Com_ItemAttributes : IUIGeneral
{
    /// <summary>
    /// Prefab asset path that GetResPath hands back.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_itemattributes.prefab";
    /// <summary>
    /// Set by InitGeneralObjects and nulled by ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// Bound from ReferenceMap slot 0.
    /// </summary>
    public UnityEngine.UI.Image m_Img_scorelevel;
    /// <summary>
    /// Each attribute field is bound from the map slot matching its declaration order: AttackPower
    /// takes slot 1, DefencePower slot 2, and so on through Rss at slot 20. Reordering fields or
    /// prefab entries must keep both in step.
    /// </summary>
    public Com_EquipAttr m_Com_AttackPower;  //攻击
    public Com_EquipAttr m_Com_DefencePower;  //防御
    public Com_EquipAttr m_Com_Agility;  //敏捷
    public Com_EquipAttr m_Com_MagicPower;  //魔力
    public Com_EquipAttr m_Com_Recovery;  //回复
    public Com_EquipAttr m_Com_Poison;  //毒
    public Com_EquipAttr m_Com_Sleep;  //睡眠
    public Com_EquipAttr m_Com_Stone;  //石化
    public Com_EquipAttr m_Com_Drunk;  //酒醉
    public Com_EquipAttr m_Com_Confusion;  //混乱
    public Com_EquipAttr m_Com_Amnesia;  //遗忘
    public Com_EquipAttr m_Com_Critical;  //暴击
    public Com_EquipAttr m_Com_Counter;  //反击
    public Com_EquipAttr m_Com_Hitrate;  //命中
    public Com_EquipAttr m_Com_Avoid;  //回避
    public Com_EquipAttr m_Com_HP;  //体力
    public Com_EquipAttr m_Com_MP;  //魔法
    public Com_EquipAttr m_Com_Charm;  //魅力
    public Com_EquipAttr m_Com_Adm;  //聪慧
    public Com_EquipAttr m_Com_Rss;  //风度
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // GetComponent gives null when the object has no ReferenceCollector. In that case nothing
        // is bound, and the fields keep their earlier values.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if(collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The map needs at least 21 entries, or the indexing below throws
        // IndexOutOfRangeException. `as` yields null on a type mismatch instead of throwing, so a
        // slot of the wrong type passes null on to the child.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Img_scorelevel = objs[0] as UnityEngine.UI.Image;
        // Every call builds fresh Com_EquipAttr instances. A second call replaces the earlier
        // children without clearing them first.
        m_Com_AttackPower = new Com_EquipAttr();
        m_Com_AttackPower.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_DefencePower = new Com_EquipAttr();
        m_Com_DefencePower.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_Agility = new Com_EquipAttr();
        m_Com_Agility.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_MagicPower = new Com_EquipAttr();
        m_Com_MagicPower.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_Recovery = new Com_EquipAttr();
        m_Com_Recovery.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_Poison = new Com_EquipAttr();
        m_Com_Poison.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_Sleep = new Com_EquipAttr();
        m_Com_Sleep.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_Stone = new Com_EquipAttr();
        m_Com_Stone.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_Drunk = new Com_EquipAttr();
        m_Com_Drunk.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_Confusion = new Com_EquipAttr();
        m_Com_Confusion.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_Amnesia = new Com_EquipAttr();
        m_Com_Amnesia.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_Critical = new Com_EquipAttr();
        m_Com_Critical.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_Counter = new Com_EquipAttr();
        m_Com_Counter.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_Hitrate = new Com_EquipAttr();
        m_Com_Hitrate.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_Avoid = new Com_EquipAttr();
        m_Com_Avoid.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_HP = new Com_EquipAttr();
        m_Com_HP.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_MP = new Com_EquipAttr();
        m_Com_MP.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_Charm = new Com_EquipAttr();
        m_Com_Charm.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_Adm = new Com_EquipAttr();
        m_Com_Adm.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_Rss = new Com_EquipAttr();
        m_Com_Rss.InitGeneralObjects(objs[20] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        // The children are dereferenced without null checks. Calling this before
        // InitGeneralObjects, or twice in a row, throws NullReferenceException.
        this.collector = null;
        m_Img_scorelevel = null;
        // Each child is cleared before its field is nulled, so it can release its own references
        // while still reachable.
        m_Com_AttackPower.ClearGeneralObjects();
        m_Com_AttackPower = null;
        m_Com_DefencePower.ClearGeneralObjects();
        m_Com_DefencePower = null;
        m_Com_Agility.ClearGeneralObjects();
        m_Com_Agility = null;
        m_Com_MagicPower.ClearGeneralObjects();
        m_Com_MagicPower = null;
        m_Com_Recovery.ClearGeneralObjects();
        m_Com_Recovery = null;
        m_Com_Poison.ClearGeneralObjects();
        m_Com_Poison = null;
        m_Com_Sleep.ClearGeneralObjects();
        m_Com_Sleep = null;
        m_Com_Stone.ClearGeneralObjects();
        m_Com_Stone = null;
        m_Com_Drunk.ClearGeneralObjects();
        m_Com_Drunk = null;
        m_Com_Confusion.ClearGeneralObjects();
        m_Com_Confusion = null;
        m_Com_Amnesia.ClearGeneralObjects();
        m_Com_Amnesia = null;
        m_Com_Critical.ClearGeneralObjects();
        m_Com_Critical = null;
        m_Com_Counter.ClearGeneralObjects();
        m_Com_Counter = null;
        m_Com_Hitrate.ClearGeneralObjects();
        m_Com_Hitrate = null;
        m_Com_Avoid.ClearGeneralObjects();
        m_Com_Avoid = null;
        m_Com_HP.ClearGeneralObjects();
        m_Com_HP = null;
        m_Com_MP.ClearGeneralObjects();
        m_Com_MP = null;
        m_Com_Charm.ClearGeneralObjects();
        m_Com_Charm = null;
        m_Com_Adm.ClearGeneralObjects();
        m_Com_Adm = null;
        m_Com_Rss.ClearGeneralObjects();
        // The last child, Rss from slot 20, is released here. Every field set in
        // InitGeneralObjects ends null.
        m_Com_Rss = null;
    }
}
