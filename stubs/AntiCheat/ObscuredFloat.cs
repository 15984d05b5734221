// Stand-in for the Anti-Cheat Toolkit's obscured float: the float's bits kept XOR-ed with a per-value random key, plus a hidden copy the cheating detector checks.
using System;
using System.Numerics;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        // default(ObscuredFloat) has all three at 0, which reads as 0f.
        int cryptoKey;
        int hiddenBits;
        int hiddenCopy;

        ObscuredFloat(float value)
        {
            int bits = BitConverter.SingleToInt32Bits(value);
            cryptoKey = Random.Shared.Next();
            hiddenBits = bits ^ cryptoKey;
            hiddenCopy = Copy(bits, cryptoKey);
        }

        static int Copy(int bits, int key)
        {
            return (int)BitOperations.RotateLeft((uint)bits, 16) ^ key;
        }

        float GetValue()
        {
            int bits = hiddenBits ^ cryptoKey;
            if (Copy(bits, cryptoKey) != hiddenCopy)
            {
                ObscuredCheatingDetector.ReportCheating();
            }
            return BitConverter.Int32BitsToSingle(bits);
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value.GetValue();
        }

        public bool Equals(ObscuredFloat other)
        {
            return GetValue().Equals(other.GetValue());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredFloat other && Equals(other);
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
