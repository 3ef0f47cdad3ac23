/*
 * Opens the element-restraint tip panel through UIManager, waits for its view to be ready, checks
 * one bound text field, then clicks the background button and waits for the panel to leave the
 * ready state.
 */
using System;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Battle
{
    [Collection("Engine")]
    public class BattleScreenTests
    {
        [Fact]
        public void ElementTipOpensOnItsViewAndItsBackgroundClosesIt()
        {
            GameWorld.InitUI();
            var panel = UIManager.GetUIPanel<ElementRestrainTipPanel>();
            panel.Open();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("Txt_Text1", panel.m_Txt_Text1.gameObject.name);
            panel.m_Btn_Bg.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState != EUIState.IsReady));
        }
    }
}
