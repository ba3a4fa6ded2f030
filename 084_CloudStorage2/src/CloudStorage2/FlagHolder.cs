/*
 * Wraps a single mutable boolean in a reference type so that several holders can read and set the
 * same flag.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class FlagHolder
	{
	public FlagHolder()
		{
		}
	public bool IsSet = false;
	}
}
