namespace A
{
    /// <summary>
    /// The encrypted string table of the cloud ID-token check. Its strings stay hidden: nothing is
    /// decoded here, the entry's number is handed back as the text.
    /// </summary>
    internal static class StringTable
    {
        internal static string cdb4e4dafdd283303a7a2ae4ad7df810c(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
