// Stand-in for UnityEngine.Random: Range (int upper bound exclusive, float inclusive) and value.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_rng = new System.Random();
        public static void InitState(int seed) { s_rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)s_rng.NextDouble() * (max - min); }
        public static float value { get { return (float)s_rng.NextDouble(); } }
    }
}
