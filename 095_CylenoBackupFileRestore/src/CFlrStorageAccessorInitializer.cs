/*
 * Implements the agent starter factory's initializer hook, and Initialize only logs the full path
 * of the current process's main module.
 */
using System.Diagnostics;

using Cyleno.Backup.Common;
using Cyleno.Backup.Core;

namespace Cyleno.Backup.FileRestore
{
	internal class CFlrStorageAccessorInitializer : IAgentStarterFactoryInitializer
	{

		#region IAgentStarterFactoryInitializer Members
		public void Initialize()
		{
			Log.Message("Initializing remote agent starter factory from {0}", Process.GetCurrentProcess().MainModule.FileName);
		}
		#endregion
	}
}
