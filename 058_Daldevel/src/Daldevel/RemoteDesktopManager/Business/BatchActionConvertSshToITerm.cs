/*
 * Converts Putty and Rebex terminal connections into ITerm connections. CanExecute admits the four
 * terminal types. Inside a data-source batch, Execute derives iTerm settings, host and port from
 * the connection, clears its terminal settings, switches the type to ITerm and saves, then
 * refreshes the view. Execute does not read its parameter.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionConvertSshToITerm : BaseBatchAction
    {
        public BatchActionConvertSshToITerm()
        {
            this.SmallImage = ImageResources.BatchActionConvertPuttyRebexToDaldevelTerminalSmall;
            this.LargeImage = ImageResources.BatchActionConvertPuttyRebexToDaldevelTerminalLarge;
        }

        public override BatchActionCategory Category
        {
            get
            {
                return BatchActionCategory.SmartGroup;
            }
        }

        public override string Name
        {
            get
            {
                return UIResources.mnuConvertSshToITerm;
            }
        }

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // These are the same four types that the iTerm-to-terminal conversion can produce.
            return 
                connection.ConnectionType == ConnectionType.RebexTermBlackMac ||
                connection.ConnectionType == ConnectionType.RebexTermWhiteMac ||
                connection.ConnectionType == ConnectionType.Putty ||
                connection.ConnectionType == ConnectionType.RebexTermVGA;
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // The result stays NotSet unless the save succeeds. An exception propagates only after
            // finally has closed the batch.
            var result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            result.Status = BatchActionResultStatus.NotSet;

            ConnectionManager.DataSource.BeginBatch();
            try
            {
                // Host and port are copied into locals before Terminal and ConnectionType are
                // changed below.
                string host = ITermManager.FromTerminalConnection(connection).Host;
                int port = ITermManager.FromTerminalConnection(connection).HostPort;

                connection.ITerm = ITermManager.FromTerminalConnection(connection).ITerm;
                // A new, empty TerminalConnection discards the old terminal settings.
                connection.Terminal = new TerminalConnection();
                connection.ConnectionType = ConnectionType.ITerm;

                // Host and port are written to the connection itself after the type switch, using
                // the values captured earlier.
                connection.Host = host;
                connection.HostPort = port;

                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);

                result.Status = BatchActionResultStatus.Success;
            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
            }

            // Runs after the batch has ended, once for each converted connection.
            Kernel.UIService.RefreshView();

            return result;
        }

    }
}
