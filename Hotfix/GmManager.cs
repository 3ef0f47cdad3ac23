/*
 * Holds the data behind the GM (debug command) tools, built from config tables and a local file.
 * OnInit creates the command collections, reloads the saved command history from disk, and builds
 * the pet, item and pet-effect catalogues that the GM panels read through the getter properties.
 * The command list by type and the headdress animation groups are built only when
 * InitGMCommandConfig and InitGMHeaddressData are called. OnDestroy clears and nulls the
 * collections, so reading them after destroy returns null.
 */
using Hotfix.Core;
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;
using cfg;
using cfg.Gm;
using cfg.Pet;
using cfg.Item;
using LZ4;
using cfg.DirteyWord;
using cfg.Name;
using Object = UnityEngine.Object;
using cfg.Map;

public class GmManager : Manager<GmManager>
{
    /// <summary>
    /// Maps a command Type to its visible configs. It is created empty in OnInit and filled only by
    /// InitGMCommandConfig.
    /// </summary>
    public Dictionary<int, List<GmCommandConfig>> Dic_GmCommond;
    /// <summary>
    /// Command history in input order. LoadCommands fills it and SaveCommands writes it to
    /// m_FilePath.
    /// </summary>
    public List<string> GmCommonds;

    /// <summary>
    /// History file under the temporary path. The same path is used for both reading and writing,
    /// so the two formats must stay in step.
    /// </summary>
    private string m_FilePath = FileUtil.TempPath + "/gmcommands.dat";

    private Dictionary<int, List<GMPetStoryItem>> m_GmStorePetsData;
    private Dictionary<int, string> m_GmStorePetsTypeName;

    private Dictionary<int, List<GMStoryItem>> m_GmStoreItemsData;
    private Dictionary<int, string> m_GMStoreTypeName;
    private List<string> m_GMPetEffectMaterialsName;

    public int lastLookNpcIndex = 0;
    public int GenRocketIndex = 800000; 

    private TbGmHeaddressConfig m_GmHeaddressConfig;
    /// <summary>
    /// Loads the headdress table on first access and caches it until OnDestroy drops the reference.
    /// InitGMHeaddressData reads its DataMap through this getter.
    /// </summary>
    public TbGmHeaddressConfig GMHeaddressConfig
    {
        get
        {
            if (m_GmHeaddressConfig == null)
            {
                m_GmHeaddressConfig = ConfigManager.Instance.GetTbGmHeaddressConfig();
            }
            return m_GmHeaddressConfig;
        }
    }

    //  Dic_HeaddressAnimIdDic 0-默认动画ID dic 1-Q版非瞬间完成动画ID
    public Dictionary<int, List<uint>> HeaddressAnimIdDic = null;

    /// <summary>
    /// The collections must exist before LoadCommands runs, because LoadCommands clears and fills
    /// GmCommonds.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        Dic_GmCommond = new Dictionary<int, List<GmCommandConfig>>();
        GmCommonds = new List<string>();

        LoadCommands();

        InitGMPetStoreData();
        InitGMStoreData();

