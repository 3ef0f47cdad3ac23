/*
 * A popup with five stat bars (Vital, Atk, Tgh, Quick, Magic) where the player picks point values
 * for a pet, with the sum of all bars capped at MaxValue. SetData fills the bars from the *Auto
 * fields of a Proto_PetResetBaseInfo. Each bar reports changes to OnValueChange, which takes any
 * excess from the other bars in array order. OnUpdate must be called every frame; it hides the
 * popup on a left click outside its rectangle and sends the bar values through PetManager when any
 * of them differs from the stored info. InitGeneralObjects must run before SetData or OnUpdate,
 * because it creates the bars and fills m_Bar.
 */
using Moli.Common;
using SGF;
using SGF.Common;
using SGF.Common.UI;
using SGF.Network;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SGF.Utils;
using BeetleNetwork;
using cfg.Common;
using TMPro;
public class Com_PetReRandomTips : IUIGeneral
{
    //asset路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrerandomtips.prefab";

    /// <summary>
    /// Its gameObject is the popup root that OnUpdate hit-tests and hides, and that the owning
    /// panel shows.
    /// </summary>
    public ReferenceCollector collector;

    public Com_SettingPetBar m_Com_SettingPetBar_Vital;

    public Com_SettingPetBar m_Com_SettingPetBar_Atk;

    public Com_SettingPetBar m_Com_SettingPetBar_Tgh;

    public Com_SettingPetBar m_Com_SettingPetBar_Quick;

    public Com_SettingPetBar m_Com_SettingPetBar_Magic;

    /// <summary>
    /// Both are set by SetData; m_Info is the baseline OnUpdate compares the bars against before
    /// sending.
    /// </summary>
    private string m_Uid;
    private Proto_PetResetBaseInfo m_Info;

    //====================

    private int m_PetIndex;
    /// <summary>
    /// Upper limit for the sum of all five bars, enforced after every change in OnValueChange.
    /// </summary>
    private readonly int MaxValue = 10;
    /// <summary>
    /// The order set in OnInit fixes each bar's callback index and the order in which excess points
    /// are taken from other bars.
    /// </summary>
    private Com_SettingPetBar[] m_Bar;


    //初始化
    private void OnInit()
    {
        m_Bar = new Com_SettingPetBar[5]

        {
            m_Com_SettingPetBar_Vital,
            m_Com_SettingPetBar_Atk,
            m_Com_SettingPetBar_Tgh,
            m_Com_SettingPetBar_Quick,
            m_Com_SettingPetBar_Magic
        };

        // Each bar gets its own array index, so OnValueChange can tell which bar the player moved
        // and leave it untouched.
        for (int i = 0; i < m_Bar.Length; i++)
        {
            int _index = i;
            m_Bar[i].SetCallback(OnValueChange, _index);
        }
    }

