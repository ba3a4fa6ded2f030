/*
 * Defines the members a VMware node record exposes: identifiers, product name and version,
 * optional service URI and credential links, and status fields.
 */
using System;

namespace ValteMex.VIM.Common.Models
{
    public interface IVMwareNode
    {
        int ID { get; set; }
        Nullable<int> NodeID { get; set; }
        String EvteToProductName { get; set; }
        String EvteToProductVersion { get; set; }
        Nullable<Int64> ServiceURIID { get; set; }
        Nullable<Int64> CredentialID { get; set; }
        HostStatus HostStatus { get; set; }
        /// <summary>
        /// This is the only get-only member, so callers using this interface cannot set it.
        /// </summary>
        HostPollingMethod PollingMethod { get; }
        VimManagedStatus ManagedStatus { get; set; }
        String ManagedStatusMessage { get; set; }
        String TriggeredAlarmDescription { get; set; }
    }
}
