/*
 * Exposes the current machine name and user name straight from System.Environment.
 */
using System;

namespace Daldevel.Utils
{
	public static class EnvironmentUtils
	{
		public static string MachineName
		{
			get
			{
				return Environment.MachineName;
			}
		}

		public static string UserName
		{
			get
			{
				return Environment.UserName;
			}
		}
	}
}
