/*
 * Turns a T_Config received for topology discovery into a DTORequest. Key1 gives the task id, Key2
 * the signature and Values[0] a JSON TopologyJob that is deserialized with TopologyModelConverter.
 * Scheduler type and interval are derived from the job's schedule pattern and one-time flag, and
 * they are stored with the service, task and appliance ids in a Hashtable of task parameters on
 * the request. With debug logging on, the parameters and the job are logged, and credential
 * secrets are masked. Any failure is logged and rethrown to the caller.
 */
using System;
using System.Collections;

using ValteMex.MSP.Topology.Models.Models;

using Newtonsoft.Json;

using Deserialization;

namespace dradaria.agent.TopologyCommon {
    public class TopologyRequestBuilder : Contracts.ITopologyRequestBuilder {
        private dradaria.agent.framework.IAgentLog logger;

        /// <summary>
        /// A null argument selects the static LOG.
        /// </summary>
        public TopologyRequestBuilder(dradaria.agent.framework.IAgentLog logger = null) {
            //Default logger will be used if logger is null
            this.logger = (logger != null ? logger : LOG);
        }

        /// <summary>
        /// Preconditions: tConfig is non-null, Key1 is an Int32 string, Values holds at least one
        /// entry (two when Itemtype is MultiValue), and Key2, if present, is an Int64 string.
        /// Breaking any of these throws, and the exception is logged and rethrown.
        /// </summary>
        public dradaria.agent.framework.DTORequest BuildTopologyDiscoveryRequest(dradaria.agent.framework.serverproxy.T_Config tConfig, int applianceId) {
          try  {
            logger.DebugFormat("BuildTopologyDiscoveryRequest started");
            if (tConfig == null) {
                logger.Error("Error No T_Config for Topology Task");
                throw new Exception("Topology T_Config is null");
            }

            Hashtable taskParams = new Hashtable();
            dradaria.agent.framework.DTORequest request = new dradaria.agent.framework.DTORequest();
            request.setImplementationClass(
                dradaria.agent.framework.util.ModuleInfo.TOPOLOGY_DISCO_CLASSNAME,
                dradaria.agent.framework.util.ModuleInfo.TOPOLOGY_DISCO_MODULE
            );

            string taskId = tConfig.Key1;
            logger.DebugFormat("Topology taskId [{0}]", taskId);

            string signature = tConfig.Key2;
            logger.DebugFormat("Topology signature [{0}]", signature);

            string itemType = tConfig.Itemtype;
            logger.DebugFormat("Topology itemType [{0}]", itemType);

            // Values[0] must hold the TopologyJob JSON; the converter is passed to JsonConvert for
            // the job's model types.
            string topologyJobJson = tConfig.Values[0];
            TopologyModelConverter converter = new TopologyModelConverter();

            var topologyJob =JsonConvert.DeserializeObject<TopologyJob>(topologyJobJson, converter);

            logger.DebugFormat("Topology setting applianceID [{0}]", applianceId);

            // The service id comes from a ModuleInfo string constant, so it is parsed on every
            // call.
            int serviceId = Int32.Parse(dradaria.agent.framework.util.ModuleInfo.TOPOLOGY_DISCO_SERVICE_ID);
            logger.DebugFormat("Topology setting topology serviceID [{0}]", serviceId);
            
            // An empty or null signature is only logged, and request.Signature is not set by this
            // method.
            if (!String.IsNullOrEmpty(signature)) {
                request.Signature = Int64.Parse(signature);
            } else {
                logger.ErrorFormat("Expecting Valid value for signature");
            }
            
            // The defaults apply to the run-now case. Traced: pattern "* * * * *" with either flag
            // gives RUN_ONCE and "1"; any other pattern with a one-time job gives RUN_ONCE_LATER
            // with the pattern; any other pattern on a recurring job, e.g. "0 2 * * *", gives
            // CRON_BASED with "0 2 * * *".
            string schedulerType = dradaria.agent.framework.util.Keys.SCHEDULER_RUN_ONCE;
            string interval = "1";

            // The comparison trims the pattern, but the interval keeps the untrimmed pattern.
            if (topologyJob.Schedule.Pattern.Trim() != "* * * * *") {
                    schedulerType = dradaria.agent.framework.util.Keys.SCHEDULER_RUN_ONCE_LATER;
                    interval = topologyJob.Schedule.Pattern;
            }
            
            if (topologyJob.Schedule.Pattern.Trim() == "* * * * *") {
                logger.DebugFormat("Topology topologyDiscoveryJob Scheduler checking onetime flag run now task for onetime=[{0}] ", topologyJob.Schedule.IsOneTimeJob);
                if(!topologyJob.Schedule.IsOneTimeJob) {
                    logger.ErrorFormat("Topology topologyDiscoveryJob Scheduler error schedule has been set incorrectly forcing to onetime task");
                    // This changes the deserialized job itself, and that job is what goes into
                    // taskParams, so SCHEDULER_RECURRING is then false.
                    topologyJob.Schedule.IsOneTimeJob = true;
                }
            }

            // Runs last, so a recurring job replaces a RUN_ONCE_LATER choice made above with
            // CRON_BASED.
            if (!topologyJob.Schedule.IsOneTimeJob) {
                schedulerType = dradaria.agent.framework.util.Keys.SCHEDULER_CRON_BASED;
                interval = topologyJob.Schedule.Pattern;
            }

            logger.DebugFormat("Topology topologyDiscoveryJob Scheduler cron [{0}]", topologyJob.Schedule.Pattern);
            logger.DebugFormat("Topology topologyDiscoveryJob Scheduler recurring [{0}]", !topologyJob.Schedule.IsOneTimeJob);
            logger.DebugFormat("Topology topologyDiscoveryJob Scheduler type [{0}]", schedulerType);

            // Only a MultiValue item reads Values[1], and the match on "ScanNow" ignores case. Any
            // other itemType leaves ScanImmediately unchanged.
            if (!String.IsNullOrEmpty(itemType) && itemType.Equals("MultiValue", StringComparison.OrdinalIgnoreCase)) {
                logger.DebugFormat("Topology topologyDiscoveryJob MultiValue received");
                string scanNow = tConfig.Values[1];
                logger.DebugFormat("Topology topologyDiscoveryJob {0} detected", scanNow);
                if (!String.IsNullOrEmpty(scanNow) && scanNow.Equals("ScanNow", StringComparison.OrdinalIgnoreCase)) {
                    request.ScanImmediately = true;
                    logger.DebugFormat("Topology topologyDiscoveryJob request.ScanImmediately = {0} set", true);
                }
            }

            // The parameters are keyed by Keys constants. SCHEDULER_RECURRING stores the inverse
            // of IsOneTimeJob after the forcing above.
            taskParams.Add(dradaria.agent.framework.util.Keys.SERVICE_ID, serviceId);
            taskParams.Add(dradaria.agent.framework.util.Keys.TASK_ID, taskId);
            taskParams.Add(dradaria.agent.framework.util.Keys.APPLIANCE_ID, applianceId);
            taskParams.Add(dradaria.agent.framework.util.Keys.TOPOLOGY_DISCO_JOB, topologyJob);
            taskParams.Add(dradaria.agent.framework.util.Keys.SCHEDULER_RECURRING, !topologyJob.Schedule.IsOneTimeJob);
            taskParams.Add(dradaria.agent.framework.util.Keys.SCHEDULER_TYPE, schedulerType);
            taskParams.Add(dradaria.agent.framework.util.Keys.SCAN_INTERVAL, interval);

            // A non-numeric Key1 throws FormatException here, after the parameters are built, and
            // the catch below logs and rethrows it.
            request.TaskID = Int32.Parse(taskId);
            request.ServiceID = serviceId;
            request.SetTaskParameters(taskParams);

            request.TaskType = dradaria.agent.framework.TaskTypes.ET_TopologyScan;

            if (logger.IsDebugEnabled) {
                logger.DebugFormat("Task Parameters for Task ID {0} / Service ID {1}", taskId, serviceId);
                foreach (DictionaryEntry pair in taskParams) {
                    logger.DebugFormat("  {0}: {1}", pair.Key, dradaria.agent.framework.util.Utility.ParamObfuscator(null, pair.Key, pair.Value));
                }

                // Show the topology job
                DumpTopologyJob(topologyJob, logger);
            }

            return request;

          } catch (Exception ex) {
            logger.ErrorFormat("BuildTopologyDiscoveryRequest error {0}", ex);
            // A bare throw keeps the original stack trace for the caller.
            throw;
          }
        }
        
