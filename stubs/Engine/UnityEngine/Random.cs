// Stand-in for UnityEngine.Random (Unity engine): named by a using alias; no member is called yet.
namespace UnityEngine
{
    public static class Random
    {
    }
}
