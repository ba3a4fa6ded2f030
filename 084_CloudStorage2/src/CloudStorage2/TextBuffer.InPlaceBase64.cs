using System;

namespace CloudStorage2
{
	internal partial class TextBuffer
	{
		// Encodes the bytes held (one char per byte) as base64 in place: a digest appended as raw
		// bytes becomes its base64 text.
		public void Commit() { SetTo(Convert.ToBase64String(ToByteArray())); }
	}
}
