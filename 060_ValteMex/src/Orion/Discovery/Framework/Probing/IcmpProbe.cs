/*
 * Probes an endpoint with one ICMP echo and records the outcome as an activity result on the
 * endpoint. Execute skips the probe when ICMP is disabled or the IPv4 address starts with 0.
 * Otherwise it sends the echo with the timeout from the IcmpConfiguration section and turns an
 * error code or exception into a NotCompleted or Failure result. A good reply goes to
 * SetEndpointActivityResult. That method either records a reply from another address as InvalidIp,
 * or adds an ICMP protocol context and a Success result with the response time.
 */
using System;
using System.Text;
using ValteMex.Logging;
using ValteMex.Net.ICMP;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Discovery.Framework.Icmp;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.NetworkInformation;

namespace ValteMex.Orion.Discovery.Framework.Probing
{
    public class IcmpProbe : Activity
    {
        private static readonly Log log = new Log();

        /// <summary>
        /// The same ASCII payload is sent with every echo request.
        /// </summary>
        private static readonly byte[] PING_MESSAGE = Encoding.ASCII.GetBytes("Orion Network Sonar Scan");

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            // The flag is read once here and passed on, and it decides whether a reply from
            // another address is rejected.
            bool heldAlienIcmp = activityContext.DiscoveryFlags.SkipNodesWhenIcmpReturnedFromAnotherAddress;

            if (activityContext == null) { throw new ArgumentNullException("activityContext"); }
            if (endpoint == null) { throw new ArgumentNullException("endpoint"); }

            if (activityContext.DiscoveryFlags.DisableICMP)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.NotImplemented));
                return;
            }

            // check if IPv4 address does not start with 0
            if (endpoint.IPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && endpoint.IPAddress.GetAddressBytes()[0] == (byte)0)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.InvalidIp, string.Format("Invalid IP {0}", endpoint.IPAddress)));
                return;
            }

            try
            {
                var icmpConfigurationSection = (IcmpConfigurationSection)activityContext.ConfigurationManager.GetSection("IcmpConfiguration");
                var icmp = new ICMP();
                // Any exception here, including a missing or wrongly typed IcmpConfiguration
                // section, is caught below and recorded as Failure.
                var reply = icmp.Echo(endpoint.IPAddress, new EchoRequest { Payload = PING_MESSAGE, Timeout = icmpConfigurationSection.RequestTimeout, TTL = 128 });

                // A nonzero ErrorCode means no usable reply, and the result message takes the form
                // "code - message".
                if (reply.ErrorCode != 0)
                {
                    endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.NotCompleted, string.Format("{0} - {1}", reply.ErrorCode, reply.ErrorMessage)));
                    return;
                }
                // The endpoint is recognized as live before the alien-reply check, so this happens
                // even when the result recorded below is InvalidIp.
                RecognizeLiveEndpoint(endpoint);
                SetEndpointActivityResult(endpoint, reply.Address, reply.ResponseTime, heldAlienIcmp);
            }
            catch (Exception ex)
            {
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Failure, ex.Message));
                return;
            }
        }

        /// <summary>
        /// Add activity results to endpoint
        /// </summary>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="replyAddress">Address which returned ICMP reply.</param>
        /// <param name="roundtripTime">Response time.</param>
        /// <param name="ignoreAlienIcmpReply">include real information about who returned ICMP reply</param>
        internal void SetEndpointActivityResult(DiscoveredEndpoint endpoint, IPAddress replyAddress, long roundtripTime,  bool ignoreAlienIcmpReply)
        {
            ActivityResultBase result;
            // A reply counts as alien only when its address differs and the skip flag is on. For
            // example, probing address A and getting the reply from B gives InvalidIp with the
            // flag set, but a normal Success with it off.
            if (!endpoint.IPAddress.Equals(replyAddress) && ignoreAlienIcmpReply)
            {
                DiscoveryOutcome alienStatus = DiscoveryOutcome.InvalidIp;

                // The message still reports IPStatus.Success because the echo itself succeeded.
                // The true flag marks the result as coming from another address.
                result = GetIcmpProbeResult(alienStatus, string.Format("Ping status: {0}", IPStatus.Success), true);
                endpoint.AddActivityResult(result);
                return;
            }

            // Only accepted replies add an ICMP context to the endpoint's protocols.
            endpoint.Protocols.Add(new DiscoveredIcmpContext());
            // For example, a roundtripTime of 12 gives the message "Response time: 12ms".
            endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Success, string.Format("Response time: {0}ms", roundtripTime)));
        }

        /// <summary>
        /// Builds the ICMP-specific result type, which this class uses only for the alien-reply
        /// case; every other outcome goes through GetBasicResult.
        /// </summary>
        internal IcmpProbeActivityResult GetIcmpProbeResult(DiscoveryOutcome status, string message, bool icmpReturnedFromAnotherAddress)
        {
            return new IcmpProbeActivityResult
            {
                ActivityType = GetType(),
                Outcome = status,
                Message = message,
                ExecutionTime = ExecutionTime,
                IcmpReturnedFromAnotherAddress = icmpReturnedFromAnotherAddress
            };
        }

    }//class
}
