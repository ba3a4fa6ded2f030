using ValteMex.Net.WMI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Memory.WMI
{
	#region Poller

	/// <summary>
	/// Base class for memory pollers that use the WMI interface.
	/// </summary>
	public abstract class MemoryPollerBase : WmiPollerBase, IInventory
	{
		/// <summary>
		/// When set, polls reuse this already opened connection instead of opening their own.
		/// </summary>
		protected WmiConnection GroupingCachedConnection { get; set; }

		protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

		/// <summary>
		/// Initializes new instance of MemoryPollerBase class
		/// </summary>
		/// <param name="pollerType">Unique identifier of the poller</param>
		/// <param name="resultType">Unique type of the result</param>
		public MemoryPollerBase(string pollerType, string resultType) : base(pollerType, resultType)
		{
		}

		/// <summary>
		/// Do inventory
		/// </summary>
		/// <param name="globalSettings">Global settings</param>
		/// <param name="nodeSettings">Node settings</param>
		/// <param name="inventorySettings">Inventory settings</param>
		/// <param name="credentials">Credentials</param>
		/// <returns>Inventory result</returns>
		public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Core.SharedCredentials.Credential credentials)
		{
			// Inventory settings are left to the derived DoInventory to validate, since their
			// required type differs per poller.
			Globals = SettingsHelper.ValidateGlobalSettings<WmiGlobalSettings>(globalSettings);
			Settings = SettingsHelper.ValidateSettings<WmiSettings>(nodeSettings);
			Credentials = SettingsHelper.ValidateCredentials<Core.SharedCredentials.Credentials.UsernamePasswordCredential>(credentials);

			return DoInventory(inventorySettings);
		}
	}

    /// <summary>
    /// Virtual memory poller. Uses WMI interface to fetch Virtual (Paging file) memory statistics from Microsoft(r) machines. 
    /// </summary>
    public class WmiMemoryVirtualPoller : MemoryPollerBase
    {
        /// <summary>
        /// Default Memory Virtual Poller Type.
        /// </summary>
        public new const string PollerType = "N.Memory.WMI.Virtual";

        /// <summary>
        /// Initializes a new instance of the <see cref="T:WmiMemoryVirtualPoller"/> class that uses an already opened WMI connection.
        /// </summary>
        /// <param name="connection">The reached WMI connection of an asset.</param>
        public WmiMemoryVirtualPoller(WmiConnection connection) : this()
        {
            GroupingCachedConnection = connection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:WmiMemoryVirtualPoller"/> class.
        /// </summary>
        public WmiMemoryVirtualPoller() : base(PollerType, typeof(BasicMemoryResult).Name)
        {
        }

        /// <summary>
        /// Creates the result instance.
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }

        /// <summary>
        /// Executes the actual poll operation.
        /// </summary>
        /// <param name="pollerSettings">The poller settings for this operation.</param>
        /// <returns></returns>
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            LogPoll();
            var result = new BasicMemoryResult {Outcome = ResultState.Unreachable};

            var query = WmiQueryBuilder.GetSelectQuery(
                "Win32_OperatingSystem",
                new[] {"TotalVirtualMemorySize", "FreeVirtualMemory"});

            var request = CreateWmiRequest(query);
            // A supplied connection is used in place of a new one and is left open for its owner;
            // only a connection opened here is disposed after this poll.
            var conn = GroupingCachedConnection ?? Manager.OpenConnection(request);
            using (GroupingCachedConnection != null ? null : conn)
            using (var reader = Manager.Query(request, conn))
            {
                // If the query returns no row the result stays Unreachable.
                if (reader.Read())
                {
                    var totalVirtualMemory = reader.ReadValue<ulong>("TotalVirtualMemorySize");
                    var freeVirtualMemory = reader.ReadValue<ulong>("FreeVirtualMemory");
                    // WMI reports these sizes in kilobytes; multiplying by 1024 gives bytes, e.g.
                    // 2,097,152 KB total with 1,048,576 KB free gives 1,073,741,824 used bytes.
                    // Free larger than total would wrap the unsigned subtraction.
                    result.UsedMemory = (totalVirtualMemory - freeVirtualMemory) * 1024;
                    result.TotalMemory = totalVirtualMemory * 1024;
                    result.Outcome = ResultState.Success;
                }
            }

            return result;
        }

        /// <summary>
        /// This is intended to grab the information from the machine that the poller will need at poll time to determine if that machine is supported.
        /// </summary>
        /// <param name="inventorySettings">The inventory settings for this on demand action.</param>
        /// <returns>
        /// Discovered Inventory result populated with values from the inventory process.
        /// </returns>
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // Only the Windows version is needed; support is Windows 2000 or later.
            var settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

            // NOTE: This is a multi-section poller, meaning that regardless of supported or not, the section will report on the hardware level that is being monitored.
            // Because of this, we'll always return a ResultState of Success so the section is moved into the SupportedPollers collection.
            return new InventoryPollerResult
            {
                IsSupported = OSVersionHelper.IsWindows2000OrAbove(settings.WindowsVersion),
                Outcome = ResultState.Success
            };
        }

        /// <summary>
        /// Records the duration.
        /// </summary>
        /// <param name="elapsedTicks">The elapsed ticks.</param>
        protected override void RecordDuration(long elapsedTicks)
        {
            base.RecordDuration(elapsedTicks);
            PollerPerfCounters.Instance.IncreaseAvgWmiMemoryPollerDuration(elapsedTicks);
        }
    }

    #endregion
}
