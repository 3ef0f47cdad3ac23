using System.Collections.Generic;
using cfg.Active;

/// <summary>
/// Family: the family battle (schedule from the cfg tables, the battle the server reports), the
/// family's red packets, and the family requests.
/// </summary>
public class FamilyManager : Manager<FamilyManager>
{
    public MEvent<FamilyEventType, object> OnEvent;
    public Proto_SC_FamilyBattle FamilyBattleInfo;
    /// <summary>Red packets not yet opened, by id.</summary>
    public Dictionary<int, Proto_RedPacket_Info> m_RedPacketRecord = new Dictionary<int, Proto_RedPacket_Info>();
    public int m_BrawlMapId;

    public List<FamilyBattleTimerListConfig> FamilyBattleTimerConfig =>
        Manager<cfg.ConfigManager>.Instance.GetTbFamilyBattleTimerListConfig().DataList;

    public List<FamilyBattleLandsListConfig> FamilyBattleLandsConfig =>
        Manager<cfg.ConfigManager>.Instance.GetTbFamilyBattleLandsListConfig().DataList;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<FamilyEventType, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_FUNC, OnFamilyCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, OnFamilyBattleCallback);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        FamilyBattleInfo = null;
        m_RedPacketRecord.Clear();
    }

    /// <summary>
    /// The family battle of a zone: an open contest screen takes it; else a battle set between two
    /// families opens its info (FamilyShowInfoPanel), one still signing up opens the sign-up screen.
    /// A sign-up is no battle between two families: the info screen gives way to the sign-up screen.
    /// </summary>
    private void OnFamilyBattleCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_FamilyBattle>(data);
        FamilyBattleInfo = msg;
        if (msg.BattleFamily.Count < 2 && UIManager.IsPanleOpen<FamilyShowInfoPanel>())
            UIManager.GetUIPanel<FamilyShowInfoPanel>().Close();
        if (UIManager.IsPanleOpen<FamilyShowInfoPanel>() || UIManager.IsPanleOpen<FamilyPVPPanel>())
            OnEvent.Dispatch(FamilyEventType.FamilyBattle, msg);
        else if (msg.BattleFamily.Count >= 2)
            UIManager.GetUIPanel<FamilyShowInfoPanel>().Open(msg);
        else
            UIManager.GetUIPanel<FamilyPVPPanel>().Open(msg);
    }

    /// <summary>
    /// "红包" brings a new red packet; "红包领取" the result of opening one, which then leaves the record
    /// (RedPacket tells the record's listeners that it changed).
    /// </summary>
    private void OnFamilyCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Family>(data);
        switch (msg.Type)
        {
            case "红包":
                m_RedPacketRecord[msg.RedPacket.Id] = msg.RedPacket;
                OnEvent.Dispatch(FamilyEventType.RedPacket, msg.RedPacket);
                break;
            case "红包领取":
                m_RedPacketRecord.Remove(msg.RedPacket.Id);
                OnEvent.Dispatch(FamilyEventType.RedPacket_Get, msg.RedPacket);
                OnEvent.Dispatch(FamilyEventType.RedPacket, null);
                break;
            default:
                OnEvent.Dispatch(FamilyEventType.Normal, msg);
                break;
        }
    }

    public void Open(int page = 0)
    {
        SendFamily("家族信息", page, "");
    }

    public void SendFamily(string type, int id, string param)
    {
        var msg = new Proto_CS_Family();
        msg.Type = type;
        msg.Id = id;
        msg.Param = param;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_FUNC, msg);
    }

    public void SendRedPacketMsg(int id)
    {
        SendFamily("红包领取", id, "");
    }

    public void SendFamilyBattle(string type, int index, int zone)
    {
        var msg = new Proto_CS_FamilyBattle();
        msg.Type = type;
        msg.Index = index;
        msg.Zone = zone;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, msg);
    }

    /// <summary>A role that has no family any more keeps no battle and no red packets.</summary>
    public void OnPlayerQuitFamily(string uid)
    {
        if (uid == PlayerDataHolder.MainPlayerUid && string.IsNullOrEmpty(PlayerDataHolder.GetPlayerFromUid(uid).familyName))
        {
            FamilyBattleInfo = null;
            m_RedPacketRecord.Clear();
            OnEvent.Dispatch(FamilyEventType.RedPacket, null);
        }
    }
}
