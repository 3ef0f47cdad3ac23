using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Tests.Login
{
    /// <summary>
    /// The game loads the hotfix assembly once; a test run may hold a second copy (the start tests
    /// load hotfix.dll from bytes), and views then bind the newest copy's types. The login tests
    /// drive the copy they reference, so their views bind that one's types.
    /// </summary>
    static class HotfixViews
    {
        public static void BindReferencedCopy()
        {
            var viewFile = typeof(EngineHost).Assembly.GetType("UnityEngine.ViewFile");
            var types = (Dictionary<string, Type>)viewFile.GetField("types", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (types)
            {
                foreach (var t in new[] { typeof(ExportUI), typeof(CustomToggle), typeof(TextMove), typeof(LinkImageText) })
                    types[t.Name] = t;
                viewFile.GetField("assemblyCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppDomain.CurrentDomain.GetAssemblies().Length);
            }
        }
    }
}
