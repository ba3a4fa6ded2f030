using nsoftware.CloudStorage.System;
using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
using nsoftware.CloudStorage.System.Diagnostics;

namespace CloudStorage2
{
	/// <summary>
	/// Object identifier used as the type in attributes and name entries; adds nothing to its base.
	/// </summary>
	internal sealed class VersionField : Asn1ObjectIdentifier
	{
		public VersionField()
		{
		}
	}
}
