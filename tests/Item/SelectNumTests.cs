/*
 * Exercises the number picker SelectNumPanel and the on-screen keypad SmallKeybordPanel by
 * invoking their button handlers after UI initialisation, with no server involved. Each panel
 * hands its result to callbacks passed to Open and closes itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests.Item
{
    [Collection("Engine")]
    public class SelectNumTests
    {
        public SelectNumTests()
        {
            GameWorld.InitUI();
        }

        [Fact]
        public void TheChosenNumberStaysBetweenOneAndTheMaximumAndReachesTheCaller()
        {
            var confirmed = new List<int>();
            var panel = UIManager.GetUIPanel<SelectNumPanel>();
            panel.Open(new SelectNumData { title = "拆分", defaultnum = "1", numtext = "数量", message = "选择数量", maxItemNum = 5, _callback = confirmed.Add });
            EngineHost.Step();
            Assert.Equal("拆分", panel.m_Txt_Title.text);
            Assert.Equal("1", panel.m_ITxt_Num.text);

            // Trace with maximum 5: Cut at 1 stays 1 and two adds give 3. Max gives 5 and a
            // further add stays at 5. Typing 75 is clamped back to 5 at once.
            panel.m_Btn_Cut.onClick.Invoke();
            Assert.Equal("1", panel.m_ITxt_Num.text);
            panel.m_Btn_add.onClick.Invoke();
            panel.m_Btn_add.onClick.Invoke();
            Assert.Equal("3", panel.m_ITxt_Num.text);
            panel.m_Btn_Max.onClick.Invoke();
            panel.m_Btn_add.onClick.Invoke();
            Assert.Equal("5", panel.m_ITxt_Num.text);
            panel.m_ITxt_Num.text = "75";
            Assert.Equal("5", panel.m_ITxt_Num.text);

            // Confirm passes the clamped 5 to the callback and closes the panel.
            panel.m_Btn_confirm.onClick.Invoke();
            Assert.Equal(new[] { 5 }, confirmed);
            Assert.False(UIManager.IsPanleOpen<SelectNumPanel>());
        }

        [Fact]
        public void TheKeypadHandsOnDigitsAndTellsItsCallerWhenItCloses()
        {
            string typed = "";
            int closed = 0;
            var keypad = UIManager.GetUIPanel<SmallKeybordPanel>();
            // The test expects the Max button to be hidden when the second callback is null, and
            // the root to be placed at the given position.
            keypad.Open(n => typed += n, null, () => typed = typed.Substring(0, typed.Length - 1), () => closed++, new Vector2(366, 0));
            EngineHost.Step();
            Assert.False(keypad.m_Btn_Max.gameObject.activeSelf);
            Assert.Equal(new Vector2(366, 0), keypad.m_Go_Root.anchoredPosition);

            // 4, 2, delete, 0 leaves "40". A background click closes the keypad and calls the
            // close callback exactly once.
            keypad.m_Btn_Nums[4].onClick.Invoke();
            keypad.m_Btn_Nums[2].onClick.Invoke();
            keypad.m_Btn_Del.onClick.Invoke();
            keypad.m_Btn_Nums[0].onClick.Invoke();
            Assert.Equal("40", typed);
            keypad.m_Btn_Bg.onClick.Invoke();
            Assert.Equal(1, closed);
            Assert.False(UIManager.IsPanleOpen<SmallKeybordPanel>());
        }
    }
}
