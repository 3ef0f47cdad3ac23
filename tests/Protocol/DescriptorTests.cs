/*
 * Builds one populated message, then checks the generated descriptor's short and package-qualified
 * names and the exact JSON the protobuf formatter prints for it: lowerCamelCase field names, the
 * map key quoted as a string, and the cast enum as the number 3.
 */
using Google.Protobuf;
using Xunit;

public class DescriptorTests
{
    [Fact]
    public void FirstCommitMessageDescriptorNamesItsOwnFields()
    {
        var msg = new Proto_SC_HundredLayerBattle { Type = "open", Layer = 3, KUid = "u1" };
        msg.LayStar.Add(2, 5);
        msg.PassPirze.Add(new Proto_AwardData { Tp = (int)Proto_AwardData.Types.Type.Currency, Id = 7, Count = 9 });

        Assert.Equal("Proto_SC_HundredLayerBattle", Proto_SC_HundredLayerBattle.Descriptor.Name);
        Assert.Equal("Proto.Proto_PetEquipInfo", Proto.Proto_PetEquipInfo.Descriptor.FullName);
        var json = JsonFormatter.Default.Format(msg);
        Assert.Equal("{ \"type\": \"open\", \"layer\": 3, \"layStar\": { \"2\": 5 }, \"passPirze\": [ { \"tp\": 3, \"id\": 7, \"count\": 9 } ], \"kUid\": \"u1\" }", json);
    }
}
