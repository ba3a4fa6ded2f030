/*
 * Wraps an integer threshold type ID in a class with named instances that convert implicitly to
 * int.
 */
namespace ValteMex.VIM.Common.Enums
{
    public class ThresholdType
    {
        /// <summary>
        /// Each access builds a new instance, so compare through the int conversion rather than by
        /// reference.
        /// </summary>
        public static ThresholdType NetworkUtilization => new ThresholdType(1);

        public static ThresholdType CPULoad => new ThresholdType(2);

        public static ThresholdType PercentMemoryUsed => new ThresholdType(3);

        public static ThresholdType SweetSpot => new ThresholdType(102); 

        public int ThresholdTypeID { get; private set; }

        public ThresholdType(int typeId) { ThresholdTypeID = typeId; }

        /// <summary>
        /// A null argument throws NullReferenceException here.
        /// </summary>
        public static implicit operator int(ThresholdType tt) { return tt.ThresholdTypeID; }
    }
}
