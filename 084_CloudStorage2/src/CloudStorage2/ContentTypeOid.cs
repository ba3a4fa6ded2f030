using nsoftware.CloudStorage.System;
using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
using nsoftware.CloudStorage.System.Diagnostics;

namespace CloudStorage2
{
	/// <summary>
	/// Object identifier used for a bag's type; adds nothing to its base.
	/// </summary>
	internal sealed class ContentTypeOid : Asn1ObjectIdentifier
	{
		public ContentTypeOid()
		{
		}
	}
}
