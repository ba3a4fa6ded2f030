using nsoftware.CloudStorage.System;
using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
using nsoftware.CloudStorage.System.Diagnostics;

namespace CloudStorage2
{
	/// <summary>
	/// Adds nothing to TbsCertificate3; used to decode one kind of bag value.
	/// </summary>
	internal sealed class SignatureAlgOid : TbsCertificate3
	{
		public SignatureAlgOid()
		{
		}
	}
}
