/*
 * Carries a minimum, maximum and average as public double fields and gives the type value
 * equality. Two instances are equal when all three fields compare equal with ==, and both
 * operators route through the same check.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common
{
    [Serializable]
    [DataContract(Name = "MinMaxAvgValue", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class MinMaxAvgValue
    {
        [DataMember]
        public double Min;

        [DataMember]
        public double Max;

        [DataMember]
        public double Avg;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The as cast turns any object that is not a MinMaxAvgValue into null, which then
            // returns false.
            var computedValue = obj as MinMaxAvgValue;
            if (computedValue == null)
            {
                return false;
            }

            return Min == computedValue.Min && Max == computedValue.Max && Avg == computedValue.Avg;
        }

        public bool Equals(MinMaxAvgValue p)
        {
            if ((object)p == null)
            {
                return false;
            }

            return Min == p.Min && Max == p.Max && Avg == p.Avg;
        }

        public override int GetHashCode()
        {
            // XOR of the three field hashes keeps equal instances hashing alike. Field order does
            // not matter, so Min 1, Max 2, Avg 3 hashes the same as Min 3, Max 2, Avg 1.
            return Min.GetHashCode() ^ Max.GetHashCode() ^ Avg.GetHashCode();
        }

        public static bool operator ==(MinMaxAvgValue a, MinMaxAvgValue b)
        {
            // Covers both operands being null or the same instance. A single null operand falls
            // through to the next check and gives false.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(MinMaxAvgValue a, MinMaxAvgValue b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return string.Format("[MinMaxAvgValue] Min: {0}, Avg: {1}, Max: {2}", Min, Avg, Max);
        }
    }
}
