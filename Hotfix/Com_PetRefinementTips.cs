/*
 * Lets the player set five per-stat values for a pet and sends them to the server when the panel
 * is dismissed. InitGeneralObjects binds the close button and five slider bars from the prefab's
 * reference list, then OnInit hooks up the close handler. SetData must run before the panel
 * closes. It stores the pet uid and the Proto_PetInfo whose ResetInfo auto values seed the bars
 * and later act as the baseline for detecting changes. On close, a request goes through PetManager
 * only if at least one slider differs from that baseline.
 */
using UnityEngine;
using Moli;
using System;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class Com_PetRefinementTips : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrefinementtips.prefab";

    public ReferenceCollector           collector;
    public CustomButton                 m_Btn_CloseBg;                      //CustomButton
    public Com_SettingPetBar            m_Com_SettingPetBar_Vital;          //体力
    public Com_SettingPetBar            m_Com_SettingPetBar_Atk;            //力量
    public Com_SettingPetBar            m_Com_SettingPetBar_Tgh;            //耐力
    public Com_SettingPetBar            m_Com_SettingPetBar_Quick;          //速力
    public Com_SettingPetBar            m_Com_SettingPetBar_Magic;          //法力


    string m_Uid;
    /// <summary>
    /// Pet data captured by SetData; its ResetInfo values are read again on close as the comparison
    /// baseline.
    /// </summary>
    Proto_PetInfo m_Info;

    void OnInit()
    {
        m_Btn_CloseBg.onClick.AddListener(OnClickCloseBgCallback);

    }
    void OnClear()
    {
        m_Info = null;
        m_Uid = "";
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Does nothing when the object has no ReferenceCollector, which leaves every field unset.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots are read by position, so this order must match the prefab's ReferenceCollector:
        // the close button, then the Vital, Atk, Tgh, Quick and Magic bars.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_CloseBg = objs[0] as CustomButton;            //CustomButton
        m_Com_SettingPetBar_Vital = new Com_SettingPetBar();
        m_Com_SettingPetBar_Vital.InitGeneralObjects(objs[1] as ExportUI);            //体力
        m_Com_SettingPetBar_Atk = new Com_SettingPetBar();
        m_Com_SettingPetBar_Atk.InitGeneralObjects(objs[2] as ExportUI);            //力量
        m_Com_SettingPetBar_Tgh = new Com_SettingPetBar();
        m_Com_SettingPetBar_Tgh.InitGeneralObjects(objs[3] as ExportUI);            //耐力
        m_Com_SettingPetBar_Quick = new Com_SettingPetBar();
        m_Com_SettingPetBar_Quick.InitGeneralObjects(objs[4] as ExportUI);            //速力
        m_Com_SettingPetBar_Magic = new Com_SettingPetBar();
        m_Com_SettingPetBar_Magic.InitGeneralObjects(objs[5] as ExportUI);            //法力

        // Runs only after every field is bound, because OnInit reads m_Btn_CloseBg.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        // Each child bar is cleared before its field is nulled, so this expects InitGeneralObjects
        // to have run first.
        collector = null;
        m_Btn_CloseBg = null;            //CustomButton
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

    public void SetData(string uid,PetData info)
    {
        m_Uid = uid;
        // Assumes info and info.data are non-null.
        m_Info = info.data;
        m_Com_SettingPetBar_Vital.SetData(m_Info.ResetInfo.VitalAuto,true);
        m_Com_SettingPetBar_Atk.SetData(m_Info.ResetInfo.StrAuto,true);
        m_Com_SettingPetBar_Tgh.SetData(m_Info.ResetInfo.TghAuto,true);
        m_Com_SettingPetBar_Quick.SetData(m_Info.ResetInfo.QuickAuto,true);
        m_Com_SettingPetBar_Magic.SetData(m_Info.ResetInfo.MagicAuto,true);
    }

    void OnClickCloseBgCallback()
    {

        // A click while the panel is hidden sends nothing.
        if(collector.gameObject.activeSelf)
        {

            bool isChange = false;
            // Slider values are floats cast to int, which truncates toward zero, so 4.9 becomes 4
            // before the comparison.
            int vital = (int)m_Com_SettingPetBar_Vital.m_USld_SettingBar.value;
            int str = (int)m_Com_SettingPetBar_Atk.m_USld_SettingBar.value;
            int tgh = (int)m_Com_SettingPetBar_Tgh.m_USld_SettingBar.value;
            int quick = (int)m_Com_SettingPetBar_Quick.m_USld_SettingBar.value;
            int magic = (int)m_Com_SettingPetBar_Magic.m_USld_SettingBar.value;
            // The chain stops at the first stat that differs, because one difference is enough.
            // Example: saved 2,0,0,0,0 with sliders at 2,1,0,0,0 sets isChange on the strength
            // check.
            if (vital != m_Info.ResetInfo.VitalAuto)
            {
                isChange = true;
            }
            else if (str != m_Info.ResetInfo.StrAuto)
            {
                isChange = true;
            }
            else if (tgh != m_Info.ResetInfo.TghAuto)
            {
                isChange = true;
            }
            else if(quick != m_Info.ResetInfo.QuickAuto)
            {
                isChange = true;
            }
            else if(magic != m_Info.ResetInfo.MagicAuto)
            {
                isChange = true;
            }
            if(isChange)
            {
                // All five current values are sent together, not only the changed ones.
                Manager<PetManager>.Instance.SendResetFile(m_Uid,"设置连续",m_Info.Index,false,false,false,false,false,vital,str,tgh,quick,magic);
            }
            // The panel hides whether or not a request was sent.
            collector.gameObject.SetActive(false);
        }        
        
    }
}
