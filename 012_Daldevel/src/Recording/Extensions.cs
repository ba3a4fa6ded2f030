/*
 * Converts configuration text into LogType and header type codes into StreamType.
 */
using System;

using Daldevel.Recording.Logs;

namespace Daldevel.Recording
{
    internal static class Extensions
    {
        public static LogType ToLogType(this string source)
        {
            // Matching is on the lower-cased text, so "Debug" and "DEBUG" both give Debug; null
            // and unrecognized values such as "verbose" give Off.
            switch (source?.ToLower())
            {
                case "error":
                    return LogType.Error;

                case "debug":
                    return LogType.Debug;

                case "info":
                    return LogType.Info;

                case "all":
                    return LogType.All;

                default:
                    return LogType.Off;
            }
        }

        public static StreamType ToStreamType(this uint source)
        {
            // Only two codes are recognized; every other value maps to Unknown, for which
            // ProcessingUnit creates no transcoder.
            switch (source)
            {
                case 147:
                    return StreamType.BitmapFrame;

                case 149:
                    return StreamType.Ssh;

                default:
                    return StreamType.Unknown;
            }
        }
    }
}
