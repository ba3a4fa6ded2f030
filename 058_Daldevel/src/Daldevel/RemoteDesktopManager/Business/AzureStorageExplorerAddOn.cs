/*
 * Session add-on that identifies itself to the add-on host by a fixed GUID, a literal name and
 * description, and a pair of Azure Storage images. It supplies no behaviour of its own: both
 * factory methods return null, so it opens no editor and no embedded frame.
 */
using System;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AzureStorageExplorerAddOn : BaseSessionAddOn6
    {
        public AzureStorageExplorerAddOn() : base()
        {

        }

        public override string AddOnDescription
        {
            get
            {
                return "Azure Storage Explorer";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                // A new Guid is built on each read, but it always parses the same literal, so the
                // identifier stays constant.
                return new Guid("f8c02bcf-98d8-47f9-9de4-fabbadf098fd");
            }
        }

        public override Core.Graphics.IImage LargeImage
        {
            get
            {
                return ImageResources.SessionAzureStorageLarge;
            }
        }

        public override string Name
        {
            get
            {
                return "Azure Storage Explorer";
            }
        }

        public override Core.Graphics.IImage SmallImage
        {
            get
            {
                return ImageResources.SessionAzureStorageSmall;
            }
        }


        public override ISessionEditorUserControl CreateEditor()
        {
            // Returning null means this add-on provides no editor control.
            return null;
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession2 session)
        {
            return null;
        }

    }
}
