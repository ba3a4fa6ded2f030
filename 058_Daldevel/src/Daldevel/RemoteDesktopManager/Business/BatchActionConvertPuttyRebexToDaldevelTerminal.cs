/*
 * Converts PuTTY connections into one of the terminal connection types, which is the reverse of
 * the terminal-to-PuTTY action. Setup asks once for the target terminal type and returns null when
 * the dialog is canceled. Execute is called per connection. It rebuilds the terminal settings from
 * the PuTTY settings, clears the PuTTY settings, sets the connection type from the parameter,
 * saves inside a data-source batch, and then refreshes the view.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Managers.Analytics;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionConvertPuttyRebexToDaldevelTerminal : BaseBatchAction
	{
		public BatchActionConvertPuttyRebexToDaldevelTerminal()
            : base()
        {
            this.SmallImage = ImageResources.BatchActionConvertPuttyRebexToDaldevelTerminalSmall;
            this.LargeImage = ImageResources.BatchActionConvertPuttyRebexToDaldevelTerminalLarge;
        }

        public override BatchActionCategory Category
        {
            get { return BatchActionCategory.DaldevelApi; }
        }

        public override string Name
        {
            get { return UIResources.mnuConvertPuttyRebexToDaldevelTerminal; }
        }

		public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
		{
			// Only PuTTY connections qualify for this action.
			return connection.ConnectionType == ConnectionType.Putty;
		}

		public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
		{
			var result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            result.Status = BatchActionResultStatus.None;
            // The batch is opened before the try, so the EndBatch in finally always matches it,
            // including on the early return.
            ConnectionManager.DataSource.BeginBatch();

            try
            {
	            // A missing or mistyped parameter returns with status None, and nothing on the
	            // connection is modified.
	            if (!(batchActionParameter is BatchActionConvertPuttyRebexToDaldevelTerminalParameter parameter))
	            {
		            return result;
	            }

	            // The order matters: the terminal settings are read from connection.Putty before
	            // it is replaced by an empty PuttyConnection.
	            connection.Terminal = DaldevelTerminalManager.FromPuttyConnection(connection.Putty);
				connection.Putty = new PuttyConnection();

				// There is no default case, so an unmatched value leaves ConnectionType at Putty.
				switch (parameter.ConnectionType)
				{
					case BatchActionDaldevelTerminalConnectionType.MacTerminal:
						connection.ConnectionType = ConnectionType.MacTerminal;
						break;
					case BatchActionDaldevelTerminalConnectionType.MacKeepass:
						connection.ConnectionType = ConnectionType.MacKeepass;
						break;
					case BatchActionDaldevelTerminalConnectionType.MacTerminus:
						connection.ConnectionType = ConnectionType.MacTerminus;
						break;
					case BatchActionDaldevelTerminalConnectionType.MacIterm:
						connection.ConnectionType = ConnectionType.MacIterm;
						break;
				}

				ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection, null, ConnectionDataSourceDestination.Selected, true);

                // Success is set only after the save returns; an exception from the save
                // propagates once EndBatch has run.
                result.Status = BatchActionResultStatus.Success;
            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
            }

			UIService.RefreshView(false);

			return result;
		}

		public override BatchActionParameter Setup(Connection[] connections)
		{
            var dialogResult = UIService.SelectTerminalTargetType();

            if (dialogResult.Canceled)
            { return null; }

            return new BatchActionConvertPuttyRebexToDaldevelTerminalParameter() {ConnectionType = dialogResult.TargetType};
        }
	}
}
