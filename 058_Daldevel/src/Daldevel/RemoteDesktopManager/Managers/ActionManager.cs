/*
 * Static facade over ActionService for credential browsing, OTP and password-view checks, data
 * source settings, and resolving passwords and sensitive values on strings, history entries and
 * connections. Every member forwards its arguments to the ActionService member of the same name.
 * ResolveSensitiveOrPassword picks between this class's own password and sensitive wrappers. The
 * enumerable overload of ResolveSensitivesAndPasswords turns its sequence into an array first.
 */
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
	internal static class ActionManager
	{

		internal static bool SupportEntrySecurityAnalyzer => ActionService.SupportEntrySecurityAnalyzer;

		/// <summary>
		/// The optional connections array defaults to null and is handed on unchanged, so how a
		/// null array is treated is up to ActionService.BrowseCredentials.
		/// </summary>
		internal static Connection BrowseCredentials(Connection[] connections = null)
		{
			return ActionService.BrowseCredentials(connections);
		}

		internal static bool CanCopyOTP(Connection currentConnection)
		{
			return ActionService.CanCopyOTP(currentConnection);
		}

		internal static void EditDataSourceSettings(DataSourceSettingsSections dataSourceSettingsOpenedSection = DataSourceSettingsSections.General)
		{
			ActionService.EditDataSourceSettings(dataSourceSettingsOpenedSection);
		}

		internal static string ResolvePassword(string value)
		{
			return ActionService.ResolvePassword(value);
		}

		internal static string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
		{
			return ActionService.ResolvePasswordHistory(connection, passwordHistory);
		}

		internal static void ResolvePasswords(Connection connectionToResolve)
		{
			ActionService.ResolvePasswords(connectionToResolve);
		}

		internal static void ResolvePasswords(Connection connectionToResolve, Business.AttachmentItem attachment)
		{
			ActionService.ResolvePasswords(connectionToResolve, attachment);
		}

		internal static string ResolveSensitive(string value)
		{
			return ActionService.ResolveSensitive(value);
		}

		internal static string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
		{
			return ActionService.ResolveSensitiveHistory(connection, passwordHistory);	
		}

		/// <summary>
		/// isSensitive false goes through ResolvePassword and true goes through ResolveSensitive,
		/// so both branches still end in ActionService via the wrappers above.
		/// </summary>
		internal static string ResolveSensitiveOrPassword(string value, bool isSensitive)
		{
			if(!isSensitive)
				return ResolvePassword(value);

			return ResolveSensitive(value);
		}

		internal static void ResolveSensitives(Connection connectionToResolve)
		{
			ActionService.ResolveSensitives(connectionToResolve);
		}

		internal static void ResolveSensitivesAndPasswords(Connection[] connections)
		{
			ActionService.ResolveSensitivesAndPasswords(connections);
		}
		/// <summary>
		/// ToArray takes a snapshot of the sequence so the array overload of ActionService gets a
		/// fixed set; a null sequence makes ToArray throw ArgumentNullException before
		/// ActionService is reached.
		/// </summary>
		internal static void ResolveSensitivesAndPasswords(System.Collections.Generic.IEnumerable<Connection> connections)
		{
			ActionService.ResolveSensitivesAndPasswords(connections.ToArray());
		}
		internal static void ResolveSensitivesAndPasswords(Connection connectionToResolve)
		{
			ActionService.ResolveSensitivesAndPasswords(connectionToResolve);
		}

		/// <summary>
		/// checkSupportCopyCredentials defaults to true and is passed through unchanged.
		/// </summary>
		internal static bool CanViewPassword(Connection currentConnection, bool checkSupportCopyCredentials = true)
		{
			return ActionService.CanViewPassword(currentConnection, checkSupportCopyCredentials);
		}
	}
}
