/*
 * Runs UIManager panels through opening, closing, layers, repel types, child panels and floating
 * tips, each test on a fresh engine world. The Open helper gets the panel from UIManager, opens it
 * and steps one frame so its view is loaded before the test goes on.
 */
using UnityEngine;
using Xunit;

namespace Tests.Core
{
    [Collection("Engine")]
    public class UITests
    {
        public UITests()
        {
            // Each test starts on a fresh engine world (another test may have quit it), where the
            // UI root and its layers are made anew.
            EngineHost.Reset();
            GameWorld.InitUI();
        }

        private static T Open<T>() where T : TestPanel, new()
        {
            T panel = UIManager.GetUIPanel<T>();
            panel.Open();
            EngineHost.Step();
            return panel;
        }

        [Fact]
        public void PanelOpensOnItsViewInItsLayerAndCloses()
        {
            NormalPanel panel = UIManager.GetUIPanel<NormalPanel>();
            // Baseline counts are read first, since this panel object may have been opened before.
            int shown = panel.shown, destroyed = panel.destroyed;
            panel.Open();
            // Opening starts a load that stays in Loading until the next engine step.
            Assert.Equal(EUIState.Loading, panel.eUIState);
            EngineHost.Step();

            Assert.Equal(EUIState.IsReady, panel.eUIState);
            Assert.Equal(shown + 1, panel.shown);
            Assert.Equal("Tran_Window", panel.window.name);
            Assert.Equal("Normal", panel.transform.parent.name);
            Assert.True(UIManager.IsPanleOpen<NormalPanel>());

            GameObject view = panel.gameObject;
            // Close runs OnDestroy at once and drops the panel's gameObject; the view itself is
            // gone only after the next step, and view == null relies on Unity's equality for
            // destroyed objects.
            panel.Close();
            Assert.Equal(destroyed + 1, panel.destroyed);
            Assert.False(UIManager.IsPanleOpen<NormalPanel>());
            Assert.Null(panel.gameObject);
            EngineHost.Step();
            Assert.True(view == null);
            // The panel object outlives its view, so GetUIPanel keeps returning it.
            Assert.Same(panel, UIManager.GetUIPanel<NormalPanel>());
        }

        [Fact]
        public void HideRepelHidesTheSameLayerUntilItsPanelCloses()
        {
            NormalPanel normal = Open<NormalPanel>();
            BottomPanel bottom = Open<BottomPanel>();
            HidingPanel hiding = Open<HidingPanel>();

            // HideLayer hides only the other panels of its own Normal layer, not the Bottom panel
            // or itself, until it closes.
            Assert.True(normal.isHided);
            Assert.False(bottom.isHided);
            Assert.False(hiding.isHided);

            hiding.Close();
            Assert.False(normal.isHided);
            normal.Close();
            bottom.Close();
        }

        [Fact]
        public void CloseRepelClosesTheOthersOfItsLayer()
        {
            Open<NormalPanel>();
            Open<OtherNormalPanel>();
            BottomPanel bottom = Open<BottomPanel>();
            ClosingPanel closing = Open<ClosingPanel>();

            // CloseLayer closes the other Normal panels outright, leaves the Bottom panel open,
            // and reaches IsReady itself.
            Assert.False(UIManager.IsPanleOpen<NormalPanel>());
            Assert.False(UIManager.IsPanleOpen<OtherNormalPanel>());
            Assert.True(UIManager.IsPanleOpen<BottomPanel>());
            Assert.True(closing.eUIState == EUIState.IsReady);

            closing.Close();
            bottom.Close();
        }

        [Fact]
        public void ChildPanelOpensUnderItsParentAndClosesWithIt()
        {
            NormalPanel parent = Open<NormalPanel>();
            TestChildPanel child = UIManager.GetChildPanel<TestChildPanel>();
            Assert.Null(UIManager.FindChildPanelByType<TestChildPanel>());

            // The child's view is placed under the node of its parent that it is given.
            child.Open(parent, parent.childNode);
            EngineHost.Step();

            Assert.Same(child, UIManager.FindChildPanelByType<TestChildPanel>());
            Assert.Same(parent.childNode, child.transform.parent);
            Assert.Equal("Txt_Title", child.title.name);

            parent.Close();
            // Closing the parent unregisters the child and leaves it in Dispose.
            Assert.Null(UIManager.FindChildPanelByType<TestChildPanel>());
            Assert.Equal(EUIState.Dispose, child.eUIState);
        }

        [Fact]
        public void TipFloatsInTheTopLayerAndGoesAfterItsTime()
        {
            Transform top = UIManager.UIRoot.transform.Find("Canvas/Top");
            int before = top.childCount;
            // The tip goes straight into Canvas/Top as its last child, with no engine step needed.
            Manager<NotifyManager>.Instance.Tip("hello", false);

            Assert.Equal(before + 1, top.childCount);
            ReferenceCollector tip = top.GetChild(before).GetComponent<ReferenceCollector>();
            Assert.Equal("hello", ((TMPro.TextMeshProUGUI)tip.ReferenceMap[1]).text);
            // Runs two rounds past GlobalDefine.HideTime * 60 rounds of hotfix update plus engine
            // step, after which the tip has left the top layer.
            for (int i = 0; i < GlobalDefine.HideTime * 60 + 2; i++)
            {
                HotfixEntry.Update();
                EngineHost.Step();
            }
            Assert.Equal(before, top.childCount);
        }
    }
}
