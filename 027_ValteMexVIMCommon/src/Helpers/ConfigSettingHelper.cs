using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValteMex.Logging;

namespace ValteMex.VIM.Common.Helpers
{
	/// <summary>
	/// helper for reading app.config settings
	/// </summary>
	public static class ConfigSettingHelper {
		private static readonly Log log = new Log();
		/// <summary>
		/// When true, a config file that cannot be opened throws instead of falling back to the
		/// application's own config.
		/// </summary>
		internal static bool ThrowOnMissingFile = false;
		private static System.Configuration.Configuration Config(string file)
		{
			try
			{
				// The CodeBase is a URI string and is turned into a local file path before
				// opening.
				var uri = new Uri(file);
				var path = uri.LocalPath;
				return ConfigurationManager.OpenExeConfiguration(path);
			}
			catch (Exception ex)
			{
				log.ErrorFormat(string.Format("Unable to load config file {0}. Trying app.domain config", file), ex);

				if (ThrowOnMissingFile)
					throw;

				// Fallback is the running executable's config, not that of the calling assembly.
				return
					ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			}
		}

		/// <summary>
		/// returns the default value if the key is missing inside the config file
		/// </summary>
		/// <param name="key">key For Which We Loook</param>
		/// <param name="defaultValue">value used if thekey in not found, or a parsing error occured</param>
		/// <returns>The value in the config file</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBool(string key, bool defaultValue)
		{
			var bValue = defaultValue;
			try
			{
				// A missing key throws NullReferenceException here, which the empty catch turns
				// into defaultValue.
				string sValue = Config(Assembly.GetCallingAssembly().CodeBase).AppSettings.Settings[key].Value;
				// TryParse sets bValue to false on failure, so defaultValue must be restored
				// below.
				if (!bool.TryParse(sValue, out bValue))
				{
					// Besides "true"/"false" in any case, only "1" and "0" are accepted.
					if (System.String.CompareOrdinal("1", sValue) == 0)
					{
						return true;
					}
					else if (System.String.CompareOrdinal("0", sValue) == 0)
					{
						return false;
					}
					else
					{
						bValue = defaultValue;
					}
				}
			}
			catch { }
			return bValue;
		}


		/// <summary>
		/// returns the default value if the key is missing inside the config file
		/// </summary>
		/// <param name="key">key For Which We Loook</param>
		/// <param name="defaultValue">value used if thekey in not found, or a parsing error occured</param>
		/// <returns>The value in the config file</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetString(string key, string defaultValue)
		{
			var value = defaultValue;
			try
			{
				string configValue = Config(Assembly.GetCallingAssembly().CodeBase).AppSettings.Settings[key].Value;
				// An empty value counts as missing and keeps defaultValue.
				if (string.IsNullOrEmpty(configValue) == false)
				{
					value = configValue;
				}
			}
			catch { }
			return value;
		}

		/// <summary>
		/// returns the default value if the key is missing inside the config file
		/// </summary>
		/// <param name="key">key For Which We Loook</param>
		/// <param name="defaultValue">value used if thekey in not found, or a parsing error occured</param>
		/// <returns>The value in the config file</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetInt(string key, int defaultValue)
		{
			// Unlike GetBool and GetString this has no catch, so a config load error propagates; a
			// missing key gives defaultValue.
			var keyValue = Config(Assembly.GetCallingAssembly().CodeBase).AppSettings.Settings[key];
			if (keyValue != null)
			{
				var value = keyValue.Value;
				int intValue;
				if (Int32.TryParse(value, out intValue))
				{
					return intValue;
				}
			}
			return defaultValue;
		}
	}
}
