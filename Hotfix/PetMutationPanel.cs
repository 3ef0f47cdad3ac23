/*
 * Lists a player's pets that have a nonzero mutation value in a recycled grid and shows the picked
 * pet's head, name, attribute bars and tier summary. OnShow builds the filtered list and the
 * cell-wrapper cache, and RefreshUI loads the grid with one cell per pet. The grid calls
 * LeftViewOnCellValid for a cell, which binds a pet and hooks the cell's toggle. Toggling a cell
 * runs OnItemCallback, which fills the detail widgets and passes the now and total base values to
 * RefreshRefinement for the tier text and badge. OnDestroy releases the wrappers and lists that
 * OnShow created, so it relies on OnShow having run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using DG.Tweening;
using Hotfix.Common;

public class PetMutationPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petmutationpanel.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Mask;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public LoopGridScroll m_GRoll_LeftView;
    public Com_PetHeadBtn m_Com_PetHeadBtn;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_LuckValue;
    public Com_RefinementNumIcon m_Com_RefinementNumIcon;
    public Image m_Img_Dang;
    public TextMeshProUGUI m_Txt_PetAttrStatus;
    public TextMeshProUGUI m_Txt_TotalGears;
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public TextMeshProUGUI m_Txt_TotalCut;
    public Com_AttributeBar2 m_Com_AttributeBarPhysical;
    public Com_AttributeBar2 m_Com_AttributeBarStrength;
    public Com_AttributeBar2 m_Com_AttributeBarAttack;
    public Com_AttributeBar2 m_Com_AttributeBarSpeed;
    public Com_AttributeBar2 m_Com_AttributeBarMagic;
    public Image m_Img_Mutation;
    public Com_TipBtn m_Com_TipBtn;




    /// <summary>
    /// Holds one Com_PetHeadBtn wrapper per cell GameObject, keyed by instance ID. A cell the
    /// scroll recycles reuses its wrapper instead of getting a new one each time it is bound.
    /// </summary>
    Dictionary<int, Com_PetHeadBtn> m_itemDic;
    string m_Uid;
    int m_petIndex;
    /// <summary>
    /// Holds only pets whose data.Mutation is above zero; a pet's position in this list is the grid
    /// index it is bound to.
    /// </summary>
    private List<PetData> m_PetData;
    PetData m_currData;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Fields are read by index from ReferenceMap, so indices 0 to 21 must follow the prefab's
    /// collector order. For sub-components, the direct cast to ReferenceCollector throws if the
    /// entry is another type, and the wrapper then gets the entry through an as cast to ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_Img_Mask = data[0] as Image; 
        m_Btn_Bg = data[1] as CustomButton; 
        m_Btn_Close = data[2] as CustomButton; 
        m_Txt_Title = data[3] as TextMeshProUGUI; 
        m_GRoll_LeftView = data[4] as LoopGridScroll;
        Com_PetHeadBtn com_PetHeadBtn = new Com_PetHeadBtn();
        com_PetHeadBtn.InitGeneralObjects((ReferenceCollector)data[5] as ExportUI);
        m_Com_PetHeadBtn = com_PetHeadBtn;
        Com_PetHead com_PetHead = new Com_PetHead();
        com_PetHead.InitGeneralObjects((ReferenceCollector)data[6] as ExportUI);
        m_Com_PetHead = com_PetHead;
        m_Txt_Name = data[7] as TextMeshProUGUI; 
        m_Txt_LuckValue = data[8] as TextMeshProUGUI; 
        Com_RefinementNumIcon com_RefinementNumIcon = new Com_RefinementNumIcon();
        com_RefinementNumIcon.InitGeneralObjects((ReferenceCollector)data[9] as ExportUI);
        m_Com_RefinementNumIcon = com_RefinementNumIcon;
        m_Img_Dang = data[10] as Image; 
        m_Txt_PetAttrStatus = data[11] as TextMeshProUGUI; 
        m_Txt_TotalGears = data[12] as TextMeshProUGUI; 
        Com_PetAttrStatus com_PetAttrStatus = new Com_PetAttrStatus();
        com_PetAttrStatus.InitGeneralObjects((ReferenceCollector)data[13] as ExportUI);
        m_Com_PetAttrStatus = com_PetAttrStatus;
        m_Txt_TotalCut = data[14] as TextMeshProUGUI; 
        Com_AttributeBar2 com_AttributeBarPhysical = new Com_AttributeBar2();
        com_AttributeBarPhysical.InitGeneralObjects((ReferenceCollector)data[15] as ExportUI);
        m_Com_AttributeBarPhysical = com_AttributeBarPhysical;
        Com_AttributeBar2 com_AttributeBarStrength = new Com_AttributeBar2();
        com_AttributeBarStrength.InitGeneralObjects((ReferenceCollector)data[16] as ExportUI);
        m_Com_AttributeBarStrength = com_AttributeBarStrength;
        Com_AttributeBar2 com_AttributeBarAttack = new Com_AttributeBar2();
        com_AttributeBarAttack.InitGeneralObjects((ReferenceCollector)data[17] as ExportUI);
        m_Com_AttributeBarAttack = com_AttributeBarAttack;
        Com_AttributeBar2 com_AttributeBarSpeed = new Com_AttributeBar2();
        com_AttributeBarSpeed.InitGeneralObjects((ReferenceCollector)data[18] as ExportUI);
        m_Com_AttributeBarSpeed = com_AttributeBarSpeed;
        Com_AttributeBar2 com_AttributeBarMagic = new Com_AttributeBar2();
        com_AttributeBarMagic.InitGeneralObjects((ReferenceCollector)data[19] as ExportUI);
        m_Com_AttributeBarMagic = com_AttributeBarMagic;
        m_Img_Mutation = data[20] as Image; 
        Com_TipBtn com_TipBtn = new Com_TipBtn();
        com_TipBtn.InitGeneralObjects((ReferenceCollector)data[21] as ExportUI);
        m_Com_TipBtn = com_TipBtn;

    }

    /// <summary>
    /// Each sub-component's ClearGeneralObjects is called before its reference is dropped. This
    /// must run only after InitGeneralObjects has filled them, otherwise those calls hit null
    /// references.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Img_Mask = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_GRoll_LeftView = null;
        m_Com_PetHeadBtn.ClearGeneralObjects();
        m_Com_PetHeadBtn = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Txt_LuckValue = null;
        m_Com_RefinementNumIcon.ClearGeneralObjects();
        m_Com_RefinementNumIcon = null;
        m_Img_Dang = null;
        m_Txt_PetAttrStatus = null;
        m_Txt_TotalGears = null;
        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;
        m_Txt_TotalCut = null;
        m_Com_AttributeBarPhysical.ClearGeneralObjects();
        m_Com_AttributeBarPhysical = null;
        m_Com_AttributeBarStrength.ClearGeneralObjects();
        m_Com_AttributeBarStrength = null;
        m_Com_AttributeBarAttack.ClearGeneralObjects();
        m_Com_AttributeBarAttack = null;
        m_Com_AttributeBarSpeed.ClearGeneralObjects();
        m_Com_AttributeBarSpeed = null;
        m_Com_AttributeBarMagic.ClearGeneralObjects();
        m_Com_AttributeBarMagic = null;
        m_Img_Mutation = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;

    }
    public PetMutationPanel() : base(EUILayer.NormalElement, EUIRepelType.None, EUIRepelType.MessageBoxAndLowLayerPanel)
    {
    }

    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "变 异";
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        m_itemDic = new Dictionary<int, Com_PetHeadBtn>();
        m_PetData = new List<PetData>();
        // Only pets with Mutation > 0 are kept. If none qualify, the list stays empty and Load is
        // given 0 cells.
        List<PetData> allData = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        foreach (var item in allData)
        {
            if(item.data.Mutation > 0)
            {
                m_PetData.Add(item);
            }
        }

        // Assigned before RefreshUI so the bind callback is already set when Load runs.
        m_GRoll_LeftView.OnCellValid = LeftViewOnCellValid;
        // Starts with no pet selected, so the detail widgets stay as they are until a cell toggle
        // fires.
        m_petIndex = -1;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // Wrappers exist only for cell objects that LeftViewOnCellValid bound at least once, so
        // only those are cleared here.
        foreach (var item in m_itemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_itemDic.Clear();
        m_itemDic = null;
        m_PetData.Clear();
        m_PetData = null;
    }

    void RefreshUI()
    {
        m_GRoll_LeftView.Load(m_PetData.Count);
    }

    /// <summary>
    /// Receives a data index and the cell object that shows it. A wrapper is created only for an
    /// object not yet in m_itemDic; after that, the same object may be rebound to other indices as
    /// the grid scrolls.
    /// </summary>
    void LeftViewOnCellValid(int rIndex, GameObject rObj)
    {
        int key = rObj.GetInstanceID();
        if (!m_itemDic.ContainsKey(key))
        {
            Com_PetHeadBtn com = new Com_PetHeadBtn();
            com.InitGeneralObjects(rObj);
            m_itemDic.Add(key, com);
        }
        var data = m_PetData[rIndex];
        m_itemDic[key].SetData(data);
        // Old listeners are removed first. Without this, a recycled cell would keep the handler
        // for the pet it showed before, and one toggle change would select several pets.
        m_itemDic[key].Toggle.onValueChanged.RemoveAllListeners();
        // The handler ignores ison, so turning a cell's toggle off also runs OnItemCallback with
        // that cell's pet.
        m_itemDic[key].Toggle.onValueChanged.AddListener((bool ison)=>
        {
            OnItemCallback(data);
        });
    }

    void OnItemCallback(PetData data)
    {
        // Stores the selected pet and then redraws every detail widget from its data, so the right
        // side always reflects the last toggled cell.
        m_currData = data;
        m_Com_PetHead.SetData(m_currData.data);
        m_Txt_Name.text = m_currData.data.Name;
        m_Com_RefinementNumIcon.SetData(m_currData.data);

        m_Img_Mutation.gameObject.SetActive(m_currData.data.Mutation > 0);
        // Each bar gets the attribute's current base value and its maximum.
        m_Com_AttributeBarPhysical.SetData(m_currData.data.Nowvitalbase, m_currData.data.Maxvitalbase);
        m_Com_AttributeBarStrength.SetData(m_currData.data.Nowstrbase, m_currData.data.Maxstrbase);
        m_Com_AttributeBarAttack.SetData(m_currData.data.Nowtghbase, m_currData.data.Maxtghbase);
        m_Com_AttributeBarSpeed.SetData(m_currData.data.Nowquickbase, m_currData.data.Maxquickbase);
        m_Com_AttributeBarMagic.SetData(m_currData.data.Nowmagicbase, m_currData.data.Maxmagicbase);

        //幸运刻印属性
        if (m_currData.data.ReformBack > 0 || m_currData.data.Mutation>0)
        {
            // Taken when either ReformBack or Mutation is positive; each bar gets that attribute's
            // reform part and mutation part from PetData.
            m_Com_AttributeBarPhysical.SetReform(m_currData.ReformVit, m_currData.MutationVit);
            m_Com_AttributeBarStrength.SetReform(m_currData.ReformStr, m_currData.MutationStr);
            m_Com_AttributeBarAttack.SetReform(m_currData.ReformTou, m_currData.MutationTou);
            m_Com_AttributeBarSpeed.SetReform(m_currData.ReformQui, m_currData.MutationQui);
            m_Com_AttributeBarMagic.SetReform(m_currData.ReformMag, m_currData.MutationMag);
        }
        else
        {
            // With neither value positive, the parameterless SetReform call is used on every bar.
            m_Com_AttributeBarPhysical.SetReform();
            m_Com_AttributeBarStrength.SetReform();
            m_Com_AttributeBarAttack.SetReform();
            m_Com_AttributeBarSpeed.SetReform();
            m_Com_AttributeBarMagic.SetReform();
        }

        // RefreshRefinement treats now - total as the tier offset, so both values must come from
        // the same pet data.
        int total = Manager<PetManager>.Instance.GetPetTotalBaseValue(m_currData.data);
        int now = Manager<PetManager>.Instance.GetPetNowBaseValue(m_currData.data);
        RefreshRefinement(m_currData, now, total);
    }

    /// <summary>
    /// Both branches of the conditional that sets shape give now - total, and the four ranges below
    /// do not overlap, so exactly one branch sets the text and sprite. For example, now 42 and
    /// total 50 give shape -8, which falls in the -10 to -6 range, so the text shows -8 and the
    /// dw_lan sprite loads, while the cut text shows a shortfall of 8.
    /// </summary>
    void RefreshRefinement(PetData info,int now,int total)
    {
        m_Txt_TotalGears.text = $"{now}/{total}";
        // Equal values pick the first string; otherwise the shortfall total - now is shown, for
        // example 8 when now is 42 and total is 50.
        m_Txt_TotalCut.text = now == total ? "(满档)" : $"(减{total - now}档)";
        // The offset passed here is zero or negative whenever now does not exceed total.
        m_Com_PetAttrStatus.SetData(now - total, info.data.Rare);

        int shape = now != total ? now - total : 0;
        // Any shape of zero or above, including now greater than total, gets this first style.
        if (shape >= 0)
        {
            m_Txt_PetAttrStatus.text = "<color=#eba600>满档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize();
        }
        if (shape >= -5 && shape < 0)
        {
            m_Txt_PetAttrStatus.text = $"<color=#ff59ee>{shape}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize();
        }
        if (shape >= -10 && shape < -5)
        {
            m_Txt_PetAttrStatus.text = $"<color=#27b0ff>{shape}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize();
        }
        if (shape < -10)
        {
            m_Txt_PetAttrStatus.text = $"<color=#939393>{shape}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize();
        }
    }
}
