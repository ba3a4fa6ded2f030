namespace CloudStorage2
{
    /// <summary>Text tests of the components' request checks.</summary>
    internal static class OrdinalText
    {
        /// <summary>Whether the text holds the part anywhere (ordinal).</summary>
        public static bool Contains(string text, string part)
        {
            return text != null && part != null && text.IndexOf(part, System.StringComparison.Ordinal) >= 0;
        }
    }
}
