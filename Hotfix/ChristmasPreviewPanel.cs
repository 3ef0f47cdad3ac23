/*
 * Shows the activity's award pool in a recycling grid. OnShow takes the award list from
 * ChristmasManager and loads the grid with its count. The grid then calls OnCellCallback with a
 * data index and a cell object for each cell it shows.
 */
using System.Collections.Generic;
using cfg.Award;
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using cfg.Currency;
using cfg.Item;

public partial class ChristmasPreviewPanel : UIChild
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/christmaspanel/christmaspreviewpanel.prefab";
	
    /// <summary>
    /// Keyed by the cell object's instance ID, so a cell that is reused for another index keeps its
    /// wrapper and only gets new data.
    /// </summary>
    private Dictionary<int,Com_PreviewItem> m_PreviewItemList;
    private List<cfg.Award_s> m_AwardLst;

    protected override void OnShow()
    {
        m_PreviewItemList =  new Dictionary<int, Com_PreviewItem>();
        m_AwardLst = Manager<ChristmasManager>.Instance.GetAwardLst();
        m_Btn_Close.onClick.AddListener(Close);
        m_GRoll_ItemList.OnCellValid = OnCellCallback;
        // The cell callback must be set before Load, since Load is what sizes the grid and fills
        // its cells.
        m_GRoll_ItemList.Load(m_AwardLst.Count);
    }

    private void OnCellCallback(int index,GameObject obj)
    {
        int id = obj.GetInstanceID();
        Com_PreviewItem com;
        var item = m_AwardLst[index];
        // The first time a cell is seen, its wrapper is created and bound; later calls only
        // rewrite its contents.
        if (m_PreviewItemList.ContainsKey(id))
        {
            com = m_PreviewItemList[id];
        }
        else
        {
            com = new Com_PreviewItem();
            com.InitGeneralObjects(obj);
            m_PreviewItemList.Add(id,com);
        }
        
        com.m_Com_PetAndItem.SetData(item);
        // Names are set only for item and currency awards; other types keep the cell's earlier
        // text.
        if (item.Type == (int)AWARD_TYPE.ITEM)
        {
            ItemConfig itemCfg = Manager<ItemManager>.Instance.ItemDic[item.Id];
            com.m_Txt_Name.text = itemCfg.Secretname;
        }
        else if (item.Type == (int)AWARD_TYPE.CURRENCY)
        {
            var currencyCfg = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[item.Id];
            com.m_Txt_Name.text = currencyCfg.Name;
        }
    }

    protected override void OnDestroy()
    {
        m_PreviewItemList = null;
        m_AwardLst = null;
    }
}
