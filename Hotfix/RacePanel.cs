/*
 * Shows a race restraint chart in which selecting one race highlights the races related to it.
 * InitGeneralObjects binds every widget and child component by fixed ReferenceMap position. OnShow
 * then hooks the close button, sets the title and builds three parallel nine-entry arrays, so that
 * position i in raceList, m_Half and m_Full all belong to the same race. Clicking race i moves the
 * selection marker to it and reads the relationship row for i. It then sets each race's brightness
 * and its half and full markers by comparing the race's position with that row's fields. Until a
 * race is clicked, every race is drawn bright.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using cfg.Pet;
using cfg;

public class RacePanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/racepanel/racepanel.prefab";
	public ReferenceCollector collector;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public GameObject m_Obj_Half0;
	public GameObject m_Obj_Half4;
	public GameObject m_Obj_Half5;
	public GameObject m_Obj_Half7;
	public GameObject m_Obj_Half1;
	public GameObject m_Obj_Half6;
	public GameObject m_Obj_Half3;
	public GameObject m_Obj_Half2;
	public GameObject m_Obj_Half8;
	public GameObject m_Obj_Full8;
	public GameObject m_Obj_Full7;
	public GameObject m_Obj_Full1;
	public GameObject m_Obj_Full3;
	public GameObject m_Obj_Full0;
	public GameObject m_Obj_Full5;
	public GameObject m_Obj_Full4;
	public GameObject m_Obj_Full2;
	public GameObject m_Obj_Full6;
	public Com_RaceModule m_Com_Demon;
	public Com_RaceModule m_Com_Human;
	public Com_RaceModule m_Com_Insect;
	public Com_RaceModule m_Com_Botany;
	public Com_RaceModule m_Com_Special;
	public Com_RaceModule m_Com_Dragon;
	public Com_RaceModule m_Com_Animal;
	public Com_RaceModule m_Com_Fly;
	public Com_RaceModule m_Com_WalkingDead;
	public Com_RaceModule m_Com_Metal;
	public Com_Currency m_Currency;
	/// <summary>
	/// Race modules in relationship order: a module's position is both its key into the
	/// relationship table and its index into m_Half and m_Full.
	/// </summary>
	private Com_RaceModule[] raceList;
	/// <summary>
	/// Half-restraint markers indexed by race position, built from the numbered fields rather than
	/// in ReferenceMap order.
	/// </summary>
	private GameObject[] m_Half;
	private GameObject[] m_Full;
	/// <summary>
	/// Position in raceList of the currently marked race; -1 means there is no earlier marker to
	/// hide.
	/// </summary>
	private int selected;
	
	public string GetResPath()
    {
        return RESPATH;
    }
	
	public void InitGeneralObjects(GameObject collectorObj)
    {
 		ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }
            
    public void InitGeneralObjects(ReferenceCollector collector)
    {
	 	this.collector = collector;
		UnityEngine.Object[] _ret = collector.ReferenceMap;
        m_Btn_Close =  _ret[0] as CustomButton;
        m_Txt_Title =  _ret[1] as TextMeshProUGUI;
        m_Obj_TabList =  _ret[2] as GameObject;
        m_Tog_Tab_1 =  _ret[3] as CustomToggle;
        m_Tog_Tab_2 =  _ret[4] as CustomToggle;
        m_Tog_Tab_3 =  _ret[5] as CustomToggle;
        m_Tog_Tab_4 =  _ret[6] as CustomToggle;
        m_Tog_Tab_5 =  _ret[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(_ret[8] as ExportUI);
        m_Obj_Default =  _ret[9] as GameObject;
        m_Obj_Half0 =  _ret[10] as GameObject;
        m_Obj_Half4 =  _ret[11] as GameObject;
        m_Obj_Half5 =  _ret[12] as GameObject;
        m_Obj_Half7 =  _ret[13] as GameObject;
        m_Obj_Half1 =  _ret[14] as GameObject;
        m_Obj_Half6 =  _ret[15] as GameObject;
        m_Obj_Half3 =  _ret[16] as GameObject;
        m_Obj_Half2 =  _ret[17] as GameObject;
        m_Obj_Half8 =  _ret[18] as GameObject;
        m_Obj_Full8 =  _ret[19] as GameObject;
        m_Obj_Full7 =  _ret[20] as GameObject;
        m_Obj_Full1 =  _ret[21] as GameObject;
        m_Obj_Full3 =  _ret[22] as GameObject;
        m_Obj_Full0 =  _ret[23] as GameObject;
        m_Obj_Full5 =  _ret[24] as GameObject;
        m_Obj_Full4 =  _ret[25] as GameObject;
        m_Obj_Full2 =  _ret[26] as GameObject;
        m_Obj_Full6 =  _ret[27] as GameObject;
        m_Com_Demon = new Com_RaceModule();
        m_Com_Demon.InitGeneralObjects(_ret[28] as ExportUI);
        m_Com_Human = new Com_RaceModule();
        m_Com_Human.InitGeneralObjects(_ret[29] as ExportUI);
        m_Com_Insect = new Com_RaceModule();
        m_Com_Insect.InitGeneralObjects(_ret[30] as ExportUI);
        m_Com_Botany = new Com_RaceModule();
        m_Com_Botany.InitGeneralObjects(_ret[31] as ExportUI);
        m_Com_Special = new Com_RaceModule();
        m_Com_Special.InitGeneralObjects(_ret[32] as ExportUI);
        m_Com_Dragon = new Com_RaceModule();
        m_Com_Dragon.InitGeneralObjects(_ret[33] as ExportUI);
        m_Com_Animal = new Com_RaceModule();
        m_Com_Animal.InitGeneralObjects(_ret[34] as ExportUI);
        m_Com_Fly = new Com_RaceModule();
        m_Com_Fly.InitGeneralObjects(_ret[35] as ExportUI);
        m_Com_WalkingDead = new Com_RaceModule();
        m_Com_WalkingDead.InitGeneralObjects(_ret[36] as ExportUI);
        m_Com_Metal = new Com_RaceModule();
        m_Com_Metal.InitGeneralObjects(_ret[37] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(_ret[38] as ExportUI);
    }
	
	public void ClearGeneralObjects()
	{
		collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Obj_Half0 = null;
        m_Obj_Half4 = null;
        m_Obj_Half5 = null;
        m_Obj_Half7 = null;
        m_Obj_Half1 = null;
        m_Obj_Half6 = null;
        m_Obj_Half3 = null;
        m_Obj_Half2 = null;
        m_Obj_Half8 = null;
        m_Obj_Full8 = null;
        m_Obj_Full7 = null;
        m_Obj_Full1 = null;
        m_Obj_Full3 = null;
        m_Obj_Full0 = null;
        m_Obj_Full5 = null;
        m_Obj_Full4 = null;
        m_Obj_Full2 = null;
        m_Obj_Full6 = null;
        m_Com_Demon.ClearGeneralObjects();
        m_Com_Demon = null;
        m_Com_Human.ClearGeneralObjects();
        m_Com_Human = null;
        m_Com_Insect.ClearGeneralObjects();
        m_Com_Insect = null;
        m_Com_Botany.ClearGeneralObjects();
        m_Com_Botany = null;
        m_Com_Special.ClearGeneralObjects();
        m_Com_Special = null;
        m_Com_Dragon.ClearGeneralObjects();
        m_Com_Dragon = null;
        m_Com_Animal.ClearGeneralObjects();
        m_Com_Animal = null;
        m_Com_Fly.ClearGeneralObjects();
        m_Com_Fly = null;
        m_Com_WalkingDead.ClearGeneralObjects();
        m_Com_WalkingDead = null;
        m_Com_Metal.ClearGeneralObjects();
        m_Com_Metal = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
	
	public RacePanel() : 
		base(EUILayer.MainUILayer, EUIRepelType.HomeTop, EUIRepelType.HomeBottom, 0)
	{
this.customRepelGroupId = 511;
	}
	
    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Txt_Title.text = "种族克制";

        // This order, not the field declaration order, defines the positions passed to OnClickRace
        // and used as relationship table keys; swapping two entries makes each of those modules
        // use the row and markers of the other position.
        raceList = new Com_RaceModule[9] { m_Com_Human, m_Com_Dragon, m_Com_WalkingDead, m_Com_Fly, m_Com_Insect, m_Com_Botany, m_Com_Animal, m_Com_Special, m_Com_Metal };
        // ReferenceMap assigns these fields out of numeric order, so the arrays are rebuilt by
        // number to line them up with raceList.
        m_Half = new GameObject[9] {
            m_Obj_Half0, m_Obj_Half1, m_Obj_Half2, m_Obj_Half3,
            m_Obj_Half4, m_Obj_Half5, m_Obj_Half6, m_Obj_Half7, m_Obj_Half8 };
        m_Full = new GameObject[9] {
            m_Obj_Full0, m_Obj_Full1, m_Obj_Full2, m_Obj_Full3,
            m_Obj_Full4, m_Obj_Full5, m_Obj_Full6, m_Obj_Full7, m_Obj_Full8 };
        for (int i = 0; i < raceList.Length; i++)
        {
            // Each click handler captures its own copy of the index. A lambda capturing the
            // for-loop variable itself would see its final value 9 on every click, which is
            // outside the arrays.
            int index = i;
            raceList[i].button.onClick.AddListener(() =>
            {
                OnClickRace(index);
            });
            // Every race starts bright before any selection is made.
            raceList[i].ShowBright();
        }
    }

    protected override void OnDestroy()
    {
        // Resets the selection so that a later click does not try to hide a marker left from
        // before.
        selected = -1;
    }

    void OnClickRace(int index)
    {
        // Only one selection marker is visible at a time, so the previous one is hidden first.
        if (selected != -1)
        {
            raceList[selected].m_Obj_Select.gameObject.SetActive(false);
        }
        selected = index;
        raceList[selected].m_Obj_Select.gameObject.SetActive(true);

        // The clicked position is the row key, so the raceList order has to match the table's race
        // numbering.
        RaceRelationshipConfig config = Manager<ConfigManager>.Instance.GetTbRaceRelationshipConfig().GetOrDefault(index);
        // Branches are tested in order and the first match wins. For example, take a row with
        // BeHalfRestraint 2, BeFullRestraint 5, HalfRestraint 3 and FullRestraint 7. The clicked
        // race gets both markers, race 2 only the half marker and race 5 only the full marker.
        // Races 3 and 7 stay bright without markers, and the rest are dark. The clicked race is
        // checked first, so a field equal to its own index has no effect.
        for (int i = 0; i < raceList.Length; i++)
        {
            if (i == index)
            {
                raceList[i].ShowBright();
                m_Half[i].gameObject.SetActive(true);
                m_Full[i].gameObject.SetActive(true);
            }
            else if (i == config.BeHalfRestraint)
            {
                raceList[i].ShowBright();
                m_Half[i].gameObject.SetActive(true);
                m_Full[i].gameObject.SetActive(false);
            }
            else if (i == config.BeFullRestraint)
            {
                raceList[i].ShowBright();
                m_Half[i].gameObject.SetActive(false);
                m_Full[i].gameObject.SetActive(true);
            }
            else if (i == config.HalfRestraint || i == config.FullRestraint)
            {
                raceList[i].ShowBright();
                m_Half[i].gameObject.SetActive(false);
                m_Full[i].gameObject.SetActive(false);
            }
            else
            {
                raceList[i].ShowDark();
                m_Half[i].gameObject.SetActive(false);
                m_Full[i].gameObject.SetActive(false);
            }
        }
    }
}
