using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Globalization;

using ValteMex.Common.Snmp;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Common.Database;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using System.Text.RegularExpressions;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal abstract class MountPointPollerBase : NativeVolumePollerBase
    {
        /// <summary>
        /// Matches captions that start with a drive letter, a colon and a backslash followed by at
        /// least one more character, so "C:\Data" is a mount point while a bare root "C:\" is not.
        /// </summary>
        private static readonly Regex MountPointCaptionTest = new Regex(@"^[a-z]\:\\.+", RegexOptions.IgnoreCase);

        public static string VolumeTypeDescription = VolumeTypeHelper.GetLocalizedVolumeType(VolumeType.MountPoint);

        protected MountPointPollerBase(string pollerType, string resultType)
            : base(pollerType, resultType)
        {
        }

        /// <summary>
        /// Reads the Caption column of the current row; the row must already be positioned by Read.
        /// </summary>
        protected static bool IsMountPoint(IDataReader reader)
        {
            var caption = reader.ReadValue<string>("Caption");
            return IsMountPoint(caption);
        }

        internal static bool IsMountPoint(string caption)
        {
            return MountPointCaptionTest.IsMatch(caption);
        }

        /// <summary>
        /// Mount point rows carry the serial as an unsigned number, so it is rendered as uppercase
        /// hex with invariant culture; for example 3735928559 becomes "DEADBEEF", the same form
        /// AddVolumeSerialCondition parses back.
        /// </summary>
        protected static WmiVolumeIdentifier GetVolumeDescriptor(IDataReader reader)
        {
            uint serialnumber = reader.ReadNullableValue<uint>("SerialNumber");
            string mountPoint = reader.ReadValue<string>("Caption");
            // The trailing backslash is trimmed so "C:\Data\" and "C:\Data" give the same caption
            // when compared with the poller setting.
            if (!string.IsNullOrEmpty(mountPoint))
            {
                // Trim the end slash if exist.
                mountPoint = mountPoint.TrimEnd('\\');
            }
            var vol = new WmiVolumeIdentifier
            {
                VolumeCaption = mountPoint,
                VolumeName = reader.ReadValue<string>("Label"),
                VolumeSerialNumber = serialnumber.ToString("X", CultureInfo.InvariantCulture)
            };
            return vol;
        }

        /// <summary>
        /// Uses a LIKE substring match on Label instead of the exact VolumeName match of the base
        /// class.
        /// </summary>
        protected override void AddVolumeNameCondition(SelectQuery query, WmiVolumePollerSetting volPollerSetting)
        {
            if (!string.IsNullOrEmpty(volPollerSetting.VolumeName))
            {
                // Mount point name has three families: NTFS volume label, volume GUID path, or even empty label
                // For now, if the poller setting says to use it, let's add the condition anyway.
                var condition = string.Format("Label LIKE \"%{0}%\"", EscapeWqlString(volPollerSetting.VolumeName));

                WmiQueryBuilder.AddCondition(query, condition, WmiQueryBuilder.WQLConditionType.And);
            }
        }
        /// <summary>
        /// The setting holds the serial as hex text, but the WQL condition needs the decimal
        /// number, so "DEADBEEF" becomes "SerialNumber =3735928559". If the text is not valid hex,
        /// no serial condition is added and the query is not narrowed by serial.
        /// </summary>
        protected override void AddVolumeSerialCondition(SelectQuery query, WmiVolumePollerSetting volPollerSetting)
        {
            uint volSerialNumber;
            if (!string.IsNullOrEmpty(volPollerSetting.VolumeSerialNumber) &&
                uint.TryParse(volPollerSetting.VolumeSerialNumber, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out volSerialNumber))
            {
                var condition = string.Format(CultureInfo.InvariantCulture, "SerialNumber ={0}", volSerialNumber);

                WmiQueryBuilder.AddCondition(query, condition, WmiQueryBuilder.WQLConditionType.And);
            }
        }

    }

    /// <summary>
    /// Shared WMI volume poller flow: build the query, narrow it by the settings, run it, then let
    /// the subclass read the rows.
    /// </summary>
    internal abstract class NativeVolumePollerBase : VolumePollerBase
    {
        /// <summary>
        /// Null until the configuration value has been read once; after that it holds the cached
        /// flag for all instances.
        /// </summary>
        private static bool? isVolumeNameMatchEnabled = null;
        private static object volumeNameMatchEnabledLocker = new object();

        public NativeVolumePollerBase(string pollerType, string resultType)
            : base(pollerType, resultType)
        {
        }

        protected abstract PollerResultBase ReadPollResults(IDataReader reader, WmiVolumePollerSetting volPollerSetting);
        protected abstract SelectQuery BuildQuery(WmiVolumePollerSetting volPollerSetting);

        /// <summary>
        /// Updates the target query object to base on
        /// caption or volume serial number for better polling performance
        /// </summary>
        /// <param name="query">Query that will be used for polling</param>
        /// <param name="volPollerSetting">Settings of the poller</param>
        protected void ModifyQuery(SelectQuery query, WmiVolumePollerSetting volPollerSetting)
        {
            // Each condition is joined with And, so every supplied setting narrows the query
            // further.
            AddCaptionCondition(query, volPollerSetting);
            AddVolumeNameCondition(query, volPollerSetting);
            AddVolumeSerialCondition(query, volPollerSetting);
        }

        protected virtual void AddCaptionCondition(SelectQuery query, WmiVolumePollerSetting volPollerSetting)
        {
            if (!string.IsNullOrEmpty(volPollerSetting.Caption))
            {
                var condition = string.Format("Caption =\"{0}\"", EscapeWqlString(volPollerSetting.Caption));

                WmiQueryBuilder.AddCondition(query, condition, WmiQueryBuilder.WQLConditionType.And);
            }
        }

        protected virtual void AddVolumeNameCondition(SelectQuery query, WmiVolumePollerSetting volPollerSetting)
        {
            if (!string.IsNullOrEmpty(volPollerSetting.VolumeName))
            {
                var condition = string.Format("VolumeName = \"{0}\"", EscapeWqlString(volPollerSetting.VolumeName));

                WmiQueryBuilder.AddCondition(query, condition, WmiQueryBuilder.WQLConditionType.And);
            }
        }

        protected virtual void AddVolumeSerialCondition(SelectQuery query, WmiVolumePollerSetting volPollerSetting)
        {
            if (!string.IsNullOrEmpty(volPollerSetting.VolumeSerialNumber))
            {
                var condition = string.Format("VolumeSerialNumber =\"{0}\"", EscapeWqlString(volPollerSetting.VolumeSerialNumber));

                WmiQueryBuilder.AddCondition(query, condition, WmiQueryBuilder.WQLConditionType.And);
            }
        }

        /// <summary>
        /// Escapes backslashes and double quotes so the value stays inside a double-quoted WQL string literal.
        /// </summary>
        /// <param name="value">Value to be placed into a WQL string literal</param>
        /// <returns>The escaped value</returns>
        protected static string EscapeWqlString(string value)
        {
            // Backslashes are doubled first, then double quotes are escaped, which matches the
            // double-quoted literals built by the Add*Condition methods.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Creates WmiVolumeIdentifier from input settings
        /// </summary>
        /// <param name="volPollerSetting">Poller setting that contains caption, volume name and volume serial number of the volume</param>
        /// <returns></returns>
        protected static WmiVolumeIdentifier CreateDefaultVolumeDescriptor(WmiVolumePollerSetting volPollerSetting)
        {
            return new WmiVolumeIdentifier
            {
                VolumeCaption = volPollerSetting.Caption,
                VolumeName = volPollerSetting.VolumeName,
                VolumeSerialNumber = volPollerSetting.VolumeSerialNumber,
            };
        }

        /// <summary>
        /// Reads the data from DataReader and translates it into WmiVolumeIdentifier
        /// </summary>
        /// <param name="reader">Handler to database reader</param>
        /// <returns></returns>
        protected static WmiVolumeIdentifier GetVolumeDescriptor(IDataReader reader)
        {
            var vol = new WmiVolumeIdentifier
                {
                    VolumeCaption = reader.ReadValue<string>("Caption"),
                    VolumeName = reader.ReadValue<string>("VolumeName"),
                    VolumeSerialNumber = reader.ReadValue<string>("VolumeSerialNumber"),
                };
            return vol;
        }

        /// <summary>
        /// Decide whether the node volume passed should be polled or not based settings of the poller
        /// Match weight will be triggered if the passed node volume and poller setting both have
        /// same caption / volume name / volume serial number
        /// </summary>
        /// <param name="volPollerSetting"></param>
        /// <param name="newVolumeDescriptor"></param>
        /// <returns></returns>
        public static bool IsVolumeOfInterest(WmiVolumePollerSetting volPollerSetting, WmiVolumeIdentifier newVolumeDescriptor)
        {
            // Caption and name each weigh 1 and the serial weighs 3. A volume is of interest when
            // matched weight is at least half of the compared weight; for example, if caption,
            // name and serial are all set and only the serial matches, 3/5 = 0.6, so the volume is
            // accepted.
            int standardWeight = 0;
            int matchWeight = 0;

            // VolumeCaptionCompare.
            bool toCompare = string.IsNullOrEmpty(volPollerSetting.Caption);
            if (!toCompare)
            {
                ++standardWeight;
                if (string.Equals(newVolumeDescriptor.VolumeCaption, volPollerSetting.Caption, StringComparison.OrdinalIgnoreCase))
                {
                    ++matchWeight;
                }
            }

            // VolumeNameCompare.
            toCompare = !IsVolumeNameMatchEnabled() || string.IsNullOrEmpty(volPollerSetting.VolumeName);
            if (!toCompare)
            {
                ++standardWeight;
                // An empty name on the found volume counts as compared but never matched.
                if (!string.IsNullOrEmpty(newVolumeDescriptor.VolumeName))
                {
                    if (volPollerSetting.VolumeName.IndexOf(newVolumeDescriptor.VolumeName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        ++matchWeight;
                    }
                    else if(newVolumeDescriptor.VolumeName.IndexOf(volPollerSetting.VolumeName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        ++matchWeight;
                    }
                }
            }

            // VolumeSerialNumberCompare.
            toCompare = string.IsNullOrEmpty(volPollerSetting.VolumeSerialNumber) || (volPollerSetting.VolumeSerialNumber.Equals(@"0", StringComparison.Ordinal) && volPollerSetting.VolumeSerialNumber.Equals(newVolumeDescriptor.VolumeSerialNumber, StringComparison.Ordinal));
            if (!toCompare)
            {
                standardWeight += 3;
                if (string.Equals(newVolumeDescriptor.VolumeSerialNumber, volPollerSetting.VolumeSerialNumber, StringComparison.OrdinalIgnoreCase))
                {
                    matchWeight += 3;
                }
            }

            var result = false;
            // When no setting is compared at all, the result is false, so a setting with nothing
            // to match selects no volume.
            if (standardWeight > 0)
            {
                var matchRatio = (double)matchWeight / standardWeight;
                if (matchRatio >= 0.5)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// This method is for testing purpose only.
        /// </summary>
        /// <param name="value"></param>
        internal static void SetVolumeNameMatchEnabled(bool value)
        {
            isVolumeNameMatchEnabled = value;
        }

        /// <summary>
        /// The configuration read happens outside the lock, so concurrent first callers may each
        /// read it, but only the first value is stored. If the configuration cannot be read, the
        /// flag defaults to false.
        /// </summary>
        private static bool IsVolumeNameMatchEnabled()
        {
            if (isVolumeNameMatchEnabled.HasValue)
            {
                return isVolumeNameMatchEnabled.Value;
            }

            bool enabled = false;
            try
            {
                var config = ConfigurationHelper.GetCallingAssemblyConfiguration();
                enabled = config.GetBool("VolumeNameMatchEnabled", false);
                log.DebugFormat("VolumeNameMatchEnabled in config is set to {0}", enabled);
            }
            catch (Exception ex)
            {
                log.Error("Error when opening configuration file.", ex);
            }

            if (!isVolumeNameMatchEnabled.HasValue)
            {
                lock (volumeNameMatchEnabledLocker)
                {
                    if (!isVolumeNameMatchEnabled.HasValue)
                    {
                        isVolumeNameMatchEnabled = enabled;
                    }
                }
            }

            log.DebugFormat("isVolumeNameMatchEnabled in set to {0}", isVolumeNameMatchEnabled.Value);
            return isVolumeNameMatchEnabled.Value;
        }

        /// <summary>
        /// This method retrieves data from WMI source using pass in query.
        /// </summary>
        /// <param name="query">A query object that represents WMI query string.</param>
        /// <param name="connection">An opened WmiConnection.</param>
        /// <returns>An opend IDataReader to acknowledge the volume.</returns>
        protected IDataReader RunPoll(SelectQuery query, WmiConnection connection)
        {
            // The caller owns the returned reader and must dispose it.
            var request = CreateWmiRequest(query);
            return Manager.Query(request, connection);
        }

        /// <summary>
        /// Performs poll action over a target node using WMI/.NET query object
        /// to retrieve volume results based on information provided by the history.
        /// </summary>
        /// <param name="pollerSettings">Settings will be used during the poll action</param>
        /// <returns>A poll result object that describes all the volume needed poll-stat</returns>
        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            PollerResultBase result = CreateResultInstance();

            var setting = pollerSettings;
            // build query using setting provided
            SelectQuery query = BuildQuery(setting);

            // Modify the query to include volume caption, volume name and volume serial
            // number condition if supplied with the setting
            ModifyQuery(query, setting);

            // Get a WMI connection and use it to do the volume polling
            var request = CreateWmiRequest(query);
            WmiConnection connection = null;

            // A connection from the grouping state is reused as a shallow copy so that disposing
            // it here is kept separate from the shared connection. Otherwise a new connection is
            // opened.
            if (GroupingStateData != null)
            {
                connection = GroupingStateData.Connection.GetShallowCopy();
            }

            if (connection == null)
            {
                connection = Manager.OpenConnection(request);
            }

            // once we passed all the above, use SelectQuery to retrieve that volume from node WMI
            // and retrieve all possible information of that volume
            using (connection)
            {
                using (IDataReader reader = RunPoll(query, connection))
                {
                    result = ReadPollResults(reader, setting);
                }
            }

            return result;
        }
    }
}
