/*
 * Chooses battle targets for an action described by B_TARGET flags, either by letting the player
 * tap roles or by picking one automatically. Both paths mark each role in the shared container
 * with CanSelect, using the flags, the acting role's index and the player's side. The chosen role
 * then becomes a target code through CaculateSelectedIndex. Init must run first to supply the unit
 * dictionary and hook pointer listeners. BeginSelect arms the roles, OnPointerDown previews a
 * choice, and OnPointerUp reports the code to the callback and calls EndSelect. AutoSelect marks
 * the roles, picks one and clears the marks before returning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using Random = UnityEngine.Random;

public class BattleRoleSelector
{
    /// <summary>
    /// Set by BeginSelect from the target flags; SelectUnit and OnPointerUp read it to decide how
    /// much is highlighted and which code is reported.
    /// </summary>
    private SelectTargetType selectTargetType { get; set; }
    private SelectFilter selectFilter { get; set; }
    /// <summary>
    /// The role under the pending choice; SelectUnit sets it and OnPointerUp resets it after
    /// reporting.
    /// </summary>
    public BattleRole currentSelectedUnit { get; set; }

    /// <summary>
    /// Supplied by Init; the selector only acts on keys present both here and in
    /// BattleRoleContainer.BattleRoleDic.
    /// </summary>
    private Dictionary<int, BattleRole> m_UnitDic;
    /// <summary>
    /// Roles covered by the pending choice; SelectUnit rebuilds it each time a role is pressed.
    /// </summary>
    private List<BattleRole> m_TempSelectedList = new List<BattleRole>();

    private BattleRole m_PlayerUnit;

    /// <summary>
    /// The player unit's side; without a player unit, the side BattleProcesser recorded for the player.
    /// </summary>
    private EntrySide PlayerSide => m_PlayerUnit?.Side ?? BattleDataHolder.battlePlayerUnitSide;

    /// <summary>
    /// Receives the target code from OnPointerUp, or roleIndex directly when BeginSelect needs no
    /// choice.
    /// </summary>
    private Action<int> m_SelectCompletedCallback;

    /// <summary>
    /// Roles that already carry this selector's pointer listeners, so BeginSelect and AutoSelect
    /// add the listeners only once.
    /// </summary>
    private List<BattleRole> m_InitBattleUnit = new List<BattleRole>();

    bool m_Selecting;

    /// <summary>
    /// Finds the player's own unit through the current account's index. When the account has no
    /// entry, TryGetValue leaves playerIndex at 0, so the unit at index 0 is taken if present. When
    /// no unit is found, PlayerSide falls back to the recorded side.
    /// </summary>
    private void CheckPlayerUint()
    {
        int playerIndex;
        BattleRoleContainer.AccountIndexDic.TryGetValue(BattleDataHolder.CurrentAccount, out playerIndex);
        m_UnitDic.TryGetValue(playerIndex, out m_PlayerUnit);
    }

    /// <summary>
    /// Without the WHO flag no choice is needed, so the callback gets roleIndex at once and nothing
    /// is armed. Otherwise the flags set the selection shape, and later checks override earlier
    /// ones: ALL beats SIDE, which beats CIRCUMFERENCE, which beats SORO.
    /// </summary>
    public void BeginSelect(B_TARGET target, int roleIndex, Action<int> onSelected)
    {
        currentSelectedUnit = null;
        m_TempSelectedList.Clear();

        m_SelectCompletedCallback = onSelected;
        if (!target.HasFlag(B_TARGET.WHO))
        {
            selectTargetType = SelectTargetType.None;
            m_SelectCompletedCallback?.Invoke(roleIndex);
            return;
        }
        else
        {
            m_Selecting = true;
        }


        if (target.HasFlag(B_TARGET.SORO))
        {
            selectTargetType = SelectTargetType.SingleTarget;
        }

        if (target.HasFlag(B_TARGET.CIRCUMFERENCE))
        {
            selectTargetType = SelectTargetType.SingleRow;
        }

        if (target.HasFlag(B_TARGET.SIDE))
        {
            selectTargetType = SelectTargetType.SingleForce;
        }

        if (target.HasFlag(B_TARGET.ALL))
        {
            selectTargetType = SelectTargetType.WholeUnits;
        }
        // checkWeapon stays true unless an item at position 2 or 3 of the account's item list has
        // useFlag 1 and data type 4, 5 or 6. Only while it is true does CHECK_WEAPON hide targets
        // through CheckFront.
        bool checkWeapon = true;
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(BattleDataHolder.CurrentAccount);
        ItemData equip0 = itemDatas[2];
        ItemData equip1 = itemDatas[3];
        if (equip0 != null)
        {
            if (equip0.useFlag == 1)
            {
                if (equip0.data.Type == 4 || equip0.data.Type == 5 || equip0.data.Type == 6)
                {
                    checkWeapon = false;
                }
            }
        }

        if (equip1 != null)
        {
            if (equip1.useFlag == 1)
            {
                if (equip1.data.Type == 4 || equip1.data.Type == 5 || equip1.data.Type == 6)
                {
                    checkWeapon = false;
                }
            }
        }

        // Must run before the loop, because PlayerSide depends on m_PlayerUnit.
        CheckPlayerUint();
        foreach (var i in BattleRoleContainer.BattleRoleDic.Keys)
        {
            if (m_UnitDic.ContainsKey(i))
            {
                BattleRole battleRole = m_UnitDic[i];
                if (!m_InitBattleUnit.Contains(battleRole))
                {
                    battleRole.OnPointerUp.AddListener(OnPointerUp);
                    battleRole.OnPointerDown.AddListener(OnPointerDown);
                    m_InitBattleUnit.Add(battleRole);
                }
                // Every role starts unselectable; each flag below can only enable it, except the
                // dead check at the end, which can disable it again.
                battleRole.CanSelect = false;
                // An enemy is skipped, and stays unselectable, when CheckFront finds living roles
                // at both roleIndex + 5 and the enemy's index + 5.
                if (target.HasFlag(B_TARGET.CHECK_WEAPON) && checkWeapon && battleRole.Side != PlayerSide)
                {
                    if (CheckFront(roleIndex, battleRole.Index))
                        continue;
                }

                // IN_PET pairs slot n (where n % 10 is below 5) with slot n + 5. For roleIndex 3
                // only index 8 qualifies, and for roleIndex 8 only index 3, and only when
                // battlePlayerIndex is one of the pair.
                if (target.HasFlag(B_TARGET.IN_PET))
                {
                    if (roleIndex % 10 < 5)
                    {
                        if (battleRole.Index == roleIndex + 5)
                        {
                            if (BattleDataHolder.battlePlayerIndex == roleIndex ||
                                BattleDataHolder.battlePlayerIndex == roleIndex + 5)
                            {
                                battleRole.CanSelect = true;
                            }
                        }
                    }
                    else
                    {
                        if (battleRole.Index == roleIndex - 5)
                        {
                            if (BattleDataHolder.battlePlayerIndex == roleIndex ||
                                BattleDataHolder.battlePlayerIndex == roleIndex - 5)
                            {
                                battleRole.CanSelect = true;
                            }
                        }
                    }
                }

                if (target.HasFlag(B_TARGET.IN_ME))
                {
                    if (roleIndex == battleRole.Index)
                    {
                        battleRole.CanSelect = true;
                    }
                }

                // IN_FRIEND takes roles on the player's side whose index differs from roleIndex
                // modulo 5, so for roleIndex 2 the roles at 2, 7, 12 and 17 are never included.
                if (target.HasFlag(B_TARGET.IN_FRIEND))
                {
                    if (battleRole.Side == PlayerSide && roleIndex % 5 != battleRole.Index % 5)
                    {
                            battleRole.CanSelect = true;
                    }
                }

                if (target.HasFlag(B_TARGET.IN_ENEMY))
                {
                    if (battleRole.Side != PlayerSide)
                    {
                        battleRole.CanSelect = true;
                    }
                }

                // Without IN_DEAD, dead roles are cleared last, overriding any flag that enabled
                // them.
                if (!target.HasFlag(B_TARGET.IN_DEAD))
                {
                    if (battleRole.IsDead)
                    {
                        battleRole.CanSelect = false;
                    }

                }
            }
        }
        // Once marking is done, every role in the container gets its frame reset and is marked
        // selected, whatever its CanSelect value.
        foreach (var role in BattleRoleContainer.BattleRoleDic.Values)
        {
            role.frame.Resert();
            role.SetSelected(true);
        }
    }

    //自动选择目标  宠物 定人
    public int AutoSelect(B_TARGET target, int roleIndex, AutoSelectMode mode=AutoSelectMode.Default)
    {
        // Picks a target code without input, using the same flag rules as BeginSelect except that
        // any useFlag above 0 counts as in use. Returns roleIndex when WHO is absent, -1 when no
        // selectable role is found, and otherwise a code from CaculateSelectedIndex.
        int selectedIndex = -1;
        bool selectEnemy = false;
        SelectTargetType selectTargetType1 = SelectTargetType.None;
        // Only an explicit LowHP mode is kept. Any other mode, including Death, becomes Random
        // when the main player's flags include PROTO_CHAR_FS_BATTLERANDOM, and Default otherwise.
        if (mode!=AutoSelectMode.LowHP)
        {
            mode =  PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid).etcFlag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM)?AutoSelectMode.Random:AutoSelectMode.Default;
        }
        
        if (!target.HasFlag(B_TARGET.WHO))
        {
            selectTargetType1 = SelectTargetType.None;
          
            return roleIndex;
        }

        if (target.HasFlag(B_TARGET.SORO))
        {
            selectTargetType1 = SelectTargetType.SingleTarget;
        }

        if (target.HasFlag(B_TARGET.CIRCUMFERENCE))
        {
            selectTargetType1 = SelectTargetType.SingleRow;
        }

        if (target.HasFlag(B_TARGET.SIDE))
        {
            selectTargetType1 = SelectTargetType.SingleForce;
        }

        if (target.HasFlag(B_TARGET.ALL))
        {
            selectTargetType1 = SelectTargetType.WholeUnits;
        }
        bool checkWeapon = true;
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(BattleDataHolder.CurrentAccount);
        ItemData euip0 = itemDatas[2];
        ItemData equip1 = itemDatas[3];
        if (euip0 != null)
        {
            if (euip0.useFlag > 0)
            {
                if (euip0.data.Type == 4 ||euip0.data.Type==5 || euip0.data.Type==6)
                {
                    checkWeapon = false;
                }
            }
        }

        if (equip1 != null)
        {
            if (equip1.useFlag > 0)
            {
                if (equip1.data.Type == 4 || equip1.data.Type == 5 || equip1.data.Type == 6)
                {
                    checkWeapon = false;
                }
            }
        }

        CheckPlayerUint();
        
        foreach (var i in BattleRoleContainer.BattleRoleDic.Keys)
        {
            if (m_UnitDic.ContainsKey(i))
            {
                BattleRole battleRole = m_UnitDic[i];
                if (!m_InitBattleUnit.Contains(battleRole))
                {
                    battleRole.OnPointerUp.AddListener(OnPointerUp);
                    battleRole.OnPointerDown.AddListener(OnPointerDown);
                    m_InitBattleUnit.Add(battleRole);
                }
                battleRole.CanSelect = false;
                if (target.HasFlag(B_TARGET.CHECK_WEAPON) && checkWeapon && battleRole.Side != PlayerSide)
                {
                    if (CheckFront(roleIndex, battleRole.Index))
                        continue;
                }

                if (target.HasFlag(B_TARGET.IN_PET))
                {
                    if (roleIndex % 10 < 5)
                    {
                        if (battleRole.Index == roleIndex + 5)
                        {
                            if (BattleDataHolder.battlePlayerIndex == roleIndex ||
                                BattleDataHolder.battlePlayerIndex == roleIndex + 5)
                            {
                                battleRole.CanSelect = true;
                            }
                        }
                    }
                    else
                    {
                        if (battleRole.Index == roleIndex - 5)
                        {
                            if (BattleDataHolder.battlePlayerIndex == roleIndex ||
                                BattleDataHolder.battlePlayerIndex == roleIndex - 5)
                            {
                                battleRole.CanSelect = true;
                            }
                        }
                    }
                }

                if (target.HasFlag(B_TARGET.IN_ME))
                {
                    if (roleIndex == battleRole.Index)
                    {
                        battleRole.CanSelect = true;

                    }
                }

                if (target.HasFlag(B_TARGET.IN_FRIEND))
                {
                    if (battleRole.Side == PlayerSide && roleIndex % 5 != battleRole.Index % 5)
                    {
                            battleRole.CanSelect = true;
                    }
                }

                if (target.HasFlag(B_TARGET.IN_ENEMY))
                {
                    if (battleRole.Side != PlayerSide)
                    {
                        // Records that enemies are candidates; Random and Default use this to
                        // choose which half of the indices to scan.
                        selectEnemy = true;
                        battleRole.CanSelect = true;
                    }
                }

                if (!target.HasFlag(B_TARGET.IN_DEAD))
                {
                    if (battleRole.IsDead)
                    {
                        battleRole.CanSelect = false;
                    }
                }
            }
        }

        switch (mode)
        {
            case AutoSelectMode.Random:
                int start1;
                // For enemies, scans indices 10 to 19 when battlePlayerIndex is below 10 and 0 to
                // 9 otherwise; for other targets, scans the player's own half. For example,
                // battlePlayerIndex 4 targeting enemies scans 10 to 19.
                if (selectEnemy)
                {
                    start1 = BattleDataHolder.battlePlayerIndex < 10 ? 10 : 0;
                }
                else
                {
                    start1 = BattleDataHolder.battlePlayerIndex < 10 ? 0 : 10;
                }


                List<BattleRole> list = new List<BattleRole>();
                for (int i1 = start1; i1 < start1 + 10; i1++)
                {
                    if (BattleRoleContainer.BattleRoleDic.TryGetValue(i1, out BattleRole role1))
                    {
                        if (role1 != null)
                        {
                            if (role1.CanSelect)
                            {
                                list.Add(role1);
                            }
                        }
                    }
                }

                if (list.Count > 0)
                {
                    // Random.Range with integer bounds excludes the maximum, so each candidate in
                    // the list has an equal chance.
                    BattleRole i5 = list[UnityEngine.Random.Range(0, list.Count)];
                    selectedIndex = CaculateSelectedIndex(selectTargetType1, i5);
                }
                else
                {
                    selectedIndex = -1;
                }

                break;
            case AutoSelectMode.LowHP:
                // lowHp stays 0 until the first selectable role sets it to that role's Hp / MaxHp;
                // later roles replace it only with a strictly smaller ratio. With ratios 0.6, 0.3
                // and 0.5 in scan order, the 0.3 role wins. selectedIndex is recomputed after
                // every key, so it ends as the code of the final minimum.
                float lowHp = 0;
                BattleRole minHead = null;
                foreach (var key in BattleRoleContainer.BattleRoleDic.Keys)
                {
                    if (m_UnitDic.ContainsKey(key))
                    {
                        BattleRole a = m_UnitDic[key];
                        if (a.CanSelect)
                        {
                            if (lowHp > 0f)
                            {
                                var b = (float) a.RoleData.Char.Hp / (float) a.RoleData.Char.MaxHp;
                                if (lowHp > b)
                                {
                                   
                                    lowHp = b;
                                    minHead = a;
                                }
                            }
                            else
                            {
                                lowHp = (float) a.RoleData.Char.Hp / (float) a.RoleData.Char.MaxHp;
                                minHead = a;
                            }
                        }
                    }

                    if (minHead != null)
                    { 
                        selectedIndex = CaculateSelectedIndex(selectTargetType1, minHead);
                    }
                }

                break;
            case AutoSelectMode.Default:
                int start;
                if (selectEnemy)
                {
                    start = BattleDataHolder.battlePlayerIndex < 10 ? 10 : 0;
                }
                else
                {
                    start = BattleDataHolder.battlePlayerIndex < 10 ? 0 : 10;
                }

                // Walks the ten positions in order through BattleRole.placeToIndex and stops at
                // the first selectable role.
                for (int i = start; i < start + 10; i++)
                {
                    if (BattleRoleContainer.BattleRoleDic.TryGetValue(BattleRole.placeToIndex[i], out BattleRole role))
                    {
                        if (role != null)
                        {
                            if (role.CanSelect)
                            {
                                selectedIndex = CaculateSelectedIndex(selectTargetType1, role);
                                break;
                            }
                        }
                    }
                    
                }

                break;
            case AutoSelectMode.Death:
                foreach (var key in BattleRoleContainer.BattleRoleDic.Keys)
                {
                    if (m_UnitDic.ContainsKey(key))
                    {
                        BattleRole unit = m_UnitDic[key];
                        if (unit.IsDead && unit.CanSelect)
                        {
                            selectedIndex = CaculateSelectedIndex(selectTargetType1, unit);
                            // Takes the first dead, selectable role in dictionary order; this
                            // break leaves only the foreach.
                            break;
                        }
                    }
                }

                break;
        }

        // Clears CanSelect and the selected mark on every role, so the automatic pick leaves no
        // visible selection behind.
        foreach (var key in BattleRoleContainer.BattleRoleDic.Keys)
        {
            if (m_UnitDic.ContainsKey(key))
            {
                BattleRole a = m_UnitDic[key];
                a.CanSelect = false;
                a.SetSelected(false);
            }
        }

        return selectedIndex;
    }

    /// <summary>
    /// Returns true only when both indices have a remainder below 5 modulo 10 and living roles
    /// exist at roleIndex + 5 and targetIndex + 5. For roleIndex 2 and targetIndex 13, the roles at
    /// 7 and 18 must both be alive; for targetIndex 17 the result is false at once.
    /// </summary>
    private bool CheckFront(int roleIndex, int targetIndex)
    {
        BattleRole battleRole;
        int i = 0;
        if (roleIndex % 10 < 5&&targetIndex % 10 < 5)
        {
            int casteridex = roleIndex + 5;

            if (BattleRoleContainer.BattleRoleDic.TryGetValue(casteridex, out battleRole))
            {
                if (battleRole != null)
                {
                    if (!battleRole.IsDead)
                    {
                        i++;
                    }
                }

            }
            int targetindex = targetIndex + 5;

            if (BattleRoleContainer.BattleRoleDic.TryGetValue(targetindex, out battleRole))
            {
                if (battleRole != null)
                {
                    if (!battleRole.IsDead)
                    {
                        i++;
                    }
                }

            }
        }
      
        return i == 2;
    }
    /// <summary>
    /// Disarms every role present in both dictionaries; returns early when Init has never supplied
    /// a dictionary.
    /// </summary>
    public void EndSelect()
    {
        m_Selecting = false;
        if (m_UnitDic == null)
        {
            return;
        }
        foreach (var key in BattleRoleContainer.BattleRoleDic.Keys)
        {
            if (m_UnitDic.ContainsKey(key))
            {
                BattleRole a = m_UnitDic[key];
                a.CanSelect = false;
                a.SetSelected(false);
            }
        }
    }
    /// <summary>
    /// Replaces every pointer listener on each role in the container with this selector's handlers.
    /// It then records the roles so later BeginSelect calls do not add the handlers twice.
    /// </summary>
    public void Init(Dictionary<int, BattleRole> unitDic)
    {
        m_UnitDic = unitDic;
        m_InitBattleUnit.Clear();
        foreach (var battleRole in BattleRoleContainer.BattleRoleDic.Values)
        {
            if (!m_InitBattleUnit.Contains(battleRole))
            {
                battleRole.OnPointerUp.RemoveAllListeners();
                battleRole.OnPointerUp.AddListener(OnPointerUp);
                battleRole.OnPointerDown.RemoveAllListeners();
                battleRole.OnPointerDown.AddListener(OnPointerDown);
                m_InitBattleUnit.Add(battleRole);
            }
        }

    }

    /// <summary>
    /// Removes only this selector's handlers, and only from roles in m_UnitDic. m_InitBattleUnit
    /// keeps its entries, so BeginSelect will not hook these roles again; a new Init call will.
    /// </summary>
    public void Clear()
    {
        if (m_UnitDic == null)
        {
            return;
        }

        foreach (var battleRole in m_UnitDic.Values)
        {
            battleRole.CanSelect = false;
            battleRole.SetSelected(false);
            battleRole.OnPointerUp.RemoveListener(OnPointerUp);
            battleRole.OnPointerDown.RemoveListener(OnPointerDown);
        }

        m_Selecting = false;
    }

    /// <summary>
    /// Pressing an unselectable role does nothing. Otherwise it plays sound effect 51, tints the
    /// frame green and previews the choice through SelectUnit.
    /// </summary>
    private void OnPointerDown(BattleRole unit)
    {
        if (!unit.CanSelect)
        {
            return;
        }

        AudioUtil.Instance.PlaySE(51);
        unit.frame.SetColor(Color.green);
        SelectUnit(unit);
    }

    /// <summary>
    /// Commits the choice only if SelectUnit marked this role. The code is computed first, then the
    /// role flashes yellow for 0.23 seconds, and EndSelect clears all roles before the callback
    /// receives the code.
    /// </summary>
    void OnPointerUp(BattleRole unit)
    {
        if (unit.IsSelected)
        {
            int select = CaculateSelectedIndex(selectTargetType, unit);
            unit.frame.SetColor(Color.white);
            unit.Entity.ShowSelectYellow(true);
            CommonUtils.DelaySecondDoAction(0.23f, () => { unit.Entity.ShowSelectYellow(false); }, true);
            EndSelect();
            m_SelectCompletedCallback?.Invoke(select);
            currentSelectedUnit = null;
        }
    }

    void OnPointerEnter(BattleRole unit)
    {
    }

    private void OnPointerExit(BattleRole unit)
    {
    }

    /// <summary>
    /// Clears every highlight, then marks the roles that the current selectTargetType covers around
    /// the pressed unit and stores them in m_TempSelectedList. An unselectable unit still becomes
    /// currentSelectedUnit, but nothing ends up highlighted.
    /// </summary>
    private void SelectUnit(BattleRole unit)
    {
        currentSelectedUnit = unit;
        m_TempSelectedList.Clear();

        foreach (var battleRole in m_UnitDic.Values)
        {
            battleRole.SetSelected(false);
        }

        if (!unit.CanSelect)
        {
            return;
        }

        switch (selectTargetType)
        {
            case SelectTargetType.SingleTarget:
                m_TempSelectedList.Add(unit);
                unit.SetSelected(true);
                break;
            case SelectTargetType.SingleForce:
                var unitsBySide = GetUnitsBySide(unit.Side);
                for (int i = 0; i < unitsBySide.Count; i++)
                {
                    unitsBySide[i].SetSelected(true);
                }

                m_TempSelectedList.AddRange(unitsBySide);
                break;
            case SelectTargetType.SingleRow:
                var singleRowByIndex = GetSingleRowUnitsByIndex(unit.Index);
                for (int d = 0; d < singleRowByIndex.Count; d++)
                {
                    singleRowByIndex[d].SetSelected(true);
                }
                
                m_TempSelectedList.AddRange(singleRowByIndex);
                break;
            case SelectTargetType.WholeUnits:
                m_TempSelectedList.AddRange(m_UnitDic.Values);
                foreach (var battleRole in m_UnitDic.Values)
                {
                    battleRole.SetSelected(true);
                }

                break;
        }
    }

    /// <summary>
    /// Groups indices into bands of five: 0 to 4, 5 to 9, 10 to 14, and 15 upward. Index 7 returns
    /// every role from 5 to 9, and any index of 15 or more returns roles from 15 to 19.
    /// </summary>
    List<BattleRole> GetSingleRowUnitsByIndex(int index)
    {
        List<BattleRole> temp = new List<BattleRole>();
        foreach (var battleRole in m_UnitDic.Values)
        {
            if (index < 5)
            {
                if (battleRole.Index < 5)
                {
                    temp.Add(battleRole);
                }
            }
            else if (index < 10)
            {
                if (battleRole.Index >= 5 && battleRole.Index < 10)
                {
                    temp.Add(battleRole);
                }
            }
            else if (index < 15)
            {
                if (battleRole.Index >= 10 && battleRole.Index < 15)
                {
                    temp.Add(battleRole);
                }
            }
            else
            {
                if (battleRole.Index >= 15 && battleRole.Index < 20)
                {
                    temp.Add(battleRole);
                }
            }
        }

        return temp;
    }

    /// <summary>
    /// Returns every role in m_UnitDic on the given side, whether or not it is selectable or alive.
    /// </summary>
    private List<BattleRole> GetUnitsBySide(EntrySide side)
    {
        List<BattleRole> temp = new List<BattleRole>();
        foreach (var battleRole in m_UnitDic.Values)
        {
            if (battleRole.Side == side)
            {
                temp.Add(battleRole);
            }
        }

        return temp;
    }

    /// <summary>
    /// Turns a selection into the code reported to callers. None gives -1, SingleTarget and
    /// SinglePlayer give the role's own index, and SingleForce gives 40 for indices below 10 and 41
    /// otherwise. WholeUnits gives 42 and SingleRow gives index + 20, so a row chosen through index
    /// 7 yields 27.
    /// </summary>
    public int CaculateSelectedIndex(SelectTargetType type, BattleRole selectedUnit)
    {
        int index = selectedUnit.Index;
        switch (type)
        {
            case SelectTargetType.None:
                return -1;
            case SelectTargetType.SingleTarget:
                return index;
            case SelectTargetType.SingleForce:
                if (index < 10)
                {
                    return 40;
                }
                else
                {
                    return 41;
                }
            case SelectTargetType.WholeUnits:
                return 42;
            case SelectTargetType.SingleRow:
                return index + 20;
            case SelectTargetType.SinglePlayer:
            default:
                return index;
        }
    }

    /// <summary>
    /// Uses the same precedence as BeginSelect: ALL over SIDE over CIRCUMFERENCE over SORO. It does
    /// not stop when WHO is absent, so a later flag still sets the type.
    /// </summary>
    public SelectTargetType CaculateSelectedType(B_TARGET target)
    {
        SelectTargetType selectTargetType = SelectTargetType.None;

        if (!target.HasFlag(B_TARGET.WHO))
        {
            selectTargetType = SelectTargetType.None;
        }

        if (target.HasFlag(B_TARGET.SORO))
        {
            selectTargetType = SelectTargetType.SingleTarget;
        }

        if (target.HasFlag(B_TARGET.CIRCUMFERENCE))
        {
            selectTargetType = SelectTargetType.SingleRow;
        }

        if (target.HasFlag(B_TARGET.SIDE))
        {
            selectTargetType = SelectTargetType.SingleForce;
        }

        if (target.HasFlag(B_TARGET.ALL))
        {
            selectTargetType = SelectTargetType.WholeUnits;
        }

        return selectTargetType;
    }

    /// <summary>
    /// Applies BeginSelect's flag rules to a single pair of roles. Friend and enemy are judged
    /// against selfRole's side rather than the player's side, and the weapon and CheckFront test is
    /// skipped.
    /// </summary>
    public bool CheckCanSelect(B_TARGET target,BattleRole selfRole,BattleRole targetRole)
    {
        bool canSelect = false;
        if (target.HasFlag(B_TARGET.IN_PET))
        {
            if (selfRole.Index % 10 < 5)
            {
                if (targetRole.Index == selfRole.Index + 5)
                {
                    if (BattleDataHolder.battlePlayerIndex == selfRole.Index ||
                        BattleDataHolder.battlePlayerIndex == selfRole.Index + 5)
                    {
                        canSelect = true;
                    }
                }
            }
            else
            {
                if (targetRole.Index == selfRole.Index - 5)
                {
                    if (BattleDataHolder.battlePlayerIndex == selfRole.Index ||
                        BattleDataHolder.battlePlayerIndex == selfRole.Index - 5)
                    {
                        canSelect = true;
                    }
                }
            }
        }

        if (target.HasFlag(B_TARGET.IN_ME))
        {
            if (selfRole.Index == targetRole.Index)
            {
                canSelect = true;
            }
        }

        if (target.HasFlag(B_TARGET.IN_FRIEND))
        {
            if (targetRole.Side == selfRole.Side && selfRole.Index % 5 != targetRole.Index % 5)
            {
                canSelect = true;
            }
        }

        if (target.HasFlag(B_TARGET.IN_ENEMY))
        {
            if (targetRole.Side != selfRole.Side)
            {
                canSelect = true;
            }
        }

        // Dead targets are rejected last unless IN_DEAD is set, whatever the earlier flags
        // allowed.
        if (!target.HasFlag(B_TARGET.IN_DEAD))
        {
            if (targetRole.IsDead)
            {
                canSelect = false;
            }

        }
        return canSelect;
    }

    /// <summary>
    /// Returns true unless an item at position 2 or 3 of the account's item list has useFlag 1 and
    /// data type 4, 5 or 6; BeginSelect applies the same test before honouring CHECK_WEAPON.
    /// </summary>
    public bool CheckMelee()
    {
        bool checkWeapon = true;
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(BattleDataHolder.CurrentAccount);
        ItemData equip0 = itemDatas[2];
        ItemData equip1 = itemDatas[3];
        if (equip0 != null)
        {
            if (equip0.useFlag == 1)
            {
                if (equip0.data.Type == 4 || equip0.data.Type == 5 || equip0.data.Type == 6)
                {
                    checkWeapon = false;
                }
            }
        }

        if (equip1 != null)
        {
            if (equip1.useFlag == 1)
            {
                if (equip1.data.Type == 4 || equip1.data.Type == 5 || equip1.data.Type == 6)
                {
                    checkWeapon = false;
                }
            }
        }

        return checkWeapon;
    }
}
