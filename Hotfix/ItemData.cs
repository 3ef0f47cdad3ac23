/// <summary>
/// Wraps a protobuf item together with damage, death-target and score fields. useFlag reads the
/// item's boolean flag as 1 or 0. Setting it creates the item if missing and stores true only for
/// 1. Types below 23 count as equipment.
/// </summary>
public class ItemData
{
    public Proto_ItemData data;
    public string damage;
    public int deadTargetFlag;
    public int score;

    public int useFlag
    {
        get
        {
            return (data?.UseFlag ?? false) ? 1 : 0;
        }
        set
        {
            if (data == null)
                data = new Proto_ItemData();
            data.UseFlag = value == 1;
        }
    }

    public bool isEquip
    {
        get { return data.Type < 23; }
    }
}
