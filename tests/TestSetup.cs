using Xunit;

// The engine stand-in is one global world (as Unity's is), so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The HUD that entering the game opens (the "Main" group), closed between tests.</summary>
    static class GameHud
    {
        public static void Close()
        {
            // Its delayed work (the line label, 0.2 s after it shows) runs before its panels close.
            Timer.Update(0.5f, 0.5f);
            UIManager.GetUIPanel<MapSidebarPanel>().Close();
            UIManager.GetUIPanel<PlayerSidebarPanel>().Close();
            UIManager.GetUIPanel<MissionSidebarPanel>().Close();
            UIManager.GetUIPanel<MiddleBtnsPanel>().Close();
        }
    }
}
