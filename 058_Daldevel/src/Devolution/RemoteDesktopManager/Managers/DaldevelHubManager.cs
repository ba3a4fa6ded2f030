using System;
using Daldevel.Cloud.ApiWrapper.Models;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities;
using Daldevel.Hub.Interoperability.Entities.Authentication;
using Daldevel.Hub.Interoperability.Entities.Entries;
using Daldevel.Hub.Interoperability.Entities.Instances;
using Daldevel.Hub.Interoperability.Exceptions;
using Daldevel.Hub.Interoperability.Manager;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources.Hub;
using Daldevel.RemoteDesktopManager.Business.DataSources.RDMO.Clients;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using SaveResult = Daldevel.Hub.Interoperability.Common.SaveResult;

namespace Devolution.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Signs in to the cloud account and opens or reuses hub vault connections, keyed by host and
    /// user email.
    /// </summary>
    public static class DaldevelHubManager
    {
        public static bool ConnectToHub(string host, string masterKey, IRDMOClient cloudClient)
        {
            return CoreConnectToHub(host, masterKey, cloudClient, false);
        }

        public static bool ConnectToHub(string host, string masterKey, Guid connectionID)
        {
            var client = RDMOWebApiClientRegistry.Get(connectionID);
            // The login state is kept on the registry client, so a failed login leaves it marked
            // as not logged.
            if (!client.IsLogged)
            {
                if (!Login(client))
                {
                    client.IsLogged = false;
                    return false;
                }

                client.IsLogged = true;
            }
            return CoreConnectToHub(host, masterKey, client, true);
        }

        public static HubEntry[] GetEntries(HubInstance instance, Guid vaultID)
        {
            var result = instance.GetEntrySummaries(vaultID);

            // Any result other than Success is logged at debug level and returned as null, so
            // callers must check for null.
            if (result.Result != SaveResult.Success)
            {
                LogManager.LogDebug(string.Format(MsgResources.AnErrorOccuredX, result.DetailedMessage));
                return null;
            }

            return result.Data;
        }

        public static HubEntry GetEntry(HubInstance instance, Guid id)
        {
            var result = instance.GetEntry(id, true);

            if (result.Result != SaveResult.Success)
            {
                LogManager.LogDebug(string.Format(MsgResources.AnErrorOccuredX, result.DetailedMessage));
                return null;
            }

            return result.Data;
        }

        public static PasswordHub[] GetPasswordHubUrls(Guid connectionID)
        {
            // This returns null when the registered client has no web client.
            return RDMOWebApiClientRegistry.Get(connectionID).WebClient?.GetHubs().Data;
        }

        public static HubVault GetVault(HubInstance instance, Guid id)
        {
            var result = instance.GetVault(id);

            if (result.Result != SaveResult.Success)
            {
                return null;
            }

            return result.Data;
        }

        public static HubVault[] GetVaults(HubInstance instance)
        {
            return instance.GetVaults().Data;
        }

        public static bool Login(IRDMOClient cloudClient, string userName = null)
        {
            RDMOLoginEntity loginResult = null;
            cloudClient.UserCanceled = false;

            if (!cloudClient.IsLogged)
            {
                loginResult = cloudClient.Login(userName, null, true, UIResources.lblApplication, "");
            }

            // The client was already logged in and no login was tried, so there is nothing to
            // process or persist.
            if (cloudClient.IsLogged && loginResult == null) { return true; }

            RDMOManager.ProcessMessages(loginResult);

            // UserAlreadyLogged counts as success as well as Granted. The header is persisted only
            // after the login messages have been processed.
            if (loginResult?.Result == RDMOLoginResult.Granted || loginResult?.Result == RDMOLoginResult.UserAlreadyLogged)
            {
                cloudClient.PersistHeader(loginResult);

                return true;
            }

            // A null login result, such as one that was never produced, also reaches this error.
            UIService.ShowErrorMessage(MsgResources.FailedToConnectToDaldevelCloud);

            return false;
        }

        public static void RemoveConnectionFromHubLoginItems(Guid connectionID)
        {
            RDMOWebApiClientRegistry.Remove(connectionID);
        }

        private static bool CoreConnectToHub(string host, string masterKey, IRDMOClient cloudClient, bool forceNewConnection)
        {
            if (!host.ToLowerInvariant().StartsWith("http://") && !host.ToLowerInvariant().StartsWith("https://"))
            {
                host = "https://" + host;
            }

            // The hub context starts from the cloud client's current bearer and refresh tokens.
            var tokens = new LucidTokens { AccessToken = cloudClient.BearerToken, RefreshToken = cloudClient.RefreshToken };

            var connectionParameters = CloudManager.GetLoginParameters();
            LucidContext loginContext = new LucidContext(connectionParameters.ClientID, tokens, connectionParameters.Authority);

            loginContext.OnUpdateLucidTokens += (sender, lucidTokens) =>
            {
                cloudClient.UpdateTokens(tokens);
            };

            HubInstance instance;

            try
            {
                // A cached instance is reused only when the caller does not force a new connection
                // and one exists for this host and email. The connection-ID overload always forces
                // a new connection.
                if (forceNewConnection || !HubInstanceRegistry.Has(host, cloudClient.Email))
                {
                    instance = HubManager.Connect(host, masterKey, loginContext);
                }
                else
                {
                    instance = HubInstanceRegistry.Get(host, cloudClient.Email);
                }
            }
            catch (InvalidMasterKeyHubException ex)
            {
                UIService.ShowErrorMessage(MsgResources.AccessDeniedMakeSureYourHostAndMasterKeyAreValid);
                LogManager.LogDebug(ex.DetailedMessage);
                return false;
            }
            catch (HubException e)
            {
                string errorMessage;
                // A Forbidden result shows the same message as a bad master key. When the
                // exception has no text, the message falls back to the SaveResult name.
                if (e.Result == SaveResult.Forbidden)
                {
                    errorMessage = MsgResources.AccessDeniedMakeSureYourHostAndMasterKeyAreValid;
                }
                else if (string.IsNullOrEmpty(e.Message) && string.IsNullOrEmpty(e.DetailedMessage))
                {
                    errorMessage = string.Format(MsgResources.AnErrorOccuredX, Enum.GetName(typeof(SaveResult), e.Result));
                }
                else
                    errorMessage = string.Format(MsgResources.AnErrorOccuredX, e.Message + Environment.NewLine + e.DetailedMessage);

                UIService.ShowErrorMessage(errorMessage);
                return false;
            }

            // Both new and reused instances are stored under host and email, so the next
            // non-forced call for the same pair gets this one. Nothing is stored when connecting
            // fails.
            HubInstanceRegistry.Set(host, cloudClient.Email, instance);

            return true;
        }
    }
}
