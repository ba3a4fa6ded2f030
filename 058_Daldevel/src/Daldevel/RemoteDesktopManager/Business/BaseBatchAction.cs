/*
 * Base for operations applied to a selection of connections. Derived actions override Name,
 * Category, CanExecute and Execute, and may replace the images through the protected setters.
 * Commit passes the collected results to the UI service.
 */
using Core.Graphics;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    //Describes an operation that can be performed on multiple "connections" at the same time
    public class BaseBatchAction
    {
        private IImage _largeImage = ImageResources.RibbonEditBatchLarge;
        private IImage _smallImage = ImageResources.RibbonEditBatchLarge;

        public BaseBatchAction()
        {
        }

        /// <summary>
        /// Derived web actions override this to return Web; all others fall back to Default.
        /// </summary>
        public virtual BatchActionCategory Category
        {
            get { return BatchActionCategory.Default; }
        }

        public IImage LargeImage
        {
            get
            {
                return _largeImage;
            }
            protected set
            {
                _largeImage = value;
            }
        }
        
        
        public virtual string Name
        {
            get
            {
                return null;
            }
        }

        public IImage SmallImage
        {
            get
            {
                return _smallImage;
            }
            protected set
            {
                _smallImage = value;
            }
        }

        /// <summary>
        /// The base answers false, so an action that does not override this accepts no connection.
        /// </summary>
        public virtual bool CanExecute(Connection connection, BatchActionParameter parameter)
        {
            return false;
        }

        /// <summary>
        /// Shows the collected per-connection results through the UI service.
        /// </summary>
        public virtual void Commit(BatchActionResults batchActionResults)
        {
            Kernel.UIService.ShowBatchActionResults(batchActionResults);
        }

        public virtual BatchActionResult Execute(Connection connection, BatchActionParameter parameter)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty parameter object; the base action asks for no input.
        /// </summary>
        public virtual BatchActionParameter Setup(Connection[] connections)
        {
            return new BatchActionParameter();
        }

    }
}
