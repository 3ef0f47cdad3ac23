/*
 * Shows one derived attribute in a point-allocation panel, as a value plus a green or red change
 * with an arrow. RefreshRoleValue and RefreshPetValue both build each base stat as the pending
 * count from PlayerManager times 100 plus the current stat. They run one weighted formula over the
 * current stats and one over the pending stats, and take the difference of the floored results as
 * the change. The role version adds that change to the panel value already held in PlayerData,
 * while the pet version shows the formula result on the current stats as its base. Both end in
 * SetValue, which picks the colour and the arrow sprite from the sign of the change.
 */
using cfg;
using Hotfix_UI;
using UnityEngine;

public class Com_BpPointInfo : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_bppointinfo.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_NameText;
    public TMPro.TextMeshProUGUI m_Txt_Value;
    public UnityEngine.UI.Image m_Img_JianTou;
    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_NameText = objs[0] as TMPro.TextMeshProUGUI;
        m_Txt_Value = objs[1] as TMPro.TextMeshProUGUI;
        m_Img_JianTou = objs[2] as UnityEngine.UI.Image;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_NameText = null;
        m_Txt_Value = null;
        m_Img_JianTou = null;
    }

    #region 界面控件和变量
    private PlayerData m_playerData;
    private PetData m_petData;
    private BpAttrInfoType m_playerType;

    /// <summary>
    /// Write-only; it sets the label directly, so the widgets must already be fetched.
    /// </summary>
    public string NameText
    {
        set
        {
            m_Txt_NameText.text = value;
        }
    }

    /// <summary>
    /// A zero change shows the plain value and hides the arrow. A positive change appends a green
    /// plus and the amount, and a negative one appends a red minus with its absolute value; each
    /// loads its own arrow sprite before showing it. For example, (120, 8) shows 120+8 and (120,
    /// -3) shows 120-3.
    /// </summary>
    public void SetValue(int value, int addValue)
    {
        if (addValue == 0)
        {
            m_Txt_Value.text = value.ToString();
            m_Img_JianTou.gameObject.SetActive(false);
        }
        else if (addValue > 0)
        {
            m_Txt_Value.text = string.Format("{0}<color=#77C200>+{1}</color>", value, addValue);
            m_Img_JianTou.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/jt_lv.png");
            m_Img_JianTou.gameObject.SetActive(true);
        }
        else
        {
            m_Txt_Value.text = string.Format("{0}<color=#E14E27>-{1}</color>", value, System.Math.Abs(addValue));
            m_Img_JianTou.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/jt_h.png");
            m_Img_JianTou.gameObject.SetActive(true);
        }
    }


    public void RefreshRoleValue(PlayerData data, BpAttrInfoType type)
    {
        m_playerData = data;
        m_playerType = type;
        // Types the switch does not handle leave both numbers at 0, so the row shows 0 with no
        // arrow.
        int value = 0;
        int addValue = 0;
        int oldValue = 0;

        // Each unit from the PlayerManager counts adds 100 to a stat, which matches the 0.01
        // factor in the formulas; with no pending points every cur_ value equals the stored stat,
        // both formulas give the same result and every change is 0.
        int cur_hp = Manager<PlayerManager>.Instance.HPNmu * 100 + m_playerData.vital;//新的体魄+打造的加成+修炼的加成
        int cur_atk = Manager<PlayerManager>.Instance.ATKNum * 100 + m_playerData.str;//新的力量+打造的加成+修炼的加成
        int cur_def = Manager<PlayerManager>.Instance.DEFNum * 100 + m_playerData.tgh;//新的耐力+打造的加成+修炼的加成
        int cur_dex = Manager<PlayerManager>.Instance.DEXNum * 100 + m_playerData.dex;//新的敏捷+打造的加成+修炼的加成
        int cur_magic = Manager<PlayerManager>.Instance.MAGICNum * 100 + m_playerData.magic;//新的灵活+打造的加成+修炼的加成
        switch (m_playerType)
        {

            // Worked HP example: vital 1000 with the other stats at 0 gives floor(8000*0.01+20) =
            // 100. One pending HPNmu unit makes cur_hp 1100, and floor(8800*0.01+20) = 108, so
            // addValue is 8 and the row shows maxHp plus 8.
            case BpAttrInfoType.HP:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital * 8 + m_playerData.str * 2 + m_playerData.tgh * 3 + m_playerData.dex * 3 + m_playerData.magic) * 0.01 + 20);
                // Each side is floored before subtracting, so the change counts whole units
                // crossed rather than the raw weighted gain.
                addValue = (int)System.Math.Floor((cur_hp * 8 + cur_atk * 2 + cur_def * 3 + cur_dex * 3 + cur_magic) * 0.01 + 20) - oldValue;//得到生命值相对旧的面板属性中的生命值所增加的值
                value = m_playerData.maxHp + addValue; ;
                break;
            case BpAttrInfoType.MP:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital + m_playerData.str * 2 + m_playerData.tgh * 2 + m_playerData.dex * 2 + m_playerData.magic * 10) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp + cur_atk * 2 + cur_def * 2 + cur_dex * 2 + cur_magic * 10) * 0.01 + 20) - oldValue;//得到魔法值相对旧的面板属性中的魔法值所增加的值
                value = m_playerData.maxMp + addValue;
                break;
            // With weights of 0.1, one pending unit in another stat adds only 100*0.1*0.01 = 0.1,
            // so the change stays 0 or becomes 1 depending on the fraction already present.
            case BpAttrInfoType.ATK:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital * 0.1 + m_playerData.str * 2 + m_playerData.tgh * 0.2 + m_playerData.dex * 0.2 + m_playerData.magic * 0.1) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 0.1 + cur_atk * 2 + cur_def * 0.2 + cur_dex * 0.2 + cur_magic * 0.1) * 0.01 + 20) - oldValue;//得到攻击相对旧的面板属性中的攻击所增加的值
                value = m_playerData.AttackPower + addValue;
                break;
            case BpAttrInfoType.DEF:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital * 0.1 + m_playerData.str * 0.2 + m_playerData.tgh * 2 + m_playerData.dex * 0.2 + m_playerData.magic * 0.1) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 0.1 + cur_atk * 0.2 + cur_def * 2 + cur_dex * 0.2 + cur_magic * 0.1) * 0.01 + 20) - oldValue;//得到防御相对旧的面板属性中的防御所增加的值
                value = m_playerData.DefencePower + addValue;
                break;
            case BpAttrInfoType.DEX:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital * 0.1 + m_playerData.str * 0.2 + m_playerData.tgh * 0.2 + m_playerData.dex * 2 + m_playerData.magic * 0.1) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 0.1 + cur_atk * 0.2 + cur_def * 0.2 + cur_dex * 2 + cur_magic * 0.1) * 0.01 + 20) - oldValue;//得到敏捷相对旧的面板属性中的敏捷所增加的值
                value = m_playerData.Agility + addValue;
                break;
            // REPLAY and SPIRIT add 100 instead of 20 and carry negative weights, so some pending
            // points lower the result. For example, if the old sum gives 100.2 and one MAGICNum
            // unit subtracts 0.3 to give 99.9, the floors are 100 and 99, and the change is -1,
            // shown in red.
            case BpAttrInfoType.REPLAY:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital * 0.8 + m_playerData.str * -0.1 + m_playerData.tgh * -0.1 + m_playerData.dex * 0.2 + m_playerData.magic * -0.3) * 0.01 + 100);
                addValue = (int)System.Math.Floor((cur_hp * 0.8 + cur_atk * -0.1 + cur_def * -0.1 + cur_dex * 0.2 + cur_magic * -0.3) * 0.01 + 100) - oldValue;//得到恢复相对旧的面板属性中的恢复所增加的值
                value = m_playerData.Recovery + addValue;
                break;
            case BpAttrInfoType.SPIRIT:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_playerData.vital * -0.3 + m_playerData.str * -0.1 + m_playerData.tgh * 0.2 + m_playerData.dex * -0.1 + m_playerData.magic * 0.8) * 0.01 + 100);
                addValue = (int)System.Math.Floor((cur_hp * -0.3 + cur_atk * -0.1 + cur_def * 0.2 + cur_dex * -0.1 + cur_magic * 0.8) * 0.01 + 100) - oldValue;//得到灵力相对旧的面板属性中的灵力所增加的值
                value = m_playerData.MagicPower + addValue;
                break;
        }
        SetValue(value, addValue);
    }

    /// <summary>
    /// Stats come from m_petData.data, while the pending counts come from the same PlayerManager
    /// fields as in RefreshRoleValue.
    /// </summary>
    public void RefreshPetValue(PetData data, BpAttrInfoType type)
    {
        m_petData = data;
        m_playerType = type;
        int addValue = 0;
        int oldValue = 0;
        int cur_hp = Manager<PlayerManager>.Instance.HPNmu * 100 + m_petData.data.Vital;//新的体魄+打造的加成+修炼的加成
        int cur_atk = Manager<PlayerManager>.Instance.ATKNum * 100 + m_petData.data.Atk;//新的力量+打造的加成+修炼的加成
        int cur_def = Manager<PlayerManager>.Instance.DEFNum * 100 + m_petData.data.Def;//新的耐力+打造的加成+修炼的加成
        int cur_dex = Manager<PlayerManager>.Instance.DEXNum * 100 + m_petData.data.Quick;//新的敏捷+打造的加成+修炼的加成
        int cur_magic = Manager<PlayerManager>.Instance.MAGICNum * 100 + m_petData.data.Magic;//新的灵活+打造的加成+修炼的加成
        switch (m_playerType)
        {
            case BpAttrInfoType.HP:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital * 8 + m_petData.data.Atk * 2 + m_petData.data.Def * 3 + m_petData.data.Quick * 3 + m_petData.data.Magic) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 8 + cur_atk * 2 + cur_def * 3 + cur_dex * 3 + cur_magic) * 0.01 + 20) - oldValue;//得到生命值相对旧的面板属性中的生命值所增加的值
                break;
            case BpAttrInfoType.MP:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital + m_petData.data.Atk * 2 + m_petData.data.Def * 2 + m_petData.data.Quick * 2 + m_petData.data.Magic * 10) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp + cur_atk * 2 + cur_def * 2 + cur_dex * 2 + cur_magic * 10) * 0.01 + 20) - oldValue;//得到魔法值相对旧的面板属性中的魔法值所增加的值
                break;
            // Pet ATK and DEF weigh the main stat at 2.7 and 3 and the others at 0.2 or 0.3; the
            // other cases use the same weights as the role formulas.
            case BpAttrInfoType.ATK:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital * 0.2 + m_petData.data.Atk * 2.7 + m_petData.data.Def * 0.3 + m_petData.data.Quick * 0.3 + m_petData.data.Magic * 0.2) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 0.2 + cur_atk * 2.7 + cur_def * 0.3 + cur_dex * 0.3 + cur_magic * 0.2) * 0.01 + 20) - oldValue;//得到攻击相对旧的面板属性中的攻击所增加的值
                break;
            case BpAttrInfoType.DEF:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital * 0.2 + m_petData.data.Atk * 0.3 + m_petData.data.Def * 3 + m_petData.data.Quick * 0.3 + m_petData.data.Magic * 0.2) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 0.2 + cur_atk * 0.3 + cur_def * 3 + cur_dex * 0.3 + cur_magic * 0.2) * 0.01 + 20) - oldValue;//得到防御相对旧的面板属性中的防御所增加的值
                break;
            case BpAttrInfoType.DEX:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital * 0.1 + m_petData.data.Atk * 0.2 + m_petData.data.Def * 0.2 + m_petData.data.Quick * 2 + m_petData.data.Magic * 0.1) * 0.01 + 20);
                addValue = (int)System.Math.Floor((cur_hp * 0.1 + cur_atk * 0.2 + cur_def * 0.2 + cur_dex * 2 + cur_magic * 0.1) * 0.01 + 20) - oldValue;//得到敏捷相对旧的面板属性中的敏捷所增加的值
                break;
            case BpAttrInfoType.REPLAY:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital * 0.8 + m_petData.data.Atk * -0.1 + m_petData.data.Def * -0.1 + m_petData.data.Quick * 0.2 + m_petData.data.Magic * -0.3) * 0.01 + 100);
                addValue = (int)System.Math.Floor((cur_hp * 0.8 + cur_atk * -0.1 + cur_def * -0.1 + cur_dex * 0.2 + cur_magic * -0.3) * 0.01 + 100) - oldValue;//得到恢复相对旧的面板属性中的恢复所增加的值
                break;
            case BpAttrInfoType.SPIRIT:
                //在旧的面板属性中移除修炼的相关加成
                oldValue = (int)System.Math.Floor((m_petData.data.Vital * -0.3 + m_petData.data.Atk * -0.1 + m_petData.data.Def * 0.2 + m_petData.data.Quick * -0.1 + m_petData.data.Magic * 0.8) * 0.01 + 100);
                addValue = (int)System.Math.Floor((cur_hp * -0.3 + cur_atk * -0.1 + cur_def * 0.2 + cur_dex * -0.1 + cur_magic * 0.8) * 0.01 + 100) - oldValue;//得到灵力相对旧的面板属性中的灵力所增加的值
                break;
        }
        // The base shown is oldValue, the formula on the pet's current stats, rather than a stored
        // panel value; for unhandled types both numbers are 0.
        SetValue(oldValue, addValue);
    }
    #endregion
}
