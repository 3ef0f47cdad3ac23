/*
 * Wraps a prefab holding twenty Com_Item slots. InitGeneralObjects builds a Com_Item for each of
 * the collector's first twenty references, then OnInit gathers them in order into com_Items so
 * CleanSelect can loop over them. ClearGeneralObjects calls the empty OnClear hook, then clears
 * and nulls each item.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System;
using cfg.Pet;
using cfg.Item;

public class Com_CardWarehousePage : IUIGeneral
{
    /// <summary>
    /// Prefab path handed back by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/com_cardwarehousepage.prefab";

    public ReferenceCollector collector;

	public Com_Item m_Com_Item0;
	public Com_Item m_Com_Item1;
	public Com_Item m_Com_Item2;
	public Com_Item m_Com_Item3;
	public Com_Item m_Com_Item4;
	public Com_Item m_Com_Item5;
	public Com_Item m_Com_Item6;
	public Com_Item m_Com_Item7;
	public Com_Item m_Com_Item8;
	public Com_Item m_Com_Item9;
	public Com_Item m_Com_Item10;
	public Com_Item m_Com_Item11;
	public Com_Item m_Com_Item12;
	public Com_Item m_Com_Item13;
	public Com_Item m_Com_Item14;
	public Com_Item m_Com_Item15;
	public Com_Item m_Com_Item16;
	public Com_Item m_Com_Item17;
	public Com_Item m_Com_Item18;
	public Com_Item m_Com_Item19;


    /// <summary>
    /// Holds the twenty item fields in slot order, so com_Items[i] is m_Com_Item{i}; it is filled
    /// only by OnInit.
    /// </summary>
    public Com_Item[] com_Items;

    /// <summary>
    /// Runs after all twenty fields are bound, so the array never holds an item from before the
    /// current bind.
    /// </summary>
    private void OnInit()
    {
        com_Items = new Com_Item[20];
		com_Items[0] = m_Com_Item0;
		com_Items[1] = m_Com_Item1;
		com_Items[2] = m_Com_Item2;
		com_Items[3] = m_Com_Item3;
		com_Items[4] = m_Com_Item4;
		com_Items[5] = m_Com_Item5;
		com_Items[6] = m_Com_Item6;
		com_Items[7] = m_Com_Item7;
		com_Items[8] = m_Com_Item8;
		com_Items[9] = m_Com_Item9;
		com_Items[10] = m_Com_Item10;
		com_Items[11] = m_Com_Item11;
		com_Items[12] = m_Com_Item12;
		com_Items[13] = m_Com_Item13;
		com_Items[14] = m_Com_Item14;
		com_Items[15] = m_Com_Item15;
		com_Items[16] = m_Com_Item16;
		com_Items[17] = m_Com_Item17;
		com_Items[18] = m_Com_Item18;
		com_Items[19] = m_Com_Item19;
	}

    /// <summary>
    /// Empty hook run first in ClearGeneralObjects, while every item is still bound.
    /// </summary>
    private void OnClear()
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector on the object nothing is bound and com_Items is left as it
        // was.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // References 0 to 19 must each be an item component in slot order; a wrong type reaches
        // Com_Item.InitGeneralObjects as null.
        UnityEngine.Object[] objs = collector.ReferenceMap;

		m_Com_Item0 = new Com_Item();
		m_Com_Item0.InitGeneralObjects(objs[0] as ExportUI);
		m_Com_Item1 = new Com_Item();
		m_Com_Item1.InitGeneralObjects(objs[1] as ExportUI);
		m_Com_Item2 = new Com_Item();
		m_Com_Item2.InitGeneralObjects(objs[2] as ExportUI);
		m_Com_Item3 = new Com_Item();
		m_Com_Item3.InitGeneralObjects(objs[3] as ExportUI);
		m_Com_Item4 = new Com_Item();
		m_Com_Item4.InitGeneralObjects(objs[4] as ExportUI);
		m_Com_Item5 = new Com_Item();
		m_Com_Item5.InitGeneralObjects(objs[5] as ExportUI);
		m_Com_Item6 = new Com_Item();
		m_Com_Item6.InitGeneralObjects(objs[6] as ExportUI);
		m_Com_Item7 = new Com_Item();
		m_Com_Item7.InitGeneralObjects(objs[7] as ExportUI);
		m_Com_Item8 = new Com_Item();
		m_Com_Item8.InitGeneralObjects(objs[8] as ExportUI);
		m_Com_Item9 = new Com_Item();
		m_Com_Item9.InitGeneralObjects(objs[9] as ExportUI);
		m_Com_Item10 = new Com_Item();
		m_Com_Item10.InitGeneralObjects(objs[10] as ExportUI);
		m_Com_Item11 = new Com_Item();
		m_Com_Item11.InitGeneralObjects(objs[11] as ExportUI);
		m_Com_Item12 = new Com_Item();
		m_Com_Item12.InitGeneralObjects(objs[12] as ExportUI);
		m_Com_Item13 = new Com_Item();
		m_Com_Item13.InitGeneralObjects(objs[13] as ExportUI);
		m_Com_Item14 = new Com_Item();
		m_Com_Item14.InitGeneralObjects(objs[14] as ExportUI);
		m_Com_Item15 = new Com_Item();
		m_Com_Item15.InitGeneralObjects(objs[15] as ExportUI);
		m_Com_Item16 = new Com_Item();
		m_Com_Item16.InitGeneralObjects(objs[16] as ExportUI);
		m_Com_Item17 = new Com_Item();
		m_Com_Item17.InitGeneralObjects(objs[17] as ExportUI);
		m_Com_Item18 = new Com_Item();
		m_Com_Item18.InitGeneralObjects(objs[18] as ExportUI);
		m_Com_Item19 = new Com_Item();
		m_Com_Item19.InitGeneralObjects(objs[19] as ExportUI);

		// Called last so the array picks up the items just created.
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

		// Each item is cleared before its field is nulled, so this must follow a bind and can't
		// run twice in a row.
		m_Com_Item0.ClearGeneralObjects();
		m_Com_Item0 = null;
		m_Com_Item1.ClearGeneralObjects();
		m_Com_Item1 = null;
		m_Com_Item2.ClearGeneralObjects();
		m_Com_Item2 = null;
		m_Com_Item3.ClearGeneralObjects();
		m_Com_Item3 = null;
		m_Com_Item4.ClearGeneralObjects();
		m_Com_Item4 = null;
		m_Com_Item5.ClearGeneralObjects();
		m_Com_Item5 = null;
		m_Com_Item6.ClearGeneralObjects();
		m_Com_Item6 = null;
		m_Com_Item7.ClearGeneralObjects();
		m_Com_Item7 = null;
		m_Com_Item8.ClearGeneralObjects();
		m_Com_Item8 = null;
		m_Com_Item9.ClearGeneralObjects();
		m_Com_Item9 = null;
		m_Com_Item10.ClearGeneralObjects();
		m_Com_Item10 = null;
		m_Com_Item11.ClearGeneralObjects();
		m_Com_Item11 = null;
		m_Com_Item12.ClearGeneralObjects();
		m_Com_Item12 = null;
		m_Com_Item13.ClearGeneralObjects();
		m_Com_Item13 = null;
		m_Com_Item14.ClearGeneralObjects();
		m_Com_Item14 = null;
		m_Com_Item15.ClearGeneralObjects();
		m_Com_Item15 = null;
		m_Com_Item16.ClearGeneralObjects();
		m_Com_Item16 = null;
		m_Com_Item17.ClearGeneralObjects();
		m_Com_Item17 = null;
		m_Com_Item18.ClearGeneralObjects();
		m_Com_Item18 = null;
		m_Com_Item19.ClearGeneralObjects();
		m_Com_Item19 = null;
	}
    
    /// <summary>
    /// Hides every item's selection marker; it needs com_Items filled, so call it only after
    /// InitGeneralObjects.
    /// </summary>
    public void CleanSelect()
    {
        for (int i = 0; i < com_Items.Length; i++)
        {
            // SetActive is called only on markers that are currently shown.
            if (com_Items[i].m_Obj_Select.activeSelf)
            {
                com_Items[i].m_Obj_Select.SetActive(false);
            }
        }
    }

}
