/*
 * Holds a cutoff date fixed at DateTime.MaxValue, so nothing passes it.
 */
using System;

internal static class GlobalConstants
{
    public static readonly DateTime DropDeadDate = DateTime.MaxValue;
}
