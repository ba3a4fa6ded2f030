using ValteMex.Common.Security;
using ValteMex.Logging;
using System;
using ValteMex.Orion.Core.Common.i18n;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;

namespace ValteMex.Discovery
{
	/// <summary>
	/// Base for discovery phases; AnalyzeEndpoint runs one activity on one endpoint and reports
	/// progress both before and after.
	/// </summary>
	public abstract class DiscoveryPhaseBase
	{
        private static readonly Log log = new Log();

		protected string PhaseName;

		public abstract void Invoke(DiscoveryContext context);
		public abstract void Cancel();
        public event EventHandler OnPhaseProgress;

		/// <summary>
		/// Raises OnPhaseProgress events
		/// </summary>
		/// <param name="e">Event arguments parameter, containing extra informations about progress</param>
		protected void RaiseOnPhaseProgress(PhaseProgressEventArgs e)
		{
			// The null check and the call read the field separately, so a handler removed on
			// another thread between them can cause a NullReferenceException; OnActivityFinished
			// copies to a local first to avoid this.
			if (this.OnPhaseProgress != null)
			{
				OnPhaseProgress(this, e);
			}
		}

		/// <summary>
		/// Cache for the primary locale so that we don't re-lookup it for each endpoint
		/// </summary>
		private readonly CultureInfo PrimaryLocale;

		/// <summary>
		/// Returns a <see cref="CultureInfo" /> of the configured primary locale, or null if it could not be determined.
		/// </summary>
		/// <returns>The selected <see cref="CultureInfo" /> or null</returns>
		private static CultureInfo GetPrimaryLocale()
		{
			try
			{
				string primaryLocale = LocaleConfiguration.PrimaryLocale;
				log.Verbose("Primary locale set to " + primaryLocale);
				return new CultureInfo(primaryLocale);
			}
			catch (Exception ex)
			{
				log.Error("Error while getting primary locale CultureInfo", ex);
			}

			return null;
		}

        /// <summary>
        /// A bad or missing locale setting is logged and ignored, so construction does not fail
        /// because of it.
        /// </summary>
        public DiscoveryPhaseBase()
        {
            // Determine the primary locale for this system, if it exists.
            this.PrimaryLocale = GetPrimaryLocale();
        }   

		public void AnalyzeEndpoint(INewEndPointsStorage newPointsStorage, DiscoveryProcessFlags discoveryFlags, IConfigurationManager configurationManager, ICredentialManager credentialManager, DiscoveredEndpoint endpoint, Activity activity, IActivityWatcher activityWatcher)
		{
            //Set the current thread to the primary locale if there is one.
            Thread.CurrentThread.CurrentUICulture = this.PrimaryLocale ?? Thread.CurrentThread.CurrentUICulture;

            // The progress counter goes up here and down after the activity; both run even when
            // the activity throws, so the counts stay balanced. The address check below can throw
            // before the decrement, which leaves the counter raised.
            RaiseOnPhaseProgress(new PhaseProgressEventArgs(orionDiscoveryJobProgressInfo =>
            {
                orionDiscoveryJobProgressInfo.ProcessingElementCount++;
                orionDiscoveryJobProgressInfo.EndPointName = endpoint.Name;
            }));


			EndpointAddressBase mainAddress;
			// The IP address is preferred; the first FQDN is the fallback. An endpoint with
			// neither is rejected.
			if (endpoint.IPAddress != null)
				mainAddress = new EndpointIPAddress(endpoint.IPAddress);
			else if (endpoint.FQDNs.Count > 0)
				mainAddress = new EndpointFQDN(endpoint.FQDNs[0].FQDN);
			else
				throw new InvalidOperationException("No IP address or FQDN available");

			AddressableEndpoint ep = new AddressableEndpoint(
				mainAddress,
                endpoint.FQDNs.Select(fqdn => new EndpointFQDN(fqdn.FQDN)).Cast<EndpointAddressBase>().ToList()
				);
            
			ActivityContext context = new ActivityContext(
				configurationManager,
				credentialManager,
				discoveryFlags,
				newPointsStorage,
                activityWatcher);


			// call activity
            bool activityFailed = false;
            try
            {
                // Activity exceptions are only logged, so a failure in one endpoint does not stop
                // the phase.
                activity.Invoke(context, endpoint);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Unhandled exception occured when analyzing endpoint {0}", mainAddress), ex);
                activityFailed = true;
            }

		    // An endpoint still marked executing is treated as success, unless the
		    // activity threw.
		    if (!activityFailed && endpoint.DiscoveryStatus == DiscoveryOutcome.executing)
		    {
                endpoint.DiscoveryStatus = DiscoveryOutcome.success;
		    }

            RaiseOnPhaseProgress(new PhaseProgressEventArgs(orionDiscoveryJobProgressInfo =>
            {
                orionDiscoveryJobProgressInfo.ProcessingElementCount--;
                orionDiscoveryJobProgressInfo.ProcessedElementCount++;
            }));
		}

        protected void OnActivityProgress(object sender, EventArgs e)
        {
            // The cast throws if an activity raises progress with any other EventArgs type.
            RaiseOnPhaseProgress((PhaseProgressEventArgs)e);
        }

        public event EventHandler ActivityFinished;

        protected void OnActivityFinished(object sender, EventArgs args)
        {
            var localHandler = ActivityFinished;
            if (localHandler != null)
            {
                localHandler(sender, args);
            }
        }
    }

}
