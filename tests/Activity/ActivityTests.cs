using UnityEngine;
using Xunit;

namespace Tests.Activity
{
    [Collection("Engine")]
    public class ActivityTests
    {
        // GameInnerTime's fixed start; 300 real seconds are one game hour, 7200 one game day.
        private const long Era = 988284391;

        public ActivityTests()
        {
            GameWorld.InitUI();
        }

        [Fact]
        public void GameTimeTipsShowTheSectionAndFollowItsChange()
        {
            TimeManager.SetServerTime(Era + 5 * 300);   // game hour 5: morning
            GameTimeTipsPanel panel = UIManager.GetUIPanel<GameTimeTipsPanel>();
            panel.Open();
            EngineHost.Step();
            Assert.Equal("早晨", panel.m_Txt_Now.text);
            Assert.Equal("距离 白天 还有10分钟", panel.m_Txt_Message.text);

            TimeManager.SetServerTime(Era + 20 * 300);  // game hour 20: night, 4 + 4 hours to morning
            for (int i = 0; i < 125; i++)   // the panel polls its section once a second, then its countdown ticks
            {
                EngineHost.Step();
                HotfixEntry.Update();                   // the frame's beat, as MoliEntry drives it
            }
            Assert.Equal("夜晚", panel.m_Txt_Now.text);
            Assert.Equal("距离 早晨 还有40分钟", panel.m_Txt_Message.text);

            panel.m_Btn_Bg.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<GameTimeTipsPanel>());
        }
    }
}
