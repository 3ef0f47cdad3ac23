/*
 * Drives one race filter button. It binds a highlight object, two name labels and a dot from the
 * prefab, and it subscribes to the root CustomButton. SetData stores the race id and writes the
 * name into both labels. A click marks this button selected and passes the stored id to the
 * handler set by SetClickCallBack, so the caller must deselect the other buttons itself.
 */
using System;
using GameA.Game;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class Com_PetRaceButton : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_petracebutton.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public CustomButton button;
    public GameObject m_Obj_dot;
    private Action<int> m_ClickHandler;
    /// <summary>
    /// -1 until SetData runs, and it is reset to -1 by OnClear; a click before SetData reports -1.
    /// </summary>
    public int m_Index = -1;
    public void SetClickCallBack(Action<int> clickHandler)
    {
        m_ClickHandler = clickHandler;
    }
    private void OnButtonClicked()
    {
        // Selection is applied before the handler runs, so a handler that deselects all buttons
        // should reselect this one afterwards.
        SetSelected(true);
        m_ClickHandler?.Invoke(m_Index);
    }

    public void SetSelected(bool selected)
    {
        m_Obj_highlight.SetActive(selected);
        m_Txt_Name.gameObject.SetActive(selected);
        m_Txt_UnName.gameObject.SetActive(!selected);
    }
    public void SetData(string name, int raceid)
    {
        this.m_Index = raceid;
        this.m_Txt_Name.text = name;
        this.m_Txt_UnName.text = name;
        // Race ids of 0 or below skip the icon lookup.
        if (raceid > 0)
        {
            Manager<PetManager>.Instance.GetTribeIconName(raceid);
        }
    }
    private void OnInit()
    {
        this.button = this.collector.GetComponent<CustomButton>();
        // Assumes the root has a CustomButton; without one this line throws a
        // NullReferenceException during binding.
        this.button.onClick.AddListener(this.OnButtonClicked);
    }
    private void OnClear()
    {
        this.button = null;
        // After clearing, clicks still highlight the button but reach no handler, because the
        // handler is now null.
        this.m_ClickHandler = null;
        this.m_Index = -1;
    }

    //Region Basic
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        UnityEngine.GameObject _gameObject = collectorObj;

        ReferenceCollector rc = _gameObject.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            this.InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;


        UnityEngine.Object[] bindData = collector.ReferenceMap;
        // Slots 0 and 3 are plain GameObjects; the order must match the prefab collector.
        this.m_Obj_highlight = bindData[0] as GameObject;
        this.m_Txt_Name = bindData[1] as TextMeshProUGUI;
        this.m_Txt_UnName = bindData[2] as TextMeshProUGUI;
        this.m_Obj_dot = bindData[3] as GameObject;
        OnInit();

    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Obj_dot = null;
    }



}
