/*
 * Drives HUD panels and the countdown runner on the shared engine, advancing frames by hand with
 * EngineHost.Step so that each assertion sees the state after a known number of updates. Each
 * panel test opens a panel through UIManager and waits one step for it to build. It then invokes
 * button handlers directly and checks both the counted callbacks and whether UIManager still
 * reports the panel open. The countdown test uses a coroutine that bumps one slot of a shared
 * array each frame, so a slot that keeps growing shows which coroutine is running. The Engine
 * collection keeps these tests from running in parallel with others that share the engine.
 */
using System.Collections;
using UnityEngine;
using Xunit;

namespace Tests.Hud
{
    [Collection("Engine")]
    public class HudTests
    {
        public HudTests()
        {
            // xUnit builds a new instance for every test, so InitUI runs before each one.
            GameWorld.InitUI();
        }

        [Fact]
        public void TwoChoiceBoxRunsTheChosenSideAndCloses()
        {
            int confirmed = 0, cancelled = 0;
            // One MessageBoxData serves both openings, so the counters accumulate: (1, 0) after
            // the right button, then (1, 1) after the left.
            var data = new MessageBoxData { msg = "是否继续？", title = "提示", submitname = "继续", cancelname = "放弃", _callback = () => confirmed++, _cancelcallback = () => cancelled++ };
            TwoChoiceBoxPanel box = UIManager.GetUIPanel<TwoChoiceBoxPanel>();

            box.Open(data);
            // One step lets the opened panel fill its texts before they are read.
            EngineHost.Step();
            Assert.Equal("是否继续？", box.m_Txt_ContentClient.text);
            Assert.Equal("继续", box.m_Btn_ChoiceRight.Title.text);
            // The right button is the submit side: it runs _callback and closes the box.
            box.m_Btn_ChoiceRight.onClick.Invoke();
            Assert.Equal((1, 0), (confirmed, cancelled));
            Assert.False(UIManager.IsPanleOpen<TwoChoiceBoxPanel>());

            box.Open(data);
            EngineHost.Step();
            // The left button runs _cancelcallback, and the box closes on this side too.
            box.m_Btn_ChoiceLeft.onClick.Invoke();
            Assert.Equal((1, 1), (confirmed, cancelled));
            Assert.False(UIManager.IsPanleOpen<TwoChoiceBoxPanel>());
        }

        /// <summary>
        /// Never ends by itself: it bumps counter[slot] once per resume and yields null, so it
        /// advances once a frame until its runner stops it.
        /// </summary>
        private static IEnumerator Count(int[] counter, int slot)
        {
            while (true)
            {
                counter[slot]++;
                yield return null;
            }
        }

        [Fact]
        public void CountdownStartedAgainUnderItsKeyReplacesTheRunningOne()
        {
            var counter = new int[2];
            CountDownManager countDown = MonoSingleton<CountDownManager>.instance;
            // Keyed under "cd"; starting again under the same key must stop this one.
            countDown.StartCoroutineDic(Count(counter, 0), "cd");
            EngineHost.Step();
            countDown.StartCoroutineDic(Count(counter, 1), "cd");
            // Read right after the second start: if the first coroutine still ran, the two steps
            // below would raise counter[0].
            int first = counter[0];
            EngineHost.Step();
            EngineHost.Step();
            Assert.Equal(first, counter[0]);
            // A lower bound rather than an exact count, leaving room for a run at the moment of
            // starting as well as the two steps.
            Assert.True(counter[1] >= 2);

            // Stopping by key halts the coroutine and also drops the key from
            // CountDownCoroutineDic, as the last assert checks.
            countDown.StopCoroutineDic("cd");
            int second = counter[1];
            EngineHost.Step();
            Assert.Equal(second, counter[1]);
            Assert.False(countDown.CountDownCoroutineDic.ContainsKey("cd"));
        }

