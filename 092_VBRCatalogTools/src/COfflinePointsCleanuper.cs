/*
 * Deletes catalog restore points of the local backup server whose backups no longer exist. For
 * each server in the catalog it first collects the ids of indexed points from the backup
 * configuration. Then, for each VM in the catalog, it parses each point's folder name into an id
 * and a time. Points whose id is absent from that set and whose time is at or after the limit are
 * queued and removed. Progress counters and a stop flag sit under one lock, so another thread can
 * poll progress, request a stop, and wait for the run to end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.CatalogFsLib;
using Cyleno.Backup.Enterprise.Core;
using Cyleno.Backup.Interaction.CatalogClient;
using Cyleno.Backup.Reporting.DbLayer;

namespace VBRCatalogTools
{
    // Not thread-safe!
    class COfflinePointsCleanuper : IDisposable
    {
        CCatStoreOptions m_catOptions;
        CCatStoreToolsHelper m_catStoreHelper;
        CDisposableList m_disposableObjects = new CDisposableList();
        CEnterpriseDb m_entDb;
        /// <summary>
        /// Guards the stop flag and all progress fields below, which a monitoring thread reads
        /// through the properties.
        /// </summary>
        readonly Object m_lock = new Object();
        /// <summary>
        /// Set by SetStopRequest and checked before each single removal; cleared when the stop is
        /// acted on and again when a run ends.
        /// </summary>
        bool m_stopping;
        /// <summary>
        /// Auto-reset event signalled when CleanupOfflineRestorePoints exits by any path;
        /// WaitForStop consumes one signal.
        /// </summary>
        AutoResetEvent m_evtStopped = new AutoResetEvent(false);

        /// <summary>
        /// Per-server VM totals and per-VM point totals; each is reset when a new server or VM
        /// starts.
        /// </summary>
        int m_totalVms;
        int m_processedVms;
        int m_vmPoints;
        int m_vmProcessedPoints;
        string m_curProcessedVmName;

        /// <summary>
        /// Connects to the local catalog manager service on the configured port; the helper built
        /// from it is owned here and released by Dispose.
        /// </summary>
        public COfflinePointsCleanuper(CEnterpriseDb entDb)
        {
            m_entDb = entDb;

            m_catOptions = new CCatStoreOptions("Cyleno Backup Catalog");
            var catCfg = new CFakeCatalogCfg();
            var catFeaturesOptions = new CFakeCatFeaturesAccessibility();
            var catMgrProxy = CCatalogHelper.ConnectToLocalService(m_catOptions.CatMngrPort);
            var catBehavior = new CCatOutOfServiceBehavior(catMgrProxy);

            m_catStoreHelper = new CCatStoreToolsHelper(catBehavior, m_catOptions, catCfg, catFeaturesOptions);
            m_disposableObjects.Add(m_catStoreHelper);
        }

        /// <summary>
        /// Only raises the flag; the run notices it at the next removal, so a removal already in
        /// progress finishes first.
        /// </summary>
        public void SetStopRequest()
        {
            lock (m_lock)
            {
                m_stopping = true;
            }
        }

        public bool IsStopRequested
        {
            get
            {
                lock (m_lock)
                {
                    return m_stopping;
                }
            }
        }

        public int TotalVmsCount
        {
            get
            {
                lock (m_lock)
                {
                    return m_totalVms;
                }
            }
        }
        
        public int ProcessedVmsCount
        {
            get
            {
                lock (m_lock)
                {
                    return m_processedVms;
                }
            }
        }

        public int CurVmRestorePointsCount
        {
            get
            {
                lock (m_lock)
                {
                    return m_vmPoints;
                }
            }
        }

        public int CurVmProcessedRestorePointsCount
        {
            get
            {
                lock (m_lock)
                {
                    return m_vmProcessedPoints;
                }
            }
        }

        public string CurrentProcessVmName
        {
            get
            {
                lock (m_lock)
                {
                    return m_curProcessedVmName;
                }
            }
        }

        /// <summary>
        /// Each server is tried even if an earlier one failed; their errors are gathered and thrown
        /// together afterwards as one CAppException.
        /// </summary>
        public void CleanupOfflineRestorePoints(DateTime minDateToDelete)
        {
            try
            {
                Log.Message("Cleaning up offline restore points... Do not delete earler than [{0}]", minDateToDelete);

                // Cleanup restore points for each collected backup server.
                string[] backupServerNames = m_catStoreHelper.EnumCatBackupServers();
                StringBuilder err = new StringBuilder();
                foreach(string serverName in backupServerNames)
                {
                    Log.Message("");

                    try
                    {
                        CleanupBServerOfflineRestorePoints(minDateToDelete, serverName);
                    }
                    catch (CStopException)
                    {
                        // Rethrown so a stop is not logged as a server error and ends the loop
                        // over servers at once.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        err.AppendFormat("An error occurred during the backup server '{0}' cleanup.", serverName);
                        err.AppendLine();
                        err.Append(ex.ToString());
                        err.AppendLine();
                    }
                }

                if (err.Length > 0)
                {
                    throw new CAppException(err.ToString());
                }
            }
            catch (CStopException)
            {
                Log.Message("Restore points cleanup was stopped.");
                // A stop ends the run normally, without an exception reaching the caller.
                return;
            }
            catch (Exception ex)
            {
                // Other failures, including the combined server error, are passed to RegenTraceExc
                // with a message and then rethrown.
                CExceptionUtil.RegenTraceExc(ex, "Failed to cleanup offline restore points.");
                throw;
            }
            finally
            {
                // Cleared on every exit, so a stop request made late does not cancel the next run.
                m_stopping = false;
                // Tell the parent thread that cleanup has stopped.
                m_evtStopped.Set();
            }
        }

        void CleanupBServerOfflineRestorePoints(DateTime minDateToDelete, string backupServerName)
        {
            Log.Message("Processing backup server [{0}]", backupServerName);
            // Case-insensitive match with the local machine name; points of any other server are
            // left untouched.
            if (string.Compare(backupServerName, Environment.MachineName, true) != 0)
            {
                Log.Message("Skipping remote backup server [{0}]", backupServerName);
                return;
            }

            // Collect OIB ids per VM for this backup server.
            CBServerVmOibs bserverOibs = GetBServerOibIds();
            Log.Message("[{0}] online restore points was found ({1} VMs)", bserverOibs.TotalOibsCount, bserverOibs.TotalVmsCount);

            // Works with local catalog for now.
            string[] vmNames = m_catStoreHelper.EnumVmNames();

            // Reset per server, so the totals describe only the server being processed.
            lock (m_lock)
            {
                m_totalVms = vmNames.Length;
                m_processedVms = 0;
            }

            Log.Message("[{0}] VMs was found in catalog.", vmNames.Length);

            foreach (string vmName in vmNames)
            {
                lock (m_lock)
                {
                    m_curProcessedVmName = vmName;
                }

                CleanupOfflineVmRestorePoints(minDateToDelete, bserverOibs, vmName);
                // The VM's bucket is removed once its points have been handled; buckets of VMs
                // absent from the catalog stay.
                bserverOibs.RemoveVmOibs(vmName);

                lock (m_lock)
                {
                    m_processedVms++;
                }
            }
        }

        /// <summary>
        /// Points without an index are left out, so a catalog point with such an id is treated as
        /// offline.
        /// </summary>
        CBServerVmOibs GetBServerOibIds()
        {
            CBServerVmOibs bserverOibs = new CBServerVmOibs();
            CBackup[] backups = CBackup.GetAll();
            foreach (CBackup backup in backups)
            {
                COib[] oibs = backup.GetOibs();
                foreach (COib oib in oibs)
                {
                    bool oibHasIndex = oib.HasIndex;
                    if (!oibHasIndex)
                    {
                        continue;
                    }

                    string vmName = oib.GetObjectName();
                    bserverOibs.AddOib(vmName, oib.Id);
                }
            }

            return bserverOibs;
        }

        void CleanupOfflineVmRestorePoints(DateTime minDateToDelete, CBServerVmOibs bserverOibs, string vmName)
        {
            Log.Message("Cleaning up vm [{0}]", vmName);

            // A VM with no indexed online points gets an empty list, so every parsable catalog
            // point past the limit is queued.
            List<Guid> bserverOibIds = bserverOibs.GetVmOibIds(vmName);

            // Read catalog to get OIB folder names.
            CCatOibExportId[] oibExportsIds = m_catStoreHelper.EnumVmRestorePointIds(vmName);

            // Collect offline OIBs to delete.
            lock (m_lock)
            {
                m_vmPoints = oibExportsIds.Length;
                m_vmProcessedPoints = 0;
            }

            List<COfflineOib> dbVmOffOibs = new List<COfflineOib>();

            for (int iOib = 0; iOib < oibExportsIds.Length; iOib++)
            {
                CCatOibExportId oibExpId = oibExportsIds[iOib];

                Guid oibId;
                DateTime backupTime;
                // Folder names that fail to parse are logged and skipped, so they are never
                // deleted.
                bool parsed = CVMsRoot.TryToDecomposeOibFolderName(oibExpId.OibFolderName, out oibId, out backupTime);

                if (!parsed)
                {
                    // Oops! We can't proceed without the info.
                    Log.Error("Cannot parse oib folder name [{0}]", oibExpId.OibFolderName);
                    continue;
                }

                // Linear search in the VM's list; any id found there is still online and is kept.
                if (bserverOibIds.Contains(oibId))
                {
                    continue;
                }

                // The limit protects older points: with the limit set at some day, a point from
                // the day before is kept, one from the day after is queued.
                if (backupTime < minDateToDelete)
                {
                    Log.Message("!OIB [{0}] is offline but it was backed up earler than limit. BackupTime: [{1}]", oibExpId.OibFolderName, backupTime);
                    continue;
                }

                COfflineOib offOib = new COfflineOib(vmName, oibId, backupTime, oibExpId.OibFolderName);
                dbVmOffOibs.Add(offOib);

                Log.Message("OIB [{0}] was added to delete list.", oibExpId.OibFolderName);
            }

            Log.Message("[{0}] offline vm restore points was found.", dbVmOffOibs.Count);

            // Removal starts only after the whole VM list is built, so the stop check never
            // interrupts parsing.
            RemoveCatOibs(dbVmOffOibs.ToArray());
        }

        /// <summary>
        /// The processed count is set to the index before each removal, so it equals completed
        /// removals: with three points it reads 0, 1, 2, then 3.
        /// </summary>
        void RemoveCatOibs(COfflineOib[] oibs)
        {
            for (int i = 0; i < oibs.Length; i++)
            {
                COfflineOib oib = oibs[i];

                // Point the start of oib iteration and check the stop flag.
                lock (m_lock)
                {
                    m_vmProcessedPoints = i;

                    // The flag is cleared before the throw, so the stop is handled once; the
                    // caller's finally clears it again anyway.
                    if (m_stopping)
                    {
                        // Reset it after.
                        m_stopping = false;
                        Log.Message("Restore points cleanup was interrupted.");
                        throw new CStopException();
                    }
                }

                m_catStoreHelper.RemoveCatOib(oib.CatOibRef);

                Log.Message("Oib {0} was removed.", oib.OibId);
            }

            // Written outside the lock once all points of the VM are gone.
            m_vmProcessedPoints = oibs.Length;
        }

        /// <summary>
        /// Matches a replicated server by name, case-insensitively, mapping "localhost" to this
        /// machine's name; Array.Find yields null when none match.
        /// </summary>
        CVbServerCfg FindBServerInDB(string serverName)
        {
            return Array.Find(m_entDb.ConfigPartition.CollectorCfg.ReplicationTopology.ReplicatedVbServers, vbs => {
                string vbsName = vbs.ServerInfo.IpOrDnsName;
                if (vbs.ServerInfo.IpOrDnsName == "localhost")
                {
                    vbsName = Environment.MachineName;
                }
                return string.Compare(vbsName, serverName, true) == 0;
            });
        }

        /// <summary>
        /// Returns at once if a run has already ended and its signal was not consumed; otherwise it
        /// blocks until the current run finishes.
        /// </summary>
        internal void WaitForStop()
        {
            m_evtStopped.WaitOne();
        }

        /// <summary>
        /// Thrown only from RemoveCatOibs to unwind the nested loops when a stop is seen.
        /// </summary>
        [Serializable]
        class CStopException : Exception
        {
            public CStopException()
                : base()
            {
            }
        }

        /// <summary>
        /// Releases the catalog helper through the owned disposable list.
        /// </summary>
        void IDisposable.Dispose()
        {
            m_disposableObjects.Dispose();
        }
    }
}
