using nsoftware.CloudStorage.System;
using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
using nsoftware.CloudStorage.System.Diagnostics;

namespace CloudStorage2
{
	/// <summary>
	/// Octet string holding a certificate; adds nothing to its base.
	/// </summary>
	internal sealed class CertBagSequence : Asn1OctetString
	{
		public CertBagSequence()
		{
		}
	}
}
