/*
 * Drives the injury treatment panel. InitGeneralObjects binds the exported widgets by fixed
 * position, and OnShow gathers the six treatment slots and wires the toggles, submit button, close
 * buttons and data-change events. RefreshUI fills the slots for the character chosen in the
 * Com_Mulit selector and works out the total cost. The submit handler reads selectindex,
 * totalPrice and petInjured to choose between a full treatment request, a single-slot request or a
 * tip.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using Proto.Protocol.Conn;
using Hotfix.Core;

/// <summary>
/// Injury treatment screen. Slot 0 is always the player and slots 1 to 5 map to pet entries 0 to 4;
/// only pets marked in use are shown.
/// </summary>
public class UI_INJURY : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/ui_injury.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Bg;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_TreatmentTargets m_Com_TreatmentTargets1;
    public Com_TreatmentTargets m_Com_TreatmentTargets2;
    public Com_TreatmentTargets m_Com_TreatmentTargets3;
    public Com_TreatmentTargets m_Com_TreatmentTargets4;
    public Com_TreatmentTargets m_Com_TreatmentTargets5;
    public Com_TreatmentTargets m_Com_TreatmentTargets6;
    public CustomButton m_Btn_submit;
    public Com_Currency m_Currency;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up the ReferenceCollector on the given object; if there is none, nothing is bound and
    /// every field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds by position in ReferenceMap, so indexes 0 to 18 must match the prefab's export order;
    /// a mismatch makes the "as" casts yield null. Composite widgets get a new wrapper that
    /// initialises itself from its ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as UnityEngine.UI.Button;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_Obj_TabList = objs[3] as GameObject;
        m_Tog_Tab_1 = objs[4] as CustomToggle;
        m_Tog_Tab_2 = objs[5] as CustomToggle;
        m_Tog_Tab_3 = objs[6] as CustomToggle;
        m_Tog_Tab_4 = objs[7] as CustomToggle;
        m_Tog_Tab_5 = objs[8] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Default = objs[10] as GameObject;
        m_Com_TreatmentTargets1 = new Com_TreatmentTargets();
        m_Com_TreatmentTargets1.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_TreatmentTargets2 = new Com_TreatmentTargets();
        m_Com_TreatmentTargets2.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_TreatmentTargets3 = new Com_TreatmentTargets();
        m_Com_TreatmentTargets3.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_TreatmentTargets4 = new Com_TreatmentTargets();
        m_Com_TreatmentTargets4.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_TreatmentTargets5 = new Com_TreatmentTargets();
        m_Com_TreatmentTargets5.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_TreatmentTargets6 = new Com_TreatmentTargets();
        m_Com_TreatmentTargets6.InitGeneralObjects(objs[16] as ExportUI);
        m_Btn_submit = objs[17] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[18] as ExportUI);
    }

    /// <summary>
    /// Calls into each sub-component before dropping it, so InitGeneralObjects must have run first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Com_TreatmentTargets1.ClearGeneralObjects();
        m_Com_TreatmentTargets1 = null;
        m_Com_TreatmentTargets2.ClearGeneralObjects();
        m_Com_TreatmentTargets2 = null;
        m_Com_TreatmentTargets3.ClearGeneralObjects();
        m_Com_TreatmentTargets3 = null;
        m_Com_TreatmentTargets4.ClearGeneralObjects();
        m_Com_TreatmentTargets4 = null;
        m_Com_TreatmentTargets5.ClearGeneralObjects();
        m_Com_TreatmentTargets5 = null;
        m_Com_TreatmentTargets6.ClearGeneralObjects();
        m_Com_TreatmentTargets6 = null;
        m_Btn_submit = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }



    /// <summary>
    /// Index of the selected treatment slot, or -1 meaning "treat all".
    /// </summary>
    private int selectindex = -1;

    public UI_INJURY() : base(EUILayer.Floor, EUIRepelType.CloseOthers)
    {
        customRepelGroupId = 511;
    }

    protected override void OnShow()
    {
        m_Btn_submit.Title.text = "全部治疗";
        // Array position is the slot number: 0 is the player and 1 to 5 are pets, and that same
        // number is sent as the slot in a single-slot cure request.
        objs = new Com_TreatmentTargets[6] { m_Com_TreatmentTargets1, m_Com_TreatmentTargets2, m_Com_TreatmentTargets3, m_Com_TreatmentTargets4, m_Com_TreatmentTargets5, m_Com_TreatmentTargets6 };
        for (int i = 0; i < objs.Length; i++)
        {
            // Copies the loop variable so each toggle handler keeps its own slot number instead of
            // the loop's final value.
            int index = i;
            // Turning a toggle off resets the selection to "treat all" even if another toggle is
            // about to turn on, so the final state depends on event order.
            objs[i].toggle.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    selectindex = index;
                    m_Btn_submit.Title.text = "治 疗";
                } else
                {
                    selectindex = -1;
                    m_Btn_submit.Title.text = "全部治疗";
                }
            });
        }
        // Registered on every OnShow call and never removed in this class.
        m_Btn_submit.onClick.AddListener(() =>
        {
            if (selectindex == -1)
            {
                // Pets are treated free (they add 0 to totalPrice), so an injured pet also sends a
                // full treatment.
                if (totalPrice > 0 || petInjured)
                {
                    // 全部治疗 
                    Manager<RoleManager>.Instance.SendCureFromNpc("NPC全体治疗", "", m_Uid);
                } else
                {
                    Manager<NotifyManager>.Instance.Tip("你和你的宠物都很健康，无需治疗");
                }
            } else
            {
                // The money widget of the chosen slot, whose IsFlag, m_Type and m_Num drive the
                // branch below.
                var curerncy = objs[selectindex].m_Com_Money;
                // IsFlag gates the single-slot request; when it is false a shortage tip is shown
                // instead.
                if (curerncy.IsFlag)
                {
                    // Sends the slot number as text, so "0" asks to treat the player and "1" to
                    // "5" ask to treat a pet.
                    Manager<RoleManager>.Instance.SendCureFromNpc("NPC单体治疗", selectindex.ToString(), m_Uid);
                }
                else
                {
                    // Passes the currency type and amount shown in the slot so the tip can name
                    // what is missing.
                    Manager<NotifyManager>.Instance.NotCurrencyTip(curerncy.m_Type,curerncy.m_Num, m_Uid);
                }
            }
        });
        // Paired with the unsubscribes in OnDestroy, which stop refreshes once the panel is gone.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChange;
        PlayerDataHolder.OnPetDataChanged += OnPetDataChange;
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        // OnShow never calls RefreshUI itself; the slots are filled only when the selector invokes
        // OnChangeUid.
        m_Com_Mulit.Init(OnChangeUid, "不懂可点击咨询陆小医生");
    }

    /// <summary>
    /// Resets selectindex and totalPrice so state from this panel does not carry into the next time
    /// it is shown.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChange;
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChange;
        selectindex = -1;
        totalPrice = 0;
    }

    // 刷新界面
    private void RefreshUI()
    {
        // 精灵
        for (int i = 0; i < objs.Length; i++)
        {
            // Hiding and unticking every slot also resets selectindex through the toggle handlers.
            objs[i].collector.gameObject.SetActive(false);
            objs[i].toggle.isOn = false;
        }

        // Both totals restart on every refresh, so they always describe only the current uid.
        totalPrice = 0;
        petInjured = false;
        var petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        for (int i = 0; i < objs.Length; i++)
        {
            int price = 0;
            // The player slot is shown whatever the player's condition, and its cost comes from
            // CaculateCost.
            if (i == 0)
            {
                PlayerData data = PlayerDataHolder.GetPlayerFromUid(m_Uid);
                price = CaculateCost(data.Injury,data.level);
                objs[0].SetPlayer(data,price,m_Uid);
                objs[i].collector.gameObject.SetActive(true);
            } else
            {
                int j = i - 1;
                // Indexes petDatas directly, so the pet list must hold at least five entries.
                PetData data = petDatas[j];
                if (data != null && data.useFlag == (int)Proto_Use.Use_is)
                {
                    price = 0;
                    // Any single in-use pet with Injury above zero sets the flag, and later pets
                    // cannot clear it.
                    petInjured |= data.data.Injury > 0;
                    objs[i].SetPet(data, price, m_Uid);
                    objs[i].collector.gameObject.SetActive(true);
                }
            }
            // Because pets add 0, this ends equal to the player's cost; for example, injury 30 at
            // level 20 gives 900.
            totalPrice += price;
        }
    }

    // 切换宠物
    private void OnChangeUid(string uid)
    {
        // The uid is stored before the refresh so that RefreshUI and the data-change filters both
        // use the new character.
        m_Uid = uid;
        m_Currency.SetUid(uid);
        RefreshUI();
    }


    // 计算花费
    private int CaculateCost(int injury, int level)
    {
        // Injury is mapped to a factor XS: 1 to 25 gives 2, 26 to 50 gives 3, 51 to 75 gives 4 and
        // anything above gives 5. The cost is then level squared times XS squared, divided by 4
        // with integer truncation. For example, level 10 with injury 10 gives 100*4/4 = 100, and
        // level 3 with injury 40 gives 9*9/4 = 20.
        int XS = 0;
        if (injury == 0)
        {
            XS = 1;
        } else if (injury <= 25)
        {
            XS = 2;
        }
        else if (injury <= 50)
        {
            XS = 3;
        }
        else if (injury <= 75)
        {
            XS = 4;
        }
        else
        {
            XS = 5;
        }

        // Zero injury costs nothing at any level, so the factor set for that case never reaches
        // the formula.
        if (injury == 0)
        {
            return  0;
        }
        // Evaluated left to right in int, so a large level can overflow before the division.
        return  level * level * XS*XS / 4;
    }

    // 玩家数据更新
    private void OnPlayerDataChange(string uid)
    {
        // Events for other uids are ignored, so only the character currently chosen in the
        // selector refreshes the screen.
        if (uid == m_Uid)
        {
            // 刷新界面
            RefreshUI();
        }
    }

    // 宠物数据更新
    private void OnPetDataChange(string uid)
    {
        // Uses the same uid filter as OnPlayerDataChange, so pet changes for characters not in
        // view cause no refresh.
        if (uid == m_Uid)
        {
            // 刷新界面
            RefreshUI();
        }
    }

    /// <summary>
    /// Set only by OnChangeUid; before the selector calls back it is null and no data-change event
    /// matches it.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// The summed cost for the current uid, rebuilt by RefreshUI and read by the submit handler to
    /// decide whether a full treatment is needed.
    /// </summary>
    private int totalPrice = 0;
    /// <summary>
    /// True when at least one in-use pet of the current uid has injury, which lets a full treatment
    /// go out even when totalPrice is 0.
    /// </summary>
    private bool petInjured;
    /// <summary>
    /// Built in OnShow and indexed by RefreshUI and the submit handler, so it must exist before the
    /// first refresh.
    /// </summary>
    private Com_TreatmentTargets[] objs;
}
