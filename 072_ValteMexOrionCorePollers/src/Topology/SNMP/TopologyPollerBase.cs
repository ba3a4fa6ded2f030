using System;
using System.Collections.Generic;
using System.Configuration;
using SettingsBase = ValteMex.Orion.Pollers.Framework.SettingsBase;
using System.Linq;
using System.Reflection;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Topology.Settings;


namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	/// <summary>
	/// Base for SNMP topology pollers; rewrites the community (v2) or context (v3) per VLAN and
	/// reads fast-inventory limits from configuration.
	/// </summary>
	public abstract class TopologyPollerBase : SnmpPollerBase, IInventory
	{
		private string originalCommunityOrContext;
		private bool saved;
		/// <summary>
		/// Null means not loaded yet; the first getter call loads both settings together.
		/// </summary>
		private static bool? enableFastTopologyInventory;
		private static int? fastTopologyInventoryMaxRetries;

		/// <returns>True if enabled</returns>
		public static bool EnableFastTopologyInventory
		{
			get
			{
				// Not locked, so concurrent first reads may each load the configuration; both
				// write the same values.
				if (!enableFastTopologyInventory.HasValue)
				{
					LoadConfiguration();
				}

				return enableFastTopologyInventory.Value;
			}
			internal set
			{
				enableFastTopologyInventory = value;
			}
		}

		/// <returns>Max count of retries</returns>
		public static int FastTopologyInventoryMaxRetries
		{
			get
			{
				if (!fastTopologyInventoryMaxRetries.HasValue)
				{
					LoadConfiguration();
				}

				return fastTopologyInventoryMaxRetries.Value;
			}
			internal set
			{
				fastTopologyInventoryMaxRetries = value;
			}
		}

		protected TopologyPollerBase()
		{
		}

		public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, ValteMex.Orion.Core.SharedCredentials.Credential credentials)
		{
			this.Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
			this.Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
			this.Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);

			try
			{
				// Only SNMP response errors become a Failed result; any other exception propagates
				// to the caller.
				return this.DoInventory(inventorySettings);
			}
			catch (SnmpResponseException ex)
			{
				return new InventoryPollerResult()
				{
					Outcome = ResultState.Failed,
					Error = new ResultError(ex.ErrorNumber, ex.Message)
				};
			}
		}

		protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

		/// <summary>
		/// Copies the credentials before storing them, so the per-VLAN edits never touch the
		/// caller's object. Allowed once per instance.
		/// </summary>
		protected void SaveOriginalCommunityOrContext()
		{
			if (this.saved)
			{
				throw new InvalidOperationException("SaveOriginalCommunityOrContext() was called already");
			}

			this.originalCommunityOrContext = null;

			// For credential types other than v2 or v3, saved stays false and a later
			// InjectVlanInfo throws.
			if (this.Credentials is SnmpCredentialsV2)
			{
				SnmpCredentialsV2 credentials = new SnmpCredentialsV2((SnmpCredentialsV2)this.Credentials);
				this.originalCommunityOrContext = credentials.Community;
				this.Credentials = credentials;
				this.saved = true;
			}
			else if (this.Credentials is SnmpCredentialsV3)
			{
				SnmpCredentialsV3 credentials = new SnmpCredentialsV3((SnmpCredentialsV3)this.Credentials);
				this.originalCommunityOrContext = credentials.Context;
				this.Credentials = credentials;
				this.saved = true;
			}
		}


		/// <summary>
		/// Sets empty VLAN info if vlanId parameter is null
		/// Sets VLAN information for SNMP queries
		/// In case of SNMPv2 it's as simple as community@VlanNumber
		/// In case case of SNMPv3 it's as simple as context vlan-VlanNumber
		/// </summary>
		/// <param name="vlanId">Vlan ID</param>
		protected void InjectVlanInfo(int? vlanId)
		{
			if (!this.saved)
			{
				throw new InvalidOperationException("Need to call SaveOriginalCommunityOrContext() before InjectVlanInfo()");
			}

			SnmpCredentialsV2 credentialsV2 = this.Credentials as SnmpCredentialsV2;
			if (credentialsV2 != null)
			{
				// Zero or negative IDs restore the saved value. Example: community "public" and
				// VLAN 10 give "public@10".
				if (vlanId.HasValue && vlanId.Value > 0)
				{
					// VlanID = community@VlanNumber
					credentialsV2.Community = string.Format("{0}@{1}", this.originalCommunityOrContext, vlanId.Value);
				}
				else
				{
					credentialsV2.Community = this.originalCommunityOrContext;
				}
			}
			else
			{
				SnmpCredentialsV3 credentialsV3 = this.Credentials as SnmpCredentialsV3;
				if (credentialsV3 != null)
				{
					if (vlanId.HasValue && vlanId.Value > 0)
					{
						// The v3 context ignores the saved value; VLAN 10 gives "vlan-10".
						credentialsV3.Context = string.Format("vlan-{0}", vlanId.Value);
					}
					else
					{
						credentialsV3.Context = this.originalCommunityOrContext;
					}
				}
			}
		}

		[Obsolete("ValteMex.Orion.Core.Common.ConfigurationHelper.GetCallingAssemblyConfiguration() should be used to load configuration.")]
		private static void LoadConfiguration()
		{
			Configuration configuration = null;

			try
			{
				string callingAssemblyName = Assembly.GetCallingAssembly().CodeBase;
				if (callingAssemblyName.StartsWith("file:///"))
				{
					callingAssemblyName = callingAssemblyName.Substring(8);
				}

				configuration = ConfigurationManager.OpenExeConfiguration(callingAssemblyName);
			}
			catch (Exception)
			{
				// Falls back to the running executable's configuration if the calling assembly's
				// cannot be opened.
				configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			}

			// EnableFastTopologyInventory default value is true
			bool enableFastInventory = true;
			// FastTopologyInventoryMaxRetries default value is 2
			int maxRetries = 2;

			try
			{
				// A missing key gives a null entry, so .Value throws and the empty catch keeps the
				// default true.
				string enableFastInventoryString = configuration.AppSettings.Settings["EnableFastTopologyInventory"].Value;
				if (!bool.TryParse(enableFastInventoryString, out enableFastInventory))
				{
					enableFastInventory = true;
				}
			}
			catch 
			{
			}

			try
			{
				string maxRetriesString = configuration.AppSettings.Settings["FastTopologyInventoryMaxRetries"].Value;
				if (!int.TryParse(maxRetriesString, out maxRetries))
				{
					// An unparsable value gives 9 retries, while a missing key leaves the default
					// of 2.
					maxRetries = 9;
				}
				else if (maxRetries <= 0) 
				{
					// if we have zero or any negative value, then we have no limit in number
					maxRetries = int.MaxValue;
				}
			}
			catch
			{
			}

			enableFastTopologyInventory = enableFastInventory;
			fastTopologyInventoryMaxRetries = maxRetries;
		}

		protected void LogDebugMessage(string message)
		{
			if (log.IsDebugEnabled)
			{
				log.DebugFormat("{0} (PollerType:{1} on IP:{2}, Port:{3}, ProtocolVersion:{4})", message, this.Description.PollerType, this.Settings.TargetIP, this.Settings.AgentPort, this.Settings.ProtocolVersion);
			}
		}

		/// <summary>
		/// Detects whether OID is supported by device by asking for the next OID 
		/// If current OID is supported device should return the same OID, else the OID of the next MIB data item
		/// </summary>
		/// <param name="getNextOid">OID to detect whether it is supported</param>
		/// <returns>SNMP poller result indicating whether OID is supported</returns>
		protected InventoryPollerResult DetectOIDSupportForVLANs(string getNextOid, VlanIDsInventorySettings settings)
		{
			// A device already marked NotSupported is not queried again.
			if (settings.SupportsIndexing == VlanIDsInventorySettings.IndexingSupportOptions.NotSupported)
			{
				return InventoryPollerResult.NotSupportedResult;
			}

			if (settings.VlanIDs.Length == 0)
			{
				return InventoryPollerResult.NotSupportedResult;
			}

			try
			{
				// Must run before InjectVlanInfo; the finally block restores the saved credentials
				// on every exit.
				this.SaveOriginalCommunityOrContext();
				string testOid = SnmpHelper.CorrectMissingDotInOID(getNextOid);

				for (int i = 0; i < settings.VlanIDs.Length; i++)
				{
					int vlanId = settings.VlanIDs[i];
					if (log.IsDebugEnabled)
					{
						log.DebugFormat("Detecting OID {0} support on VLAN {1}", testOid, vlanId);
					}

					try
					{
						this.InjectVlanInfo(vlanId);
						List<COID> coids = GetNextOid(testOid);
						// Marked Supported on any reply, even when the OID then turns out to be
						// missing.
						settings.SupportsIndexing = VlanIDsInventorySettings.IndexingSupportOptions.Supported;

						// test whether OID is supported. If the OID was not supported, then MIB parser will return next OID i.e. OID.1.0
						if (coids.Count == 1 && coids[0].OID.StartsWith(testOid, StringComparison.OrdinalIgnoreCase))
						{
							// OID is supported
							if (log.IsDebugEnabled)
							{
								log.DebugFormat("Topology OID {0} is supported on VLAN {1}", testOid, vlanId);
							}

							return InventoryPollerResult.SupportedResult;
						}
						else
						{
							// OID is not supported
							if (log.IsDebugEnabled)
							{
								log.DebugFormat("Topology OID {0} is NOT supported on VLAN {1}, missing", testOid, vlanId);
							}

							// With fast inventory on, i is zero-based, so a limit of 2 allows 3
							// VLANs to be tried before giving up.
							if (EnableFastTopologyInventory && i >= FastTopologyInventoryMaxRetries)
							{
								log.Debug("Fast Topology Inventory Max Retries limit reached");
								// poller supposes OID is not supported, we have no ability to get any meaningful data 
								return InventoryPollerResult.NotSupportedResult;
							}
						}
					}
					catch (SnmpResponseException ex)
					{
						if (log.IsDebugEnabled)
						{
							log.DebugFormat("Topology OID {0} is NOT supported on VLAN {1}, SNMP Error {2}", testOid, vlanId, ex.ErrorNumber);
						}

						// With fast inventory off, every SNMP error just moves on to the next
						// VLAN.
						if (!EnableFastTopologyInventory)
						{
							continue;
						}

						if (ex.ErrorNumber == SnmpPollerBase.V2_EXCEPTION_NOSUCHOBJECT)
						{
							if (i < FastTopologyInventoryMaxRetries)
							{
								// No such object error on the first OID indicates that the OID is not supported.
								// So we must check next VLAN
								// Or its still not indexing enabled OIDs 

								settings.SupportsIndexing = VlanIDsInventorySettings.IndexingSupportOptions.Supported;
								continue;
							}

							log.Debug("Fast Topology Inventory Max Retries limit reached");
						}
						else
						{
							// Any error other than no-such-object marks the device NotSupported,
							// so later calls return at once.
							settings.SupportsIndexing = VlanIDsInventorySettings.IndexingSupportOptions.NotSupported;
						}

						// if the OID was not defined we should set sign, that OIDs are not supported..
						// in this case we have no ability to receive any meaningful data from this poller any more
						return InventoryPollerResult.NotSupportedResult;
					}
				}
				// poller supposes OID is not supported, there may be an error or there are no vlans returned by ASA device or something else..
				return InventoryPollerResult.NotSupportedResult;
			}
			finally
			{
				// Restores original credentials
				this.InjectVlanInfo(null);
			}
		}

		/// <summary>
		/// Each input character is a hex digit whose set bits mark ports; digit '0' is skipped, and
		/// the port ID advances by portIdIncrementFunction after every character.
		/// </summary>
		protected List<int> GetPortIDs(string input, int initialPortId, Func<int, int> portIdIncrementFunction, Action<List<int>, int, int> portIdAddAction)
		{
			List<int> portIDs = new List<int>();

			if (log.IsDebugEnabled)
			{
				log.DebugFormat("GetPortIDs({0})", input);
			}

			if (string.IsNullOrEmpty(input))
			{
				return portIDs;
			}

			try
			{
				int index = 0;
				int currentPortID = initialPortId;
				while (index < input.Length)
				{
					if (input[index] != '0')
					{
						// A non-hex character gives offset -1, which is passed to portIdAddAction
						// unchanged.
						int portIDOffset = "0123456789ABCDEF".IndexOf(char.ToUpper(input[index]));
						portIdAddAction.Invoke(portIDs, currentPortID, portIDOffset);
					}

					index += 1;
					currentPortID += portIdIncrementFunction.Invoke(index);
				}
			}
			catch (Exception ex)
			{
				log.ErrorFormat("GetPortIDs({0}) failed. Details: {1}", input, ex.Message);
				throw;
			}

			return portIDs;
		}
	}
}
