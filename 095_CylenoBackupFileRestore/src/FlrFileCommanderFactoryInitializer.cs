/*
 * Implements the file commander factory's initializer hook, and Initialize only logs the current
 * process's main module path before Initialize in CLinuxRestoreLauncher registers it.
 */
using System.Diagnostics;

using Cyleno.Backup.Common;
using Cyleno.Backup.Core;

namespace Cyleno.Backup.FileRestore
{
	internal class FlrFileCommanderFactoryInitializer : IFileCommanderFactoryInitializer
	{
		#region IFileCommanderFactoryInitializer Members

		public void Initialize()
		{
			Log.Message("Initializing remote file commander factory from {0}", Process.GetCurrentProcess().MainModule.FileName);
		}

		#endregion
	}
}
