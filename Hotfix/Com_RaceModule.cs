/*
 * Wraps one module prefab whose collector holds a select object and two images. InitGeneralObjects
 * reads those references by position and then takes the CustomButton on the collector's own
 * object. ShowBright and ShowDark switch which image is visible. ClearGeneralObjects drops the
 * button first and then every reference.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Elravex.Other;
using Proto;
using Proto2;
using UI.ContentScroll;
using UnityEngine;
using UnityEngine.UI;

public class Com_RaceModule : IUIGeneral
{
    public ReferenceCollector collector;
    public GameObject m_Obj_Select;
    public Image m_Img_Bright;
    public Image m_Img_Dark;
    public const string RESPATH = "assets/res/prefabs/ui/panels/racepanel/com_racemodule.prefab";
    public string GetResPath() => RESPATH;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var ab = collectorObj.GetComponent<ReferenceCollector>();
        if (ab is not null) InitGeneralObjects(ab);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        // Entries are read by index, so this order must match the collector's reference list; an
        // entry of the wrong type becomes null through as.
        m_Obj_Select = data[0] as GameObject;
        m_Img_Bright = data[1] as Image;
        m_Img_Dark = data[2] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Obj_Select = null;
        m_Img_Bright = null;
        m_Img_Dark = null;
    }

    public CustomButton button;

    private void OnInit()
    {
        // The button sits on the collector's root object, not in the reference list.
        button = this.collector.gameObject.GetComponent<CustomButton>();
    }

    private void OnClear()
    {
        button = null;
    }

    public void ShowDark()
    {
        // After either call exactly one of the two images is active.
        m_Img_Bright.gameObject.SetActive(false);
        m_Img_Dark.gameObject.SetActive(true);
    }

    public void ShowBright()
    {
        m_Img_Bright.gameObject.SetActive(true);
        m_Img_Dark.gameObject.SetActive(false);
    }
}
