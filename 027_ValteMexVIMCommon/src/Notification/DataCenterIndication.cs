/*
 * Builds an indication about one data center, to be published through VimIndicationBase. The three
 * constructors fill different amounts of state: only the ID, the ID and the current values, or
 * both current and old values so that only what changed is reported. GetSourceInstanceProperties
 * turns that state into the bag sent with the indication. GetDataCenterProperties flattens a
 * DataCenter into the named values that the other methods read back.
 */
using System;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.Common.Notification
{
    public sealed class DataCenterIndication : VimIndicationBase
    {
        private readonly int _dataCenterId;

        /// <summary>
        /// Leaves CurrentProperties null, so the source instance holds just the type and ID, and
        /// the change set is empty; ReportIndication() with its default onlyIfChanged = true
        /// therefore publishes nothing, and ReportIndication(false) is needed.
        /// </summary>
        public DataCenterIndication(IndicationType indicationType, int dataCenterId)
            : base(indicationType)
        {
            _dataCenterId = dataCenterId;
        }

        /// <summary>
        /// OldProperties stays null, so the base class treats every current value as changed.
        /// </summary>
        public DataCenterIndication(IndicationType indicationType, DataCenter dataCenter)
            : base(indicationType)
        {
            if (dataCenter == null)
            {
                throw new ArgumentNullException("dataCenter");
            }
            _dataCenterId = dataCenter.ID;
            CurrentProperties = GetDataCenterProperties(dataCenter);
        }

        /// <summary>
        /// Both objects pass through the same flattening, so their keys line up for the per-key
        /// comparison in the base class.
        /// </summary>
        public DataCenterIndication(IndicationType indicationType, DataCenter dataCenter, DataCenter oldDataCenter)
            : base(indicationType)
        {
            if (dataCenter == null)
            {
                throw new ArgumentNullException("dataCenter");
            }
            if (oldDataCenter == null)
            {
                throw new ArgumentNullException("oldDataCenter");
            }

            _dataCenterId = dataCenter.ID;
            CurrentProperties = GetDataCenterProperties(dataCenter);
            OldProperties = GetDataCenterProperties(oldDataCenter);
        }

        public override PropertyBag GetSourceInstanceProperties()
        {
            var sourceInstance = new PropertyBag();
            {
                sourceInstance.Add("InstanceType", "Orion.VIM.DataCenters");
                sourceInstance.Add("DataCenterID", _dataCenterId);

                // Null when the ID-only constructor was used. The keys read here come from
                // GetDataCenterProperties, so renaming one there breaks these lookups.
                if (CurrentProperties != null)
                {
                    sourceInstance.Add("ObjectManagedObjectID", CurrentProperties["ManagedObjectID"]);
                    sourceInstance.Add("ObjectName", CurrentProperties["Name"]);
                    sourceInstance.Add("ObjectStatus", CurrentProperties["Status"]);
                }

                // None of the changed-value keys (ManagedObjectID, Name, Status, ...) collide with
                // the keys added above, which are either "Object"-prefixed or different.
                AddChangedProperties(sourceInstance);
            }
            return sourceInstance;
        }

        private PropertyBag GetDataCenterProperties(DataCenter dataCenter)
        {
            var dataCenterAsProperties = new PropertyBag();
            dataCenterAsProperties.Add("ManagedObjectID", dataCenter.ManagedObjectID);
            dataCenterAsProperties.Add("VCenterID", dataCenter.VCenterID);
            dataCenterAsProperties.Add("Name", dataCenter.Name);
            dataCenterAsProperties.Add("ConfigStatus", dataCenter.ConfigStatus);
            dataCenterAsProperties.Add("OverallStatus", dataCenter.OverallStatus);
            dataCenterAsProperties.Add("ManagedStatus", (int)dataCenter.ManagedStatus);
            // Same enum value as ManagedStatus under a second key; "Status" is the key read for
            // ObjectStatus.
            dataCenterAsProperties.Add("Status", (int)dataCenter.ManagedStatus);
            return dataCenterAsProperties;
        }
    }
}
