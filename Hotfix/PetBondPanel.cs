/*
 * For each in-use pet of the given uid, finds the first bond group that names that pet, then fills
 * up to five head slots and shows the first group's levels. Open stores the uid before base Open
 * so that OnShow can read it. OnShow rebuilds m_Bonds on every show, and Select redraws the head
 * highlights and level rows from it. The widget arrays are built in InitGeneralObjects and
 * released in ClearGeneralObjects.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The bonds of a player's pets (PetMainPanel's bond button): one head for each pet that a bond
/// group of PetManager.AllBondDic lists (PetBondSubData.PetList holds pet ids), showing its bond
/// level; picking a head shows that group's levels, lit up to the pet's bond level.
/// </summary>
public class PetBondPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petbondpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public Com_PetHeadBond[] m_Heads;
    public GameObject m_Obj_Empty;
    public Com_BondAttr[] m_Levels;

    string m_Uid;
    /// <summary>
    /// One entry per qualifying pet, in the order the pet data lists them; a pet that is in no bond
    /// group is left out.
    /// </summary>
    readonly List<PetBondData> m_Bonds = new List<PetBondData>();

    public PetBondPanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public string GetResPath() => RESPATH;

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
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        // Map layout: 0 close button, 1 to 5 heads, 6 empty marker, 7 to 11 level rows.
        m_Heads = new Com_PetHeadBond[5];
        for (int i = 0; i < m_Heads.Length; i++)
        {
            m_Heads[i] = new Com_PetHeadBond();
            m_Heads[i].InitGeneralObjects(objs[1 + i] as ExportUI);
        }
        m_Obj_Empty = objs[6] as GameObject;
        m_Levels = new Com_BondAttr[5];
        for (int i = 0; i < m_Levels.Length; i++)
        {
            m_Levels[i] = new Com_BondAttr();
            m_Levels[i].InitGeneralObjects(objs[7 + i] as ExportUI);
        }
    }

    public void ClearGeneralObjects()
    {
        foreach (var head in m_Heads)
            head.ClearGeneralObjects();
        foreach (var level in m_Levels)
            level.ClearGeneralObjects();
        collector = null;
        m_Btn_Close = null;
        m_Heads = null;
        m_Obj_Empty = null;
        m_Levels = null;
    }

    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Bonds.Clear();
        foreach (var pet in PlayerDataHolder.GetPetDatasFromUid(m_Uid))
        {
            // Pets whose useFlag is not 1, and pets without data, are skipped.
            if (pet == null || pet.useFlag != 1 || pet.data == null)
                continue;
            foreach (var bond in Manager<PetManager>.Instance.AllBondDic.Values)
            {
                if (bond.SubData.Values.Any(sub => sub.PetList != null && sub.PetList.Contains(pet.data.Id)))
                {
                    m_Bonds.Add(new PetBondData { Id = bond.Id, SubData = bond.SubData, PetData = pet });
                    // Only the first matching group, in dictionary order, is taken for each pet.
                    break;
                }
            }
        }
        // There are only five heads, so bonds past the fifth are collected but never shown.
        for (int i = 0; i < m_Heads.Length; i++)
        {
            bool shown = i < m_Bonds.Count;
            m_Heads[i].collector.gameObject.SetActive(shown);
            if (shown)
                m_Heads[i].SetData(m_Bonds[i], i, Select);
        }
        m_Obj_Empty.SetActive(m_Bonds.Count == 0);
        // With no bonds, -1 clears the selection and hides every level row.
        Select(m_Bonds.Count > 0 ? 0 : -1);
    }

    /// <summary>Shows the levels of the bond at that position of the head list (-1: none).</summary>
    public void Select(int index)
    {
        // Bounded by both counts so that hidden heads past the end of m_Bonds are not touched.
        for (int i = 0; i < m_Heads.Length && i < m_Bonds.Count; i++)
            m_Heads[i].SetSelect(i == index);
        // Sorted by Level, so row i shows the i-th lowest level; at most five rows are shown.
        var levels = index < 0 ? new List<PetBondSubData>() : m_Bonds[index].SubData.Values.OrderBy(sub => sub.Level).ToList();
        // A pet without BondInfo counts as level 0. E.g. bond level 2 with group levels 1, 2 and 3
        // lights the first two rows.
        int bondLevel = index < 0 ? 0 : m_Bonds[index].PetData.data.BondInfo?.Level ?? 0;
        for (int i = 0; i < m_Levels.Length; i++)
        {
            bool shown = i < levels.Count;
            m_Levels[i].collector.gameObject.SetActive(shown);
            if (shown)
                m_Levels[i].SetData(levels[i], levels[i].Level <= bondLevel);
        }
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        m_Bonds.Clear();
    }
}
