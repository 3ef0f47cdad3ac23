/*
 * Side panel listing travel destinations for one floor under two tabs, areas and NPCs, in a
 * recycling LoopListView2. SetData picks the floor and opens the area tab. Each tab swaps the
 * source dictionary from NavigationManager and resizes the list. OnCellCallback wraps each
 * recycled row once in a Com_MapName and rebinds it to its index. Clicking a row hides the panel
 * and walks the player to the entry's map point; after a successful walk, MoveCallback messages
 * the NPC whose name matches the clicked entry.
 */
using System.Collections.Generic;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_Maps : IUIGeneral
{
    #region ResPath
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_maps.prefab";
    #endregion ResPath

    #region General Alloc

    public ReferenceCollector collector;

    public CustomButton m_Btn_Bg;
    public ScrollRect m_Rollv_Maps;
    public Com_MapName m_Com_MapName;
    public CustomButton m_Btn_Area;
    public Image m_Img_AreaSelect;
    public TextMeshProUGUI m_Txt_Area;
    public CustomButton m_Btn_NPC;
    public Image m_Img_NPCSelect;
    public TextMeshProUGUI m_Txt_NPC;

    #endregion

    /// <summary>
    /// Keyed by the list item's instance ID, so a recycled row reuses its wrapper and gains only
    /// one click listener.
    /// </summary>
    private Dictionary<int, Com_MapName> m_BtnPool;

    private int m_Floor;

    private int m_TimeId;
    public bool m_IsHideFlag;

    LoopListView2 loopListView2;
    /// <summary>
    /// Set by the latest row click and read by MoveCallback when the walk ends; a later click
    /// replaces it.
    /// </summary>
    private string m_npcName;

    private Dictionary<int, List<NavigationInfoOfMap>> m_NavigationDic;
    void OnInit()
    {
        m_BtnPool = new Dictionary<int, Com_MapName>();

        this.m_Btn_Area.onClick.AddListener(this.OnClickAreaCallback);

        this.m_Btn_NPC.onClick.AddListener(this.OnClickNPCCallback);

        this.m_Btn_Bg.onClick.AddListener(this.OnClickBgCallback);

        loopListView2 = m_Rollv_Maps.GetComponent<LoopListView2>();
        // The list starts with zero rows until SetData or a tab click sets the count.
        loopListView2.InitListView(0, OnCellCallback);
    }

    void OnClear()
    {
        foreach (var v in this.m_BtnPool)
        {
            v.Value.ClearGeneralObjects();
        }

        this.m_BtnPool.Clear();
        this.m_BtnPool = null;
        this.m_Floor = 0;

        if (this.m_TimeId != 0)
        {
            Timer.KillInvoke(this.m_TimeId);
            this.m_TimeId = 0;
        }
    }

    #region General Methods
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] references = collector.ReferenceMap;
        m_Btn_Bg = references[0] as CustomButton;
        m_Rollv_Maps = references[1] as ScrollRect;
        m_Com_MapName = new Com_MapName();
        m_Com_MapName.InitGeneralObjects(references[2] as ExportUI);
        m_Btn_Area = references[3] as CustomButton;
        m_Img_AreaSelect = references[4] as Image;
        m_Txt_Area = references[5] as TextMeshProUGUI;
        m_Btn_NPC = references[6] as CustomButton;
        m_Img_NPCSelect = references[7] as Image;
        m_Txt_NPC = references[8] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Btn_Bg = null;
        m_Rollv_Maps = null;
        m_Com_MapName.ClearGeneralObjects();
        m_Com_MapName = null;
        m_Btn_Area = null;
        m_Img_AreaSelect = null;
        m_Txt_Area = null;
        m_Btn_NPC = null;
        m_Img_NPCSelect = null;
        m_Txt_NPC = null;
    }
    #endregion General Methods
    private LoopListViewItem2 OnCellCallback(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("Com_MapName");

        var instanceId = item.GetInstanceID();

        if (!this.m_BtnPool.ContainsKey(instanceId))
        {
            Com_MapName cmpt = new Com_MapName();
            cmpt.InitGeneralObjects(item.gameObject);
            this.m_BtnPool.Add(instanceId, cmpt);
        }

        // The index is in range because the row count was set from this same list. The closure is
        // rebound on every call, so a recycled row always carries its current entry.
        this.m_BtnPool[instanceId].SetData(m_NavigationDic[m_Floor][index],(config)=>{
            m_npcName = config.NpcName;
            // The panel is hidden before the walk starts.
            this.collector.gameObject.SetActive(false);
            var mapPoint=config.MapPoint;
            Manager<PlayerManager>.Instance.playerEntity.GeneralPointMoveTo(mapPoint, MoveCallback);
        });
        
        return item;
    }

    private void MoveCallback(bool succ, EWalkError type)
    {
        // The NPC lookup runs only when the walk reports both success and EWalkError.Success.
        if (succ && type == EWalkError.Success)
        {
            foreach (var entity in EntityContainer.entities.Values)
            {
                CharacterEntity targetEntity = null;
                if (entity is CharacterEntity)
                {
                    targetEntity = entity as CharacterEntity;
                    // Matching is by name only. The first CharacterEntity with that name gets the
                    // message and the loop stops; if nothing matches, no message is sent.
                    if(targetEntity.data.name==m_npcName)
                    {
                        NPCEntity.SendNPCMessage(targetEntity.data.objindex);
                        break;
                    }
                }
            }

        
        }
    }

    public void SetData(int floor)
    {
        m_Floor = floor;

        // Every call resets to the area tab, whichever tab was open.
        OnClickAreaCallback();
    }

    public void Open()
    {
        this.m_IsHideFlag = false;
        this.SetVisible(true);
    }

    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    private void OnTimeCallback()
    {
        Timer.KillInvoke(this.m_TimeId);
        this.m_TimeId = 0;

        // Open clears this flag, so opening the panel before the callback fires cancels the
        // pending hide.
        if (this.m_IsHideFlag)
        {
            this.m_IsHideFlag = false;
            this.SetVisible(false);
        }
    }

    private void OnClickAreaCallback()
    {
        // The selected tab's label gets the darker color and the other label the lighter one;
        // OnClickNPCCallback swaps them.
        this.m_Txt_Area.color = new Color32(15, 79, 90, 255);
        this.m_Txt_NPC.color = new Color32(125, 197, 180, 255);
        this.m_Img_AreaSelect.gameObject.SetActive(true);
        this.m_Img_NPCSelect.gameObject.SetActive(false);
        m_NavigationDic=Singleton<NavigationManager>.Instance.AreaDic;
        // A floor missing from the dictionary shows an empty list instead of failing on the
        // lookup.
        if (m_NavigationDic.ContainsKey(m_Floor))
        {
            loopListView2.SetListItemCount(m_NavigationDic[m_Floor].Count, true);
            // Refreshing makes the visible rows go through OnCellCallback again, so they rebind to
            // the newly chosen dictionary.
            loopListView2.RefreshAllShownItem();
        }
        else
        {
            loopListView2.SetListItemCount(0, true);
            loopListView2.RefreshAllShownItem();
        }
    }

    private void OnClickNPCCallback()
    {
        this.m_Txt_Area.color = new Color32(125, 197, 180, 255);
        this.m_Txt_NPC.color = new Color32(15, 79, 90, 255);
        this.m_Img_AreaSelect.gameObject.SetActive(false);
        this.m_Img_NPCSelect.gameObject.SetActive(true);
        m_NavigationDic=Singleton<NavigationManager>.Instance.NpcDic;
        if (m_NavigationDic.ContainsKey(m_Floor))
        {
            loopListView2.SetListItemCount(m_NavigationDic[m_Floor].Count, true);
            loopListView2.RefreshAllShownItem();
        }
        else
        {
            loopListView2.SetListItemCount(0, true);
            loopListView2.RefreshAllShownItem();
        }
    }

    private void OnClickBgCallback()
    {
        this.SetVisible(false);
    }
}
