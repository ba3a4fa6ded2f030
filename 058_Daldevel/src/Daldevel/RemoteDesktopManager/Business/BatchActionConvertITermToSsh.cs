/*
 * Converts connections of type ITerm into one of the terminal types the user picks. Setup asks the
 * UI once for a target type and wraps it in a parameter object. CanExecute admits only ITerm
 * connections. Execute then runs for each connection with that shared parameter: inside a
 * data-source batch it builds terminal settings from the iTerm data, clears the iTerm data, sets
 * the new type and saves, then refreshes the view.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionConvertITermToSsh : BaseBatchAction
    {
        /// <summary>
        /// Both image sizes reuse the Putty/Rebex-to-terminal conversion images.
        /// </summary>
        public BatchActionConvertITermToSsh()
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
                return UIResources.mnuConvertITermToSsh;
            }
        }

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // The parameter is not consulted; only the connection's current type decides.
            return connection.ConnectionType == ConnectionType.ITerm;
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // The status stays NotSet unless the save completes, so an early return or an
            // exception never reports Success.
            var result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            result.Status = BatchActionResultStatus.NotSet;

            // EndBatch sits in the finally block, so the batch is closed on the early return and
            // on exceptions as well.
            ConnectionManager.DataSource.BeginBatch();
            try
            {
                var newBatchActionParameter = batchActionParameter as BatchActionConvertPuttyRebexToDaldevelTerminalParameter;
                // A null parameter or one of another type leaves the connection untouched and
                // returns NotSet; EndBatch still runs.
                if (newBatchActionParameter == null)
                {
                    return result;
                }

                // The terminal settings are built while the connection still holds its original
                // iTerm data, which is replaced on the next step.
                connection.Terminal = DaldevelTerminalManager.FromITermConnection(connection);

                // A new, empty ITermConnection replaces the old iTerm settings.
                connection.ITerm = new ITermConnection();

                // Maps the chosen target to a ConnectionType. A value matching none of the four
                // cases leaves the type as ITerm, although Terminal and ITerm have already been
                // changed.
                switch (newBatchActionParameter.ConnectionType)
                {
                    case BatchActionDaldevelTerminalConnectionType.Rebex_BlcakMac:
                        connection.ConnectionType = ConnectionType.RebexTermBlackMac;
                        break;

                    case BatchActionDaldevelTerminalConnectionType.Rebex_WhiteMac:
                        connection.ConnectionType = ConnectionType.RebexTermWhiteMac;
                        break;

                    case BatchActionDaldevelTerminalConnectionType.Rebex_VGA:
                        connection.ConnectionType = ConnectionType.RebexTermVGA;
                        break;

                    case BatchActionDaldevelTerminalConnectionType.Putty:
                        connection.ConnectionType = ConnectionType.Putty;
                        break;
                }

                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);

                result.Status = BatchActionResultStatus.Success;
            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
            }

            // Runs after the batch has ended, once for every connection executed.
            Kernel.UIService.RefreshView();

            return result;
        }

        /// <summary>
        /// Returns null if the user cancels. Otherwise it returns a single parameter holding the
        /// selected target type, and Execute receives it for every connection.
        /// </summary>
        public override BatchActionParameter Setup(Connection[] connections)
        {
            var type = Kernel.UIService.SelectTerminalTargetType();

            if (type.Canceled)
            {
                return null;
            }

            var parameters = new BatchActionConvertPuttyRebexToDaldevelTerminalParameter()
            {
                ConnectionType = type.TargetType
            };

            return parameters;
        }
    }
}
