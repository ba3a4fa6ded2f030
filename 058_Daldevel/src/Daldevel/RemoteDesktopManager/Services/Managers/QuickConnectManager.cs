/*
 * Builds and opens an ad-hoc connection from a quick-connect request, and keeps a
 * most-recent-first list of entered hosts in the shared options. QuickConnect picks a connection
 * type or template from the request's type string. It copies host, credentials, gateway, port and
 * tab title onto the connection, opens it through ConnectionManager and then calls Add. Add moves
 * the host to the front of OptionManager.Options.QuickConnect, trims the list and saves the
 * options.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Services.Managers
{
    public static class QuickConnectManager
    {
        public static void Add(string host)
        {
            // Null and whitespace-only hosts are ignored, but other hosts are stored untrimmed.
            if (string.IsNullOrEmpty(host.NullToEmpty().Trim()))
            {
                return;
            }

            // A maximum below one turns the history off entirely.
            if (OptionManager.Options.QuickConnectMaxItem < 1) return;

            // Removing before inserting moves an existing entry to the front instead of
            // duplicating it.
            OptionManager.Options.QuickConnect.Remove(host);

            OptionManager.Options.QuickConnect.Insert(0, host);

            // The list is capped at twice the configured maximum. For example, a maximum of 5
            // keeps 10 entries, and the oldest are dropped from the end.
            while (OptionManager.Options.QuickConnect.Count > OptionManager.Options.QuickConnectMaxItem * 2)
                OptionManager.Options.QuickConnect.RemoveAt(OptionManager.Options.QuickConnect.Count - 1);

            OptionManager.SaveOptions(false);
        }

        public static bool QuickConnect(QuickConnectParameter parameter)
        {
            if(parameter == null)
            {
                return false;
            }
            Connection c;
            // Copied so the default branch can override the requested mode without changing the
            // parameter.
            var connectionMode = parameter.ConnectionMode;

            switch (parameter.QuickConnectType)
            {
                case "Default":
                    c = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.RDPConfigured);
                    break;
                case "VNC":
                    c = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.VNC);
                    break;
                case "SSH1 Shell":
                    c = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.SSHShell);
                    break;
                case "SSH2 Shell":
                    c = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.Putty);
                    break;
                case "SSH2 SFTP":
                    c = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.SSHSFTP);
                    if (!parameter.HostName.ToUpper().StartsWith("SFTP://"))
                    {
                        parameter.HostName = "sftp://" + parameter.HostName;
                    }
                    break;
                case "HTTP":
                    c = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.WebBrowser);
                    break;
                default:
                    // Any unrecognised type string is treated as a template name, unless the
                    // request already carries a connection. Template-based connections always open
                    // in Normal mode.
                    c = parameter.Connection ?? TemplateManager.CreateFromTemplate(parameter.QuickConnectType);
                    connectionMode = OpenConnectionMode.Normal;
                    break;
            }
            // Any branch can yield null, but the message always refers to a missing template.
            if (c == null)
            {
                UIService.ShowErrorMessage(MsgResources.UnableToFindTheSelectedTemplate);
                return false;
            }
            // If the connection's host already contains "@@", it is kept. For SFTP, a
            // WebBrowserUrl containing "@@" also keeps the existing host.
            if (!c.HostWithPort.NullToEmpty().Contains("@@"))
            {
                if (!(c.ConnectionType == ConnectionType.SSHSFTP && c.WebBrowserUrl.NullToEmpty().Contains("@@")))
                {
                    c.HostWithPort = parameter.HostName;
                }
            }
            // Set from the entered host even when HostWithPort was left untouched.
            c.QuickConnectValue = parameter.HostName;
            // For example, prefix "QC-" and host "srv1" produce the name "QC-srv1".
            if (!string.IsNullOrEmpty(OptionManager.Options.QuickConnectPrefix))
            {
                c.Name = OptionManager.Options.QuickConnectPrefix + parameter.HostName;
            }
            else
            {
                c.Name = parameter.HostName;
            }
            // A credential ID takes precedence, and domain, user name and password are then
            // ignored. The dynamic value is applied only together with a credential ID.
            if (!string.IsNullOrEmpty(parameter.CredentialID))
            {
                c.CredentialConnectionID = parameter.CredentialID;
                if (!string.IsNullOrEmpty(parameter.DynamicCredentialID))
                {
                    c.CredentialDynamicValue = parameter.DynamicCredentialID;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(parameter.Domain))
                {
                    c.HostDomain = parameter.Domain;
                }
                if (!string.IsNullOrEmpty(parameter.UserName))
                {
                    c.HostUserName = parameter.UserName;
                }
                if (!parameter.Password.IsNullOrEmpty())
                {
                    c.HostPassword = parameter.Password.FromSecureString();
                }
            }
            // Supplying a gateway forces an existing profile and always-on gateway usage.
            if (!string.IsNullOrEmpty(parameter.RDGateway))
            {
                c.RDP.GatewayHostname = parameter.RDGateway;
                c.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Existing;
                c.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Always;
            }
            // A port of zero or less keeps whatever port the connection already has.
            if (parameter.Port > 0)
            {
                c.HostPort = parameter.Port;
            }
            if(!string.IsNullOrEmpty(parameter.TabTitle))
            {
                c.TabTitle = parameter.TabTitle;
            }

            // The result is not inspected, so the method returns true and records the host
            // whatever the outcome.
            ConnectionResult iResult = ConnectionManager.OpenConnection(c, connectionMode);
            Add(parameter.HostName);
            return true;
        }
    }
}
