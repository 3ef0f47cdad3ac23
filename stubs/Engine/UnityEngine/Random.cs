// Stand-in for the Unity engine: Random, a seeded pseudo-random source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        public static float value => (float)rng.NextDouble();
        // the maximum is exclusive for ints and inclusive for floats, as in the engine
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
    }
}
