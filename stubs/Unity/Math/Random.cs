// Stand-in for Unity's UnityEngine.Random (the engine is not here). One System.Random source,
// not Unity's xorshift128: sequences differ from Unity's, but InitState(seed) makes them repeatable.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Source = new System.Random();

        public static void InitState(int seed) { s_Source = new System.Random(seed); }

        // Uniform in [0, 1], both ends included.
        public static float value => s_Source.Next(0, (1 << 24) + 1) / (float)(1 << 24);

        // Float overload: both ends inclusive (and in either order).
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            if (t == 1f) return maxInclusive;
            float r = minInclusive + (maxInclusive - minInclusive) * t;
            float lo = Mathf.Min(minInclusive, maxInclusive), hi = Mathf.Max(minInclusive, maxInclusive);
            return Mathf.Clamp(r, lo, hi);
        }

        // Int overload: min inclusive, max exclusive; min when they are equal. When min > max the
        // result lies in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive < maxExclusive) return (int)(minInclusive + NextBelow((long)maxExclusive - minInclusive));
            return (int)(minInclusive - NextBelow((long)minInclusive - maxExclusive));
        }

        static long NextBelow(long n) => s_Source.NextInt64(n);
    }
}
