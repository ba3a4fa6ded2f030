/*
 * Converts each selected connection of a terminal type into a PuTTY connection. Setup asks once
 * for the target type (SSH1, SSH2, Telnet or raw TCP) and returns it as the shared parameter, or
 * null when the dialog is canceled. Execute then runs per connection: it copies the terminal
 * settings into PuTTY settings, picks the sub-mode from the parameter, and saves inside a
 * data-source batch. The view is refreshed after every converted connection.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Managers.Analytics;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{	
	public class BatchActionConvertDaldevelTerminalToPuttyRebex : BaseBatchAction
	{
		public BatchActionConvertDaldevelTerminalToPuttyRebex()
			: base()
        {
            this.SmallImage = ImageResources.BatchActionConvertDaldevelTerminalToPuttyRebexSmall;
            this.LargeImage = ImageResources.BatchActionConvertDaldevelTerminalToPuttyRebexLarge;
        }

        public override BatchActionCategory Category => BatchActionCategory.DaldevelApi;

        public override string Name => UIResources.mnuConvertDaldevelTerminalToPuttyRebex;

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
		{
			return TerminalConnection.IsTerminalType(connection.ConnectionType);
        }

		public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
		{
			var result = new BatchActionResult();
			result.ConnectionId = connection.ID;
			result.Status = BatchActionResultStatus.None;

			// BeginBatch is paired with EndBatch in the finally block, so the batch is closed even
			// on the early return or when the save throws.
			ConnectionManager.DataSource.BeginBatch();
            try
            {
	            // A missing or mistyped parameter returns with status None, and the connection is
	            // left unchanged.
	            if (!(batchActionParameter is BatchActionConvertDaldevelTerminalToPuttyParameter parameter))
	            {
		            return result;
	            }
				
				// The PuTTY settings must be built from connection.Terminal before the next line
				// replaces it with empty terminal settings.
				connection.Putty = DaldevelTerminalManager.ToPuttyConnection(connection.Terminal);
				connection.Terminal = new TerminalConnection();
				connection.ConnectionType = ConnectionType.Putty;
				
				// There is no default case, so a value outside the four listed leaves SubMode as
				// it was.
				switch (parameter.ConnectionType)
				{
					case BatchActionPuttyRebexConnectionType.Ssh1:
						connection.SubMode = (int)PuttyRebexSubMode.Ssh1;
						break;
					case BatchActionPuttyRebexConnectionType.Ssh2:
						connection.SubMode = (int)PuttyRebexSubMode.Ssh2;
						break;
					case BatchActionPuttyRebexConnectionType.Telnet:
						connection.SubMode = (int)PuttyRebexSubMode.Telnet;
						break;
					case BatchActionPuttyRebexConnectionType.RawTcp:
						connection.SubMode = (int)PuttyRebexSubMode.RawTcp;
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
            var dialogResult = UIService.SelectRebexTargetType();

            if (dialogResult.Canceled)
            { return null; }

            return new BatchActionConvertDaldevelTerminalToPuttyParameter() {ConnectionType = dialogResult.TargetType};
        }
    }
}
