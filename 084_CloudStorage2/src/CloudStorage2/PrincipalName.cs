/*
 * Holds a name type number and the name's component strings, empty by default.
 */
namespace CloudStorage2 {
    internal sealed class PrincipalName {
        public int NameType = 0;
        public string[] Parts = new string[0];
    }
}
