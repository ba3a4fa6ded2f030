/*
 * Session add-on identified by a fixed GUID with an explorer description and images. Its display
 * name comes from the business resources, while the description is a literal. ConnectExternal,
 * CreateEditor and CreateEmbeddedFrame all return null, so it starts no process and supplies no
 * editor or embedded frame.
 */
using System;
using System.Diagnostics;
using Core.Graphics;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Plugins;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WindowsExplorerAddOn : BaseSessionAddOn6
    {

        public WindowsExplorerAddOn()
            : base()
        {
        }

        public override string AddOnDescription
        {
            get
            {
                return "Explorer windows";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                // A new Guid is parsed on each read from the same literal, so the identifier stays
                // constant.
                return new Guid("9e0d5be0-7d78-4cef-a8df-2ff39e81af1f");
            }
        }

        public override IImage LargeImage
        {
            get
            {
                return ImageResources.SessionExplorerLarge;
            }
        }

        public override string Name
        {
            get
            {
                // Taken from resources, unlike the literal description, so the name follows the
                // resource set in use.
                return BusinessResources.ConnectionType_FileExplorer;
            }
        }

        public override IImage SmallImage
        {
            get
            {
                return ImageResources.SessionExplorerSmall;
            }
        }

        public override Process ConnectExternal(string parameters)
        {
            // Returning null means no external process is started for this session type.
            return null;
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return null;
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            return null;
        }
    }
}
