using System;
using System.Data;
using System.Management;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    /// <summary>
    /// WMI poller for the status of volumes of type "mountpoint".
    /// </summary>
    internal class MountPointStatusPoller : MountPointPollerBase
    {
        #region Constructors

        /// <summary>
        /// Create a mount point poller with the given volume poller settings.
        /// </summary>
		public MountPointStatusPoller(VolumeGroupingStateData stateData) : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        /// <summary>
        /// Create a mount point poller with default volume poller settings.
        /// </summary> 
        public MountPointStatusPoller() : base(PollerType, PollerResultType)
        {
        }

		#endregion

		#region WmiPollerBase overrides

		/// <summary>
		/// CreateResultInstance
		/// </summary>
		/// <returns></returns>
		protected override PollerResultBase CreateResultInstance()
        {
			return new VolumeWmiStatusResult();
        }

        /// <summary>
        /// Getting result about the volume.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="volPollerSetting"></param>
        /// <param name="result"></param>
        /// <returns>euqals to true when result is created, otherwise false</returns>
        private bool GetThisVolumeResult(IDataReader reader, WmiVolumePollerSetting volPollerSetting,
                                         out VolumeWmiStatusResult result)
        {
            // Always assigned because of the out parameter; callers must ignore it when the method
            // returns false.
            result = new VolumeWmiStatusResult();

            // may be a multi-volume mount point. e.g. unc path
            WmiVolumeIdentifier descriptor = GetVolumeDescriptor(reader);

            // check if volume is of interest when using unc paths as mount points
            if (NativeVolumePollerBase.IsVolumeOfInterest(volPollerSetting, descriptor))
            {
                var _default = NativeVolumePollerBase.CreateDefaultVolumeDescriptor(volPollerSetting);
                // The descriptor comes from the settings, not the row read, so the reported
                // identity matches what was configured.
                result.VolumeDescriptor = _default.Encode();
                // The returned value is discarded; only the read itself takes place here.
                WmiReaderHelper.ReadNullableValue<UInt64>(reader, "Capacity");
                
                // Status only signals that the volume was found; capacity and usage are not
                // reported.
                result.Status = true;

                result.Outcome = ResultState.Success;
                return true;
            }
            return false;
        }

        #endregion

        #region MountPointPollerBase overrides

        /// <summary>
        /// ReadPollResults
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="volPollerSetting"></param>
        /// <returns></returns>
        protected override PollerResultBase ReadPollResults(IDataReader reader,
            WmiVolumePollerSetting volPollerSetting)
        {
            VolumeWmiStatusResult result;
            // The reader is disposed here, so callers must not use it after this call.
            using (reader)
            {
                while (reader.Read())
                {
     
                 // Stops at the first matching row; later rows, even matching ones, are ignored.
                 if (GetThisVolumeResult(reader, volPollerSetting, out result))
                        return result ;                   
                }
            }
            // No row matched, or the reader was empty. The volume is reported as down with the
            // default outcome rather than as an exception.
            result = new VolumeWmiStatusResult
                         {
                             VolumeDescriptor = NativeVolumePollerBase.CreateDefaultVolumeDescriptor(volPollerSetting).Encode(),
                             Status = false,
                             Outcome = default(ResultState)
                         };
            return result;
        }

        /// <summary>
        /// BuildQuery
        /// </summary>
        /// <param name="pollerSettings"></param>
        /// <returns></returns>
        protected override SelectQuery BuildQuery(WmiVolumePollerSetting pollerSettings)
        {
            // Capacity is queried although the status result keeps no capacity value; removing it
            // changes the columns the reader sees.
            SelectQuery query = WmiQueryBuilder.GetSelectQuery("Win32_Volume",
                                                                          new[]
                                                                              {
                                                                                  "Caption",
                                                                                  "Label",
                                                                                  "SerialNumber",
                                                                                  "Capacity"
                                                                              });
            return query;
        }

        #endregion

        #region Class Members

        /// <summary>
        /// Poller type constant for this poller.
        /// </summary>
        public static readonly String PollerType = "V.Status.WMI.MountPoint";

        /// <summary>
        /// Result type constant for this poller
        /// </summary>
        public static readonly String PollerResultType = typeof(VolumeWmiStatusResult).Name;
        #endregion
    }
}
