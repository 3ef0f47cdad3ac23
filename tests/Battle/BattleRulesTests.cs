/*
 * Tests battle rules inside the engine: unit status read from the server's Bcflag, FrameItem press
 * timing, FrameDrawer's count of shown frames, and two panels opened through UIManager. Frames
 * advances the engine and HotfixEntry.Update for a given time at sixty steps per second. RunUntil
 * steps both until a condition holds or five seconds of real time pass.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Battle
{
    [Collection("Engine")]
    public class BattleRulesTests
    {
        static void Frames(float seconds)
        {
            // Each step stands for 1/60 s, so 0.5 s gives about 30 steps, and float sums may add
            // one more.
            for (float t = 0; t < seconds; t += 1f / 60f)
            {
                EngineHost.Step();
                HotfixEntry.Update();
            }
        }

        static bool RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(5);
            // The limit is wall-clock time, so a condition that never holds fails the test after
            // five seconds instead of hanging it; done is checked once more for the result.
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Step();
                HotfixEntry.Update();
            }
            return done();
        }

        [Fact]
        public void UnitStatusComesFromTheServerFlagsSignBitIncluded()
        {
            // SetAttr derives the flags from Bcflag: PLAYER together with ABNORMAL_SLEEP sets both
            // IsPlayer and IsAbnormal.
            var data = new BattleRoleData { Char = new Proto_BattleChar { Bcflag = (int)(BC_FLAG.PLAYER | BC_FLAG.ABNORMAL_SLEEP) } };
            data.SetAttr();
            Assert.True(data.IsPlayer);
            Assert.True(data.IsAbnormal);

            // A buff is no abnormal state; the sign bit is MAGIC_INVALID.
            data.Char.Bcflag = (int)BC_FLAG.ATK_UP | int.MinValue;
            data.SetAttr();
            Assert.False(data.IsAbnormal);
            Assert.False(data.IsPlayer);
            Assert.True(data.status.HasFlag(BC_FLAG.MAGIC_INVALID));
        }

        [Fact]
        public void FramePressesAreLongPressesOrDoubleClicks()
        {
            var frame = new GameObject("Frame").AddComponent<FrameItem>();
            int longPresses = 0, doubleClicks = 0;
            frame.OnLongPress = () => longPresses++;
            frame.OnDoubleClick = () => doubleClicks++;
            var e = new PointerEventData(EventSystem.current);
            // One click sends pointer down, up and click in that order.
            void Click()
            {
                ((IPointerDownHandler)frame).OnPointerDown(e);
                ((IPointerUpHandler)frame).OnPointerUp(e);
                ((IPointerClickHandler)frame).OnPointerClick(e);
            }

            // Held past the long-press time: one long press, and its release is no click.
            ((IPointerDownHandler)frame).OnPointerDown(e);
            // 0.3 s past LONG_PRESS_TIME leaves room for the frame-sized steps.
            Frames(FrameItem.LONG_PRESS_TIME + 0.3f);
            ((IPointerUpHandler)frame).OnPointerUp(e);
            ((IPointerClickHandler)frame).OnPointerClick(e);
            Assert.Equal(1, longPresses);

            // Two clicks too far apart, then two close together: one double click.
            Click();
            // A gap longer than DOUBLE_CLICK_TIME makes the next click start a new pair; only the
            // third click, close behind the second, counts as a double click.
            Frames(FrameItem.DOUBLE_CLICK_TIME + 0.1f);
            Click();
            Assert.Equal(0, doubleClicks);
            Click();
            Assert.Equal(1, doubleClicks);
            // Quick clicks never add to the long-press count.
            Assert.Equal(1, longPresses);
            UnityEngine.Object.Destroy(frame.gameObject);
        }

        [Fact]
        public void LeavingABattleTakesEveryShownFrameDown()
        {
            var frame = new GameObject("Frame").AddComponent<FrameItem>();
            frame.SetVisible(true);
            frame.SetColor(Color.green);
            // SetVisible(true) counts the frame in FrameDrawer.ShownCount, and Clear brings the
            // count back to zero.
            Assert.Equal(1, FrameDrawer.ShownCount);
            FrameDrawer.Clear();
            Assert.Equal(0, FrameDrawer.ShownCount);
            // After Clear the colour is white again; a frame without a Graphic also counts as
            // white.
            Assert.Equal(Color.white, frame.GetComponent<UnityEngine.UI.Graphic>()?.color ?? Color.white);
            UnityEngine.Object.Destroy(frame.gameObject);
        }

        [Fact]
        public void BattleBannerShowsItsNameAndClosesByItself()
        {
            // InitUI runs before GetUIPanel in each panel test.
            GameWorld.InitUI();
            var panel = UIManager.GetUIPanel<MapNamePanel>();
            panel.Open("偷袭");
            // Opening is not immediate: the panel reaches IsReady only after engine steps.
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("偷袭", panel.m_Txt_Name.text);
            // Halfway through SHOW_TIME the banner is still ready, and RunUntil then waits for it
            // to leave IsReady by itself within five seconds.
            Frames(MapNamePanel.SHOW_TIME / 2);
            Assert.Equal(EUIState.IsReady, panel.eUIState);
            Assert.True(RunUntil(() => panel.eUIState != EUIState.IsReady));
        }

        [Fact]
        public void LongPressInfoShowsTheUnitsNumbersAndElements()
        {
            GameWorld.InitUI();
            var panel = UIManager.GetUIPanel<BattleMessageTips>();
            panel.Open(new Proto_BattleChar { Name = "乌力", Level = 3, Hp = 40, MaxHp = 50, Mp = 0, MaxMp = 10, Earth = 30, Fire = 70 });
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("40/50", panel.m_Txt_Hp.text);
            // Only the nonzero elements Earth and Fire appear, each as its label followed by its
            // value, separated by a space.
            Assert.Equal("地30 火70", panel.m_Txt_Element.text);
            // Clicking the background button closes the panel.
            panel.m_Btn_Bg.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState != EUIState.IsReady));
        }
    }
}
