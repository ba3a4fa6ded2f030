using nsoftware.CloudStorage.System;
using nsoftware.CloudStorage.System.Text;
using nsoftware.CloudStorage.System.Net;
using nsoftware.CloudStorage.System.Collections;
using nsoftware.CloudStorage.System.IO;
using nsoftware.CloudStorage.System.Diagnostics;

namespace CloudStorage2
{
	/// <summary>
	/// One attribute in an attribute set; adds nothing to AttributeSequence.
	/// </summary>
	internal sealed class AttributeSetItem : AttributeSequence
	{
		public AttributeSetItem()
		{
		}
	}
}
