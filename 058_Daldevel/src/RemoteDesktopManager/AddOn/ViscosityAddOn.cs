/*
 * Add-on that drives the Viscosity VPN client on macOS through AppleScript, connecting or
 * disconnecting a named connection. Open and Close each read the connection name from the XML
 * parameters, build a try-wrapped tell script and run it. When AppleScript reports an error, they
 * show its brief message to the user. Both report success whatever the script outcome, and
 * credentials are not supported.
 */
using System;
using System.Text;
using Daldevel.RemoteDesktopManager.AddOn;
using Client;
using Foundation;
using AppKit;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace RemoteDesktopManager.AddOn
{
    public sealed class ViscosityAddOn : BaseVPNAddOnOptional
    {
        #region Constants

        /// <summary>
        /// new hides the base ADDON_ID constant. AddOnID parses this string into a Guid each time
        /// it is read.
        /// </summary>
        public new const string ADDON_ID = "{F034DFCD-DCE6-4E56-9C5D-C243689360AC}";
        private const string APPLICATION_EXECUTABLE = "Viscosity.exe";
        private const string APPLICATION_NAME = "Viscosity";
        private const string DEFAULT_PATH = @"Viscosity";

        #endregion

        #region Constructors

        public ViscosityAddOn() : base()
        {
        }

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get
            {
                return "Viscosity Add-On";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid(ADDON_ID);
            }
        }

        public override string AddOnVersion
        {
            get
            {
                // The reported version comes from the assembly that contains this class.
                return this.GetType().Assembly.GetName().Version.ToString();
            }
        }

        public override string Name
        {
            get
            {
                return APPLICATION_NAME;
            }
        }

        public override bool SupportCredentials
        {
            get
            {
                return false;
            }
        }

        public override string SvgName
        {
            get
            {
                return SvgNames.Viscosity;
            }
        }

        #endregion

        #region Methods

        public override bool Close(string vpnName, string parameters)
        {
            var currentDetectedExePath = InstallationPathService.GetFullPathForApplication(APPLICATION_NAME);
            var optParameters = ViscosityConfiguration.FromXml(parameters);

            StringBuilder stringBuilder = new StringBuilder();
            // The try block swallows errors raised while the script runs, such as an unknown
            // connection name, so error is mainly set when the script cannot be compiled or sent.
            stringBuilder.AppendLine(@"try");
            // Escape doubles backslashes and escapes double quotes, so the connection name stays
            // inside the AppleScript string literal.
            stringBuilder.AppendLine(@"tell application ""Viscosity"" to disconnect """ + optParameters.ConnectionName.Escape() + @"""");
            stringBuilder.AppendLine(@"end try");

            NSDictionary error;

            NSAppleEventDescriptor returnDescriptor = new NSAppleScript(stringBuilder.ToString()).ExecuteAndReturnError(out error);
            if (error != null)
            {
                // The brief-message key reads a short description from the AppleScript error
                // dictionary.
                string message = error.ValueForKey(FoundationConstants.NSAppleScriptErrorBriefMessage).ToString();
                UIService.ShowErrorMessage(message);
            };

            // Returns true even after an error message has been shown.
            return true;
        }

        public override VPNOpenResult Open(string parameters, string oneTimePassword)
        {
            var currentDetectedExePath = InstallationPathService.GetFullPathForApplication(APPLICATION_NAME);

            var optParameters = ViscosityConfiguration.FromXml(parameters);

            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine(@"try");
            stringBuilder.AppendLine(@"tell application ""Viscosity"" to connect """ + optParameters.ConnectionName.Escape() + @"""");
            stringBuilder.AppendLine(@"end try");

            NSDictionary error;
            new NSAppleScript(stringBuilder.ToString()).ExecuteAndReturnError(out error);
            if (error != null)
            {
                string message = error.ValueForKey(FoundationConstants.NSAppleScriptErrorBriefMessage).ToString();
                UIService.ShowErrorMessage(message);
            };

            // The result always marks success and carries the connection name.
            return new VPNOpenResult(true, optParameters.ConnectionName);
        }

        #endregion
    }
}
