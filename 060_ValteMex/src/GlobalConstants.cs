/*
 * Holds one shared DateTime constant set to the largest possible DateTime value.
 */
using System;

internal static class GlobalConstants
    {
        public static readonly DateTime DropDeadDate = DateTime.MaxValue;
    }
