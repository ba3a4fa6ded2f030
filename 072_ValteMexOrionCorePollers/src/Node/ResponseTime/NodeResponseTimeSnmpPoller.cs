/*
 * Measures a node's SNMP response time and status by timing a query of a fixed OID. DoPoll
 * validates the settings into PollerSettings and then hands the poller itself to a servant. That
 * gives the servant access to PollStatusAndResponseTime, PollerSettings and CancelPending.
 * PollStatusAndResponseTime reads PollerSettings.PolledData, so DoPoll must set PollerSettings
 * before the servant runs. PollerProgressService stays null until Initialize is called.
 */
using System;
using System.ComponentModel;
using System.Net;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
    public class NodeResponseTimeSnmpPoller:SnmpPollerBase, INodeResponseTimePoller, IPollerInit
    {
        #region " Constructors and Polling "

        public NodeResponseTimeSnmpPoller()
            : this(new NodeResponseTimePollerServant())
        {
        }

        /// <summary>
        /// Lets a different servant be supplied inside the assembly; the public constructor passes
        /// the default one. A null servant is rejected here, so DoPoll never meets one.
        /// </summary>
        internal NodeResponseTimeSnmpPoller(INodeResponseTimePollerServant pollerServant)
        {
            if (pollerServant == null)
            {
                throw new ArgumentNullException("pollerServant");
            }
            _pollerServant = pollerServant;
        }

        public IPollerProgressService PollerProgressService { get; private set; }
        public NodeResponseTimePollerSettings PollerSettings { get; private set; }

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                           {
                               PollerType = PollerType, 
                               ProgressType = typeof (NodeResponseTimeProgress).Name, 
                               ResultType = typeof (NodeStatusAndResponseTimeResult).Name
                           };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new NodeStatusAndResponseTimeResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            // Validated settings are stored before the servant is called, because
            // PollStatusAndResponseTime reads PolledData from them.
            PollerSettings = SettingsHelper.ValidatePollerSettings<NodeResponseTimePollerSettings>(pollerSettings);

            if (log.IsDebugEnabled)
                log.DebugFormat("Job for {0} starting ...", Settings.TargetIP);

            NodeStatusAndResponseTimeResult result = _pollerServant.Poll(this);

            if (log.IsDebugEnabled)
                log.DebugFormat("Job for {0} finished.", Settings.TargetIP);

            return result;
        }

        public bool PollStatusAndResponseTime(NodeStatusAndResponseTimeResult result)
        {
            int responseTime;
            try
            {
                COID responseOid;
                // The int cast truncates to whole milliseconds, so 12.7 ms is recorded as 12.
                responseTime = (int)GetResponseTime("1.3.6.1.2.1.1.2.0", out responseOid).TotalMilliseconds;
                
                //CONTINOUS NPM-212 : Must clear temporary errors in case there was say a timeout
                result.Error = null;
            }
            catch (SnmpResponseException se)
            {
                // query of sysObjectID (1.3.6.1.2.1.1.2.0) failed, the node gave no SNMP response
                responseTime = -1;
                // Only SnmpResponseException is caught; other exceptions propagate. The -1 is the
                // no-response marker that both BuildResult and the return value depend on, and the
                // error number records the cause.
                result.NoResponseErrorCode = se.ErrorNumber;
            }
            NodeStatusAndResponseTimeHelper.BuildResult(result, responseTime, PollerSettings.PolledData);


            // Therefore, it is a CONTINUOUS or FATAL error if we got no response
            bool hasFatalError = responseTime == -1;

            // Returns false exactly when the query got no SNMP response, and true otherwise.
            return !hasFatalError;
        }

        public void Initialize(IServiceProvider provider)
        {
            // GetService returns null for a service the provider does not offer, and casting null
            // leaves the property null.
            this.PollerProgressService = (IPollerProgressService)provider.GetService(typeof(IPollerProgressService));
        }

        /// <summary>
        /// Exposes the base class's CancelPending to the interface as read-only.
        /// </summary>
        bool INodeResponseTimePoller.CancelPending
        {
            get { return CancelPending; }
        }

        #endregion

        public const string PollerType = "N.StatusAndResponseTime.SNMP.sysObjectID";

        public static readonly string PollerTypeResponse = "N.ResponseTime.SNMP.Native";
        public static readonly string PollerTypeStatus = "N.Status.SNMP.Native";
        public static readonly string[] SubPollerTypes = new[] { PollerTypeResponse, PollerTypeStatus };

        private readonly INodeResponseTimePollerServant _pollerServant;

        /// <summary>
        /// Reads and writes go straight through to Settings.TargetIP, so changing this changes the
        /// address used for logging and polling.
        /// </summary>
        public IPAddress TargetIP {
            get { return Settings.TargetIP; }
            set { Settings.TargetIP = value; }
        }
    }
}
