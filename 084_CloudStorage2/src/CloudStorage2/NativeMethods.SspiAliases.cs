namespace CloudStorage2
{
	internal static partial class NativeMethods
	{
		/// <summary>The ALG_ID of a CALG_ name (Schannel cipher filter).</summary>
		public static bool K(string name, ref uint id) { return SspiNative.TryLookup(name, ref id); }

		/// <summary>Whether the system is a server edition.</summary>
		public static bool M() { return SspiNative.IsServerEdition(); }

		/// <summary>Major, minor and build number of the system.</summary>
		public static int[] y() { return SspiNative.VersionNumbers(); }
	}
}
