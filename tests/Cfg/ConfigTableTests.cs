/*
 * Reads config tables through ConfigManager's getters and checks caching, lookups, a lookup that
 * spans three tables, the single-row rule, a missing table file and TranslateText.
 */
using System;
using System.IO;
using Bright.Serialization;
using cfg;
using UnityEngine;
using Xunit;

namespace Tests.Cfg
{
    public class ConfigTableTests
    {
        static ConfigManager Config => Manager<ConfigManager>.Instance;

        [Fact]
        public void ShippedTableLoadsThroughItsGetter()
        {
            var currencies = Config.GetTbCurrencyTypeConfig();
            Assert.NotNull(currencies);
            // The getter keeps the loaded table, so a second call returns the same object.
            Assert.Same(currencies, Config.GetTbCurrencyTypeConfig());
            Assert.Equal("铜钱", currencies.Get(6).Name);
            Assert.Null(currencies.GetOrDefault(999));
            Assert.Equal(15, currencies.DataList.Count);

            var reward = Config.GetTbCommonRewardConfig().GetOrDefault(1);
            // The first award id of reward 1 is looked up in the item table.
            Assert.Equal("回复药水", Config.GetTbItemConfig().GetOrDefault(reward.Award[0].Id).Secretname);
            Assert.Contains("123456", Config.GetTbCommonConfig().WeakPassword);
        }

        [Fact]
        public void SingleRowTableRejectsTwoRows()
        {
            // The buffer holds only an int row count of 2, which a single-row table refuses with a
            // SerializationException.
            Assert.Throws<SerializationException>(() => new cfg.Common.TbCommonConfig(new ByteBuf(BitConverter.GetBytes(2))));
        }

        [Fact]
        public void MissingFileGivesNullAndALaterCallLoadsIt()
        {
            var path = Path.Combine(EngineHost.AssetRoot, "assets/res/config/excelgeneral/pet_tbpetmatconfig.bytes");
            // A missing file gives null without that null being kept, so once an empty file with
            // row count 0 exists, the next call loads a table with no rows; the finally block
            // deletes the file again.
            Assert.Null(Config.GetTbPetMatConfig());
            File.WriteAllBytes(path, BitConverter.GetBytes(0));
            try
            {
                Assert.Empty(Config.GetTbPetMatConfig().DataList);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TranslateTextGoesThroughLoadedTablesOnly()
        {
            var calls = 0;
            var tb = Config.GetTbCurrencyTypeConfig();
            // With the currency table already loaded, the translator is never called for it and
            // the name stays as loaded.
            Config.TranslateText((key, text) => { calls++; return "x"; });
            Assert.Equal("铜钱", tb.Get(6).Name);
            Assert.Equal(0, calls);
        }
    }
}
