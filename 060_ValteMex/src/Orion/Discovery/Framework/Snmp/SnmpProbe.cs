/*
 * Activity that checks whether an endpoint answers SNMP with any configured credential. Execute
 * reads the "SnmpConfiguration" section and the SNMP credentials and builds an ordered list of
 * contexts to try. TryContext queries each context in turn for sysObjectID, OID 1.3.6.1.2.1.1.2.0.
 * The first context whose reply passes validation is added to the endpoint's protocols with a
 * Valid result. Missing settings or credentials give NoMatch, cancellation gives Cancelled, and
 * exhausting all contexts gives NotValid. Each path that does not throw adds exactly one activity
 * result.
 */
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Pollers.Framework.SNMP;
using System;
using System.Collections.Generic;

namespace ValteMex.Orion.Discovery.Framework.Snmp
{
    public class SnmpProbe : Activity
    {
        private static readonly Log log = new Log();

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            if (activityContext == null)
            {
                throw new ArgumentNullException("context");
            }
            if (endpoint == null)
            {
                throw new ArgumentNullException("endpoint");
            }
            SnmpConfigurationSection snmpConfigurationSection = (SnmpConfigurationSection)activityContext.ConfigurationManager.GetSection("SnmpConfiguration");
            if (snmpConfigurationSection == null)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.NoMatch, "Unable to get SNMP settings"));
                return;
            }

            List<SnmpCredentials> snmpCredentials = activityContext.CredentialManager.GetCredentialsOfType<SnmpCredentials>();
            if (snmpCredentials == null || snmpCredentials.Count == 0)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.NoMatch, "No SNMP credentials found"));
                return;
            }

            // The order of this list is the order of attempts. V3 credentials give one v3 context.
            // V2 credentials give two, v1 first when PreferredSnmpVersion is SNMP1 and v2 first
            // otherwise. Credentials of any other type add nothing. For example, credentials [V2,
            // V3] with SNMP2 preferred yield v2, v1, v3.
            List<DiscoveredSnmpContext> snmpContexts = new List<DiscoveredSnmpContext>();
            snmpCredentials.ForEach(c => {
                if (c is SnmpCredentialsV3)
                {
                    snmpContexts.Add(snmpConfigurationSection.GetSnmpContext(endpoint.IPAddress, c, SNMPVersion.SNMP3));
                }
                else if (c is SnmpCredentialsV2)
                {
                    if (snmpConfigurationSection.PreferredSnmpVersion == SNMPVersion.SNMP1)
                    {
                        snmpContexts.Add(snmpConfigurationSection.GetSnmpContext(endpoint.IPAddress, c, SNMPVersion.SNMP1));
                        snmpContexts.Add(snmpConfigurationSection.GetSnmpContext(endpoint.IPAddress, c, SNMPVersion.SNMP2));
                    }
                    else
                    {
                        snmpContexts.Add(snmpConfigurationSection.GetSnmpContext(endpoint.IPAddress, c, SNMPVersion.SNMP2));
                        snmpContexts.Add(snmpConfigurationSection.GetSnmpContext(endpoint.IPAddress, c, SNMPVersion.SNMP1));
                    }
                }
            });

            ISnmpManager manager = SnmpManagerAdapter.Instance;
            foreach (var snmpContext in snmpContexts)
            {
                // Cancellation is checked before each attempt, not during one, so a query already
                // running completes first.
                if (activityContext.DiscoveryFlags.CancelationInProgress)
                {
                    endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Cancelled));
                    return;
                }
                // The loop stops at the first success, so later contexts are never tried.
                if (TryContext(manager, snmpContext))
                {
                    RecognizeLiveEndpoint(endpoint);
                    endpoint.Protocols.Add(snmpContext);
                    endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Valid));
                    return; //QUICK WIN when finding valid credentials
                }
            }
            // Also reached when snmpContexts is empty, for example when every credential is of
            // another type.
            endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.NotValid));
        }

        /// <summary>
        /// Returns true only when the query reports error 0, returns at least one OID, and the
        /// first OID passes CheckValidSysObjectOID. Any exception is logged as a warning and yields
        /// false.
        /// </summary>
        private bool TryContext(ISnmpManager manager, DiscoveredSnmpContext snmpContext)
        {
            try
            {
                var snmpQuery = SnmpHelper.GetRequest(snmpContext.GlobalSettings, snmpContext.Settings, snmpContext.Credentials);
                snmpQuery.QueryType = SNMPQueryType.Get;
                snmpQuery.OIDs.Add("1.3.6.1.2.1.1.2.0");
                var result = manager.Query(snmpQuery);
                if (result.ErrorNumber == 0 && result.OIDs.Count > 0)
                {
                    return SNMPValidate.CheckValidSysObjectOID(result.OIDs[0]);
                }
            }
            catch (Pollers.Framework.SNMP.SnmpResponseException ex)
            {
                var message = String.Format("Unhandled SNMP exception occured when trying to pol SysObjectID from {0}", snmpContext.Settings.TargetIP);
                log.Warn(message, ex);
            }
            catch (Exception ex)
            {
                var message = String.Format("Unhandled exception occured when trying to pol SysObjectID from {0}", snmpContext.Settings.TargetIP);
                log.Warn(message, ex);
            }
            return false;
        }
    }
}
