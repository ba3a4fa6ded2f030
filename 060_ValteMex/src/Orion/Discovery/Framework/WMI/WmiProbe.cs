/*
 * Probes a discovered endpoint over WMI by trying each stored username/password credential in turn
 * until one connects. Execute reads the WMI configuration section, builds one WMI context per
 * credential, and passes each context to TryContext in credential order. The first success marks
 * the endpoint live, adds that context to its protocols and records Success. If no context
 * succeeds, the failure messages are grouped and counted into a single Fail result. A missing
 * configuration section or an empty credential list ends the probe early with an Error result, and
 * a cancellation request ends it with Canceled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Discovery.Framework.WMI
{
    public class WmiProbe : Activity
    {
        private static readonly Log log = new Log();

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            if (activityContext == null) throw new ArgumentNullException("context");
            if (endpoint == null) throw new ArgumentNullException("endpoint");

            WmiConfigurationSection section = activityContext.ConfigurationManager.GetSection("WmiConfiguration") as WmiConfigurationSection;
            if (section == null)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Error, "Unable to get WMI settings"));
                return;
            }

            // A null or empty credential list is treated the same way, because without any
            // credential there is nothing to try.
            List<UsernamePasswordCredential> credentials = activityContext.CredentialManager.GetCredentialsOfType<UsernamePasswordCredential>();

            if (credentials == null || credentials.Count == 0)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Error, "No WMI credentials found"));
                return;
            }

            List<DiscoveredWmiContext> wmiContexts = new List<DiscoveredWmiContext>();
            // Builds the contexts in credential order, which sets the order in which the loop
            // below tries them.
            credentials.ForEach(c => wmiContexts.Add(section.GetWmiContext(endpoint.IPAddress, c)));

            IWmiManager manager = WmiManagerAdapter.Instance;
            List<ConnectionResult> contextTrialsResults = new List<ConnectionResult>();

            foreach (DiscoveredWmiContext wmiContext in wmiContexts)
            {
                // Cancellation is checked before each attempt, not during one, so a connection
                // attempt already running finishes first.
                if (activityContext.DiscoveryFlags.CancelationInProgress)
                {
                    endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Canceled));
                    return;
                }

                ConnectionResult connectionResult = TryContext(manager, wmiContext);

                // Stops at the first working credential, so later credentials are never tried and
                // only the winning context is added to the endpoint.
                if (connectionResult.Succeeded)
                {
                    RecognizeLiveEndpoint(endpoint);

                    endpoint.Protocols.Add(wmiContext);
                    endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Success));
                    return;
                }

                // Only failed attempts are kept; they feed the grouped message built after the
                // loop.
                contextTrialsResults.Add(connectionResult);
            }

            endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Fail, ComposeFailedMessage(contextTrialsResults)));
        }

        private ConnectionResult TryContext(IWmiManager manager, DiscoveredWmiContext wmiContext)
        {
            // Starts as a failure with an empty message. If ValidateNode returns false without
            // throwing, the message stays empty.
            ConnectionResult result = new ConnectionResult {Succeeded = false, Message = String.Empty};

            try
            {
                result.Succeeded = WmiHelper.ValidateNode(
                    wmiContext.GlobalSettings,
                    wmiContext.Settings,
                    wmiContext.Credentials,
                    true);
            }
            catch (WmiExceptionBase wmiEx)
            {
                // WMI-specific failures become a short category label for the grouped result, with
                // the full exception sent to trace logging.
                result.Message = GetMessageFromException(wmiEx);
                log.DebugFormat("WMI failed on {0}: {1}", wmiContext.Settings.TargetIP, result.Message);
                TraceExeption(wmiContext, wmiEx);
            }
            catch (Exception ex)
            {
                // Any other exception is logged as a warning, and its raw message is used so the
                // attempt still counts as a failure instead of aborting the probe.
                var message = string.Format("Unhandled exception occured when probing {0}", wmiContext.Settings.TargetIP);

                log.Warn(message, ex);
                result.Message = ex.Message;
            }

            return result;
        }

        private string GetMessageFromException(WmiExceptionBase wmiEx)
        {
            string message;

            // Checks run in this order, so an exception matching more than one type gets the first
            // label; unlisted types fall back to "WMI Failed".
            if (wmiEx is WmiHostNotRespondingException)
                message = "Unresponsive";
            else if (wmiEx is WmiInvalidNamespaceException)
                message = "Invalid Namespace";
            else if (wmiEx is WmiInvalidFieldException)
                message = "Invalid Field";
            else if (wmiEx is WmiResponseException)
                message = "Invalid Response";
            else if (wmiEx is WmiSecurityException)
                message = "Security";
            else
                message = "WMI Failed";

            // Appends the inner exception's text when present, for example "Unresponsive: "
            // followed by that text.
            if (wmiEx.InnerException != null)
                return string.Format("{0}: {1}", message, wmiEx.InnerException.Message ) ;

            return message;
        }

        private void TraceExeption(DiscoveredWmiContext wmiContext, WmiExceptionBase wmiEx)
        {
            log.Trace(string.Format("WMI context not applicable on {0}", wmiContext.Settings.TargetIP), wmiEx );
        }


        private string ComposeFailedMessage(List<ConnectionResult> contextTrialsResults)
        {
            StringBuilder failMessageBuilder = new StringBuilder();

            // Groups identical messages in order of first appearance; for example, failures
            // Security, Unresponsive, Security give "Security (2);Unresponsive (1);".
            foreach (var e in contextTrialsResults.GroupBy(r => r.Message))
            {
                failMessageBuilder.AppendFormat("{0} ({1});", e.Key, e.Count());
            }

            return failMessageBuilder.ToString();
        }

        /// <summary>
        /// Holds the outcome of one context attempt: whether validation succeeded and the label
        /// used in the failure summary.
        /// </summary>
        private class ConnectionResult
        {
            public bool Succeeded { get; set; }
            public string Message { get; set; }
        }
    }
}
