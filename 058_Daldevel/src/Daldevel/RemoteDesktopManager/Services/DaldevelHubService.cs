/*
 * Implements the hub service interface as a thin facade over two static managers. Connection,
 * login and single entry or vault lookups go to DaldevelHubManager. The importer client, the
 * importer login flag and the vault list go to DaldevelHubImporterManager. The service holds no
 * state of its own, so every instance reads and changes the same static login state.
 */
using System;
using Devolution.RemoteDesktopManager.Managers;
using Daldevel.Hub.Interoperability.Entities;
using Daldevel.Hub.Interoperability.Entities.Entries;
using Daldevel.Hub.Interoperability.Entities.Instances;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class DaldevelHubService : IDaldevelHubService
    {
        public IRDMOClient HubClientImporter { get => DaldevelHubImporterManager.HubClientImporter; }

        public bool IsLoggedToImporter 
        {
            get
            {
                return DaldevelHubImporterManager.IsLogged;
            }

            // Setting the flag writes the shared static value, so it affects every user of the
            // importer manager, not just this instance.
            set
            {
                DaldevelHubImporterManager.IsLogged = value;
            }
        }

        public string ServiceName
        {
            get
            {
                return "DaldevelHubService";
            }
        }

        public bool ConnectToHub(string host, string masterKey, Guid connectionID)
        {
            return DaldevelHubManager.ConnectToHub(host, masterKey, connectionID);
        }

        public HubEntry[] GetEntries(HubInstance instance, Guid vaultID)
        {
            return DaldevelHubManager.GetEntries(instance, vaultID);
        }

        public HubEntry GetEntry(HubInstance instance, Guid id)
        {
            return DaldevelHubManager.GetEntry(instance, id);
        }

        public HubVault GetVault(HubInstance instance, Guid id)
        {
            return DaldevelHubManager.GetVault(instance, id);
        }

        /// <summary>
        /// Vault lists come from the importer manager, whereas a single vault is fetched through
        /// DaldevelHubManager by GetVault.
        /// </summary>
        public HubVault[] GetVaults(HubInstance instance)
        {
            return DaldevelHubImporterManager.GetVaults(instance);
        }

        public bool LoginToLucid(IRDMOClient hubClient, string username = null)
        {
            return DaldevelHubManager.Login(hubClient, null);
        }
    }    
}
