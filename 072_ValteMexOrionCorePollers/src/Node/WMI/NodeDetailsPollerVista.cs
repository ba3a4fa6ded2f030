/*
 * Supplies field handlers for a WMI node-details poller. Each override returns a dictionary that
 * maps a WMI property name to an action copying that property from the reader into a
 * WinNodeDetailsResult. The handlers depend on each other: BuildType formats from the Version the
 * Version handler parsed, and the computer-system Description embeds OSVersion. Full values
 * therefore need the operating-system handlers to run first. DoInventory only checks the Windows
 * version from the settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
    /// <summary>
    /// Class describes Vista details poller
    /// </summary>
    public class NodeDetailsPollerVista : NodeDetailsPollerBase
    {
        /// <summary>
        /// The poller type
        /// </summary>
        public static readonly string PollerType = "N.Details.WMI.Vista";

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeDetailsPollerVista"/> class.
        /// </summary>
        public NodeDetailsPollerVista() : base(PollerType)
        {
        }

        /// <summary>
        /// Defines fields managed by this poller's dictionary.
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, Action<WinNodeDetailsResult, IDataReader>> DictActAddOperatingSystem()
        {
            // new Version throws on a malformed string. BuildType needs Version already set. For
            // example, Version "6.1.7601" with BuildType "Free" gives OSVersion "6.1 (Build 7601
            // Free)".
            return
                new Dictionary<string, Action<WinNodeDetailsResult, IDataReader>>
                {
                    {"Manufacturer", (result, reader) => result.Vendor = WmiReaderHelper.ReadValue<string>(reader, "Manufacturer")},
                    {"Caption", (result, reader) => result.MachineType = WmiReaderHelper.ReadValue<string>(reader, "Caption")},
                    {"Version", (result, reader) => result.Version = new Version(WmiReaderHelper.ReadValue<string>(reader, "Version"))},
                    {
                        "BuildType",
                        (result, reader) => result.OSVersion = string.Format("{0}.{1} (Build {2} {3})",
                                                                             result.Version.Major, result.Version.Minor,
                                                                             result.Version.Build,
                                                                             WmiReaderHelper.ReadValue<string>(reader, "BuildType"))
                    }
                };
        }

        /// <summary>
        /// Defines fields managed by NtDomain WMI class for winNT based devices.
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, Action<WinNodeDetailsResult, IDataReader>> DictActAddNtDomain()
        {
            // Only ClientSiteName is mapped here, and it becomes the node Location.
            return new Dictionary<string, Action<WinNodeDetailsResult, IDataReader>>
                       {
                           {
                               "ClientSiteName",
                               (result, reader) => result.Location = WmiReaderHelper.ReadValue<string>(reader, "ClientSiteName")
                               }
                       };
        }

        /// <summary>
        /// Defines fields managed by Computer Systems WMI class for winNT based devices.
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, Action<WinNodeDetailsResult, IDataReader>> DictActAddComputerSystem()
        {
            // Description uses +=, so it extends any existing text rather than replacing it. For
            // example, "A" plus WMI "B" gives "A B - Software: Windows Version " followed by
            // OSVersion. A null starting value concatenates as empty, which leaves a leading
            // space.
            return
                new Dictionary<string, Action<WinNodeDetailsResult, IDataReader>>
                {
                    {
                        "Description",
                        (result, reader) => result.Description += " " +
                                                                  WmiReaderHelper.ReadValue<string>(reader, "Description") + " - Software: Windows Version " + result.OSVersion
                    },
                    {"DNSHostname", (result, reader) => result.SysName = WmiReaderHelper.ReadValue<string>(reader, "DNSHostname")},
                    {"Domain", (result, reader) => result.Domain = WmiReaderHelper.ReadValue<string>(reader, "Domain")}
                };
        }

        /// <summary>
        /// Perform node inventory attempt.
        /// </summary>
        protected override InventoryResultBase DoInventory(Orion.Pollers.Framework.InventorySettingsBase inventorySettings)
        {
            // No WMI query is made for inventory; support is decided from the WindowsVersion in
            // the validated settings alone.
            WmiInventorySettings settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

            // validate Windows NT family
            bool isNT = OSVersionHelper.IsWindowsVistaOrAbove(settings.WindowsVersion);

            // Outcome is Success even when the version does not qualify, so callers must read
            // IsSupported rather than Outcome to learn the answer.
            return new InventoryPollerResult() {IsSupported = isNT, Outcome = ResultState.Success};
        }
    }
}
