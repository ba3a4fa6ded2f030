namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Text helpers of the client's own code.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Drops a byte order mark left at the start of a text.
        /// </summary>
        public static string RemoveBOM(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : value.TrimStart('\uFEFF', '\u200B');
        }

        /// <summary>
        /// A line of the profiler's log, indented under its section.
        /// </summary>
        public static string IndentMessage(this string value)
        {
            return "  " + value;
        }
    }
}
