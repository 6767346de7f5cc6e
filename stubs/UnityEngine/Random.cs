// Stand-in for UnityEngine.Random: Range (upper bound exclusive) and value.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_rng = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }
        public static float value { get { return (float)s_rng.NextDouble(); } }
    }
}
