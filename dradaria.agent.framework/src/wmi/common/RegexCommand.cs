using System.Text.RegularExpressions;

namespace dradaria.agent.framework.wmi.common
{
    public static class RegexCommand
    {
        /// <summary>
        /// Whether the pattern matches somewhere in the text (no text matches nothing).
        /// </summary>
        public static bool Search(string data, string pattern, bool ignoreCase)
        {
            if (data == null || pattern == null)
            {
                return false;
            }
            return Regex.IsMatch(data, pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }
    }
}
