/*
 * Probes one node by trying a list of URI templates until a connection succeeds, reads the
 * service's about data, and optionally tests credentials. ProbeConnect writes all outcomes into
 * the caller's EvteToProbeInfo: connection and login flags, the template used, the passing
 * credential ID and a status text. It also returns true only for a usable result. TryLogin and
 * TryLogout use the same connection object that ProbeConnect opened, so they must run after a
 * successful Connect.
 */
using System;
using ValteMex.VIM.EvteTo.Util;
using ValteMex.Orion.Core.Common;
using ValteMex.VIM.EvteTo.Util.EvteToService;
using ValteMex.Logging;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.EvteTo.Jobs.EvteToService
{
  public class EvteToProbe
  {
    /// <summary>
    /// One connection instance is reused for every template attempt of this probe, which is why the
    /// job creates a new EvteToProbe per node.
    /// </summary>
    public EvteToVim2Connection Connection = new EvteToVim2Connection(
      "ServiceInstance");

    private static readonly Log log = new Log();
    #region Public Function

    public bool ProbeConnect(EvteToProbeInfo evteToProbeInfo, int timeout)
    {
      // An empty or missing template list is a caller error and throws instead of reporting a
      // status.
      if ((evteToProbeInfo.UriTemplates == null) || (evteToProbeInfo.UriTemplates != null && evteToProbeInfo.UriTemplates.Count == 0))
      {
        throw new InvalidOperationException("You have to pass some UriTemplates to this method.");
      }

      // Reset first so a reused EvteToProbeInfo never reports flags from an earlier probe.
      evteToProbeInfo.SuccessfullyConnected = false;
      evteToProbeInfo.SuccessfullyLogged = false;

      string url;


      foreach (var template in evteToProbeInfo.UriTemplates)
      {

        // Each template's URI is a format string whose {0} placeholder receives the node address
        // as formatted by IPAddressHelper.ToStringIpForUri.
        url = string.Format(template.URI, IPAddressHelper.ToStringIpForUri(evteToProbeInfo.IPAddress));

        try
        {
          // SuccessfullyConnected is set right after Connect and never cleared, so if
          // ParseServiceContent or TryLogin throws, the catch tries the next template while the
          // flag stays true.
          this.Connection.Connect(timeout, url);
          evteToProbeInfo.SuccessfullyConnected = true;
          log.DebugFormat("EvtetoProbe.ProbeConnect: Successfully connected to {0}", evteToProbeInfo.IPAddress);
          evteToProbeInfo.About = this.Connection.ParseServiceContent();
          evteToProbeInfo.UsedServiceURI = template;


          if (evteToProbeInfo.TryLogin)
          {
            TryLogin(evteToProbeInfo);
          }

          // The first template that connects and parses wins; later templates are not tried.
          break;
        }
        catch (Exception e)
        {
          // Logs the failure with the exception at trace level, without it at debug level, and as
          // info otherwise.
          if (log.IsTraceEnabled)
            log.Warn(string.Format("Cannot connect to a EvteTo node on {0}", url), e);
          else if (log.IsDebugEnabled)
            log.Warn(string.Format("Cannot connect to a EvteTo node on {0}", url));
          else
            log.Info(string.Format("Cannot connect to a EvteTo node on {0}", url));
        }
      }

      // With TryLogin on, a connected node that fails every credential gets Status "Cannot Login",
      // overwriting the more detailed status set by TryLogin.
      if (evteToProbeInfo.SuccessfullyConnected)
      {

        if (evteToProbeInfo.TryLogin)
        {
          if (evteToProbeInfo.SuccessfullyLogged)
          {
            evteToProbeInfo.Status = "OK";
            log.InfoFormat("Successfully connected and logged in to EvteTo node {0}", evteToProbeInfo.IPAddress);
            return true;
          }

          evteToProbeInfo.Status = "Cannot Login";
          return false;

        }
        else
        {
          log.InfoFormat("Successfully connected to EvteTo node {0}", evteToProbeInfo.IPAddress);
          evteToProbeInfo.Status = "OK";
          return true;
        }


      }
      evteToProbeInfo.Status = "Cannot connect with provided Uri templates or IP address";
      return false;
    }


    /// <summary>
    /// Credentials are tried in list order and the first accepted one is recorded; each failed
    /// login is only logged so the next credential can be tried. An empty or missing credential
    /// list throws, and ProbeConnect's catch treats that as a failed template.
    /// </summary>
    private void TryLogin(EvteToProbeInfo evteToProbeInfo)
    {
      if ((evteToProbeInfo.Credentials == null) ||
          (evteToProbeInfo.Credentials != null && evteToProbeInfo.Credentials.Count == 0))
      {
        throw new InvalidOperationException("You have to add some credentials in probeInfo.Credentials to this method.");
      }

      evteToProbeInfo.SuccessfullyLogged = false;


      foreach (EvteToCredential credential in evteToProbeInfo.Credentials)
      {
        try
        {

          this.Connection.Login(credential.Username, credential.Password);
          evteToProbeInfo.SuccessfullyLogged = true;
          log.DebugFormat("EvtetoProbe.ProbeConnect: Successfully logged to {0}", evteToProbeInfo.IPAddress);
          evteToProbeInfo.CredentialPassedId = credential.CredentialID;


          // The session is closed immediately, because the probe only checks that the credential
          // works.
          TryLogout();
          if (evteToProbeInfo.SuccessfullyLogged)
          {
            break;
          }
        }
        catch (Exception e)
        {
          if (log.IsTraceEnabled)
            log.Warn("Cannot login to a EvteTo node", e);
          else if (log.IsDebugEnabled)
            log.Warn("Cannot login to a EvteTo node");
          else
            log.Info("Cannot login to a EvteTo node");
        }
      }


      if (!evteToProbeInfo.SuccessfullyLogged)
      {
        evteToProbeInfo.Status = "Cannot login with any assigned credential";
      }
    }

    /// <summary>
    /// A logout failure is logged as a warning and swallowed, so it cannot undo a successful login
    /// result.
    /// </summary>
    private void TryLogout()
    {
      try
      {
        this.Connection.Logout();
      }
      catch (Exception ex)
      {
        log.Warn("EvteToProbe: Cannot Logout after Probe login: " + ex.Message);
      }
    }



    #endregion Public Function

    #region Private Function

    /// <summary>
    /// Maps the service's apiType to InfrastructureType: "VirtualCenter" gives VirtualCenter,
    /// "HostAgent" gives ESX, and anything else gives Unknown; a null content yields an empty
    /// AboutInfo.
    /// </summary>
    private AboutInfo ParseServiceContent(VimApi.ServiceContent serviceContent)

    {
      AboutInfo aboutContent = new AboutInfo();

      if (serviceContent == null)
        return aboutContent;

      aboutContent.FullName = serviceContent.about.fullName;
      aboutContent.ProductName = serviceContent.about.name;
      aboutContent.ProductVersion = serviceContent.about.version;

      switch (serviceContent.about.apiType)
      {
        case "VirtualCenter":
          aboutContent.InfrastuctureType = InfrastructureType.VirtualCenter;
          break;
        case "HostAgent":
          aboutContent.InfrastuctureType = InfrastructureType.ESX;
          break;
        default:
          aboutContent.InfrastuctureType = InfrastructureType.Unknown;
          break;
      }

      return aboutContent;

    }

    #endregion Private Function


  }
}
