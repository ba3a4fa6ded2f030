/*
 * Polls a group of WMI volumes over one shared connection. DoPoll opens a single connection and
 * wraps a shallow copy of it in a VolumeGroupingStateData. It then calls the subclass's
 * PerformProxyDoPoll once per volume setting, appending results in input order. If a WMI exception
 * stops the loop, the remaining slots are filled with failure results, so the caller always gets
 * one result per setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
	/// <summary>
	/// Base class for pollers of disk group
	/// </summary>
	public abstract class VolumeProxyBase : VolumePollerBase, IPollerGrouped
	{
		#region Protected methods

		public VolumeProxyBase(string pollerType, string resultType) : base(pollerType, resultType) { }

		protected abstract PollerResultBase PerformProxyDoPoll(WmiGlobalSettings globalSettings,
			WmiSettings nodeSettings, WmiVolumePollerSetting volPollerSetting, Credential credentials,
			VolumeGroupingStateData groupingStateData);

		/// <summary>
		/// Populates partial error results
		/// </summary>
		/// <param name="nPollerCounts">Number of pollers in grop</param>
		/// <param name="results">Result set</param>
		/// <param name="errorNumber">Error code</param>
		/// <param name="ex">Exception</param>
		protected void PopulatePartialFailreResults(int nPollerCounts, List<PollerResultBase> results, uint errorNumber,
			Exception ex)
		{
			PollerResultBase result;

			// Only the missing slots are filled; for example, 5 settings with 2 results already
			// added produce 3 failures carrying the exception message.
			var nFinalPollerCounts = nPollerCounts - results.Count;

			for (var i = 0; i < nFinalPollerCounts; ++i)
			{
				result = CreateResultInstance();
				result.Error = new ResultError(errorNumber, ex.Message);
				result.Outcome = ResultState.FailedWithRetry;
				results.Add(result);
			}
		}

		#endregion

		#region IPollerGrouped implementation

		public IList<PollerResultBase> DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings,
			IEnumerable<PollerSettingsBase> pollerSettings, Credential credentials)
		{
			// Counted before the try block so both catch handlers can size the failure padding.
			var settingsNum = pollerSettings.Count();
			var results = new List<PollerResultBase>(settingsNum);

			try
			{
				// initialize settings
				SetPameters(globalSettings, nodeSettings, credentials);

				if (log.IsDebugEnabled)
				{
					log.DebugFormat("Running Groupped Volume {0} Poll for node:{1} VolumesCount:{2}",
						Description.PollerType, Settings,
						pollerSettings.Count());
				}

				// initialize settings
				SetPameters(globalSettings, nodeSettings, credentials);

				var request = CreateWmiRequest();

				using (var smConnection = Manager.OpenConnection(request))
				{
					// The grouping state is disposed before the connection that its copy came
					// from.
					using (var volumeGroupingStateData = new VolumeGroupingStateData() { Connection = smConnection.GetShallowCopy() })
					{
						foreach (var pollerSetting in pollerSettings)
						{
							// Every setting must be a WmiVolumePollerSetting; any other type
							// throws InvalidCastException, which these handlers do not catch.
							var volumeSettings = (WmiVolumePollerSetting)pollerSetting;
							var result = PerformProxyDoPoll(Globals, Settings, volumeSettings, credentials, volumeGroupingStateData);
							results.Add(result);
						}
					}
				}
			}
			catch (WmiHostNotRespondingException ex1)
			{
				// A non-responding host is logged only at debug level and is handled before the
				// general WmiExceptionBase handler.
				PollerBasicPerfCounters.Instance.IncrementWmiPollerErrorCount();

				if (log.IsDebugEnabled)
				{
					log.DebugFormat("Group Volume Poller {0} on {1} failed: {2}",
						Description.PollerType, Settings.TargetIP, ex1.Message);
				}

				PopulatePartialFailreResults(settingsNum, results, ex1.ErrorNumber, ex1);
			}
			catch (WmiExceptionBase ex2)
			{
				// Other WMI failures are logged at error level; both paths increment the WMI error
				// counter.
				PollerBasicPerfCounters.Instance.IncrementWmiPollerErrorCount();

				if (log.IsErrorEnabled)
				{
					log.ErrorFormat("Group Volume Poller {0} on {1} failed: {2}",
						Description.PollerType, Settings.TargetIP, ex2.Message);
				}

				PopulatePartialFailreResults(settingsNum, results, ex2.ErrorNumber, ex2);
			}

			return results;
		}

		#endregion
	}
}
