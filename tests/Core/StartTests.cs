/*
 * Resets the engine, starts the hotfix layer through HotfixEntry.Start, and checks the login
 * panel, the screen click effect and that MoliEntry.Update dispatches UpdateBeat.
 */
using System.Reflection;
using MoliAssembly;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Core
{
    [Collection("Engine")]
    public class HotfixStartTests
    {
        [Fact]
        public void StartOpensLoginPanelOnItsViewAndMoliEntryDrivesTheBeats()
        {
            EngineHost.Reset();
            // Clears UIBaseConfiger's static layer table so it is built again for the fresh world.
            typeof(UIBaseConfiger).GetField("mDicUILayer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GameSetting.Instance.ServerUrl = "127.0.0.1:1";
            GameManager.curAssetVersion = new AssetVersion { assetVersion = 7 };

            HotfixEntry.Start();
            // One step is enough for the login panel's view to load into the Bottom layer.
            EngineHost.Step();

            LoginPanel login = UIManager.GetUIPanel<LoginPanel>();
            Assert.Equal(EUIState.IsReady, login.eUIState);
            Assert.Equal("Bottom", login.transform.parent.name);
            // The asset version set above appears in the version text.
            Assert.Equal("资源号:7", login.m_Txt_Version.text);
            Assert.NotNull(GameManagerHotfix.instance.mapProcesser);

            // A button released plays the click effect there.
            var effect = UIManager.GetUIPanel<ScreenClickEffectPanel>().m_ScreenClickEffect.GetComponent<ParticleSystem>();
            ExecuteEvents.Execute(login.m_Com_Login.m_Btn_Register.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            Assert.True(effect.isPlaying);

            int beats = 0;
            EventCenter.Instance.UpdateBeat.Add(() => beats++);
            MoliEntry.Update();
            // A single Update call gives exactly one beat.
            Assert.Equal(1, beats);

            // The panel is closed so it does not stay open into later tests of the collection.
            login.Close();
        }
    }
}
