using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state of the battle the player is in: its kind and index, the account whose turn it is
/// to command, and per battle slot (0-9 one side, 10-19 the other) what the server allows each
/// commanding player this round. BattleProcesser fills it from the battle messages.
/// </summary>
public static partial class BattleDataHolder
{
    /// <summary>Battle slots: 0-9 one side, 10-19 the other.</summary>
    public const int MaxBattleIndex = 20;

    /// <summary>
    /// True from the battle's start until the map comes back.
    /// </summary>
    public static bool IsInBattle;
    /// <summary>Set while the screen goes back from the battle to the map.</summary>
    public static bool IsOutBattle;
    /// <summary>Writes the battle's steps to the log.</summary>
    public static bool IsBattleDebug;
    /// <summary>Set to leave a battle without waiting for its next status.</summary>
    public static bool forceQuitBattle;
    /// <summary>Set while the client joins a battle already running after a reconnect.</summary>
    public static bool ReConnectFlag;
    public static bool IsReConnectFlag { get => ReConnectFlag; set => ReConnectFlag = value; }

    public static BATTLE_TYPE battleModeFlag = BATTLE_TYPE.NONE;
    public static int battleSubMode;
    public static BattleActivityType BattleActivity;
    /// <summary>The server's index of the battle; -1 outside one.</summary>
    public static int BattleIndex = -1;
    public static int MaxBattleRound;
    public static int rubyRound;
    /// <summary>The slot of the account's main player in this battle.</summary>
    public static int selfRoleIndex;
    /// <summary>The slot of the player now commanding; -1 outside a battle.</summary>
    public static int battlePlayerIndex = -1;
    public static EntrySide battlePlayerUnitSide;

    /// <summary>The player whose automatic battle settings are edited (the main one at entering).</summary>
    public static string SettingAccount;
    /// <summary>The account now commanding.</summary>
    public static string CurrentAccount;
    /// <summary>The accounts still to command this round, in order.</summary>
    public static List<string> AcountList = new List<string>();

    public static BP_FLAG BPFlag;
    public static int PlayerSkillFlag;
    public static int PetSkillFlag;
    public static int PlayerMp;
    public static bool skillUsed;
    public static bool skillSelecting;
    public static bool m_HasSendVariantCmd;

    public static BP_FLAG[] BPFlagArray = new BP_FLAG[MaxBattleIndex];
    public static int[] PlayerSkillFlagArray = new int[MaxBattleIndex];
    public static int[] PetSkillFlagArray = new int[MaxBattleIndex];
    public static int[] PlayerMpArrary = new int[MaxBattleIndex];
    public static int[] ItemBoxCountArray = new int[MaxBattleIndex];
    /// <summary>The transform state each commanding slot may take this round.</summary>
    public static Dictionary<int, int> CanVariantRecord = new Dictionary<int, int>();

    /// <summary>The variant looks (entries 2-4: back, up, down effects) by animation id.</summary>
    public static Dictionary<int, uint[]> VariantDatas = new Dictionary<int, uint[]>();

    /// <summary>The fighter acting now on each side, that the other side's fighters face.</summary>
    public static Transform actionTarget_index0to9;
    public static Transform actionTarget_index10to19;

    public static void SetActionTarget(int index, Transform target)
    {
        if (index >= 0 && index <= 9)
            actionTarget_index0to9 = target;
        else if (index >= 10 && index <= 19)
            actionTarget_index10to19 = target;
    }

    public static void ResetActionTarget()
    {
        actionTarget_index0to9 = null;
        actionTarget_index10to19 = null;
    }

    /// <summary>The variant looks of an animation; all zero (no effect) when it has none.</summary>
    public static uint[] GetVariantData(int animationId)
    {
        return VariantDatas.TryGetValue(animationId, out var data) ? data : new uint[5];
    }
}
