/*
 * Shows one ride pet. SetPetData gives it a config and its name, and SetState then sets the lock
 * and riding marks from the server's ride data. The view button hands the current config to the
 * action set by SetAction. SetPetData must come before SetState, which reads the config's Id.
 */
using System;
using UnityEngine;
using Framework;
using cfg.Pet;

/// <summary>
/// One ride pet of the ride list (PetRideChildPanel): its name, a button that shows it in the
/// preview, and whether the player has it unlocked (PetRideMap holds it above level 0) and rides it.
/// </summary>
public class Com_PetRideItem : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/roleinfopanel/com_petrideitem.prefab";
public ReferenceCollector collector;
public TMPro.TextMeshProUGUI m_Txt_Name;
public CustomButton m_Btn_View;
public GameObject m_Obj_Lock;
public GameObject m_Obj_Ride;

    private EnemyCommBaseConfig m_Config;
    private Action<EnemyCommBaseConfig> m_Action;

    public void SetAction(Action<EnemyCommBaseConfig> action)
    {
        m_Action = action;
    }

    public void SetPetData(EnemyCommBaseConfig config)
    {
        m_Config = config;
        m_Txt_Name.text = config.ETNAME;
    }

    public void SetState(Proto_SC_Pet_Ride info)
    {
        // Locked unless PetRideMap holds the pet above level 0; a missing entry or level 0 shows
        // the lock.
        m_Obj_Lock.SetActive(!(info.PetRideMap.TryGetValue(m_Config.Id, out int lv) && lv > 0));
        // The riding mark shows only for the pet whose Id equals RideId.
        m_Obj_Ride.SetActive(info.RideId == m_Config.Id);
    }

    public void SetHide()
    {
        collector.gameObject.SetActive(false);
    }

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collectorObjCpt = collectorObj.GetComponent<ReferenceCollector>();
        if (collectorObjCpt != null)
        {
            this.InitGeneralObjects(collectorObjCpt);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Txt_Name = referenceMap[0] as TMPro.TextMeshProUGUI;
        m_Btn_View = referenceMap[1] as CustomButton;
        m_Obj_Lock = referenceMap[2] as GameObject;
        m_Obj_Ride = referenceMap[3] as GameObject;
        // Reads m_Config and m_Action at click time, so later SetPetData or SetAction calls change
        // what a click sends. Without an action, a click does nothing.
        m_Btn_View.onClick.AddListener(() => m_Action?.Invoke(m_Config));
    }
    public void ClearGeneralObjects()
    {
        m_Btn_View.onClick.RemoveAllListeners();
        collector = null;
        m_Txt_Name = null;
        m_Btn_View = null;
        m_Obj_Lock = null;
        m_Obj_Ride = null;
        m_Action = null;
    }
}
