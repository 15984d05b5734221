// Stand-in for the Anti-Cheat Toolkit's obscured bool: the bool as 0 or 1 XOR-ed with a per-value random key, plus a hidden copy the cheating detector checks.
using System;
using System.Numerics;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        // default(ObscuredBool) has all three at 0, which reads as false.
        int cryptoKey;
        int hiddenValue;
        int hiddenCopy;

        ObscuredBool(bool value)
        {
            int bit = value ? 1 : 0;
            cryptoKey = Random.Shared.Next();
            hiddenValue = bit ^ cryptoKey;
            hiddenCopy = Copy(bit, cryptoKey);
        }

        static int Copy(int bit, int key)
        {
            return (int)BitOperations.RotateLeft((uint)bit, 16) ^ key;
        }

        bool GetValue()
        {
            int bit = hiddenValue ^ cryptoKey;
            if (Copy(bit, cryptoKey) != hiddenCopy)
            {
                ObscuredCheatingDetector.ReportCheating();
            }
            return bit != 0;
        }

        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool(value);
        }

        public static implicit operator bool(ObscuredBool value)
        {
            return value.GetValue();
        }

        public bool Equals(ObscuredBool other)
        {
            return GetValue() == other.GetValue();
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredBool other && Equals(other);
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
