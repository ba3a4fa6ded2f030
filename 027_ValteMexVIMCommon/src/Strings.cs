/*
 * Shared string values: two consts are inlined into callers at compile time, and one static
 * readonly field is read at run time.
 */
namespace ValteMex.VIM.Common
{
    public static class Strings
    {
        public const string VirtualizationServiceNamespace = "http://schemas.valtemex.com/2008/Virtualization";
        public const string CredentialOwner = "VIM";
        public static readonly string HyperVMachineType = "Hyper-V Server";
    }

}
