// Stand-in for the Anti-Cheat Toolkit's obscured int: an int kept XOR-ed with a per-value random key, plus a hidden copy the cheating detector checks.
using System;
using System.Numerics;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        // default(ObscuredInt) has all three at 0, which reads as 0.
        int cryptoKey;
        int hiddenValue;
        int hiddenCopy;

        ObscuredInt(int value)
        {
            cryptoKey = Random.Shared.Next();
            hiddenValue = value ^ cryptoKey;
            hiddenCopy = Copy(value, cryptoKey);
        }

        static int Copy(int value, int key)
        {
            return (int)BitOperations.RotateLeft((uint)value, 16) ^ key;
        }

        int GetValue()
        {
            int value = hiddenValue ^ cryptoKey;
            if (Copy(value, cryptoKey) != hiddenCopy)
            {
                ObscuredCheatingDetector.ReportCheating();
            }
            return value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.GetValue();
        }

        // int to ulong is not implicit, so (ulong)x needs its own cast.
        public static explicit operator ulong(ObscuredInt value)
        {
            return (ulong)value.GetValue();
        }

        public bool Equals(ObscuredInt other)
        {
            return GetValue() == other.GetValue();
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredInt other && Equals(other);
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
