/*
 * Edits the five reform targets under a shared budget of 10 points. OnInit builds m_Bar in the
 * order Vital, Atk, Tgh, Quick, Magic and registers OnValueChange on each bar along with its
 * index. SetData loads the caller's array into the bars and shows the remaining points. Each
 * change clamps the moved bar so it cannot push the sum past the budget, and writes every value
 * back into that same array. Closing hands the array to the callback and hides the panel.
 */
using UnityEngine;
using Moli;
using System;
using UnityEngine.UI;
using TMPro;

public class Com_PetReformTips : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petreformtips.prefab";

    public ReferenceCollector           collector;  
    public CustomButton                 m_Btn_CloseBg;                      //CustomButton
    public TextMeshProUGUI              m_Txt_Point;                        //Text
    public Com_SettingPetBar            m_Com_SettingPetBar_Vital;          //体力
    public Com_SettingPetBar            m_Com_SettingPetBar_Atk;            //力量
    public Com_SettingPetBar            m_Com_SettingPetBar_Tgh;            //耐力
    public Com_SettingPetBar            m_Com_SettingPetBar_Quick;          //速力
    public Com_SettingPetBar            m_Com_SettingPetBar_Magic;          //法力

    string                              m_Uid;
    /// <summary>
    /// Budget shared by all five bars, set to 10 in OnInit.
    /// </summary>
    int                                 m_TotalValue;
    Action<int[]>                       m_Action;
    /// <summary>
    /// The caller's array itself, so OnValueChange edits the owner's targets directly.
    /// </summary>
    int[]                               m_Values;
    Com_SettingPetBar[]                 m_Bar;

    void OnInit()
    {
        m_TotalValue = 10;
        m_Btn_CloseBg.onClick.AddListener(OnClickCloseBtnCallback);
        m_Bar = new Com_SettingPetBar[]
        {
            m_Com_SettingPetBar_Vital,
            m_Com_SettingPetBar_Atk,
            m_Com_SettingPetBar_Tgh,
            m_Com_SettingPetBar_Quick,
            m_Com_SettingPetBar_Magic
        };
        
        for(int i = 0; i < m_Bar.Length; i++)
        {
            int index = i;
            // The index travels with the callback so OnValueChange knows which bar moved.
            m_Bar[i].SetCallback(OnValueChange,index);
        }
    }
    void OnClear()
    {
        m_Action = null;
    }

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

        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_CloseBg = objs[0] as CustomButton;            //CustomButton
        m_Txt_Point = objs[1] as TextMeshProUGUI;           //Text
        m_Com_SettingPetBar_Vital = new Com_SettingPetBar();
        m_Com_SettingPetBar_Vital.InitGeneralObjects(objs[2] as ExportUI);            //体力
        m_Com_SettingPetBar_Atk = new Com_SettingPetBar();
        m_Com_SettingPetBar_Atk.InitGeneralObjects(objs[3] as ExportUI);            //力量
        m_Com_SettingPetBar_Tgh = new Com_SettingPetBar();
        m_Com_SettingPetBar_Tgh.InitGeneralObjects(objs[4] as ExportUI);            //耐力
        m_Com_SettingPetBar_Quick = new Com_SettingPetBar();
        m_Com_SettingPetBar_Quick.InitGeneralObjects(objs[5] as ExportUI);            //速力
        m_Com_SettingPetBar_Magic = new Com_SettingPetBar();
        m_Com_SettingPetBar_Magic.InitGeneralObjects(objs[6] as ExportUI);            //法力

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Btn_CloseBg = null;            //CustomButton
        m_Txt_Point = null;             //Text
        m_Com_SettingPetBar_Vital.ClearGeneralObjects();          //体力
        m_Com_SettingPetBar_Vital = null;            //体力
        m_Com_SettingPetBar_Atk.ClearGeneralObjects();            //力量
        m_Com_SettingPetBar_Atk = null;            //力量
        m_Com_SettingPetBar_Tgh.ClearGeneralObjects();            //耐力
        m_Com_SettingPetBar_Tgh = null;            //耐力
        m_Com_SettingPetBar_Quick.ClearGeneralObjects();            //速力
        m_Com_SettingPetBar_Quick = null;            //速力
        m_Com_SettingPetBar_Magic.ClearGeneralObjects();            //法力
        m_Com_SettingPetBar_Magic = null;            //法力
    }


    /// <summary>
    /// m_Bar is built in OnInit, so InitGeneralObjects must run first, and values needs at least
    /// five entries.
    /// </summary>
    public void SetData(string uid,int[]values, System.Action<int[]> action)
    {
        m_Uid = uid;
        m_Action = action;
        m_Values = values;
        for(int i = 0; i < m_Bar.Length; i++)
        {
            m_Bar[i].SetData(m_Values[i], false);
        }
        // Example: loaded values 3,2,0,0,0 sum to 5, so the text shows 5 points left.
        int total = 0;
        for(int j = 0;j < m_Bar.Length; j++)
        {
            total += m_Bar[j].nowValue;
        }
        int remain = m_TotalValue- total;
        m_Txt_Point.text = string.Format("可分配点数：{0}",remain);
    }

    void OnClickCloseBtnCallback()
    {
        // Null-conditional, so closing before SetData only hides the panel.
        m_Action?.Invoke(m_Values);
        collector.gameObject.SetActive(false);
    }

    void OnValueChange(int index)
    {
        // Sums every bar except the moved one and copies all current values into m_Values in the
        // same pass.
        int total = 0;
        for(int i = 0; i < m_Bar.Length; i++)
        {
            if(i != index)
            {
                total += m_Bar[i].nowValue;
            }
            m_Values[i] = m_Bar[i].nowValue;
        }
        int remain = m_TotalValue - total;
        // Clamps the moved bar to what is left. Example: the other bars sum to 7 and this bar is
        // dragged to 5, so remain is 3, the bar is set to 3 and the text shows 0.
        if(remain < m_Bar[index].nowValue)
        {
            m_Bar[index].SetData(remain, false);
            m_Values[index] = m_Bar[index].nowValue;
        }
        m_Txt_Point.text = string.Format("可分配点数：{0}", remain - m_Bar[index].nowValue);
    }
}
