/*
 * Registers TheGreenBow IPSEC VPN client with the add-on framework as a VPN add-on built on
 * BaseVPNAddOn3. It supplies the add-on's identity: a fixed ID, a display name, a description, and
 * large and small icons taken from ImageResources. The ID is kept as GUID text in ADDON_ID and
 * parsed whenever AddOnID is read.
 */
namespace RemoteDesktopManager.AddOn
{
    using System;
    using System.Collections.Generic;
    using Core.Graphics;
    using Daldevel.RemoteDesktopManager.Managers;

    public class TheGreenBowVPNAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// Public constant; AddOnID parses it into a new Guid on every read, so the two always
        /// agree.
        /// </summary>
        public const string ADDON_ID = "{8EF45E41-D957-43a9-9B12-07EB6C07665F}";
        private const string APPLICATION_NAME = "TheGreenBow IPSEC VPN Client";

        public TheGreenBowVPNAddOn()
            : base()
        {
        }

        public static string ApplicationPath
        {
            get { return string.Empty; }
        }

        public static string InstallationPath
        {
            get { return string.Empty; }
        }

        public static string TempConnectionPath
        {
            get { return string.Empty; }
        }

        public static string TempFileName
        {
            get { return string.Empty; }
        }

        public override string AddOnDescription
        {
            get
            {
                return "The GREENBOW IPSEC VPN Client provides features to create a very high security network through the Internet by encrypting the data.";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid(ADDON_ID);
            }
        }

        public override IImage LargeImage
        {
            get
            {
                return ImageResources.VPNTheGreenBowVPNLarge;
            }
        }

        public override string Name
        {
            get
            {
                // Same text as APPLICATION_NAME, written out again rather than taken from the
                // constant.
                return "TheGreenBow IPSEC VPN Client";
            }
        }

        public override IImage SmallImage
        {
            get
            {
                return ImageResources.VPNTheGreenBowVPNSmall;
            }
        }

        public static List<string> GetConnections(string encryptedPassword, bool forceRefresh)
        {

            return new List<string>();
        }

        /// <summary>
        /// Reports success for any vpnName and properties without inspecting either.
        /// </summary>
        public override bool Close(string vpnName, string properties)
        {
            return true;
        }

        public override VPNOpenResult Open(string properties)
        {
            return null;
        }

    }
}
