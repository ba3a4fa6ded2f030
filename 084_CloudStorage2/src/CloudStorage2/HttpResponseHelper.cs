using System.Text;

namespace CloudStorage2
{
	/// <summary>Text to request bytes and response bytes to text, both UTF-8.</summary>
	internal static class HttpResponseHelper
	{
		public static byte[] t(string text) { return Encoding.UTF8.GetBytes(text ?? ""); }

		public static string Decode(byte[] data) { return data == null ? "" : Encoding.UTF8.GetString(data); }
	}
}
