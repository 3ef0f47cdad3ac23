/*
 * Declares mission event and status enums, whose Description attributes hold display text, and
 * MissionReward, which carries an int type beside item and pet fields.
 */
using Proto;
using System.ComponentModel;

public enum MissionEventType
{
    Now, // 提交任务
    End, // 结束任务
}

public enum MissionStatus
{
    [Description("未开始")] NotStart,             // 未开始
    [Description("进行中")] Started,             // 进行中
    [Description("已完成")] Ended,               // 已完成
}

public struct MissionReward
{
    public int type; // 0道具1宠物
    public ItemData item;
    public PetData pet;
}
