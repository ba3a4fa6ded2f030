/*
 * Fills a web connection's login field IDs with the fixed values "USER" and "PASSWORD", saves it,
 * and reports Success. The main view is refreshed after the batch is closed.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionAutomaticWeb : BaseBatchAction
    {
        public BatchActionAutomaticWeb() : base()
        {
            this.SmallImage = ImageResources.BatchActionAutomaticAutofillWebSmall;
            this.LargeImage = ImageResources.BatchActionAutomaticAutofillWebLarge;
        }

        public override BatchActionCategory Category
        {
            get { return BatchActionCategory.Web; }
        }

        public override string Name
        {
            get
            {
                return UIResources.mnuAutomaticAutofillWeb;
            }
        }

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // Only web browser connections qualify; every other type is excluded.
            return (connection.ConnectionType == ConnectionType.WebBrowser);
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            var result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            // Success replaces Skipped only after the save returns without throwing. If the save
            // throws, the exception propagates and no result is returned.
            result.Status = BatchActionResultStatus.Skipped;

            Kernel.ConnectionService.DataSource.BeginBatch();

            try
            {
                connection.Web.UserNameControlId = "USER";
                connection.Web.PasswordControlId = "PASSWORD";

                Kernel.ConnectionService.SaveConnection(Kernel.ConnectionService.DataSource, connection, null, ConnectionDataSourceDestination.Default, true);

                result.Status = BatchActionResultStatus.Success;
            }
            finally
            {
                // Closing the batch in finally keeps BeginBatch and EndBatch paired even when the
                // save fails.
                Kernel.ConnectionService.DataSource.EndBatch();
            }

            ((IConnectionSource)Kernel.UIService.FrmMain).RefreshView(false);

            return result;
        }
    }

}
