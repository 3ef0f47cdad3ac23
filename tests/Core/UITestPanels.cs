/*
 * Defines the panels used by the UI tests. Each view file is plain text with one line per node,
 * giving its name and component type, and indentation for nesting. When a panel loads,
 * InitGeneralObjects picks fields out of the ReferenceCollector's ReferenceMap by index, and
 * ClearGeneralObjects drops them again. The concrete panels differ only in layer and repel type,
 * which is all the layer and repel tests vary.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Tests.Core
{
    /// <summary>
    /// Panels for the UI tests: each writes its view file under the asset root and counts its
    /// OnShow/OnDestroy calls.
    /// </summary>
    public abstract class TestPanel : UIPanel, IUIGeneral
    {
        public ReferenceCollector collector;
        public RectTransform window;
        public Transform childNode;
        /// <summary>
        /// The counters are never reset, and GetUIPanel hands back the same panel object, so tests
        /// compare them with the values read before opening.
        /// </summary>
        public int shown;
        public int destroyed;

        protected TestPanel(EUILayer layer, EUIRepelType repel) : base(layer, repel)
        {
            eUIAnimType = EUIAnimType.None;
            // The view file is rewritten on every construction; every panel type gets the same
            // text apart from the root name.
            WriteView(GetResPath(), GetType().Name + " ReferenceCollector\n  Tran_Window RectTransform\n  Com_Item ExportUI\n    Txt_Name Text\n  Node_Child GameObject\n");
        }

        public static void WriteView(string path, string text)
        {
            string file = Path.Combine(EngineHost.AssetRoot, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        /// <summary>
        /// Built from the lower-case type name, so NormalPanel loads
        /// "assets/coretest/normalpanel.prefab".
        /// </summary>
        public string GetResPath() => "assets/coretest/" + GetType().Name.ToLowerInvariant() + ".prefab";

        public void InitGeneralObjects(GameObject collectorObj)
        {
            collector = collectorObj.GetComponent<ReferenceCollector>();
            // Index 0 is read as Tran_Window and index 2 as Node_Child, so the order of entries in
            // the view text must not change.
            window = collector.ReferenceMap[0] as RectTransform;
            childNode = (collector.ReferenceMap[2] as GameObject).transform;
        }

        public void ClearGeneralObjects()
        {
            collector = null;
            window = null;
            childNode = null;
        }

        protected override void OnShow() => shown++;
        protected override void OnDestroy() => destroyed++;
    }

    public class NormalPanel : TestPanel { public NormalPanel() : base(EUILayer.Normal, EUIRepelType.None) { } }
    public class OtherNormalPanel : TestPanel { public OtherNormalPanel() : base(EUILayer.Normal, EUIRepelType.None) { } }
    public class BottomPanel : TestPanel { public BottomPanel() : base(EUILayer.Bottom, EUIRepelType.None) { } }
    public class HidingPanel : TestPanel { public HidingPanel() : base(EUILayer.Normal, EUIRepelType.HideLayer) { } }
    public class ClosingPanel : TestPanel { public ClosingPanel() : base(EUILayer.Normal, EUIRepelType.CloseLayer) { } }

    public class TestChildPanel : UIChild, IUIGeneral
    {
        public Text title;

        public TestChildPanel()
        {
            // A child view with a single Txt_Title entry, read back as ReferenceMap[0].
            TestPanel.WriteView(GetResPath(), "TestChildPanel ReferenceCollector\n  Txt_Title Text\n");
        }

        public string GetResPath() => "assets/coretest/testchildpanel.prefab";

        public void InitGeneralObjects(GameObject collectorObj)
        {
            title = collectorObj.GetComponent<ReferenceCollector>().ReferenceMap[0] as Text;
        }

        public void ClearGeneralObjects() => title = null;
        protected override void OnShow() { }
        protected override void OnDestroy() { }
    }
}
