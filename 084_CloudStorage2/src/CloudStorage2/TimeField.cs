using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
namespace CloudStorage2
{
	/// <summary>
	/// Octet string field; adds nothing to its base.
	/// </summary>
	internal sealed class TimeField : Asn1OctetString
	{
		public TimeField()
		{
		}
	}
}
