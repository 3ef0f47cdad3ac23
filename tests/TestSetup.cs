using Xunit;

// The engine stand-in is one global world (as Unity's is), so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The game as a role enters it: the login, and the HUD it opens (the "Main" group), closed between tests; and the
    /// frames a test runs until what it waits for holds (5 s at most).
    /// </summary>
    static class GameWorld
    {
        public static bool RunUntil(System.Func<bool> done, int seconds = 5)
        {
            var end = System.DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && System.DateTime.UtcNow < end)
            {
                UnityEngine.EngineHost.Step();
                System.Threading.Thread.Sleep(2);
            }
            return done();
        }

        /// <summary>
        /// Clicks the object as the event system does: in the next frame's Update, before that frame's coroutines go on.
        /// </summary>
        public static void ClickInFrame(UnityEngine.GameObject target) => new UnityEngine.GameObject("Click").AddComponent<FrameClick>().target = target;

        class FrameClick : UnityEngine.MonoBehaviour
        {
            public UnityEngine.GameObject target;
            void Update()
            {
                UnityEngine.EventSystems.ExecuteEvents.Execute(target, new UnityEngine.EventSystems.PointerEventData(null), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Destroy(gameObject);
            }
        }

        /// <summary>Logs in with the account and enters with its role on the first server; the login screen is handed back.</summary>
        public static LoginPanel Enter(string account, string password)
        {
            _ = GameManagerHotfix.instance;
            // The start's update check has set the asset version the login screen shows (whatever test ran before).
            GameManager.curAssetVersion ??= new AssetVersion { assetVersion = 7 };
            var login = UIManager.GetUIPanel<LoginPanel>();
            login.Open();
            Assert.True(RunUntil(() => login.eUIState == EUIState.IsReady));
            login.m_Com_Login.m_ITxt_Account.text = account;
            login.m_Com_Login.m_ITxt_Password.text = password;
            login.m_Com_Login.m_Btn_Login.onClick.Invoke();
            var select = UIManager.GetUIPanel<SelectServerPanel>();
            Assert.True(RunUntil(() => select.eUIState == EUIState.IsReady));
            // No floor until the server puts the entering role on its own: what a test sends then comes after all it sends.
            MapManager.instance.LoadFloor(0);
            select.m_Com_ServerRoot1.m_Btn_Server1.onClick.Invoke();
            Assert.True(RunUntil(() => Manager<NetManager>.Instance.IsClientLogin && MapManager.instance.currentFloor != 0));
            return login;
        }

        /// <summary>
        /// The UI root and its layers (HotfixEntry.InitUI); on a fresh engine world, where the old root went with the
        /// old world, the layers are made anew with it rather than kept on the old root's destroyed canvases.
        /// </summary>
        public static void InitUI()
        {
            if (UIManager.UIRoot == null)
                typeof(UIBaseConfiger).GetField("mDicUILayer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            HotfixEntry.InitUI();
        }

        /// <summary>Whether a is drawn above b: on a later layer's canvas, or after b on the same one.</summary>
        public static bool DrawnAbove(UIPanel a, UIPanel b)
        {
            (int, int) order(UIPanel p) => (p.transform.parent.GetComponent<UnityEngine.Canvas>().sortingOrder, p.transform.GetSiblingIndex());
            return order(a).CompareTo(order(b)) > 0;
        }

        public static void CloseHud()
        {
            // Its delayed work (the line label, 0.2 s after it shows; the slide back, frames after a screen closes) runs
            // before its panels close.
            for (int i = 0; i < 8; i++) { Timer.Update(0.5f, 0.5f); UnityEngine.EngineHost.Step(); }
            UIManager.GetUIPanel<MapSidebarPanel>().Close();
            UIManager.GetUIPanel<PlayerSidebarPanel>().Close();
            UIManager.GetUIPanel<MissionSidebarPanel>().Close();
            UIManager.GetUIPanel<MiddleBtnsPanel>().Close();
        }
    }
}
