using System;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    [Collection("Engine")]
    public class BattleScreenTests
    {
        static bool RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(5);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Step();
                System.Threading.Thread.Sleep(2);
            }
            return done();
        }

        [Fact]
        public void ElementTipOpensOnItsViewAndItsBackgroundClosesIt()
        {
            HotfixEntry.InitUI();
            var panel = UIManager.GetUIPanel<ElementRestrainTipPanel>();
            panel.Open();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("Txt_Text1", panel.m_Txt_Text1.gameObject.name);
            panel.m_Btn_Bg.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState != EUIState.IsReady));
        }
    }
}
