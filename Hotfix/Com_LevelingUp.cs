using Proto;

/// <summary>
/// The levelling rewards page of the activity panel ("练级达人奖励"): the tiers of the online
/// rewards page, each a level to reach, until the activity's end time.
/// </summary>
public class Com_LevelingUp : Com_OnlineRewards, IUIGeneral
{
    public new const string RESPATH = "assets/res/prefabs/ui/common/com_levelingup.prefab";

    public new string GetResPath()
    {
        return RESPATH;
    }

    public void SetLevelingList(Proto_SC_Activity info, string uid)
    {
        int left = System.Math.Max(0, info.Endtime - TimeManager.GetServerTime());
        var t = System.TimeSpan.FromSeconds(left);
        m_Txt_Time.text = $"活动倒计时：{t.Days:D2}天{t.Hours:D2}时{t.Minutes:D2}分";
        SetLines(info, uid, "练级达人{0}档", "领取练级达人奖励");
    }
}
