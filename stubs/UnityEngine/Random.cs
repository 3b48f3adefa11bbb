// Stand-in for UnityEngine.Random: written from its callers in the game.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        /// <summary>A float in [min, max] (both ends included, as Unity).</summary>
        public static float Range(float min, float max)
        {
            double t;
            lock (s_random) t = s_random.NextDouble();
            return (float)(min + (max - min) * t);
        }

        /// <summary>An int in [min, max) (max excluded, as Unity); min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            lock (s_random)
            {
                if (min < max) return s_random.Next(min, max);
                return max + 1 + s_random.Next(0, min - max);
            }
        }

        public static float RandomRange(float min, float max) { return Range(min, max); }
    }
}
