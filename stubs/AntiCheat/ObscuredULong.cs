// Stand-in for the Anti-Cheat Toolkit's obscured ulong: a ulong kept XOR-ed with a per-value random key, plus a hidden copy the cheating detector checks.
using System;
using System.Numerics;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredULong : IEquatable<ObscuredULong>
    {
        // default(ObscuredULong) has all three at 0, which reads as 0.
        ulong cryptoKey;
        ulong hiddenValue;
        ulong hiddenCopy;

        ObscuredULong(ulong value)
        {
            cryptoKey = (ulong)Random.Shared.NextInt64();
            hiddenValue = value ^ cryptoKey;
            hiddenCopy = Copy(value, cryptoKey);
        }

        static ulong Copy(ulong value, ulong key)
        {
            return BitOperations.RotateLeft(value, 32) ^ key;
        }

        ulong GetValue()
        {
            ulong value = hiddenValue ^ cryptoKey;
            if (Copy(value, cryptoKey) != hiddenCopy)
            {
                ObscuredCheatingDetector.ReportCheating();
            }
            return value;
        }

        public static implicit operator ObscuredULong(ulong value)
        {
            return new ObscuredULong(value);
        }

        public static implicit operator ulong(ObscuredULong value)
        {
            return value.GetValue();
        }

        // ulong with an int variable is ambiguous in C#, so the mixed operators are spelled out:
        // the int is added or subtracted as a number, and comparisons are exact for negative ints.
        public static ulong operator +(ObscuredULong a, int b)
        {
            return a.GetValue() + (ulong)b;
        }

        public static ulong operator -(ObscuredULong a, int b)
        {
            return a.GetValue() - (ulong)b;
        }

        public static bool operator <(ObscuredULong a, int b)
        {
            return b > 0 && a.GetValue() < (ulong)b;
        }

        public static bool operator >(ObscuredULong a, int b)
        {
            return b < 0 || a.GetValue() > (ulong)b;
        }

        public static bool operator <=(ObscuredULong a, int b)
        {
            return b >= 0 && a.GetValue() <= (ulong)b;
        }

        public static bool operator >=(ObscuredULong a, int b)
        {
            return b <= 0 || a.GetValue() >= (ulong)b;
        }

        public bool Equals(ObscuredULong other)
        {
            return GetValue() == other.GetValue();
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredULong other && Equals(other);
        }

        public override int GetHashCode()
        {
            return GetValue().GetHashCode();
        }

        public override string ToString()
        {
            return GetValue().ToString();
        }
    }
}
