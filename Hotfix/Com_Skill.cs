using System;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One skill slot: icon, name, level and a selection mark. A click hands the slot's data
/// (Proto_TechData or MagicData) to the callback; an empty or unusable slot does not call it.
/// </summary>
public class Com_Skill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_skill.prefab";
    public ReferenceCollector collector;
    public CustomButton Button;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public GameObject m_Obj_Select;
    public GameObject m_Obj_Mask;

    private object m_Data;
    private Action<object> m_Callback;
    private bool m_Usable;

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
        var objs = collector.ReferenceMap;
        Button = objs[0] as CustomButton;
        m_Img_Icon = objs[1] as Image;
        m_Txt_Name = objs[2] as TextMeshProUGUI;
        m_Txt_Level = objs[3] as TextMeshProUGUI;
        m_Obj_Select = objs[4] as GameObject;
        m_Obj_Mask = objs[5] as GameObject;
        Button.onClick.AddListener(Call);
    }

    public void ClearGeneralObjects()
    {
        if (Button != null)
        {
            Button.onClick.RemoveListener(Call);
        }
        collector = null;
        Button = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Obj_Select = null;
        m_Obj_Mask = null;
        m_Data = null;
        m_Callback = null;
    }

    /// <summary> Runs the click path: the callback gets the slot's data. </summary>
    public void Call()
    {
        if (m_Data != null && m_Usable)
        {
            m_Callback?.Invoke(m_Data);
        }
    }

    public void SetVisible(bool visible)
    {
        collector.gameObject.SetActive(visible);
    }

    public void SetSkillIcon(int icon)
    {
        m_Img_Icon.enabled = icon > 0;
        if (icon > 0)
        {
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)icon);
        }
    }

    public void SetLevel(int level)
    {
        m_Txt_Level.gameObject.SetActive(level > 0);
        m_Txt_Level.text = level > 0 ? "Lv." + level : "";
    }

    public Proto_TechData GetTechData()
    {
        return m_Data as Proto_TechData;
    }

    /// <summary> A pet or battle skill; showLevel shows its level, isGray marks it unusable. </summary>
    public void SetData(Proto_TechData data, Action<object> callback, int haveIndex = -1, Image dragimg = null, bool isdrag = false, bool isGray = false, bool showLevel = false)
    {
        Show(data, callback, data != null && !isGray);
        if (data == null)
        {
            return;
        }
        m_Txt_Name.text = data.Name;
        SetSkillIcon(data.SkillId);
        SetLevel(showLevel ? data.Level : 0);
        if (dragimg != null)
        {
            dragimg.gameObject.SetActive(isdrag && haveIndex >= 0);
        }
    }

    /// <summary> Puts the skill in the slot, without a click callback; null leaves the slot empty. </summary>
    public void Add(Proto_TechData data)
    {
        SetData(data, null);
    }

    /// <summary> A role skill; null or an unlearned slot (useFlag 0) shows empty. </summary>
    public void SetMagicData(MagicData magic, Image dragimg = null, Action<object> callback = null, bool isdrag = false, string uid = "")
    {
        bool learned = magic != null && magic.useFlag == 1;
        Show(learned ? magic : null, callback, learned);
        if (!learned)
        {
            return;
        }
        m_Txt_Name.text = magic.name;
        SetSkillIcon(magic.Icon.ToInt(0));
        SetLevel(magic.level);
    }

    /// <summary> A pet's skill in battle: usable is false when the pet lacks the mana. </summary>
    public void SetBattlePetSkillData(Proto_TechData data, Action<object> callback, bool usable)
    {
        SetData(data, callback, -1, null, false, !usable, true);
    }

    private void Show(object data, Action<object> callback, bool usable)
    {
        collector.gameObject.SetActive(true);
        m_Data = data;
        m_Callback = callback;
        m_Usable = usable;
        m_Obj_Select.SetActive(false);
        m_Obj_Mask.SetActive(data != null && !usable);
        m_Img_Icon.enabled = data != null;
        if (data == null)
        {
            m_Txt_Name.text = "";
            SetLevel(0);
        }
    }
}
