// Stand-in for UnityEngine.Random (Unity engine, not available here).
using System;

namespace UnityEngine
{
    /// <summary>Unity's global random generator, backed by one seedable System.Random (InitState makes runs reproducible).</summary>
    public static class Random
    {
        private static System.Random s_Rng = new System.Random();
        private const int kSteps = 1 << 24;

        /// <summary>Reseeds the generator; the same seed gives the same sequence.</summary>
        public static void InitState(int seed) { s_Rng = new System.Random(seed); }

        /// <summary>Float in [0, 1], both ends inclusive (24-bit resolution).</summary>
        public static float value => s_Rng.Next(0, kSteps + 1) / (float)kSteps;

        /// <summary>Float in [min, max], both inclusive.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        /// <summary>Int in [min, max) (max exclusive); min when equal; in (max, min] when min &gt; max, as Unity.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive < maxExclusive)
                return s_Rng.Next(minInclusive, maxExclusive);
            return (int)(minInclusive - (long)(s_Rng.NextDouble() * ((long)minInclusive - maxExclusive)));
        }

        /// <summary>Uniformly distributed point on the unit sphere surface.</summary>
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float phi = Range(0f, 2f * Mathf.PI);
                float r = (float)Math.Sqrt(Math.Max(0f, 1f - z * z));
                return new Vector3(r * (float)Math.Cos(phi), r * (float)Math.Sin(phi), z);
            }
        }

        /// <summary>Uniformly distributed point inside the unit sphere.</summary>
        public static Vector3 insideUnitSphere => onUnitSphere * (float)Math.Cbrt(value);

        /// <summary>Uniformly distributed point inside the unit circle.</summary>
        public static Vector2 insideUnitCircle
        {
            get
            {
                float phi = Range(0f, 2f * Mathf.PI);
                float r = (float)Math.Sqrt(value);
                return new Vector2(r * (float)Math.Cos(phi), r * (float)Math.Sin(phi));
            }
        }

        /// <summary>Uniformly random rotation.</summary>
        public static Quaternion rotation
        {
            get
            {
                float u1 = value, u2 = Range(0f, 2f * Mathf.PI), u3 = Range(0f, 2f * Mathf.PI);
                float a = (float)Math.Sqrt(1f - u1), b = (float)Math.Sqrt(u1);
                return new Quaternion(a * (float)Math.Sin(u2), a * (float)Math.Cos(u2), b * (float)Math.Sin(u3), b * (float)Math.Cos(u3));
            }
        }
    }
}