        /// <summary>
        /// Logs every job field at debug level. A null mLogger falls back to the instance logger,
        /// and any exception is caught and logged here, so a dump failure never fails request
        /// building.
        /// </summary>
        private void DumpTopologyJob(ValteMex.MSP.Topology.Models.Models.TopologyJob topologyJob, dradaria.agent.framework.IAgentLog mLogger) {
            var log = (mLogger != null ? mLogger : logger);
            try {
                log.DebugFormat("  {0}: {1}", "topologyJob.Name", topologyJob.Name);
                log.DebugFormat("  {0}: {1}", "topologyJob.Description", topologyJob.Description);
                log.DebugFormat("  {0}: {1}", "topologyJob.TopologyJobId", topologyJob.TopologyJobId);
                log.DebugFormat("  {0}: {1}", "topologyJob.Schedule.IsOneTimeJob", topologyJob.Schedule.IsOneTimeJob);
                log.DebugFormat("  {0}: {1}", "topologyJob.Schedule.Pattern", topologyJob.Schedule.Pattern);

                // Each list is optional and skipped when null. Ips and ExcludeIps are
                // comma-joined, and Ranges and Subnets are written as compact JSON.
                if (topologyJob.Ips != null) {
                    log.DebugFormat("  {0}: {1}", "topologyJob.Schedule.Ips", String.Join(",", topologyJob.Ips));
                }
                if (topologyJob.Ranges != null ) {
                    log.DebugFormat("  {0}: {1}", "topologyJob.Schedule.Ranges", JsonConvert.SerializeObject(topologyJob.Ranges, Formatting.None));
                }
                if (topologyJob.Subnets != null ) {
                    log.DebugFormat("  {0}: {1}", "topologyJob.Schedule.Subnets", JsonConvert.SerializeObject(topologyJob.Subnets, Formatting.None));
                }
                if (topologyJob.ExcludeIps != null){
                    log.DebugFormat("  {0}: {1}", "topologyJob.Schedule.ExcludeIps", String.Join(",", topologyJob.ExcludeIps));
                }

                log.DebugFormat("  {0}: {1}", "topologyJob.IgnoreBridgeTable", topologyJob.IgnoreBridgeTable);
                log.DebugFormat("  {0}: {1}", "topologyJob.IgnoreIcmpOnly", topologyJob.IgnoreIcmpOnly);
                log.DebugFormat("  {0}: {1}", "topologyJob.HopCount", topologyJob.HopCount);

                // The four type checks are independent ifs, so a credential of another type logs
                // nothing. An object matching more than one type, through inheritance, logs one
                // block per match.
                if (topologyJob.Credentials != null) {
                    for(var x=0; x<topologyJob.Credentials.Count; x++){
                        var credential = topologyJob.Credentials[x];

                        if(credential is ValteMex.MSP.Topology.Models.Models.SnmpCommunity){
                            var mCredential = credential as ValteMex.MSP.Topology.Models.Models.SnmpCommunity;
                            log.DebugFormat("  ----------JobId[{0}]:Cred[{1}]", topologyJob.TopologyJobId, x);
                            log.DebugFormat("  {0}: {1}", "SnmpCommunity.Kind", mCredential.Kind);
                            log.DebugFormat("  {0}: {1}", "SnmpCommunity.Id", mCredential.Id);
                            // Secret strings are never written: they show as "****" when set and
                            // "isNull/empty" otherwise.
                            log.DebugFormat("  {0}: {1}", "SnmpCommunity.Community", (String.IsNullOrEmpty(mCredential.Community)?"isNull/empty":"****"));
                            log.DebugFormat("  ------------------------------");
                        }
                        if(credential is ValteMex.MSP.Topology.Models.Models.SnmpCredential){
                            var mCredential = credential as ValteMex.MSP.Topology.Models.Models.SnmpCredential;
                            log.DebugFormat("  ----------JobId[{0}]:Cred[{1}]", topologyJob.TopologyJobId, x);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.Kind", mCredential.Kind);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.Id", mCredential.Id);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.SecurityLevel", mCredential.SecurityLevel);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.SecurityName", (String.IsNullOrEmpty(mCredential.SecurityName)?"isNull/empty":"****"));
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.AuthProtocol", mCredential.AuthProtocol);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.AuthKey", (String.IsNullOrEmpty(mCredential.AuthKey)?"isNull/empty":"****"));
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.AuthKeyIsPassword", mCredential.AuthKeyIsPassword);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.PrivacyProtocol", mCredential.PrivacyProtocol);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.PrivacyKey", (String.IsNullOrEmpty(mCredential.PrivacyKey) ? "isNull/empty" : "****"));
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.PrivacyKeyIsPassword", mCredential.PrivacyKeyIsPassword);
                            log.DebugFormat("  {0}: {1}", "SnmpCredential.ContextName", (String.IsNullOrEmpty(mCredential.ContextName) ? "isNull/empty" : "****"));
                            log.DebugFormat("  ------------------------------");
                        }
                        if(credential is ValteMex.MSP.Topology.Models.Models.WmiCredential){
                            var mCredential = credential as ValteMex.MSP.Topology.Models.Models.WmiCredential;
                            log.DebugFormat("  ----------JobId[{0}]:Cred[{1}]", topologyJob.TopologyJobId, x);
                            log.DebugFormat("  {0}: {1}", "WmiCredential.Kind", mCredential.Kind);
                            log.DebugFormat("  {0}: {1}", "WmiCredential.Id", mCredential.Id);
                            log.DebugFormat("  {0}: {1}", "WmiCredential.UserName", mCredential.UserName);
                            log.DebugFormat("  {0}: {1}", "WmiCredential.Password", (String.IsNullOrEmpty(mCredential.Password)?"isNull/empty":"****"));
                            log.DebugFormat("  ------------------------------");
                        }
                        if(credential is ValteMex.MSP.Topology.Models.Models.VimCredential){
                            var mCredential = credential as ValteMex.MSP.Topology.Models.Models.VimCredential;
                            log.DebugFormat("  ----------JobId[{0}]:Cred[{1}]", topologyJob.TopologyJobId, x);
                            log.DebugFormat("  {0}: {1}", "VimCredential.Kind", mCredential.Kind);
                            log.DebugFormat("  {0}: {1}", "VimCredential.Id", mCredential.Id);
                            log.DebugFormat("  {0}: {1}", "VimCredential.UserName", mCredential.UserName);
                            log.DebugFormat("  {0}: {1}", "VimCredential.Password", (String.IsNullOrEmpty(mCredential.Password)?"isNull/empty":"****"));
                            log.DebugFormat("  ------------------------------");
                        }
                    }
                }
            } catch (Exception ex) {
                log.ErrorFormat("TopologyRequestBuilder.DumpTopologyJob error {0}", ex);
            }
        }

        public static readonly dradaria.agent.framework.IAgentLog LOG = new dradaria.agent.framework.AgentLog
                                                                      (log4net.LogManager.GetLogger(typeof(TopologyRequestBuilder)));
    }
}