    //释放
    private void OnClear()
    {
        // Drops the data from SetData; ClearGeneralObjects calls this before releasing the bars.
        m_Info = null;
        m_Uid = "";
     }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing if the object carries no ReferenceCollector, leaving every field unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var exportUI = collectorObj.GetComponent<ReferenceCollector>();
        if (exportUI != null)
        {
            InitGeneralObjects(exportUI);
        }
    }

    /// <summary>
    /// ReferenceMap slots 0 to 4 must hold the bar ExportUIs in Vital, Atk, Tgh, Quick, Magic
    /// order; OnInit runs last because it reads these fields.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector; var referenceMap = collector.ReferenceMap;

        m_Com_SettingPetBar_Vital = new Com_SettingPetBar();
        m_Com_SettingPetBar_Vital.InitGeneralObjects(referenceMap[0] as ExportUI);
        m_Com_SettingPetBar_Atk = new Com_SettingPetBar();
        m_Com_SettingPetBar_Atk.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Com_SettingPetBar_Tgh = new Com_SettingPetBar();
        m_Com_SettingPetBar_Tgh.InitGeneralObjects(referenceMap[2] as ExportUI);
        m_Com_SettingPetBar_Quick = new Com_SettingPetBar();
        m_Com_SettingPetBar_Quick.InitGeneralObjects(referenceMap[3] as ExportUI);
        m_Com_SettingPetBar_Magic = new Com_SettingPetBar();
        m_Com_SettingPetBar_Magic.InitGeneralObjects(referenceMap[4] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Com_SettingPetBar_Vital.ClearGeneralObjects();
        m_Com_SettingPetBar_Vital = null;
        m_Com_SettingPetBar_Atk.ClearGeneralObjects();
        m_Com_SettingPetBar_Atk = null;
        m_Com_SettingPetBar_Tgh.ClearGeneralObjects();
        m_Com_SettingPetBar_Tgh = null;
        m_Com_SettingPetBar_Quick.ClearGeneralObjects();
        m_Com_SettingPetBar_Quick = null;
        m_Com_SettingPetBar_Magic.ClearGeneralObjects();
        m_Com_SettingPetBar_Magic = null;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(string uid, Proto_PetResetBaseInfo info, int petindex)
    {
        // info must be non-null, since its fields are read at once; the same *Auto values are
        // later compared in OnUpdate to detect edits.
        this.m_Uid = uid;
        this.m_Info = info;
        this.m_PetIndex = petindex;
        m_Com_SettingPetBar_Vital.SetData(info.VitalAuto, false);
        m_Com_SettingPetBar_Atk.SetData(info.StrAuto, false);
        m_Com_SettingPetBar_Tgh.SetData(info.TghAuto, false);
        m_Com_SettingPetBar_Quick.SetData(info.QuickAuto, false);
        m_Com_SettingPetBar_Magic.SetData(info.MagicAuto, false);
    }

    /// <summary>
    /// 选择值改变回调
    /// </summary>
    /// <param name="index"></param>
    private void OnValueChange(int index)
    {
        var nowValue = 0;
        for (int i = 0; i < m_Bar.Length; i++)
        {
            nowValue += m_Bar[i].nowValue;
        }
        if (nowValue > MaxValue)
        {
            // Example: total 13 gives an excess of 3. A bar at 2 drops to 0, and the next bar with
            // a value is reduced by the 1 point still left.
            int num = nowValue - MaxValue;//超出的点数

            for (int i = 0; i < m_Bar.Length; i++)
            {
                // The bar the player just moved is skipped, so the latest choice always stands.
                if (i != index)
                {
                    if (m_Bar[i].nowValue > 0)
                    {
                        // Only a bar that covers the whole excess is reduced by it and ends the
                        // loop; smaller bars are zeroed, and the excess is lowered by what
                        // they gave up.
                        if (m_Bar[i].nowValue >= num)//能减
                        {
                            m_Bar[i].SetData(m_Bar[i].nowValue - num, false);
                            return;
                        }
                        else
                        {
                            num -= m_Bar[i].nowValue;
                            m_Bar[i].SetData(0, false);//不能减时
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 每帧刷新
    /// </summary>
    public void OnUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (collector.gameObject.activeSelf)
            {
                if(!RectTransformUtility.RectangleContainsScreenPoint(collector.gameObject.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
                {
                    // The popup is hidden before the comparison, so a click outside always closes
                    // it, whether or not anything is sent.
                    collector.gameObject.SetActive(false);
                    var flag = false;
                    var v_v = m_Com_SettingPetBar_Vital.nowValue;
                    var v_q = m_Com_SettingPetBar_Quick.nowValue;
                    var v_g = m_Com_SettingPetBar_Tgh.nowValue;
                    var v_a = m_Com_SettingPetBar_Atk.nowValue;
                    var v_m = m_Com_SettingPetBar_Magic.nowValue;
                    // The chain stops at the first field that differs; one mismatch is enough to
                    // send all five values.
                    if (v_v != m_Info.VitalAuto)
                    {
                        flag = true;
                    }
                    else if (v_a != m_Info.StrAuto)
                    {
                        flag = true;
                    }
                    else if (v_g != m_Info.TghAuto)
                    {
                        flag = true;
                    }
                    else if (v_q != m_Info.QuickAuto)
                    {
                        flag = true;
                    }
                    else if (v_m != m_Info.MagicAuto)
                    {
                        flag = true;
                    }
                    if(flag)
                    {
                        // Values are passed in Vital, Atk, Tgh, Quick, Magic order, matching the
                        // info fields SetData read, not the order of the locals above.
                        Manager<PetManager>.Instance.SendResetBaseAttr("设置连续", m_PetIndex, m_Uid, v_v, v_a, v_g, v_q, v_m);
                    }
                    
                }
            }
            
        }
    }

}
