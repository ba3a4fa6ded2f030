/*
 * Two parsing modes, with Disable and Enable as aliases that share the values of None and Mstsc.
 */
namespace Daldevel.Rdp
{
    public enum CredentialParsingBehaviour
    {
        None,
        Mstsc,
        Disable = None,
        Enable = Mstsc
    }
}
