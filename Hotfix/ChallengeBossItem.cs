/*
 * Shows one boss entry. SetData stores the boss config, shows its name, creates a character model,
 * sizes the reward grid to the boss's award list, and fills the elemental attack rows from the
 * enemy table entry for the boss's first monster id. The grid then calls OnCellValid for each
 * visible cell, which wraps the cell in a cached Com_PetAndItem and binds the award at that index.
 * InitGeneralObjects must run before SetData, since it binds the view references and creates the
 * wrapper cache. ClearGeneralObjects releases the cached wrappers, the model and the view
 * references.
 */
using System.Collections.Generic;
using cfg;
using cfg.Activity;
using cfg.Award;
using cfg.Pet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeBossItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/boss/suppressboss/challengebossitem.prefab";
    public ReferenceCollector collector;
    public Com_UICharacterDisplay m_Com_PetModel;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public LoopGridScroll m_GRoll_ItemList;
    public Com_PetAndItem m_Com_PetAndItem;
    public CustomButton m_Btn_Challenge;

    private BossSuppressTokenMonsterConfig m_BossConfig;
    /// <summary>
    /// Grid cell wrappers keyed by the cell GameObject's instance id. A recycled cell is wrapped
    /// only once and is just rebound when it is reused.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_ItemDic;
    private UICharacterDisplay mPetDisplay;

    private void OnInit()
    {
        m_ItemDic = new Dictionary<int, Com_PetAndItem>();
        m_GRoll_ItemList.OnCellValid = OnCellValid;
    }

    private void OnClear()
    {
        foreach (var kv in m_ItemDic)
        {
            kv.Value.ClearGeneralObjects();
        }

        m_ItemDic = null;
        mPetDisplay?.Destroy();
        mPetDisplay = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Reads references by fixed index, so the order in the prefab's ReferenceCollector must match
    /// these slots. An entry of another type becomes null through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Com_PetModel = new Com_UICharacterDisplay();
        m_Com_PetModel.InitGeneralObjects(objects[0] as ExportUI);
        m_Txt_Name = objects[1] as TextMeshProUGUI;
        m_Img_PetLand = objects[2] as Image;
        m_Txt_PetLandNum = objects[3] as TextMeshProUGUI;
        m_Img_PetFire = objects[4] as Image;
        m_Txt_PetFireNum = objects[5] as TextMeshProUGUI;
        m_Img_PetWater = objects[6] as Image;
        m_Txt_PetWaterNum = objects[7] as TextMeshProUGUI;
        m_Img_PetWind = objects[8] as Image;
        m_Txt_PetWindNum = objects[9] as TextMeshProUGUI;
        m_GRoll_ItemList = objects[10] as LoopGridScroll;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objects[11] as ExportUI);
        m_Btn_Challenge = objects[12] as CustomButton;
        // OnInit needs m_GRoll_ItemList already assigned so it can hook the cell callback.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first, while the cell wrappers and the model display still exist to be
        // released.
        OnClear();
        collector = null;
        m_Com_PetModel.ClearGeneralObjects();
        m_Com_PetModel = null;
        m_Txt_Name = null;
        m_Img_PetLand = null;
        m_Txt_PetLandNum = null;
        m_Img_PetFire = null;
        m_Txt_PetFireNum = null;
        m_Img_PetWater = null;
        m_Txt_PetWaterNum = null;
        m_Img_PetWind = null;
        m_Txt_PetWindNum = null;
        m_GRoll_ItemList = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Btn_Challenge = null;
    }

    /// <summary>
    /// Calling this again destroys the earlier mPetDisplay before creating a new one; the last
    /// display is released by OnClear.
    /// </summary>
    public void SetData(BossSuppressTokenMonsterConfig bossConfig)
    {
        m_BossConfig = bossConfig;
        m_Txt_Name.text = bossConfig.NpcName;
        mPetDisplay?.Destroy();
        mPetDisplay = UICharacterDisplay.Create(m_Com_PetModel, true);
        mPetDisplay.SetCharacter((uint) bossConfig.NpcImage, 0, 0, "");
        // Load gets only the count. Each cell's award is fetched later by index in OnCellValid,
        // which relies on m_BossConfig being set above.
        m_GRoll_ItemList.Load(bossConfig.BossAwards.Count);
        SetMonsterData();
    }

    private void OnCellValid(int index, GameObject obj)
    {
        var id = obj.GetInstanceID();
        if (!m_ItemDic.TryGetValue(id, out var com_PetAndItem))
        {
            com_PetAndItem = new Com_PetAndItem();
            com_PetAndItem.InitGeneralObjects(obj);
            m_ItemDic.Add(id, com_PetAndItem);
        }

        // The index comes from the grid and stays below BossAwards.Count, the count passed to
        // Load.
        var data = m_BossConfig.BossAwards[index];
        com_PetAndItem.SetData(data);
    }

    //设置怪物属性
    private void SetMonsterData()
    {
        // Needs at least one entry in Monster, and only the first is read.
        var monsterId = m_BossConfig.Monster[0];
        var config = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(monsterId);
        // If the enemy entry is missing, the model keeps the NpcImage set in SetData, and the four
        // element rows keep whatever they showed before.
        if (config == null) return;
        // Replaces the NpcImage model set in SetData with the enemy table's image.
        mPetDisplay.SetCharacter((uint) config.ETIMGNUMBER);

        // Each element icon shows only for a positive value, but its text is always written.
        // Values are in tenths, so 125 displays as 12.5 and 0 displays as 0.
        m_Img_PetLand.gameObject.SetActive(config.ETEARTHAT > 0);
        m_Txt_PetLandNum.text = $"{config.ETEARTHAT / 10f}";
        m_Img_PetWater.gameObject.SetActive(config.ETWATERAT > 0);
        m_Txt_PetWaterNum.text = $"{config.ETWATERAT / 10f}";
        m_Img_PetFire.gameObject.SetActive(config.ETFIREAT > 0);
        m_Txt_PetFireNum.text = $"{config.ETFIREAT / 10f}";
        m_Img_PetWind.gameObject.SetActive(config.ETWINDAT > 0);
        m_Txt_PetWindNum.text = $"{config.ETWINDAT / 10f}";
    }
}
