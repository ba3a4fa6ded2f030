using System;

namespace CloudStorage2
{
	internal partial class TextBuffer
	{
		// Decodes the base64 text in place into its bytes (one char per byte), as the shared-key
		// signer does with the account key and BlobStorageClient with listed block ids.
		public void DecodeBase64InPlace() { SetToBytes(Convert.FromBase64String(text.ToString().Trim())); }

		// Lower case in place (a file name compared with an extension).
		public void LowerCase() { ToLowerCase(); }

		// Sets the text from UTF-8 bytes (a URL-decoded query value).
		public void SetToUtf8(byte[] utf8) { SetTo(System.Text.Encoding.UTF8.GetString(utf8 ?? new byte[0])); }
	}
}
