/*
 * Declares completion events on the VimService SOAP client for host network configuration, virtual
 * switches, port groups, virtual NICs, service console NICs and NVDIMM namespace operations. Each
 * is a field-like event with its own delegate type, so it holds no handlers (null) until one is
 * added with += and becomes null again once every handler is removed.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The argument shape a subscriber receives is fixed by
        /// UpdateNetworkConfigCompletedEventHandler, not by this declaration.
        /// </summary>
        public event UpdateNetworkConfigCompletedEventHandler UpdateNetworkConfigCompleted;

        public event UpdateDnsConfigCompletedEventHandler UpdateDnsConfigCompleted;

        public event UpdateIpRouteConfigCompletedEventHandler UpdateIpRouteConfigCompleted;

        public event UpdateConsoleIpRouteConfigCompletedEventHandler UpdateConsoleIpRouteConfigCompleted;

        public event UpdateIpRouteTableConfigCompletedEventHandler UpdateIpRouteTableConfigCompleted;

        public event AddVirtualSwitchCompletedEventHandler AddVirtualSwitchCompleted;

        public event RemoveVirtualSwitchCompletedEventHandler RemoveVirtualSwitchCompleted;

        public event UpdateVirtualSwitchCompletedEventHandler UpdateVirtualSwitchCompleted;

        public event AddPortGroupCompletedEventHandler AddPortGroupCompleted;

        public event RemovePortGroupCompletedEventHandler RemovePortGroupCompleted;

        public event UpdatePortGroupCompletedEventHandler UpdatePortGroupCompleted;

        public event UpdatePhysicalNicLinkSpeedCompletedEventHandler UpdatePhysicalNicLinkSpeedCompleted;

        public event QueryNetworkHintCompletedEventHandler QueryNetworkHintCompleted;

        public event AddVirtualNicCompletedEventHandler AddVirtualNicCompleted;

        public event RemoveVirtualNicCompletedEventHandler RemoveVirtualNicCompleted;

        public event UpdateVirtualNicCompletedEventHandler UpdateVirtualNicCompleted;

        public event AddServiceConsoleVirtualNicCompletedEventHandler AddServiceConsoleVirtualNicCompleted;

        public event RemoveServiceConsoleVirtualNicCompletedEventHandler RemoveServiceConsoleVirtualNicCompleted;

        public event UpdateServiceConsoleVirtualNicCompletedEventHandler UpdateServiceConsoleVirtualNicCompleted;

        public event RestartServiceConsoleVirtualNicCompletedEventHandler RestartServiceConsoleVirtualNicCompleted;

        public event RefreshNetworkSystemCompletedEventHandler RefreshNetworkSystemCompleted;

        /// <summary>
        /// Each NVDIMM event has a distinct delegate type, so a handler on
        /// CreateNvdimmNamespace_TaskCompleted is not called for
        /// CreateNvdimmPMemNamespace_TaskCompleted.
        /// </summary>
        public event CreateNvdimmNamespace_TaskCompletedEventHandler CreateNvdimmNamespace_TaskCompleted;

        public event CreateNvdimmPMemNamespace_TaskCompletedEventHandler CreateNvdimmPMemNamespace_TaskCompleted;

        public event DeleteNvdimmNamespace_TaskCompletedEventHandler DeleteNvdimmNamespace_TaskCompleted;

        /// <summary>
        /// Every event here keeps its own invocation list, so subscribing to this one leaves all
        /// the others untouched.
        /// </summary>
        public event DeleteNvdimmBlockNamespaces_TaskCompletedEventHandler DeleteNvdimmBlockNamespaces_TaskCompleted;
    }
}
