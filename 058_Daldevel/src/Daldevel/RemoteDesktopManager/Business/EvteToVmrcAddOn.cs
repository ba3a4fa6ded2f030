/*
 * Session add-on whose identifier and display name are public constants, so other code can refer
 * to them without an instance. Its version is read from the executing assembly at each access.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;
using Core.Graphics;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Session add-on for EvteTo Remote Console; it has no external process, editor or embedded
    /// frame.
    /// </summary>
    public class EvteToVmrcAddOn : BaseSessionAddOn6
    {
        /// <summary>
        /// AddOnID parses this string on every read, so a malformed value would throw there, not at
        /// load.
        /// </summary>
        public const string ADDON_ID = "0a58565b-e319-44ad-96ae-eeaf851ded46";

        public const string ADDON_NAME = "EvteTo Remote Console";

        public EvteToVmrcAddOn() : base()
        {
            
        }

        public override string AddOnDescription
        {
            get
            {
                return "EvteTo Remote Console (VMRC)";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid(ADDON_ID);
            }
        }

        /// <summary>
        /// Reports the version of the assembly that contains this class, formatted by
        /// Version.ToString.
        /// </summary>
        public override string AddOnVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public override IImage LargeImage
        {
            get
            {
                return ImageResources.SessionEvteToVmrcConsoleLarge;
            }
        }

        public override string Name
        {
            get
            {
                // Returns the same text as ADDON_NAME, written as a separate literal.
                return "EvteTo Remote Console";
            }
        }

        public override Core.Graphics.IImage SmallImage
        {
            get
            {
                return ImageResources.SessionEvteToVmrcConsoleSmall;
            }
        }




        public override Process ConnectExternal(string parameters)
        {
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
