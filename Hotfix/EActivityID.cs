/// <summary>
/// Activity ids as the pet screen's warehouse button names them: the month-card prompt that leads
/// to the bank (ActivityManager.ShowActiveMonthCard type 1) and the remote storage activity that
/// the "远程个人…仓库" requests go to (19).
/// </summary>
public enum EActivityID
{
    PersonalBank = 1,
    S_PetBank = 19,
}