        [Fact]
        public void BlindboxConfirmDrawsOnlyOnConfirmAndRemembersNoReminder()
        {
            int draws = 0;
            // The flag is global player data, so it is cleared first and the outcome depends only
            // on this test.
            PlayerDataHolder.BlindboxTipFlag = false;
            BlindboxConfirmPanel confirm = UIManager.GetUIPanel<BlindboxConfirmPanel>();

            confirm.Open(10, () => draws++);
            EngineHost.Step();
            Assert.Equal("10", confirm.m_Txt_Num.text);
            // Cancel with the toggle untouched neither draws nor sets the flag.
            confirm.m_Btn_Cancel.onClick.Invoke();
            Assert.Equal(0, draws);
            Assert.False(PlayerDataHolder.BlindboxTipFlag);

            confirm.Open(10, () => draws++);
            EngineHost.Step();
            // Ticking the toggle before confirming is what sets BlindboxTipFlag; confirm then runs
            // the draw once and closes the panel.
            confirm.m_Tog_Select.isOn = true;
            confirm.m_Btn_Confirm.onClick.Invoke();
            Assert.Equal(1, draws);
            Assert.True(PlayerDataHolder.BlindboxTipFlag);
            Assert.False(UIManager.IsPanleOpen<BlindboxConfirmPanel>());
        }

        [Fact]
        public void ScreenTransitionCoversTheScreenAndUncoversIt()
        {
            ScreenTransitionPanel panel = UIManager.GetUIPanel<ScreenTransitionPanel>();
            panel.Open();
            EngineHost.Step();
            int done = 0;
            CountDownManager runner = MonoSingleton<CountDownManager>.instance;

            // DoTransition is a coroutine hosted on the CountDownManager's behaviour, and it
            // reports its end only through the callback.
            runner.StartCoroutine(panel.DoTransition<CrossBlocks>(TransitionDirection.In, () => done++));
            // Steps 0.05 s at a time for at most 60 frames, three seconds of game time, and stops
            // as soon as done changes, so the asserts can tell completion from a timeout.
            for (int i = 0; i < 60 && done == 0; i++) EngineHost.Step(0.05f);
            // The transition's blocks object sits under collector, named after its type.
            Transform blocks = panel.collector.transform.Find("CrossBlocks");
            Assert.Equal(1, done);
            // After the In direction the blocks stay active and keep the screen covered.
            Assert.True(blocks.gameObject.activeSelf);

            // A HIDE dispatch on ScreenTransiton hides the panel's background at once, without a
            // step.
            SingletonExt<EventCenter>.Instance.ScreenTransiton.Dispatch(SCREEN_TYPE.HIDE);
            Assert.False(panel.m_Obj_Bg.activeSelf);

            // The Out direction uncovers: the same blocks object ends inactive and is reused
            // rather than replaced, which Assert.Same checks.
            runner.StartCoroutine(panel.DoTransition<CrossBlocks>(TransitionDirection.Out, () => done++));
            for (int i = 0; i < 60 && done == 1; i++) EngineHost.Step(0.05f);
            Assert.Equal(2, done);
            Assert.False(blocks.gameObject.activeSelf);
            Assert.Same(blocks, panel.collector.transform.Find("CrossBlocks"));
            panel.Close();
        }

        [Fact]
        public void TipButtonOpensTheTipsAndAClickClosesThem()
        {
            // The button is built from its prefab at RESPATH, and ConfigId is set before the
            // click.
            var prefab = (GameObject)ResourceManager.Instance.LoadAsset(Com_TipBtn.RESPATH, typeof(GameObject));
            var tipBtn = new Com_TipBtn();
            tipBtn.InitGeneralObjects(Object.Instantiate(prefab));
            tipBtn.Button.ConfigId = 40;

            tipBtn.Button.onClick.Invoke();
            EngineHost.Step();
            TipsPanel tips = UIManager.GetUIPanel<TipsPanel>();
            Assert.True(UIManager.IsPanleOpen<TipsPanel>());
            // A click on the tips' background closes them immediately.
            tips.m_Btn_Bg.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<TipsPanel>());
            tipBtn.ClearGeneralObjects();
        }
}
}
