using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
namespace CloudStorage2
{
	/// <summary>
	/// INTEGER used for version fields.
	/// </summary>
	internal sealed class VersionInteger2 : Asn1Integer
	{
		public VersionInteger2()
		{
		}
	}
}