        InitGMPetEffectData();
    }

    protected override void OnDisConnect()
    {

    }

    protected override void OnDestroy()
    {
        Dic_GmCommond.Clear();
        Dic_GmCommond = null;
        GmCommonds.Clear();
        GmCommonds = null;
        m_GmStorePetsData.Clear();
        m_GmStorePetsData = null;
        m_GmStorePetsTypeName.Clear();
        m_GmStorePetsTypeName = null;
        m_GmStoreItemsData.Clear();
        m_GmStoreItemsData = null;
        m_GMStoreTypeName.Clear();
        m_GMStoreTypeName = null;
        if (m_GmHeaddressConfig != null)
        {
            m_GmHeaddressConfig = null;
        }
        if (HeaddressAnimIdDic != null)
        {
            HeaddressAnimIdDic.Clear();
            HeaddressAnimIdDic = null;
        }
    }

    public void InitGMCommandConfig()
    {
        // Clearing first lets repeated calls rebuild the groups from scratch, for example after
        // the player's gmMode changes, instead of adding duplicates.
        Dic_GmCommond.Clear();
        List<GmCommandConfig> commandConfigs = ConfigManager.Instance.GetTbGmCommandConfig().DataList;
        for (int i = 0; i < commandConfigs.Count; i++)
        {
            GmCommandConfig config = commandConfigs[i];
            // A command is kept only when it is marked to show and its Level is at least the
            // player's gmMode. For example, with gmMode 2, commands of Level 2 and 3 are kept and
            // Level 1 is dropped.
            if (config.Isshow && config.Level >= PlayerDataHolder.playerData.gmMode)
            {
                if (!Dic_GmCommond.ContainsKey(config.Type))
                {
                    Dic_GmCommond.Add(config.Type, new List<GmCommandConfig>());
                }
                Dic_GmCommond[config.Type].Add(config);
            }
        }
    }

    private void InitGMPetStoreData()
    {
        m_GmStorePetsData = new Dictionary<int, List<GMPetStoryItem>>();
        m_GmStorePetsTypeName = new Dictionary<int, string>();
        List<EnemyCommBaseConfig> gmPetData = ConfigManager.Instance.GetTbCommEnemyBaseConfig().DataList;
        // ETTRIBE is used directly as an index into this array, so every tribe value in the enemy
        // table must lie in 0–9 or the lookup throws.
        string[] typeName = new string[] { "人形系", "龙系", "不死系", "飞行系", "昆虫系", "植物系", "野兽系", "特殊系", "金属系", "邪魔系" };
        for (int i = 0, m = gmPetData.Count; i < m; ++i)
        {
            EnemyCommBaseConfig info = gmPetData[i];
            int battleId = info.ETTEMPNO;
            List<GMPetStoryItem> temp;
            // Enemies are grouped by tribe in table order. A tribe's display name is recorded only
            // when its group is first created.
            if (m_GmStorePetsData.TryGetValue(info.ETTRIBE, out temp))
            {
                temp.Add(new GMPetStoryItem()
                {
                    Name = info.ETNAME,
                    Id = battleId,
                    ImageNumber = info.ETIMGNUMBER,
                    Type = info.ETTRIBE
                });
            }
            else
            {
                List<GMPetStoryItem> petStoryItems = new List<GMPetStoryItem>()
                {
                    new GMPetStoryItem()
                    {
                        Name = info.ETNAME,
                        Id = battleId,
                        ImageNumber = info.ETIMGNUMBER,
                        Type = info.ETTRIBE
                    }
                };
                m_GmStorePetsData.Add(info.ETTRIBE, petStoryItems);
                if (!m_GmStorePetsTypeName.ContainsKey(info.ETTRIBE))
                {
                    m_GmStorePetsTypeName.Add(info.ETTRIBE, typeName[info.ETTRIBE]);
                }
            }
        }
    }
    public Dictionary<int, List<GMPetStoryItem>> GMPetStoreDatas { get { return m_GmStorePetsData; } }
    public Dictionary<int, string> GMPetStoreTypeNames { get { return m_GmStorePetsTypeName; } }

    private void InitGMStoreData()
    {
        m_GmStoreItemsData = new Dictionary<int, List<GMStoryItem>>();
        m_GMStoreTypeName = new Dictionary<int, string>();
        List<ItemConfig> tbItems = ConfigManager.Instance.GetTbItemConfig().DataList;
        List<ItemTypeConfig> tbItemTypes = ConfigManager.Instance.GetTbItemTypeConfig().DataList;
        for (int i = 0, m = tbItems.Count; i < m; ++i)
        {

            ItemConfig info = tbItems[i];
            List<GMStoryItem> temp;
            // Items are grouped by their type cast to int, in table order. The same int key is
            // used to look up GMStoreItemTypeNames.
            if (m_GmStoreItemsData.TryGetValue((int)info.Type, out temp))
            {
                temp.Add(new GMStoryItem()
                {
                    SecretName = info.Secretname,
                    Type = info.Type,
                    ImageNumber = info.Imagenumber,
                    Id = info.Id,
                    Quality = info.Quality
                });
            }
            else
            {
                List<GMStoryItem> petStoryItems = new List<GMStoryItem>()
                {
                    new GMStoryItem()
                    {
                        SecretName = info.Secretname,
                        Type = info.Type,
                        ImageNumber = info.Imagenumber,
                        Id = info.Id,
                        Quality = info.Quality
                    }
                };
                m_GmStoreItemsData.Add((int)info.Type, petStoryItems);
            }
        }

        // Type names come from a separate table, so a name may exist for a type with no items.
        // When a type appears twice, the first name is kept.
        for (int i = 0, m = tbItemTypes.Count; i < m; ++i)
        {
            if (!m_GMStoreTypeName.ContainsKey((int)tbItemTypes[i].Type))
            {
                m_GMStoreTypeName.Add((int)tbItemTypes[i].Type, tbItemTypes[i].Name);
            }
        }
    }
    public Dictionary<int, List<GMStoryItem>> GMStoreItemDatas { get { return m_GmStoreItemsData; } }
    public Dictionary<int, string> GMStoreItemTypeNames { get { return m_GMStoreTypeName; } }

    public void InitGMPetEffectData()
    {
        m_GMPetEffectMaterialsName = new List<string>();
        List<GmPetEffectConfig> gmPetEffectDatas = ConfigManager.Instance.GetTbGmPetEffectConfig().DataList;
        foreach (var config in gmPetEffectDatas)
        {
            // Entries with a null or empty Name are skipped, so the list holds only usable
            // material names.
            if (!string.IsNullOrEmpty(config.Name))
            {
                m_GMPetEffectMaterialsName.Add(config.Name);
            }
        }
    }

    public void InitGMHeaddressData()
    {
        // Dic_HeaddressAnimIdDic 0-默认动画ID dic 1-Q版非瞬间完成动画ID

        HeaddressAnimIdDic = new Dictionary<int, List<uint>>();
        // This read triggers the lazy table load in GMHeaddressConfig if the table has not been
        // read yet.
        Dictionary<int, GmHeaddressConfig> gmHeaddressConfigDic = GMHeaddressConfig.DataMap;
        // 获取所有动画ID
        //      根据ID去找对应的GmHeaddressConfig 根据这个表的Type类型来进行对应的分组
        //      若没有找到则为默认分组

        Dictionary<uint, Dictionary<int, Vector2[]>> animDic = AnimationManager.Instance.GetAllAnimationCoordInfo();
        using (var iter = animDic.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                var animRecord = iter.Current;

                GmHeaddressConfig gmHeaderssConfig;
                // The table is keyed by int while animation IDs are uint, so the key is cast for
                // the lookup.
                if (gmHeaddressConfigDic.TryGetValue((int)animRecord.Key, out gmHeaderssConfig))
                {
                    // Type 1 goes to group 0 and Type 2 goes to group 1. An ID whose config has
                    // any other Type is added to neither group.
                    if (gmHeaderssConfig.Type == 1)
                    {
                        FiltrationAddAnimId(0, animRecord.Key);
                    }
                    else if (gmHeaderssConfig.Type == 2)
                    {
                        FiltrationAddAnimId(1, animRecord.Key);
                    }
                }
                else
                {
                    //  Q版动画暂时没有找到标识，归入默认分组
                    FiltrationAddAnimId(0, animRecord.Key);
                }
            }
        }
    }

    /// <summary>
    /// 筛选某个动画ID是否挂上了可用的TI
    /// </summary>
    /// <param name="key"></param>
    /// <param name="id"></param>
    private void FiltrationAddAnimId(int key, uint id)
    {
        AnimationManager anim = AnimationManager.Instance;
        // 判断某个动画ID是否可用
        if (anim.IsValidAnim(id))
        {
            if (HeaddressAnimIdDic.ContainsKey(key))
            {
                HeaddressAnimIdDic[key].Add(id);
            }
            else
            {
                List<uint> list = new List<uint>(){
                    id
                };
                HeaddressAnimIdDic.Add(key, list);
            }
        }
    }

    public List<string> GMPetEffectMaterialsName { get { return m_GMPetEffectMaterialsName; } }

    /// <summary>
    /// 保存历史输入的指令
    /// </summary>
    public void SaveCommands()
    {
        // FileMode.Create truncates any old file. The layout is an Int32 count followed by each
        // command as a length-prefixed string, which LoadCommands reads back in the same order.
        using (BinaryWriter stream = new BinaryWriter(File.Open(this.m_FilePath, FileMode.Create)))
        {
            stream.Write(GmCommonds.Count);
            foreach (string cmd in GmCommonds)
                stream.Write(cmd);
        }
    }

    /// <summary>
    /// 从文件中加载历史输入的指令
    /// </summary>
    public void LoadCommands()
    {
        // With no history file, GmCommonds keeps its current contents, which is empty right after
        // OnInit.
        if (!File.Exists(m_FilePath))
            return;
        using (BinaryReader stream = new BinaryReader(File.Open(m_FilePath, FileMode.Open)))
        {
            // The count is read before the list is cleared. If the file is shorter than its count
            // says, ReadString throws EndOfStreamException and the list is left partly filled.
            int n = stream.ReadInt32();
            GmCommonds.Clear();
            for (int i = 0; i < n; i++)
            {
                GmCommonds.Add(stream.ReadString());
            }
        }
    }
}
