using nsoftware.CloudStorage.System;
using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
using nsoftware.CloudStorage.System.Diagnostics;

namespace CloudStorage2
{
	/// <summary>
	/// Object identifier at the start of a bag body; adds nothing to its base.
	/// </summary>
	internal sealed class FirstPrimitive : Asn1ObjectIdentifier
	{
		public FirstPrimitive()
		{
		}
	}
}
