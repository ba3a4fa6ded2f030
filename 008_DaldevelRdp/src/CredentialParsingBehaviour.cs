namespace Daldevel.Rdp
{
    public enum CredentialParsingBehaviour
    {
        None,
        Mstsc
    }
}
