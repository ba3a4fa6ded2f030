/*
 * Looks up the MAC address for a connection's host through PingManager. When one is found it
 * stores the address in the connection's meta information and saves the connection; otherwise it
 * marks the result Failed with a message. It uses ConnectionManager's data source directly for the
 * batch and the save.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using System.Net.NetworkInformation;
using Daldevel.RemoteDesktopManager.Properties;



namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionDetectMacAddress : BaseBatchAction
    {
        public BatchActionDetectMacAddress() : base()
        {
            this.SmallImage = ImageResources.BatchActionDetectMacAddressesSmall;
            this.LargeImage = ImageResources.BatchActionDetectMacAddressesLarge;
        }

        public override string Name
        {
            get
            {
                return UIResources.mnuDetectMacAddresses;
            }
        }

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // Accepts every connection, whatever its type.
            return true;
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            var result = new BatchActionResult();

            result.ConnectionId = connection.ID;
            result.Status = BatchActionResultStatus.Skipped;

            ConnectionManager.DataSource.BeginBatch();

            try
            {

                // The host name is taken from the connection by ConnectionManager.ExtractHostName,
                // called with true, and passed to the MAC lookup.
                var macaddr = PingManager.GetMACAddress(ConnectionManager.ExtractHostName(connection, true));
                // A null or empty address counts as not detected. The connection is then left
                // unsaved and the status becomes Failed instead of Skipped.
                if(!String.IsNullOrEmpty(macaddr))
                {
                    connection.MetaInformation.MAC= macaddr;
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection, null, ConnectionDataSourceDestination.Default, true);
                    result.Status = BatchActionResultStatus.Success;
                }
                else
                {
                    result.Message = MsgResources.MacAddressCouldNotBeDetected;
                    result.Status = BatchActionResultStatus.Failed;
                }

                

            }
            finally
            {
                // EndBatch runs whether the lookup succeeds, fails or throws.
                ConnectionManager.DataSource.EndBatch();
            }

            ((IConnectionSource)Kernel.UIService.FrmMain).RefreshView(false);

            return result;
        }
    }

}
