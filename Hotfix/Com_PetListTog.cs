/*
 * Drives one selectable pet row in a list, bound to a toggle on the prefab root.
 * InitGeneralObjects binds the prefab references by index and builds four nested widgets: the
 * head, the grade status and two value bars. OnInit then subscribes to the toggle's value-change
 * and double-click events. Either SetData overload stores the data object and the caller's
 * callbacks, then fills the name, health icon, grade gap and HP/MP bars. Toggle events flow back
 * to the caller as (Info, isOn) or as Info alone on a double click, and ClearGeneralObjects
 * unsubscribes before it drops everything.
 */
using System;

using GameA.Game;
using UnityEngine;
using UnityEngine.UI;

public class Com_PetListTog : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_petlisttog.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_HighLight;
    public Com_PetHead m_Com_PetHead;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public UnityEngine.UI.Image m_Img_healthyflag;
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public Com_RedBat m_Com_RedBat;
    public Com_BlueBat m_Com_BlueBat;
    /// <summary>
    /// Receives the stored Info object and the new toggle state on every change, on or off.
    /// </summary>
    private Action<object, bool> m_Callback;
    public CustomToggle Toggle;
    /// <summary>
    /// Holds whichever object the last SetData received, a PetData or a Proto_PetInfo, typed as
    /// object so the callbacks can pass either.
    /// </summary>
    public object Info;
    /// <summary>
    /// Explicit casts: a null Info gives null, and Info of any other type throws
    /// InvalidCastException.
    /// </summary>
    public PetData PetInfo => (PetData)Info;
    public Proto_Bank_UpdatePet BankPet => (Proto_Bank_UpdatePet)Info;

    private void OnDoubleClick(bool ison)
    {
        // Forwards only while the toggle is on, so a double click that leaves it off reaches no
        // caller.
        if (ison)
        {
            m_OnDoubleClick?.Invoke(this.Info);
        }
    }
    private void OnChangeTog(bool ison)
    {
        if (m_Callback != null)
        {
            m_Callback(this.Info, ison);
        }
    }
    public void ClearCallback()
    {
        m_Callback = null;
    }
    /// <summary>
    /// Callbacks are stored before the visibility check, so a hidden row still keeps them.
    /// </summary>
    public void SetData(PetData info, Action<object, bool> _callback, Action<object> _doublecallback = null)
    {
        this.Info = info;
        m_Callback = _callback;
        m_OnDoubleClick = _doublecallback;
        // Unlike the proto overload, this one also hides rows whose useFlag is 0.
        if (info == null || info.useFlag == 0)
        {
            this.collector.gameObject.SetActive(false);
            return;
        }
        this.collector.gameObject.SetActive(true);
        // The true flag differs from Com_PetHeadBtn, which passes false for the same parameter.
        m_Com_PetHead.SetData(info.data, true);

        if (string.IsNullOrEmpty(info.data.FreeName))
        {
            m_Txt_Name.text = info.data.Name;
        }
        else
        {
            m_Txt_Name.text = info.data.FreeName;
        }

        this.m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.data.Injury), null, false);

        int nowvalue = Manager<PetManager>.Instance.GetPetNowBaseValue(info.data);
        int totalvalue = Manager<PetManager>.Instance.GetPetTotalBaseValue(info.data);
        // Negative when the pet is below its total base value; for example, 93 and 100 pass -7 to
        // the status widget along with rarity.
        int dangvalue = nowvalue - totalvalue;
        this.m_Com_PetAttrStatus.SetData(dangvalue, info.data.Rare);

        this.m_Com_RedBat.SetData(info.data.Hp, info.data.MaxHp);
        this.m_Com_BlueBat.SetData(info.data.Mp, info.data.MaxMp);
    }
    public void SetData(Proto_PetInfo info, Action<object, bool> _callback, Action<object> _doublecallback = null)
    {
        this.Info = info;
        m_Callback = _callback;
        m_OnDoubleClick = _doublecallback;
        // Only null hides the row here; a proto entry has no useFlag to check.
        if (info == null)
        {
            this.collector.gameObject.SetActive(false);
            return;
        }
        this.collector.gameObject.SetActive(true);
        // The head and PetManager take the proto object directly, with no .data indirection as in
        // the PetData overload.
        m_Com_PetHead.SetData(info, true);

        if (string.IsNullOrEmpty(info.FreeName))
        {
            m_Txt_Name.text = info.Name;
        }
        else
        {
            m_Txt_Name.text = info.FreeName;
        }

        this.m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury), null, false);

        int nowvalue = Manager<PetManager>.Instance.GetPetNowBaseValue(info);
        int totalvalue = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);
        int dangvalue = nowvalue - totalvalue;
        this.m_Com_PetAttrStatus.SetData(dangvalue, info.Rare);

        this.m_Com_RedBat.SetData(info.Hp, info.MaxHp);
        this.m_Com_BlueBat.SetData(info.Mp, info.MaxMp);
    }
    private System.Action<object> m_OnDoubleClick = null;

    /// <summary>
    /// Backed by the active state of the head's shut image, so it works only while the head widget
    /// is bound.
    /// </summary>
    public bool isShut
    {
        get
        {
            return this.m_Com_PetHead.m_Img_shut.gameObject.activeSelf;
        }
        set
        {
            this.m_Com_PetHead.m_Img_shut.gameObject.SetActive(value);
        }
    }

    private void OnInit()
    {
        // The null check stops a second OnInit from adding the listeners twice; OnClear nulls
        // Toggle so the next init rewires.
        if (this.Toggle == null)
        {
            this.Toggle = this.collector.GetComponent<CustomToggle>();
            // A root without a CustomToggle leaves the row unwired, and clicks reach no callback.
            if (this.Toggle != null)
            {
                this.Toggle.onValueChanged.AddListener(this.OnChangeTog);
                this.Toggle.OnDoubleClick += OnDoubleClick;
            }
        }
    }
    private void OnClear()
    {
        // The toggle is turned off before its listeners are removed, so a reused row starts
        // unselected.
        this.Toggle.IsOn = false;
        this.Toggle.onValueChanged.RemoveListener(this.OnChangeTog);
        this.Toggle.OnDoubleClick -= OnDoubleClick;
        this.m_Callback = null;
        this.Info = null;
        this.Toggle = null;
        this.m_OnDoubleClick = null;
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


        // The slot order must match the prefab's collector; slots 1, 4, 5 and 6 are nested
        // exported widgets, each given its own controller.
        UnityEngine.Object[] bindData = collector.ReferenceMap;
        this.m_Img_HighLight = bindData[0] as UnityEngine.UI.Image;
        this.m_Com_PetHead = new Com_PetHead();
        this.m_Com_PetHead.InitGeneralObjects(bindData[1] as ExportUI);
        this.m_Txt_Name = bindData[2] as TMPro.TextMeshProUGUI;
        this.m_Img_healthyflag = bindData[3] as UnityEngine.UI.Image;
        this.m_Com_PetAttrStatus = new Com_PetAttrStatus();
        this.m_Com_PetAttrStatus.InitGeneralObjects(bindData[4] as ExportUI);
        this.m_Com_RedBat = new Com_RedBat();
        this.m_Com_RedBat.InitGeneralObjects(bindData[5] as ExportUI);
        this.m_Com_BlueBat = new Com_BlueBat();
        this.m_Com_BlueBat.InitGeneralObjects(bindData[6] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear goes first because it needs Toggle and the collector-based state that the
        // following lines null out.
        OnClear();
        this.collector = null;
        this.m_Img_HighLight = null;
        this.m_Com_PetHead.ClearGeneralObjects();
        this.m_Com_PetHead = null;
        this.m_Txt_Name = null;
        this.m_Img_healthyflag = null;
        this.m_Com_PetAttrStatus.ClearGeneralObjects();
        this.m_Com_PetAttrStatus = null;
        this.m_Com_RedBat.ClearGeneralObjects();
        this.m_Com_RedBat = null;
        this.m_Com_BlueBat.ClearGeneralObjects();
        this.m_Com_BlueBat = null;
    }



}
