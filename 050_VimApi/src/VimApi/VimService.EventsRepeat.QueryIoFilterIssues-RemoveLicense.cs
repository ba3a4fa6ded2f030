namespace VimApi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public event QueryIoFilterIssuesCompletedEventHandler QueryIoFilterIssuesCompleted {
            add { hc += value; }
            remove { hc -= value; }
        }
        public event QueryIoFilterInfoCompletedEventHandler QueryIoFilterInfoCompleted {
            add { hd += value; }
            remove { hd -= value; }
        }
        public event ResolveInstallationErrorsOnHost_TaskCompletedEventHandler ResolveInstallationErrorsOnHost_TaskCompleted {
            add { he += value; }
            remove { he -= value; }
        }
        public event ResolveInstallationErrorsOnCluster_TaskCompletedEventHandler ResolveInstallationErrorsOnCluster_TaskCompleted {
            add { hf += value; }
            remove { hf -= value; }
        }
        public event QueryDisksUsingFilterCompletedEventHandler QueryDisksUsingFilterCompleted {
            add { hg += value; }
            remove { hg -= value; }
        }
        public event QueryIpPoolsCompletedEventHandler QueryIpPoolsCompleted {
            add { hh += value; }
            remove { hh -= value; }
        }
        public event CreateIpPoolCompletedEventHandler CreateIpPoolCompleted {
            add { hi += value; }
            remove { hi -= value; }
        }
        public event UpdateIpPoolCompletedEventHandler UpdateIpPoolCompleted {
            add { hj += value; }
            remove { hj -= value; }
        }
        public event DestroyIpPoolCompletedEventHandler DestroyIpPoolCompleted {
            add { hk += value; }
            remove { hk -= value; }
        }
        public event AllocateIpv4AddressCompletedEventHandler AllocateIpv4AddressCompleted {
            add { hl += value; }
            remove { hl -= value; }
        }
        public event AllocateIpv6AddressCompletedEventHandler AllocateIpv6AddressCompleted {
            add { hm += value; }
            remove { hm -= value; }
        }
        public event ReleaseIpAllocationCompletedEventHandler ReleaseIpAllocationCompleted {
            add { hn += value; }
            remove { hn -= value; }
        }
        public event QueryIPAllocationsCompletedEventHandler QueryIPAllocationsCompleted {
            add { ho += value; }
            remove { ho -= value; }
        }
        public event UpdateAssignedLicenseCompletedEventHandler UpdateAssignedLicenseCompleted {
            add { hp += value; }
            remove { hp -= value; }
        }
        public event RemoveAssignedLicenseCompletedEventHandler RemoveAssignedLicenseCompleted {
            add { hq += value; }
            remove { hq -= value; }
        }
        public event QueryAssignedLicensesCompletedEventHandler QueryAssignedLicensesCompleted {
            add { hr += value; }
            remove { hr -= value; }
        }
        public event QuerySupportedFeaturesCompletedEventHandler QuerySupportedFeaturesCompleted {
            add { hs += value; }
            remove { hs -= value; }
        }
        public event QueryLicenseSourceAvailabilityCompletedEventHandler QueryLicenseSourceAvailabilityCompleted {
            add { ht += value; }
            remove { ht -= value; }
        }
        public event QueryLicenseUsageCompletedEventHandler QueryLicenseUsageCompleted {
            add { hu += value; }
            remove { hu -= value; }
        }
        public event SetLicenseEditionCompletedEventHandler SetLicenseEditionCompleted {
            add { hv += value; }
            remove { hv -= value; }
        }
        public event CheckLicenseFeatureCompletedEventHandler CheckLicenseFeatureCompleted {
            add { hw += value; }
            remove { hw -= value; }
        }
        public event EnableFeatureCompletedEventHandler EnableFeatureCompleted {
            add { hx += value; }
            remove { hx -= value; }
        }
        public event DisableFeatureCompletedEventHandler DisableFeatureCompleted {
            add { hy += value; }
            remove { hy -= value; }
        }
        public event ConfigureLicenseSourceCompletedEventHandler ConfigureLicenseSourceCompleted {
            add { ia += value; }
            remove { ia -= value; }
        }
        public event UpdateLicenseCompletedEventHandler UpdateLicenseCompleted {
            add { ib += value; }
            remove { ib -= value; }
        }
        public event AddLicenseCompletedEventHandler AddLicenseCompleted {
            add { ic += value; }
            remove { ic -= value; }
        }
        public event RemoveLicenseCompletedEventHandler RemoveLicenseCompleted {
            add { ie += value; }
            remove { ie -= value; }
        }
    }
}
