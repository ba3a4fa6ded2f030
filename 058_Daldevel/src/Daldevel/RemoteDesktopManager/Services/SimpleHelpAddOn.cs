/*
 * Plugs SimpleHelp sessions into the session add-on framework as an external remote session that
 * supports credentials and offers no embedded view. Session settings travel as an XML string.
 * SetUserName and SetPassword parse it into a SimpleHelpConfiguration, change one field and
 * serialize it back. ConnectExternal parses the same XML to build the technician start address and
 * hands it to the system open command.
 */
using System;
using System.Diagnostics;
using System.Web;
using Core;
using RemoteDesktopManager.AddOn;
using Core.Graphics;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class SimpleHelpAddOn : BaseSessionAddOn6
    {
        #region Constant

        /// <summary>
        /// Same GUID that AddOnID returns; the two must be kept in step.
        /// </summary>
        public const string ADDON_ID = "{3679BF98-CA60-4ABB-9F6F-105F24AAD501}";
        private const string c_Token = "SimpleHelp";

        #endregion
        public override string AddOnDescription
        {
            get
            {
                return "SimpleHelp AddOn";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid ("{3679BF98-CA60-4ABB-9F6F-105F24AAD501}");
            }
        }

        public override string AddOnVersion
        {
            get
            {
                // The reported version follows the assembly that contains this class.
                return this.GetType ().Assembly.GetName ().Version.ToString ();
            }
        }

        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get
            {
                return SessionAddOnConnectionCategory.RemoteSession;
            }
        }

        public override string Name
        {
            get
            {
                return "simplehelp_addon";
            }
        }

        public override bool SupportCredentialRepository
        {
            get
            {
                return true;
            }
        }

        public override bool SupportCredentials
        {
            get
            {
                return true;
            }
        }

        public override bool SupportEmbedded
        {
            get
            {
                return false;
            }
        }

        public override Process ConnectExternal (string parameters)
        {
            var config = Core.SimpleHelpConfiguration.FromXml (parameters);

            // Username and password are URL-encoded, so a name such as "a b" becomes "a+b".
            // TechnicianLink is used as stored, and "/start.html" is appended directly, so a
            // trailing slash on the link would produce a double slash.
            var uriString = config.TechnicianLink + "/start.html?username=" + HttpUtility.UrlEncode (config.Username) + "&password=" + HttpUtility.UrlEncode (config.Password);
            // Runs the open command with the address as its argument; the returned Process is that
            // command, not the SimpleHelp session itself.
            return Process.Start("open", uriString);
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return null;
        }

        public override IImage LargeImage 
        {
            get 
            {
                // Both image properties look up the same token, so the large and small icons share
                // one resource name.
                return ImageResources.GetLargeImage (c_Token);
            }

        }

        public override IImage SmallImage
        {
            get 
            {
                return ImageResources.GetSmallImage (c_Token);
            }

        }

        public override string SetPassword (string parameters, string password)
        {
            // Each setter call parses and rewrites the whole configuration, so other fields
            // survive only as far as FromXml and ToXml round-trip them.
            var simpleHelpConfiguration = Core.SimpleHelpConfiguration.FromXml (parameters);

            simpleHelpConfiguration.Password = password;
            return simpleHelpConfiguration.ToXml ();
        }

        public override string SetUserName (string parameters, string userName)
        {
            var simpleHelpConfiguration = Core.SimpleHelpConfiguration.FromXml (parameters);

            simpleHelpConfiguration.Username = userName;
            return simpleHelpConfiguration.ToXml ();
        }

    }
}
