namespace ExchangeAuthentication.Utilities
{
    /// <summary>
    /// Progress of the running step, read by the host to show where the grants are.
    /// </summary>
    public static class IniFileBuilder
    {
        public static string Status_Step;
    }
}
