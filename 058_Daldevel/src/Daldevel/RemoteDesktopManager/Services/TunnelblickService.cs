/*
 * Drives the Tunnelblick application through AppleScript. Connect and Disconnect act on the first
 * configuration whose name starts with the given text. Connect can then run autofill scripts built
 * from manifest text templates, each step running only while the previous one succeeded. Every
 * script error is shown to the user and turns into false; otherwise the script's boolean result is
 * returned. Every value inserted into a script passes through EscapeAppleScriptString first.
 */
using System;
using AppKit;
using Daldevel.RemoteDesktopManager.Common;
using Daldevel.RemoteDesktopManager.Common.Services;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Sdk;
using Foundation;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class TunnelblickService : ITunnelblickService
    {
        public TunnelblickService()
        {
        }

        public string ServiceName => "Tunnelblick";

        /// <summary>
        /// Returns false when the state query fails or reports false, or when a requested autofill
        /// step fails; the passphrase step runs only after credential autofill succeeded or was not
        /// requested.
        /// </summary>
        public bool Connect(string configuration, bool autofillCredentials, string username, string password, bool autofillPassphrase, string passphrase)
        {
            NSDictionary errors;
            // Prefix matching means a configuration named "Work" also matches "Work-2" if that one
            // comes first in Tunnelblick's list.
            var result = new NSAppleScript("tell application \"Tunnelblick\" to get state of (first configuration whose name starts with \"" + EscapeAppleScriptString(configuration) + "\")").ExecuteAndReturnError(out errors);
            if (errors != null)
            {
                var err = new AppleScriptError(errors);
                Daldevel.RemoteDesktopManager.Kernel.UIService.ShowErrorMessage(string.Format(MsgResources.CouldNotConnectToTunnelblickConfigurationX, configuration), err.Message);
                return false;
            }

            var success = result.BooleanValue;

            if (success && autofillCredentials)
            {
                success = AutofillTunnelblickSession(configuration, username, password);
            }

            if (success && autofillPassphrase)
            {
                success = AutofillTunnelblickPassphrase(configuration, passphrase);
            }

            return success;
        }

        public bool Disconnect(string configuration)
        {
            NSDictionary errors;
            var result = new NSAppleScript("tell application \"Tunnelblick\" to disconnect (first configuration whose name starts with \"" + EscapeAppleScriptString(configuration) + "\")").ExecuteAndReturnError(out errors);
            if (errors != null)
            {
                var err = new AppleScriptError(errors);
                Daldevel.RemoteDesktopManager.Kernel.UIService.ShowErrorMessage(string.Format(MsgResources.CouldNotDisconnectTunnelblickConfigurationX, configuration), err.Message);
                return false;
            }

            return result.BooleanValue;
        }

        static bool AutofillTunnelblickSession(string configuration, string username, string password)
        {
            // The template is filled with a fixed number and the escaped configuration, username
            // and password; a null value is escaped to null, which String.Format inserts as an
            // empty string.
            var result = new NSAppleScript(String.Format(ManifestManager.GetText("~/Library/Scripting/Tunnelblick/Autofill_Configuration"), 5, EscapeAppleScriptString(configuration), EscapeAppleScriptString(username), EscapeAppleScriptString(password))).ExecuteAndReturnError(out var errors);
            if (errors != null)
            {
                var err = new AppleScriptError(errors);
                Daldevel.RemoteDesktopManager.Kernel.UIService.ShowErrorMessage(MsgResources.FailedToAutofillTunnelblickSession, err.Message);
                return false;
            }

            return result.BooleanValue;
        }

        static bool AutofillTunnelblickPassphrase(string configuration, string passphrase)
        {
            // Same pattern as the session autofill with the passphrase template, and it reports
            // failure with the same message.
            var result = new NSAppleScript(String.Format(ManifestManager.GetText("~/Library/Scripting/Tunnelblick/Autofill_Configuration_Passphrase"), 5, EscapeAppleScriptString(configuration), EscapeAppleScriptString(passphrase))).ExecuteAndReturnError(out var errors);
            if (errors != null)
            {
                var err = new AppleScriptError(errors);
                Daldevel.RemoteDesktopManager.Kernel.UIService.ShowErrorMessage(MsgResources.FailedToAutofillTunnelblickSession, err.Message);
                return false;
            }

            return result.BooleanValue;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; the reverse order would double the
        /// backslashes just added. Example: a"b\ becomes a\"b\\. Null stays null.
        /// </summary>
        static string EscapeAppleScriptString(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
