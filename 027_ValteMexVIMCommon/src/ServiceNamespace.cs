namespace ValteMex.VIM.Common
{
    /// <summary>XML namespaces of the service contracts.</summary>
    public static class ServiceNamespace
    {
        public const string Virtualization = Strings.VirtualizationServiceNamespace;
    }
}
