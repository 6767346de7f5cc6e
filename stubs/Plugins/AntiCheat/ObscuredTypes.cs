// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: values kept xor-ed with a crypto key
// in memory that read and write as the plain types.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static int cryptoKey = 444444;
        int hidden;
        int key;

        public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; }

        public static implicit operator ObscuredInt(int value) { ObscuredInt o; o.key = cryptoKey; o.hidden = value ^ cryptoKey; return o; }
        public static implicit operator int(ObscuredInt value) { return value.hidden ^ value.key; }
        public override string ToString() { return ((int)this).ToString(); }
    }

    public struct ObscuredLong
    {
        static long cryptoKey = 444442L;
        long hidden;
        long key;

        public static void SetNewCryptoKey(long newKey) { cryptoKey = newKey; }

        public static implicit operator ObscuredLong(long value) { ObscuredLong o; o.key = cryptoKey; o.hidden = value ^ cryptoKey; return o; }
        public static implicit operator long(ObscuredLong value) { return value.hidden ^ value.key; }
        public override string ToString() { return ((long)this).ToString(); }
    }
}
