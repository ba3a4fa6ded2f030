/*
 * Builds and parses interface identifiers of the form "index:subType". For example, index 5 with
 * sub type 1 gives "5:1", which GetInterfaceIndex reads back as 5 and GetInterfaceSubType as 1.
 */
namespace ValteMex.NPM.Pollers.Helpers
{
    public static class RemapHelper
    {
        public static string InterfaceIdentifier(int interfaceIndex, int interfaceSubType)
        {
            return string.Format("{0}:{1}", interfaceIndex, interfaceSubType);
        }

        public static int GetInterfaceIndex(string interfaceIdentifier)
        {
            return int.Parse(interfaceIdentifier.Split(':')[0]);
        }

        public static int? GetInterfaceSubType(string interfaceIdentifier)
        {
            string[] parts = interfaceIdentifier.Split(':');

            // An identifier with no colon, such as "5", has no sub type part, so null is returned
            // instead of indexing past the array.
            if (parts.Length < 2)
                return null;

            return int.Parse(parts[1]);
        }
    }
}
