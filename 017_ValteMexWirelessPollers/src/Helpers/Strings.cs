/*
 * Holds one shared constant: the XML namespace for wireless service schemas.
 */
namespace ValteMex.Wireless.Pollers.Helpers
{
    public static class Strings
    {
        public const string ServiceNamespace = "http://schemas.valtemex.com/2008/Wireless";
    }
}
