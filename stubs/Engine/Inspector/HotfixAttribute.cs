// Stand-in for the [Hotfix] marker attribute of the hot-update tooling (Unity side): it marks a class
// for patching in the shipped game and does nothing here.
[System.AttributeUsage(System.AttributeTargets.Class)]
public class HotfixAttribute : System.Attribute
{
}
