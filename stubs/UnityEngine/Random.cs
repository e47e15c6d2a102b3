// Stand-in for the Unity engine: Random, Unity's random number helpers.
using System;

namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// An int from min up to but not including max; min when the two are equal; when max is below
        /// min, one from above max up to min (as Unity does).
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min < max)
            {
                return System.Random.Shared.Next(min, max);
            }
            return System.Random.Shared.Next(max + 1, min + 1);
        }

        /// <summary>A float between min and max.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)System.Random.Shared.NextDouble() * (max - min);
        }
    }
}
