using System;

namespace CloudStorage2
{
    /// <summary>Array copies and the millisecond clock that timeouts and loss timers count in.</summary>
    internal static class ArrayHelper
    {
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static void ArrayCopy(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        public static void Copy(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public static long NowMillis()
        {
            return (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
        }

        public static long CurrentTimeMillis()
        {
            return NowMillis();
        }
    }
}
