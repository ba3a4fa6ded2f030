/*
 * Runs as a job-engine job that probes a list of nodes for an EvteTo service and stores the
 * outcome. Execute fetches the job description service from the host, ExecuteInternal parses
 * credentials and job settings from it and probes each node with a fresh EvteToProbe, and the
 * collected results are serialized as XML into the result stream "VIM.Job.resultInfo". Every node
 * lands in exactly one of two lists, successful or unsuccessful. Any exception is logged and
 * rethrown to the host.
 */
using System;
using System.Xml.Serialization;
using ValteMex.Logging;
using ValteMex.JobEngine;
using ValteMex.VIM.EvteTo.Jobs.EvteToService;
using ValteMex.VIM.EvteTo.Jobs;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.JobEngine.Streaming;
using ValteMex.JobEngine.Serialization;
using ValteMex.VIM.Common.Models;
using ValteMex.VIM.EvteTo.Util;
using System.Linq;
using System.IO;

namespace ValteMex.VIM.EvteTo.Jobs
{
  public class EvteToProbeJob : IJob2, IJob
  {
    private IJobDescriptionService jobDescriptionService;
    private static readonly Log log = new Log();

    #region Public Functions

    /// <summary>
    /// Requires a non-null host that provides an IJobDescriptionService; the service is stored in a
    /// field because ExecuteInternal reads the job configuration from it.
    /// </summary>
    public void Execute(IJobExecutionHost host)
    {
      try
      {
        if (host == null)
          throw new ArgumentNullException("host");

        this.jobDescriptionService = host.GetHostService<IJobDescriptionService>();
        if (this.jobDescriptionService == null)
          throw new InvalidOperationException("Unable to retrieve Job Description Service");

        EvteToProbeJobResults results = ExecuteInternal();
        var resultStorage = host.GetHostService<IJobResultStorage>();
        // The results are written only after all nodes have been probed, so an exception during
        // probing leaves no result stream.
        using (Stream stream = resultStorage.CreateStream("VIM.Job.resultInfo"))
        {
          var statisticsSerializer = new XmlSerializer(typeof(EvteToProbeJobResults));
          statisticsSerializer.Serialize(stream, results);
        }

      }
      catch (Exception e)
      {
        log.ErrorFormat("Exception: {0}", e);
        throw;
      }
    }

    /// <summary>
    /// Has no body, so cancelling does not stop nodes that are still being probed.
    /// </summary>
    public void Cancel()
    { }

    #endregion Public Functions

    #region Private Function

    /// <summary>
    /// Probes every node with the same templates, credentials and timeout. Each node gets a new
    /// EvteToProbe and therefore its own connection.
    /// </summary>
    private EvteToProbeJobResults ExecuteInternal()
    {
      EvteToProbeJobDescription jobDescription = null;
      EvteToCredentialSet credentialDataList = null;
      EvteToProbeJobResults statistics = new EvteToProbeJobResults();


      try
      {
        // The credential set and the probe settings come from separate parts of the job
        // description; a parse failure in either is logged and stops the whole job.
        credentialDataList = SerializationHelper<EvteToCredentialSet>.FromXml(this.jobDescriptionService.JobDescription.Credential.Data);
        jobDescription = Serializer.FromXmlString<EvteToProbeJobDescription>(this.jobDescriptionService.JobDescription.JobDetailConfiguration);

      }
      catch (Exception e)
      {
        log.Error("Cannot get configuration from JobDetailConfiguration", e);
        throw;
      }

      // Nodes are handled one after another, and each probe blocks for up to the configured
      // timeout per URI template.
      foreach (NodeDescription node in jobDescription.Nodes)
      {
        EvteToProbeInfo evteToProbeInfo = new EvteToProbeInfo();

        evteToProbeInfo.UriTemplates = jobDescription.Services;
        evteToProbeInfo.IPAddress = node.IPAddress;
        evteToProbeInfo.Credentials = credentialDataList.Data;
        evteToProbeInfo.TryLogin = jobDescription.TryLogin;

        EvteToProbe evteToProbe = new EvteToProbe();
        evteToProbe.ProbeConnect(evteToProbeInfo, jobDescription.Timeout);

        // Copied from the job description on each iteration, so it is set only when at least one
        // node exists.
        statistics.EditNodes = jobDescription.EditNodes;
        // Connecting is not enough: a node whose service reports an apiType other than
        // "VirtualCenter" or "HostAgent" has type Unknown and goes to the unsuccessful list,
        // possibly with Status "OK". CredentialPassedId stays null unless login succeeded with a
        // non-zero credential ID.
        if (evteToProbeInfo.SuccessfullyConnected && evteToProbeInfo.About.InfrastuctureType != InfrastructureType.Unknown)
        {
          statistics.EvteToNodes.Add(new EvteToNodeInfo()
          {
            NodeID = node.NodeID,
            IP = node.IPAddress,

            VMServiceURIID = evteToProbeInfo.UsedServiceURI.Id,
            ServiceURI = evteToProbeInfo.UsedServiceURI.URI,
            ProductName = evteToProbeInfo.About.ProductName,
            ProductVersion = evteToProbeInfo.About.ProductVersion,
            InfrastructureType = evteToProbeInfo.About.InfrastuctureType,
            SuccessfullyLogged = evteToProbeInfo.SuccessfullyLogged,
            UsedCredentialsIds = evteToProbeInfo.Credentials.Select(c => c.CredentialID).ToList(),
            CredentialPassedId = evteToProbeInfo.SuccessfullyLogged && evteToProbeInfo.CredentialPassedId != 0 ? evteToProbeInfo.CredentialPassedId : (long?)null
          });

        }
        else
        {
          // Lists every credential ID handed to the probe, not just those actually tried; when
          // TryLogin is off no login happens but the IDs are still reported.
          UnsuccessfulProbeInfo unsuccessfulInfo = new UnsuccessfulProbeInfo()
          {
            NodeId = node.NodeID,
            Status = evteToProbeInfo.Status,
            UsedCredentialsIds = evteToProbeInfo.Credentials.Select(c => c.CredentialID).ToList()
          };
          statistics.UnsuccessfulNodes.Add(unsuccessfulInfo);
        }

      }

      return statistics;


    }

    #endregion Private Function


  }
}
