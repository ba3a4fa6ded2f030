/*
 * Collects a status and performance snapshot of one guest virtual machine for an agent task and
 * returns it as a list of named scan-detail strings. Execute validates the task's parameter table
 * through the nested params type, then passes the module's session and those params to a
 * scan-details object created for the task ID. The GetResponse override in that scan-details type
 * finds the guest either by BIOS UUID or by name among a host's machines. It then starts from the
 * first data entry of the base response and appends one cooked item per metric: state, tools, CPU,
 * disk, memory, power and network. A missing required parameter becomes an error response in
 * Execute, while a guest that cannot be found raises a retry exception from GetResponse.
 */
using System;
using EvteTo;
using System.Collections;
using System.Collections.Generic;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.module.EvteToServiceModule
{
	/// <summary>
	/// Task module whose only state in this file is the session given to the constructor; each
	/// Execute call builds new params and scan-details objects, so nothing else carries over
	/// between tasks.
	/// </summary>
	public class EvteToGuestStatus:EvteToServiceModule
	{
		/// <summary>
		/// Validation runs before the scan-details object is built, so a missing required parameter
		/// throws before any session query is made. Only MissingParameterException is caught here;
		/// other exceptions, such as the retry exception thrown while locating the guest, are not
		/// handled in this method.
		/// </summary>
		public override DTOResponse Execute(DTORequest taskParameter)
		{
			EvteToGuestParams vmGPs = new EvteToGuestParams();
			EvteToGuestScanDetails vmGSD = null;

			try
			{
				vmGPs.ValidateParams(taskParameter.getTaskParameter(),Logger);
				vmGSD = new EvteToGuestScanDetails(taskParameter.TaskID, Logger);
				return vmGSD.GenerateResponse(m_session, vmGPs);
			}
			catch(MissingParameterException mpe)
			{
				String errMsg = mpe.Message;
				if(Logger.IsErrorEnabled)
				{
					Logger.Error(errMsg);
				}
				// The error response reuses whatever task ID and scan time the params object held
				// when validation stopped, and puts a fixed code and a space in front of the
				// localized message.
				return new DTOResponse(vmGPs.TaskID.ToString(), vmGPs.ScanTime, "102 "+errMsg);
			}
		}

		/// <summary>
		/// Stores the session that Execute later hands to the scan details; the session is neither
		/// opened nor checked here.
		/// </summary>
		public EvteToGuestStatus(IVMwareSession session)
		{
			m_session = session;
		}

		/// <summary>
		/// Parameter set for one guest query. The guest name and host UUID are required. The BIOS
		/// UUID is optional and decides which lookup path GetResponse takes.
		/// </summary>
		public class EvteToGuestParams:EvteToParams
		{
			/// <summary>
			/// Key of the optional BIOS UUID entry; it is defined locally instead of being read
			/// from Keys like the other two.
			/// </summary>
			private static readonly String EvteTo_GUEST_BIOS_UUID = "Guest_BIOS_UUID";

			private string m_GuestID;
			private string m_HOST_UUID;
			/// <summary>
			/// Stays null unless the table supplies the key, and GetResponse treats null or empty
			/// as a request for the host-and-name lookup.
			/// </summary>
			private string m_GUEST_BIOS_UUID = null;

			/// <summary>
			/// Runs the base checks first, then copies values from the table. Each field is set
			/// only when its key is present. The host UUID is checked before the guest name, so a
			/// table missing both reports the host error. Values are cast to String, so a
			/// non-string value under one of these keys throws InvalidCastException, which the
			/// catch in Execute does not handle.
			/// </summary>
			public void ValidateParams(Hashtable t, AgentLog logger)
			{
				base.ValidateParams(t, logger);

				if(t.ContainsKey(Keys.EvteTo_GUEST_ID))
				{
					if(logger.IsDebugEnabled)
					{
						logger.DebugFormat("EvteToGuestStatus: Guest Name(guestname): {0}", (String)t[Keys.EvteTo_GUEST_ID]);
					}
					m_GuestID = (String)t[Keys.EvteTo_GUEST_ID];
				}

				if(t.ContainsKey(Keys.EvteTo_HOST_UUID))
				{
					if(logger.IsDebugEnabled)
					{
						logger.DebugFormat("EvteToGuestStatus: Host NodeUUID (hostuuid): {0}", (String)t[Keys.EvteTo_HOST_UUID]);
					}
					m_HOST_UUID = (String)t[Keys.EvteTo_HOST_UUID];
				}
				// Empty strings count as missing, so a key that is present with an empty value
				// fails the same way as an absent key.
				if(string.IsNullOrEmpty(m_HOST_UUID))
				{
					throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005",2));
				}

				if(t.ContainsKey(EvteTo_GUEST_BIOS_UUID))
				{
					if(logger.IsDebugEnabled)
					{
						logger.DebugFormat("EvteToGuestStatus: Guest BIOSUUID(uuid): {0}", (String)t[EvteTo_GUEST_BIOS_UUID]);
					}
					m_GUEST_BIOS_UUID = (String)t[EvteTo_GUEST_BIOS_UUID];
				}

				// A missing BIOS UUID is not an error; it only logs this warning and makes
				// GetResponse use the host-and-name lookup.
				if(string.IsNullOrEmpty(m_GUEST_BIOS_UUID) && logger != null)
				{
					logger.WarnFormat("Guest BIOSUUID(uuid) is empty vMotion monitoring isn't supported");
				}

				// The guest name is checked last, after the BIOS UUID has been read, so the
				// warning above can be logged even when this check throws.
				if(string.IsNullOrEmpty(m_GuestID))
				{
					throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_019",2));
				}
			}

			/// <summary>
			/// The property names differ from the fields: GuestName exposes the guest ID parameter,
			/// and HostID exposes the host UUID.
			/// </summary>
			public String GuestName 
			{ 
				get
				{
					return m_GuestID;
				}
				set
				{
					m_GuestID = value;
				}
			}

			public String HostID 
			{ 
				get
				{
					return m_HOST_UUID;
				}
				set
				{
					m_HOST_UUID = value;
				}
			}

			public String BIOSUUID
			{
				get
				{
					return m_GUEST_BIOS_UUID;
				}
				set
				{
					m_GUEST_BIOS_UUID = value;
				}
			}
	
		}
		public class EvteToGuestScanDetails : EvteToScanDetails
		{
			public EvteToGuestScanDetails(int taskID, AgentLog logger)
				: base(taskID, logger)
			{
				this.MyName="GuestStatus";
			}

			/// <summary>
			/// Works in three stages: find the guest, take the first data entry of the base
			/// response, then append cooked items in a fixed order. An item that depends on a
			/// performance query is left out when the query returns nothing. Configuration values
			/// such as shares, limits, sizes and the CPU count are always added. The params are
			/// cast to the guest type, so any other EvteToParams subtype throws
			/// InvalidCastException. Every performance query uses the same cache timeout and retry
			/// limit.
			/// </summary>
			public override DTOResponse GetResponse(IVMwareSession session,
										EvteToParams taskParams)
			{
				EvteToGuestParams vmGP = (EvteToGuestParams)taskParams;
				IVirtualMachine[] foundGuests = null;
				IVirtualMachine vm = null;
				IHostSystem host = null;

				// Without a BIOS UUID, the guest is found by listing the host's machines and
				// comparing names. The first exact, case-sensitive match wins, so later machines
				// with the same name are ignored.
				if(string.IsNullOrEmpty(vmGP.BIOSUUID))
				{
					Logger.WarnFormat("EvteTo Guest Status BIOS UUID is null using legacy query;vMotion isnot supported under this mode");
					//EvteTo query failed unknown if session is null or connection is dead
					//Verify query failed for other reasons
					host = (IHostSystem)session.GetObjectByID(EvteToAssetType.HOST_MACHINE, vmGP.HostID);
					// A missing host throws the retry exception at once, using the same message
					// key as a missing host UUID parameter.
					if(host == null)
					{
						if(Logger.IsErrorEnabled)
						{
							Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", vmGP.HostID);
						}
						throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005",2));
					}

					foundGuests = host.GetVirtualMachines();
					// An empty or null guest list only logs an error; vm stays null, and the check
					// after both branches raises the retry exception.
					if(foundGuests != null && foundGuests.Length > 0)
					{
						for(int i=0; i<foundGuests.Length;i++)
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Host returned a Guest with GuestName: [{0}].", foundGuests[i].Name);
							}
							if(foundGuests[i].Name == vmGP.GuestName)
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.DebugFormat("Matched Guest with GuestName: [{0}].", foundGuests[i].Name);
								}
								vm = foundGuests[i];
								break;
							}
						}
					}
					else
					{
						if(Logger.IsErrorEnabled)
						{
							Logger.Error("Host returned no Guests.");
						}
					}
				}
				else
				{
					// With a BIOS UUID, the session resolves the machine directly, and the host is
					// taken from the machine. Exceptions in this block are logged and swallowed.
					// If the lookup yields null, dereferencing vm throws before vm is used any
					// further, and vm stays null, so the shared check below ends the task.
					Logger.DebugFormat("Query Guest MorRfId using BIOS UUID [{0}] ", vmGP.BIOSUUID);
					try
					{
						vm = (IVirtualMachine)session.GetObjectByID(EvteToAssetType.VIRTUAL_MACHINE, vmGP.BIOSUUID);

						Logger.DebugFormat("Guest found using BIOS UUID [{0}] is name=[{1}] instanceID=[{2}]", vmGP.BIOSUUID, vm.Name, vm.InstanceUuid);
					
						Logger.DebugFormat("Guest found name=[{0}] on host=[{1}]", vm.Name, vm.Host.Name);
						// host is needed later for the version check that comes before the network
						// queries.
						host = vm.Host;

						//verify names are equal
						if(vm.Name == vmGP.GuestName)
						{
								if(Logger.IsDebugEnabled)
								{
									Logger.DebugFormat("SMBIOS UUID Matched Guest with GuestName: [{0}].", vm.Name);
								}
						}
						else
						{
							// A UUID that resolves to a VM with a different name is rejected. vm
							// is cleared before the catch below logs it, so the null check stops
							// the task.
							vm = null;
							throw new Exception("SMBIOS UUID doesn't match the Guest name");
						}
					}
					catch(Exception ex)
					{
						Logger.ErrorFormat("Excepton caught accessing Guest data: {0}", ex.Message);
					}
					
				}

				// Both lookup paths meet here. A guest that was not found throws the retry
				// exception instead of producing a partial response.
				if(vm == null)
				{
					if(Logger.IsErrorEnabled)
					{
						Logger.ErrorFormat("Unable to find a match for GuestName: [{0}].", vmGP.GuestName);
					}
					throw new EvteToOperationFailedRetry("Retry Needed");
				}

				// Only the first T_Data of the base response is extended. Its existing cooked
				// items are copied into listItems first, so they stay ahead of the new metrics in
				// the result.
				DTOResponse resp = this.GenerateBaseResponse(session, vmGP);
				T_Data[] responseData = resp.GetData();
				T_Data itsData = responseData[0];
				T_Cooked[] scanData = itsData.Cooked;
				ArrayList listItems = null;
				if(scanData.Length > 0)
				{
					listItems = new ArrayList(scanData);
				}
				else
				{
					listItems = new ArrayList();
				}

				//Guest Status
				T_Cooked status = new T_Cooked();
				status.ScanDetail="VM250_GUEST_STATUS";
				// Only this exact tools status string selects the power-state mapping; any other
				// value uses the guest state reported through the tools. evtetoGuestState keeps
				// whichever raw value was chosen, so the description item below is built from the
				// same source.
				String guestStatus = vm.ToolsInstallStatus;
				String evtetoGuestState = "";
				if(guestStatus.CompareTo("guestToolsNotInstalled") == 0)
				{
					evtetoGuestState = vm.PowerState;
					status.CookedData = EvteToServiceModule.mapEvteToPowerStateToGuestState(evtetoGuestState);
				}
				else
				{
					evtetoGuestState = vm.GuestState;
					status.CookedData = EvteToServiceModule.mapEvteToGuestState(evtetoGuestState);
				}

				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Status: [{0}] reported as [{1}].", evtetoGuestState.ToString(), status.CookedData);
				}
				listItems.Add(status);

				//Guest State Description
				status = new T_Cooked();
				status.ScanDetail="VM250_GUEST_STATUS_DESC";
				// The description always uses the guest-state description mapper, even when the
				// raw value came from the power state.
				status.CookedData=EvteToServiceModule.mapEvteToGuestStateDescription(evtetoGuestState);
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Status: [{0}] reported as [{1}].", evtetoGuestState.ToString(), status.CookedData);
				}
				listItems.Add(status);

				//Tools Status
				evtetoGuestState = vm.ToolsInstallStatus;
				status = new T_Cooked();
				status.ScanDetail="VM250_TOOLS_STATUS";
				status.CookedData=EvteToServiceModule.mapEvteToToolsStatus(evtetoGuestState);
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest EvteTo Tools Status: [{0}] reported as [{1}].", evtetoGuestState.ToString(), status.CookedData);
				}
				listItems.Add(status);

				//Tools Status Description
				status = new T_Cooked();
				status.ScanDetail="VM250_TOOLS_STATUS_DESC";
				status.CookedData=EvteToServiceModule.mapEvteToToolsStatusDesc(evtetoGuestState);
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest EvteTo Tools Status description: [{0}] reported as [{1}].", evtetoGuestState.ToString(), status.CookedData);
				}
				listItems.Add(status);

				//Tools Running Status
				evtetoGuestState = vm.ToolsRunningStatus;
				status = new T_Cooked();
				status.ScanDetail="VM250_TOOLS_RUNNING";
				status.CookedData=EvteToServiceModule.mapEvteToToolsRunning(evtetoGuestState);
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest EvteTo Tools running: [{0}] reported as [{1}].", evtetoGuestState.ToString(), status.CookedData);
				}
				listItems.Add(status);

				//Tools Running Status Description
				status = new T_Cooked();
				status.ScanDetail="VM250_TOOLS_RUNNING_DESC";
				status.CookedData=EvteToServiceModule.mapEvteToToolsRunningDescription(evtetoGuestState);
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest EvteTo Tools Running description: [{0}] reported as [{1}].", evtetoGuestState.ToString(), status.CookedData);
				}
				listItems.Add(status);

				//CPU Shares
				int cpuShares = vm.CpuShares;
				status = new T_Cooked();
				status.ScanDetail="VM250_CPU_SHARES";
				status.CookedData=cpuShares.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest CPU Shares: [{0}]", status.CookedData);
				}
				listItems.Add(status);

				//CPU Reserved
				long cpuReserved = vm.CpuReservation;
				status = new T_Cooked();
				status.ScanDetail="VM250_CPU_RESERVED";
				status.CookedData=cpuReserved.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest CPU Reserved: [{0}]", status.CookedData);
				}
				listItems.Add(status);

				//CPU Limit
				long cpuLimit = vm.CpuLimit;
				status = new T_Cooked();
				status.ScanDetail="VM250_CPU_LIMIT";
				// A limit of zero or below is reported as the text Unlimited instead of a number;
				// a limit of 2000 is reported as 2000.
				if(cpuLimit <= 0)
				{
					status.CookedData="Unlimited";
				}
				else
				{
					status.CookedData=cpuLimit.ToString();
				}
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest CPU Limit: [{0}]", status.CookedData);
				}
				listItems.Add(status);

				//CPU Utilization
				int queryRetryLimit = EvteToServiceModule.GUESTDATARETRYCOUNT;
				if(vm.GuestState != "running")
				{
					queryRetryLimit = 0;
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest State is: [{0}], setting query retry limit to [{1}].", vm.GuestState, queryRetryLimit);
					}
				}
				// *********************************
				// Calls to the CPU Performance data
				// *********************************
				PerformanceData[] vicData = ((IPerfCountersProvider)vm).GetCpuPerformance(EnumPerfCpu.USAGE_MHz,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process CPU performance data
				if(vicData != null && vicData.Length > 0)
				{
					long sum = 0;
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						sum += vicData[i_count].Value;
					}
					// aggregate
					long actualConsumedCpuMhz = (sum / vicData.Length);
					status = new T_Cooked();
					status.ScanDetail="VM250_CPU_CONSUMED";
					status.CookedData = actualConsumedCpuMhz + " (MHz)";
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest CPU Consumed reported as: [{0}] (MHz).", status.CookedData);
					}
					listItems.Add(status);
				}
				// *********************************
				// Calls to the CPU Performance data
				// *********************************
				vicData = ((IPerfCountersProvider)vm).GetCpuPerformance(EnumPerfCpu.USAGE_PERCENT,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process CPU performance data
				if(vicData != null && vicData.Length > 0)
				{
					long sum = 0;
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						if(Logger.IsDebugEnabled)
						{
							Logger.DebugFormat("Guest CPU Percent Usage raw data element [{0}]: {1}.", i_count, vicData[i_count].Value);
						}
						// Each sample is divided by 100 before it is added, so the fraction is
						// dropped per sample. For example, samples 4567 and 4533 give 45 + 45 =
						// 90, and the average is 45.
						sum += (vicData[i_count].Value / 100);
					}
					//Aggregate
					long cpuUsage = (sum / vicData.Length);
					status = new T_Cooked();
					status.ScanDetail="VM250_CPU_USAGE";
					status.CookedData = (cpuUsage).ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest CPU Percent Usage reported as: [{0}] (%).", status.CookedData);
					}
					listItems.Add(status);
				}
				// ***************************
				// Calls to the CPU Ready Time
				// ***************************
				vicData = ((IPerfCountersProvider)vm).GetCpuPerformance(EnumPerfCpu.READY,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Ready Time Data
				if(vicData != null && vicData.Length > 0)
				{
					long sum = 0;
					// "summation" collected the raw data points are summed
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						sum += vicData[i_count].Value;
					}
					// The result is the sum of the raw data points in ms
					status = new T_Cooked();
					status.ScanDetail="VM250_CPU_READY";
					status.CookedData=sum.ToString();
					if(Logger.IsDebugEnabled) {

						Logger.DebugFormat("Guest CPU Ready summation reported as: [{0}] (ms).",status.CookedData);
					}
					listItems.Add(status);

					// The ready percentage is skipped when the CPU count is 0, because that would
					// make the divisor zero.
					if(vm.NumCpu > 0)
					{
						long ready_percent = 0;
						// it is unknown whether the sampling periods for real time and other samples will differ. This calculation is designed to normalize the percentage.
						if(vicData.Length == (taskParams.CacheTimeout/5))
						{
							ready_percent = (sum * 100) / (vm.NumCpu * 300000 * vicData.Length);
						}
						else
						{
							ready_percent = (sum * 100) / (vm.NumCpu * 20000 * vicData.Length);
						}
						status = new T_Cooked();
						status.ScanDetail="VM250_CPU_READY_PERCENT";
						status.CookedData=ready_percent.ToString();
						if(Logger.IsDebugEnabled) {
							Logger.DebugFormat("Guest CPU Ready Percent reported as: [{0}] (%).", ready_percent.ToString());
						}
						listItems.Add(status);
					}
				}
				
				//CPU Count
				int vmCPUCount = vm.NumCpu;
				status = new T_Cooked();
				status.ScanDetail="VM250_CPU_Count";
				status.CookedData=vmCPUCount.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest CPU Count reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				//Disk Performance
				//Disk Shares
				int diskShares = vm.GuestDiskShares;
				status = new T_Cooked();
				status.ScanDetail="VM250_DISK_SHARES";
				status.CookedData=diskShares.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Disk Shares reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				// ********************************
				// Calls to the Disk Performance data
				// ********************************
				// We need to query each disk device separately and aggregate them to get the total
				// disk performance data for a guest VM
				//Disk Read Rate
				Dictionary<string, PerformanceData[]> phashData = ((IPerfCountersProvider)vm).GetDiskPerformance(EnumPerfDisk.READ,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Disk Read performance data
				if(phashData != null && phashData.Count > 0)
				{
					// Negative samples are skipped and do not count toward the divisor. The read
					// rate is the mean of all valid samples pooled across disks, not a per-disk
					// sum. For example, disk A [100, -1] and disk B [300] give (100 + 300) / 2 =
					// 200.
					long sum = 0;
					long instancesTotalWithDataPoints = 0;
					foreach(String hashKey in phashData.Keys)
					{
						vicData = phashData[hashKey];
						if(vicData != null && vicData.Length >0)
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Guest Disk Read raw Data for disk key: [{0}].", hashKey);
							}
							for(int instanceCount = 0; instanceCount < vicData.Length; instanceCount++)//iterate over datapoints gathered
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.DebugFormat("Guest Disk Read raw Data: [{0}] (kB/s).", vicData[instanceCount].Value);
								}
								if(vicData[instanceCount].Value>=0)
								{
									sum += vicData[instanceCount].Value;
									instancesTotalWithDataPoints++;
								}
								else
								{
									if(Logger.IsDebugEnabled)
									{
										Logger.Debug("Guest Disk Read ignoring negative datapoint.");
									}
								}
							}
						}
					} // END OF ITERATOR
					//Aggregate
					long diskReadRate = 0;
					// If every sample is negative or every disk array is empty, the rate stays 0,
					// but the item is still added.
					if(instancesTotalWithDataPoints > 0)
					{
						diskReadRate = (sum / instancesTotalWithDataPoints);
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_DISK_READ_RATE";
					status.CookedData=diskReadRate.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Disk Read rate reported as: [{0}] (kB/s).", status.CookedData);
					}
					listItems.Add(status);
				}
				//Disk Write Rate
				phashData = ((IPerfCountersProvider)vm).GetDiskPerformance(EnumPerfDisk.WRITE,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Disk Write performance data
				if(phashData != null && phashData.Count > 0)
				{
					// Uses the same pooled mean as the read rate, with the same handling of
					// negative samples and empty disks.
					long sum = 0;
					long instancesTotalWithDataPoints = 0;
					foreach(String hashKey in phashData.Keys)
					{
						vicData = phashData[hashKey];
						if(vicData != null && vicData.Length >0)
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Guest Disk Write raw Data for disk key: [{0}].", hashKey);
							}
							for(int instanceCount = 0; instanceCount < vicData.Length; instanceCount++)//iterate over datapoints gathered
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.DebugFormat("Guest Disk Write raw Data: [{0}] (kB/s).", vicData[instanceCount].Value);
								}
								if(vicData[instanceCount].Value>=0)
								{
									sum += vicData[instanceCount].Value;
									instancesTotalWithDataPoints++;
								}
								else
								{
									if(Logger.IsDebugEnabled)
									{
										Logger.Debug("Guest Disk Write ignoring negative datapoint.");
									}
								}
							}

						}
					} // END OF ITERATOR
					//Aggregate
					long diskWriteRate = 0;
					if(instancesTotalWithDataPoints > 0)
					{
						diskWriteRate = (sum / instancesTotalWithDataPoints);
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_DISK_WRITE_RATE";
					status.CookedData=diskWriteRate.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Disk Write rate reported as: [{0}] (kB/s).", status.CookedData);
					}
					listItems.Add(status);
				}

				// Provisioned Space
				long spaceProvisioned = vm.ProvisionedSpace;
				status = new T_Cooked();
				status.ScanDetail="VM250_DISK_PROVISIONED_SPACE";
				status.CookedData=spaceProvisioned.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Provisioned Space reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				// Space Used
				long spaceUsed = vm.UsedSpace;
				status = new T_Cooked();
				status.ScanDetail="VM250_DISK_USED";
				status.CookedData=spaceUsed.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Space Used reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);
				
				//Disk Usage %
				long spaceUsedPercent = -1;
				// The usage percentage is omitted when provisioned space is 0 or below. For
				// example, 30 used of 120 provisioned gives 3000 / 120 = 25.
				if(spaceProvisioned > 0)
				{
					spaceUsedPercent = (spaceUsed * 100) / spaceProvisioned;
					status = new T_Cooked();
					status.ScanDetail="VM250_DISK_USAGE";
					status.CookedData=spaceUsedPercent.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Disk Space Usage reported as: [{0}] (%).", status.CookedData);
					}
					listItems.Add(status);
				}
				// ****************************
				// Calls to the Memory Metrics
				// ***************************
				//Memory Active
				vicData = ((IPerfCountersProvider)vm).GetMemoryPerformance(EnumPerfMemory.ACTIVE,
														taskParams.CacheTimeout,
														queryRetryLimit);
				
				// Process Active Memory Averages
				if(vicData != null && vicData.Length > 0)
				{
					long sum = 0;
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						// Convert into Bytes
						sum += (vicData[i_count].Value * 1024);
					}
					//Aggregate
					long Active = (sum / vicData.Length);
					status = new T_Cooked();
					status.ScanDetail="VM250_MEMORY_ACTIVE";
					status.CookedData=Active.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Active Memory reported as: [{0}] (B).", status.CookedData);
					}
					listItems.Add(status);
				}
				
				// GetMemoryPerformance - USAGE
				vicData = ((IPerfCountersProvider)vm).GetMemoryPerformance(EnumPerfMemory.USAGE,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Usage data
				if(vicData != null && vicData.Length > 0)
				{
					Decimal sum = 0;
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						sum = sum + vicData[i_count].Value;
					}
					//Aggregate
					long memoryUsage = (long) Decimal.Ceiling((sum / vicData.Length)/100);
					status = new T_Cooked();
					status.ScanDetail="VM250_MEMORY_ACTIVE_PERCENT";
					status.CookedData=memoryUsage.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Memory Usage reported as: [{0}] (%).", status.CookedData);
					}
					listItems.Add(status);
				}

				//Memory Consumed
				vicData = ((IPerfCountersProvider)vm).GetMemoryPerformance(EnumPerfMemory.CONSUMED,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Consumed memory data
				if(vicData != null && vicData.Length > 0)
				{
					// Every sample counts here, negative ones included, so inside this branch
					// instancesTotalWithDataPoints always equals vicData.Length.
					long sum = 0;
					long instancesTotalWithDataPoints = 0;
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						sum += vicData[i_count].Value;
						instancesTotalWithDataPoints ++;
					}
					//Aggregate
					long MemoryConsumed = 0;
					if(instancesTotalWithDataPoints > 0)
					{
						MemoryConsumed = (sum / vicData.Length);
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_MEMORY_CONSUMED";
					// The average is taken before the multiplication by 1024, so the fraction is
					// dropped first. For example, samples 1000 and 1001 average 1000, which is
					// reported as 1024000.
					status.CookedData=(MemoryConsumed * 1024).ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Memory Consumed reported as: [{0}] (Bytes).", status.CookedData);
					}
					listItems.Add(status);
					
					//Memory Consumed %
					long MemoryConsumedPercent = 0;
					// When the provisioned size is 0, the percent item is still added, with the
					// value 0.
					if(vm.MemorySizeMB > 0)
					{
						// The inner division is integer long arithmetic, so Decimal.Ceiling
						// receives a value that is already whole. For example, MemoryConsumed
						// 1536000 with 2048 MB gives 153600000 / 2097152 = 73.
						MemoryConsumedPercent = (long)Decimal.Ceiling(((MemoryConsumed * 100) / (vm.MemorySizeMB * 1024)));
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_MEMORY_CONSUMED_PERCENT";
					status.CookedData=MemoryConsumedPercent.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Memory Consumed Percent reported as: [{0}] (%).", status.CookedData);
					}
					listItems.Add(status);
				}

				//Memory Ballooning
				vicData = ((IPerfCountersProvider)vm).GetMemoryPerformance(EnumPerfMemory.BALLOONING,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Ballooning data
				if(vicData != null && vicData.Length > 0)
				{
					// Uses the same negative-sample filter as the disk rates, and samples are
					// multiplied by 1024 before averaging. For example, [10, -5, 20] gives (10240
					// + 20480) / 2 = 15360.
					long sum = 0;
					long instancesTotalWithDataPoints = 0;
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						if(Logger.IsDebugEnabled)
						{
							Logger.DebugFormat("Guest Memory Ballooning raw data: [{0}]", vicData[i_count].Value);
						}
						if(vicData[i_count].Value>=0)
						{
							sum += (vicData[i_count].Value * 1024);
							instancesTotalWithDataPoints ++;
						}
						else
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.Debug("Guest Memory Ballooning ignoring negative datapoint.");
							}
						}
					}
					//Aggregate
					long Ballooning = 0;
					if(instancesTotalWithDataPoints > 0)
					{
						Ballooning = (sum / instancesTotalWithDataPoints);
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_MEMORY_BALLOONING";
					status.CookedData=Ballooning.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Memory Ballooning reported as: [{0}] (B).", status.CookedData);
					}
					listItems.Add(status);
				}

				//Memory Shares
				int memoryShares = vm.MemoryShares;
				status = new T_Cooked();
				status.ScanDetail="VM250_MEMORY_SHARES";
				status.CookedData=memoryShares.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Memory Shares reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				//Memory Provisioned
				int MemorySizeMB = vm.MemorySizeMB;
				// Reported unscaled, unlike the active and consumed memory items, which are
				// multiplied by 1024.
				status = new T_Cooked();
				status.ScanDetail="VM250_MEMORY_PROVISIONED";
				status.CookedData=MemorySizeMB.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Memory Provisioned reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				//Memory Limit
				long memoryLimit = vm.MemoryLimit;
				status = new T_Cooked();
				status.ScanDetail="VM250_MEMORY_LIMIT";
				// Follows the same Unlimited rule as the CPU limit: a value of zero or below is
				// reported as text.
				if(memoryLimit <= 0)
				{
					status.CookedData="Unlimited";
				}
				else
				{
					status.CookedData=memoryLimit.ToString();
				}
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Memory Limit reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				//Memory Reservation
				long memoryReserved = vm.MemoryReservation;
				status = new T_Cooked();
				status.ScanDetail="VM250_MEMORY_RESERVED";
				status.CookedData=memoryReserved.ToString();
				if(Logger.IsDebugEnabled)
				{
					Logger.DebugFormat("Guest Memory Reservation reported as: [{0}].", status.CookedData);
				}
				listItems.Add(status);

				//Power Usage
				//GetPowerPerformance USAGE
				vicData = ((IPerfCountersProvider)vm).GetPowerPerformance(EnumPerfPower.USAGE,
														taskParams.CacheTimeout,
														queryRetryLimit);
				// Process Usage data
				if(vicData != null && vicData.Length > 0)
				{
					//aggregate across all returned datapoints
					//The default granularity for this collection is Past Day and Past Week,
					//the interval for this is 30 minutes. If any data is accessed outside this
					//window, the interval for power will be 5 minutes.
					long sum = 0;
					// Plain integer mean of all samples, negative ones included.
					for(int i_count = 0; i_count < vicData.Length; i_count++)
					{
						if(Logger.IsDebugEnabled)
						{
							Logger.DebugFormat("Guest Power Usage raw Data: [{0}] (W).", vicData[i_count].Value);
						}
						sum = sum + vicData[i_count].Value;
					}

					long PowerUsage = (sum / vicData.Length);
					status = new T_Cooked();
					status.ScanDetail="VM250_POWER_USAGE";
					status.CookedData = PowerUsage.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Power Usage reported as: [{0}].", status.CookedData);
					}
					listItems.Add(status);
				}

				//Network Statistics

				// Determine the version of ESX that we are talking to. PacketsRxDropped and
				// PacketsTxDropped counters are not valid on 4.x and will throw an exception
				// if we attempt to query them.
				bool is4Server = (!string.IsNullOrEmpty(host.Version) &&
										host.Version.StartsWith("4"));
				// Each dictionary starts empty, so a query that throws or is skipped leaves Count
				// at 0, and its item is omitted below.
				Dictionary<string, PerformanceData[]> rates = new Dictionary<string, PerformanceData[]>();
				Dictionary<string, PerformanceData[]> average = new Dictionary<string, PerformanceData[]>();
				Dictionary<string, PerformanceData[]> dropped = new Dictionary<string, PerformanceData[]>();
				Dictionary<string, PerformanceData[]> txDropped = new Dictionary<string, PerformanceData[]>();
				Dictionary<string, PerformanceData[]> usage = new Dictionary<string, PerformanceData[]>();

				try
				{
					// Each network query has its own bare catch, so one failing counter does not
					// stop the others. The third argument is an empty string, passed the same way
					// to all five queries.
					rates = vm.GetNetworkPerformance(EnumPerfNetwork.BYTES_RX,
															taskParams.CacheTimeout,
															"",
															queryRetryLimit);
				}
				catch
				{
					if(Logger.IsErrorEnabled)
					{
						Logger.ErrorFormat("Caught exception querying {0} performance metrics - skipping {0} data collection.", "NetReceivedAverage");	
					}
				}

				try
				{
					average = vm.GetNetworkPerformance(EnumPerfNetwork.BYTES_TX,
						taskParams.CacheTimeout,
						"",
						queryRetryLimit);
				}
				catch
				{
					if(Logger.IsErrorEnabled)
					{
						Logger.ErrorFormat("Caught exception querying {0} performance metrics - skipping {0} data collection.", "NetTransmittedAverage");
					}
				}

				
				if(is4Server)
				{
					if(Logger.IsDebugEnabled)
					{
						Logger.Debug("Skip query for Dropped Packet performance metrics - ESX server is 4.x");
					}
				}
				else
				{
					try
					{
						dropped = vm.GetNetworkPerformance(EnumPerfNetwork.PACKETS_RX_DROPPED,
					   taskParams.CacheTimeout,
					    "",
					    queryRetryLimit);
					}
					catch
					{
						if(Logger.IsErrorEnabled)
						{
							Logger.ErrorFormat("Caught exception querying {0} performance metrics - skipping {0} data collection.", "NetPacketsReceivedDropped");
						}
					}

					try
					{
						txDropped = vm.GetNetworkPerformance(EnumPerfNetwork.PACKET_TX_DROPPED,
							taskParams.CacheTimeout,
							"",
							queryRetryLimit);
					}
					catch
					{
						if(Logger.IsErrorEnabled)
						{
							Logger.ErrorFormat("Caught exception querying {0} performance metrics - skipping {0} data collection.", "NetPacketsTransmittedDropped");
						}
					}
				}

				try
				{
					usage = vm.GetNetworkPerformance(EnumPerfNetwork.USAGE,
						taskParams.CacheTimeout,
						"",
						queryRetryLimit);
				}
				catch
				{
					if(Logger.IsErrorEnabled)
					{
						Logger.ErrorFormat("Caught exception querying {0} performance metrics - skipping {0} data collection.", "NetUsageAverage");
					}
				}

				// For each NIC, negative samples are counted in datapointCount and excluded from
				// the divisor. The NIC averages are then summed and multiplied by 1024. For
				// example, NIC A [10, -1, 20] averages 30 / 2 = 15 and NIC B [5] averages 5,
				// giving (15 + 5) * 1024 = 20480.
				if(rates.Count > 0)//Network Performance Receive
				{
					long total=0;
					foreach (string a in rates.Keys)
					{
						long sum=0;
						long datapointCount=0;

						for(int x = 0; x<rates[a].Length; x++)
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Guest Network Performance Receive rate for NIC: {0}, Raw Data element[{1}]: {2}", a, x, rates[a][x].Value);
							}
							if(rates[a][x].Value<0)
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.Debug("Guest Network Performance Receive rate ignoring negative datapoint.");
								}
								datapointCount++;
								continue;
							}
							else
							{
								sum = sum + rates[a][x].Value;
							}
						}

						// Are there any datapoints with valid values
						if(rates[a].Length - datapointCount > 0)
						{
							total = total + (sum / (rates[a].Length - datapointCount));
						}
					}
					total = total * 1024; // Change from Kbytes to bytes for D02 upload type
					status = new T_Cooked();
					status.ScanDetail="VM250_GUESTNETRECEIVED";
					status.CookedData = total.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Network Performance Receive rate: {0}", status.CookedData);
					}
					listItems.Add(status);
				}
						
				// Uses the same per-NIC average, summed across NICs and multiplied by 1024, as the
				// receive rate.
				if(average.Count > 0)//Network Performance Transmit
				{
					long total=0;
					foreach (string a in average.Keys)
					{
						long sum=0;
						long datapointCount=0;
						
						for(int x = 0; x<average[a].Length; x++)
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Guest Network Performance Transmit rate for NIC: {0}, Raw Data element[{1}]: {2}", a, x, average[a][x].Value);
							}
							if(average[a][x].Value<0)
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.Debug("Guest Network Performance Transmit rate ignoring negative datapoint.");
								}
								datapointCount++;
								continue;
							}
							else
							{
								sum=sum+average[a][x].Value;
							}
						}

						// Are there any datapoints with valid values
						if(average[a].Length - datapointCount> 0)
						{
							total = total + (sum / (average[a].Length - datapointCount));
						}
					}
					total = total *1024; // Change from Kbytes to bytes for D02 upload type
					status = new T_Cooked();
					status.ScanDetail="VM250_GUESTNETTRANSMITTED";
					status.CookedData = total.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Network Performance Avg Transmit rate: {0}", status.CookedData);
					}
					listItems.Add(status);
				}

				// Dropped packets are a plain sum of every non-negative sample across all NICs,
				// with no averaging or scaling. For example, [3, -1] and [2] give 5. The continue
				// skips only the negative sample.
				if(dropped.Count > 0)//Network Performance Receive drops
				{
					long total=0;
					foreach (string a in dropped.Keys)
					{
						for(int x = 0; x < dropped[a].Length; x++)
						{
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.DebugFormat("Guest Network Performance Dropped Rx Packets Raw Data element[{0}]: {1}", x, dropped[a][x].Value);
								}
								if(dropped[a][x].Value<0)
								{
									if(Logger.IsDebugEnabled)
									{
										Logger.Debug("Guest Network Performance Dropped Rx Packets ignoring negative datapoint.");
									}
									continue;
								}
								else
								{
									total = total + dropped[a][x].Value;
								}
							}
						}
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_GUESTNETDROPPEDRX";
					status.CookedData = total.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Network Performance Dropped Rx Packets: {0}", status.CookedData);
					}
					listItems.Add(status);
				}

				// Mirrors the receive-drop sum for transmitted packets.
				if(txDropped.Count > 0)//Network Performance Transmit drops
				{
					long total=0;
					foreach (string a in txDropped.Keys)
					{
						for(int x = 0; x < txDropped[a].Length; x++)
						{
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.DebugFormat("Guest Network Performance Dropped Tx Packets Raw Data element[{0}]: {1}", x, txDropped[a][x].Value);
								}
								if(txDropped[a][x].Value<0)
								{
									if(Logger.IsDebugEnabled)
									{
										Logger.Debug("Guest Network Performance Dropped Tx Packets ignoring negative datapoint.");
									}
									continue;
								}
								else
								{
									total = total + txDropped[a][x].Value;
								}
							}
						}
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_GUESTNETDROPPEDTX";
					status.CookedData = total.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Network Performance Dropped Tx Packets: {0}", status.CookedData);
					}
					listItems.Add(status);
				}

				// Uses the same per-NIC averaging as receive and transmit, but the total is not
				// multiplied by 1024.
				if(usage.Count>0)//Network Performance Usage
				{
					long total=0;
					foreach (string a in 	usage.Keys)
					{
						long sum=0;
						long datapointCount=0;

						for(int x = 0; x<usage[a].Length; x++)
						{
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Guest Network Performance Usage for NIC: {0}, Raw Data element[{1}]: {2}", a, x, usage[a][x].Value);
							}
							if(usage[a][x].Value<0)
							{
								if(Logger.IsDebugEnabled)
								{
									Logger.Debug("Guest Network Performance Usage ignoring negative datapoint.");
								}
								datapointCount++;
								continue;
							}
							else
							{
								sum=sum+usage[a][x].Value;
							}
						}

						// Are there any datapoints with valid values
						if(usage[a].Length - datapointCount > 0)
						{
							// As in the receive and transmit loops, each NIC's average is added
							// to the total across NICs.
							total = total + (sum / (usage[a].Length - datapointCount));
							if(Logger.IsDebugEnabled)
							{
								Logger.DebugFormat("Guest Network Performance Usage for NIC: {0}, Average: {1}", a, total);
							}
						}
					}
					status = new T_Cooked();
					status.ScanDetail="VM250_GUESTNETUSAGE";
					status.CookedData = total.ToString();
					if(Logger.IsDebugEnabled)
					{
						Logger.DebugFormat("Guest Network Performance Usage: {0}", status.CookedData);
					}
					listItems.Add(status);
				}


				// The base items and all new metrics are copied into a new array that replaces the
				// cooked list of the first data entry. Only that entry is returned, so any further
				// T_Data entries from the base response are not carried into the result.
				listItems.TrimToSize();
				if(listItems.Count> 0)
				{
					T_Cooked[] cookedData = new T_Cooked[listItems.Count];
					listItems.CopyTo(cookedData);
					itsData.Cooked=cookedData;
					T_Data[] diagnosticPackage = new T_Data[1];
					diagnosticPackage[0]=itsData;
					return new DTOResponse(diagnosticPackage);
				}
				else
				{
					return new DTOResponse();
				}
			}
		}
	}
}
