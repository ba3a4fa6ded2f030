/*
 * Drives the client application on macOS by building AppleScript text and running it through
 * NSAppleScript, plus reading and rewriting connection settings held as XML. Open and Close both
 * first find the installed application and check assistive access, then script the UI through
 * System Events and show any script error to the user. Open takes window indexes, timeouts and
 * credentials from a configuration parsed out of the parameters string. Each getter and setter
 * parses that XML again on every call, and the setters return the re-serialized XML rather than
 * keeping any state.
 */
using System;
using System.Diagnostics;
using System.Text;

using Foundation;

using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace RemoteDesktopManager.AddOn
{
	public partial class CiscoAnyConnectVPNAddOn: BaseVPNAddOn3
	{
		/// <summary>
		/// A null process counts as exited, and so does any exception from the refresh or the
		/// check, which is logged without a prompt.
		/// </summary>
		public static bool HasExited(Process process)
		{
			if (process == null)
				return true;

			try
			{
				// Refresh is called first so that HasExited is read from the current process
				// state.
				process.Refresh();
				return process.HasExited;
			}
			catch (Exception ex)
			{
				LogService.LogSilentError(ex);
				return true;
			}
		}
		
		/// <summary>
		/// Returns false only when the application cannot be found or assistive access is off;
		/// after the script runs it returns true even if an error message was shown.
		/// </summary>
		public override bool Close(string vpnName, string parameters)
		{
			var assemblyDir = InstallationPathService.GetFullPathForApplication(APPLICATION_NAME);
			// An empty or whitespace path, or one under the manager's own Support folder, is
			// treated as the application not being installed.
			if (string.IsNullOrEmpty(assemblyDir) || assemblyDir.Trim().Length == 0 || assemblyDir.Contains(@"/Support/RemoteDesktopManager"))
			{
				UIService.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheXApplicationMakeSureItSInstalled, APPLICATION_NAME), false);
				return false;
			}

			// The script clicks UI elements through System Events, which needs this check to pass
			// before anything runs.
			if (!ApplicationManager.CheckAssistiveAccessEnabled())
			{
				return false;
			}

			StringBuilder sbStartupScript = new StringBuilder();
			sbStartupScript.AppendLine("tell application \"" + APPLICATION_NAME + "\"");
			sbStartupScript.AppendLine("	activate");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("	tell application \"System Events\"");
			sbStartupScript.AppendLine("		tell process \"" + APPLICATION_NAME + "\"");
			// Disconnecting depends on the first button of the client's front window being the one
			// that ends the session.
			sbStartupScript.AppendLine("			click button 1 of front window");
			sbStartupScript.AppendLine("		end tell");
			sbStartupScript.AppendLine("	end tell");
			sbStartupScript.AppendLine("end tell");

			var executionSource = new Foundation.NSAppleScript(sbStartupScript.ToString());

			NSDictionary error;

			// The script runs synchronously on this thread, and error stays null when the script
			// succeeds.
			var eventDescriptor = executionSource.ExecuteAndReturnError(out error);

			if (error != null)
			{
				// Only the brief message from the AppleScript error dictionary is shown to the
				// user.
				var errorDescription = error.ValueForKey(Client.FoundationConstants.NSAppleScriptErrorBriefMessage).ToString();
				UIService.ShowErrorMessage(errorDescription, false);
			}
			return true;
		}
		
		/// <summary>
		/// Each getter parses the XML again and returns a single field.
		/// </summary>
		public override string GetDomain(string parameters)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			return config.Domain;
		}

		public override string GetHost(string parameters)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			return config.Host;
		}

		public override string GetPassword(string parameters)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			return config.Password;
		}

		public override string GetUserName(string parameters)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			return config.UserName;
		}
		
		/// <summary>
		/// Builds one script that opens New Connection, enters the host and presses Connect. It can
		/// confirm a Connect Anyway prompt, then fills group, user and password in the credentials
		/// window and presses OK.
		/// </summary>
		public override VPNOpenResult Open(string parameters)
		{
			var assemblyDir = InstallationPathService.GetFullPathForApplication(APPLICATION_NAME);
			if (string.IsNullOrEmpty(assemblyDir) || assemblyDir.Trim().Length == 0 || assemblyDir.Contains(@"/Support/RemoteDesktopManager"))
			{
				UIService.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheXApplicationMakeSureItSInstalled, APPLICATION_NAME), false);
				return null;
			}

			if (!ApplicationManager.CheckAssistiveAccessEnabled())
			{
				return null;
			}

			// A parameters string that does not parse gives a null config, and Open then stops
			// before any script is run.
			var config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);

			if (config == null)
				return null;

			StringBuilder sbStartupScript = new StringBuilder();
			sbStartupScript.AppendLine("tell application \"" + APPLICATION_NAME + "\"");
			sbStartupScript.AppendLine("	activate");
			sbStartupScript.AppendLine("end tell");
			sbStartupScript.AppendLine();
			// The fixed delays give the client time to activate and draw its menus before System
			// Events looks for them.
			sbStartupScript.AppendLine("delay 1");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("-- Open  New Connection window");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("-- Action Menu");
			sbStartupScript.AppendLine("tell application \"System Events\" to click menu bar item \"Connections\" of menu bar 1 of process \"" + APPLICATION_NAME + "\"");
			sbStartupScript.AppendLine("	delay 1");
			sbStartupScript.AppendLine("tell application \"System Events\" to click menu item \"New Connection…\" of menu 1 of menu bar item \"Connections\" of menu bar 1 of process \"" + APPLICATION_NAME + "\"");
			sbStartupScript.AppendLine("delay 2");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("tell application \"System Events\"");
			sbStartupScript.AppendLine("	-- Enter Site IP");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("	set attempts to 0");
			// Polls once a second, up to 30 times, for the configured window. For example, with
			// HostWindowIndex 2 the script waits on "exists window 2", and after 30 tries the
			// script returns quietly, so no error reaches the user.
			sbStartupScript.AppendLine("	repeat until (exists window " + config.HostWindowIndex.ToString() + " of process \"" + APPLICATION_NAME + "\") or attempts >= 30");
			sbStartupScript.AppendLine("		delay 1");
			sbStartupScript.AppendLine("		set attempts to attempts + 1");
			sbStartupScript.AppendLine("	end repeat");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("	if attempts >= 30 then");
			sbStartupScript.AppendLine("		return");
			sbStartupScript.AppendLine("	end if");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("		tell process \"" + APPLICATION_NAME + "\"");
			// User values are escaped before they go inside AppleScript string literals, so that
			// quotes or backslashes cannot end the literal early.
			sbStartupScript.AppendLine("			set value of text field 1 of front window to \"" + EscapeAppleScriptString(config.Host) + "\" as text");
			sbStartupScript.AppendLine("			click (first button of front window whose name contains \"Connect\")");
			sbStartupScript.AppendLine("	end tell");
			sbStartupScript.AppendLine();
			// ConnectionTimeout is spliced in as a number of seconds to wait after Connect, before
			// the next window is looked for.
			sbStartupScript.AppendLine("	delay " + config.ConnectionTimeout.ToString());
			
			if (config.ConnectAnywayConfirmation)
			{
				sbStartupScript.AppendLine();
				sbStartupScript.AppendLine("	delay 1");
				sbStartupScript.AppendLine();
				sbStartupScript.AppendLine("	set attempts to 0");
				sbStartupScript.AppendLine("	repeat until (exists (first button of front window of process \"" + APPLICATION_NAME + "\" whose name contains \"Connect Anyway\")) or attempts >= 30");
				sbStartupScript.AppendLine("		delay 1");
				sbStartupScript.AppendLine("		set attempts to attempts + 1");
				sbStartupScript.AppendLine("	end repeat");
				sbStartupScript.AppendLine();
				sbStartupScript.AppendLine("	if attempts >= 30 then");
				sbStartupScript.AppendLine("		return");
				sbStartupScript.AppendLine("	end if");
				sbStartupScript.AppendLine();
				sbStartupScript.AppendLine("		tell process \"" + APPLICATION_NAME + "\"");
				// The wait above matches any button whose name contains "Connect Anyway", but this
				// click needs the exact title with its trailing ellipsis, in the configured
				// window.
				sbStartupScript.AppendLine("		tell button \"Connect Anyway…\" of window " + config.ConnectAnywayWindowIndex.ToString());
				sbStartupScript.AppendLine("			click");
				sbStartupScript.AppendLine("		end tell");
				sbStartupScript.AppendLine("	end tell");
			}
			
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("	delay 1");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("	set attempts to 0");
			// Uses the same 30-try wait as before, this time for the credentials window; the
			// group, user, password and OK steps all address this window index.
			sbStartupScript.AppendLine("	repeat until (exists window " + config.CredentialsWindowIndex.ToString() + " of process \"" + APPLICATION_NAME + "\") or attempts >= 30");
			sbStartupScript.AppendLine("		delay 1");
			sbStartupScript.AppendLine("		set attempts to attempts + 1");
			sbStartupScript.AppendLine("	end repeat");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("	if attempts >= 30 then");
			sbStartupScript.AppendLine("		return");
			sbStartupScript.AppendLine("	end if");
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("		tell process \"" + APPLICATION_NAME + "\"");
			// The group is picked by opening pop up button 1 and clicking the menu item with that
			// exact name, and only when a group is set.
			if (!string.IsNullOrEmpty(config.Group))
			{
				sbStartupScript.AppendLine("		tell pop up button 1 of window " + config.CredentialsWindowIndex.ToString());
				sbStartupScript.AppendLine("			click");
				sbStartupScript.AppendLine("			delay 1");
				sbStartupScript.AppendLine("			click menu item \"" + EscapeAppleScriptString(config.Group) + "\" of menu 1");
				sbStartupScript.AppendLine("		end tell");
			}
			sbStartupScript.AppendLine();
			sbStartupScript.AppendLine("		delay 1");
			
			// The user name goes into text field 1 and the password into text field 2, and an
			// empty value skips its field.
			if (!string.IsNullOrEmpty(config.UserName))
			{
				sbStartupScript.AppendLine();
				sbStartupScript.AppendLine("		set value of text field 1 of window " + config.CredentialsWindowIndex.ToString() + " to \"" + EscapeAppleScriptString(config.UserName) + "\"");
				sbStartupScript.AppendLine("		delay 1");
			}
			
			if (!string.IsNullOrEmpty(config.Password))
			{
				sbStartupScript.AppendLine();
				sbStartupScript.AppendLine("		set value of text field 2 of window " + config.CredentialsWindowIndex.ToString() + " to \"" + EscapeAppleScriptString(config.Password) + "\"");
				sbStartupScript.AppendLine("		delay 1");
			}
			
			sbStartupScript.AppendLine();
			// The credentials are submitted by the button named exactly "OK".
			sbStartupScript.AppendLine("		click (first button of window " + config.CredentialsWindowIndex.ToString() + " whose name is \"OK\")");
			sbStartupScript.AppendLine("	end tell");
			sbStartupScript.AppendLine("end tell");

			var executionSource = new Foundation.NSAppleScript(sbStartupScript.ToString());

			NSDictionary error;

			var eventDescriptor = executionSource.ExecuteAndReturnError(out error);

			if (error != null)
			{
				var errorDescription = error.ValueForKey(Client.FoundationConstants.NSAppleScriptErrorBriefMessage).ToString();
				UIService.ShowErrorMessage(errorDescription, false);
			}

			// Null is returned on every path, so failures reach the user only through the messages
			// shown above.
			return null;
		}

		/// <summary>
		/// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
		/// are not doubled again. For example, a"b\c becomes a"b\\c and then a\"b\\c. Null or empty
		/// input is returned unchanged.
		/// </summary>
		private static string EscapeAppleScriptString(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;

			return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
		}

		/// <summary>
		/// Each setter parses the XML, changes one field and serializes the whole configuration
		/// again, so the other fields pass through FromXml and ToXml unchanged.
		/// </summary>
		public override string SetDomain(string parameters, string domain)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			config.Domain = domain;
			return config.ToXml();
		}

		public override string SetHost(string parameters, string host)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			config.Host = host;
			return config.ToXml();
		}

		public override string SetPassword(string parameters, string password)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			config.Password = password;
			return config.ToXml();
		}

		public override string SetUserName(string parameters, string userName)
		{
			CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
			config.UserName = userName;
			return config.ToXml();
		}
	}
}
