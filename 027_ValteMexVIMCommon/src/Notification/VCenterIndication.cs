/*
 * Builds notification indications about a vCenter. Depending on the constructor, it records only
 * the vCenter ID, a snapshot of the current vCenter fields, or snapshots of both the new and old
 * states. GetSourceInstanceProperties turns these into the property bag that describes the source
 * instance, adding node and status only when a current snapshot exists.
 */
using System;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.Common.Notification
{
    public class VCenterIndication : VimIndicationBase
    {
        private readonly int _vCenterId;

        /// <summary>
        /// No snapshot is taken here, so only the instance type and ID reach the source properties
        /// unless CurrentProperties is set elsewhere.
        /// </summary>
        public VCenterIndication(IndicationType indicationType, int vCenterId) : base(indicationType)
        {
            _vCenterId = vCenterId;
        }

        public VCenterIndication(IndicationType indicationType, VCenter vCenter)
            : base(indicationType)
        {
            if (vCenter == null)
                throw new ArgumentNullException("vCenter");

            _vCenterId = vCenter.ID;
            CurrentProperties = GetVCenterProperties(vCenter);
        }

        /// <summary>
        /// Both states are snapshotted with the same keys, so CurrentProperties and OldProperties
        /// line up field by field.
        /// </summary>
        public VCenterIndication(IndicationType indicationType, VCenter vCenter, VCenter oldVCenter)
            : base(indicationType)
        {
            if (vCenter == null)
                throw new ArgumentNullException("vCenter");

            if (oldVCenter == null)
                throw new ArgumentNullException("oldVCenter");

            _vCenterId = vCenter.ID;
            CurrentProperties = GetVCenterProperties(vCenter);
            OldProperties = GetVCenterProperties(oldVCenter);
        }

        public override PropertyBag GetSourceInstanceProperties()
        {
            var sourceInstanceProperties = new PropertyBag();
            sourceInstanceProperties.Add("InstanceType", "Orion.VIM.VCenters");
            sourceInstanceProperties.Add("VCenterID", _vCenterId);

            // The NodeID and Status keys come from GetVCenterProperties. Without a current
            // snapshot, these two entries are left out.
            if (CurrentProperties != null)
            {
                sourceInstanceProperties.Add("ObjectNodeID", CurrentProperties["NodeID"]);
                sourceInstanceProperties.Add("ObjectStatus", CurrentProperties["Status"]);
            }

            // This runs after the fixed entries are already in the bag.
            AddChangedProperties(sourceInstanceProperties);

            return sourceInstanceProperties;
        }

        /// <summary>
        /// Copies the values at construction time, so later edits to the vCenter object do not
        /// change the indication.
        /// </summary>
        private PropertyBag GetVCenterProperties(VCenter vCenter)
        {
            var pb = new PropertyBag();
            pb.Add("NodeID", vCenter.NodeID);
            pb.Add("Name", vCenter.Name);
            pb.Add("EvteToProductName", vCenter.EvteToProductName);
            pb.Add("EvteToProductVersion", vCenter.EvteToProductVersion);
            pb.Add("ServiceURIID", vCenter.ServiceURIID);
            pb.Add("CredentialID", vCenter.CredentialID);
            // Enum fields are stored as int, so HostStatus and Status hold numbers. The status
            // message is stored under "StatusMessage", not under the property's own name.
            pb.Add("HostStatus", (int)vCenter.HostStatus);
            pb.Add("Model", vCenter.Model);
            pb.Add("Vendor", vCenter.Vendor);
            pb.Add("BuildNumber", vCenter.BuildNumber);
            pb.Add("BiosSerial", vCenter.BiosSerial);
            pb.Add("IPAddress", vCenter.IPAddress);
            pb.Add("ConnectionState", vCenter.ConnectionState);
            pb.Add("StatusMessage", vCenter.ManagedStatusMessage);
            pb.Add("Status", (int)vCenter.ManagedStatus);

            return pb;
        }

    }
}
