// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: the game only sets each type's crypto key
// at start, which is kept.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static int cryptoKey;

        public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; }
    }

    public struct ObscuredLong
    {
        static long cryptoKey;

        public static void SetNewCryptoKey(long newKey) { cryptoKey = newKey; }
    }
}
