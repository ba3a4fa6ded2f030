using System;
using System.Collections.Generic;

namespace CloudStorage2
{
	/// <summary>
	/// AWS Signature Version 4 of the newer generation (TextBuilder3 and StringPair2 lists):
	/// AsyncGlacierClient signs each request with it, BlobClient takes a URL's path from it.
	/// </summary>
	internal sealed class AwsRequestSigner
	{
		private string accessKey = "", secretKey = "", service = "";
		private string canonicalRequest = "", stringToSign = "";

		public AwsRequestSigner(object owner)
		{
			Reset();
		}

		public void Reset()
		{
			accessKey = secretKey = service = "";
			canonicalRequest = stringToSign = "";
		}

		public void SetCredentials(string access, string secret, string serviceName)
		{
			accessKey = access ?? "";
			secretKey = secret ?? "";
			service = serviceName ?? "";
		}

		// The last canonical request ("LastCanonicalRequest") and string to sign ("LastStringToSign").
		public string ThrowIfCancellationRequested() { return canonicalRequest; }
		public string GetStringToSign() { return stringToSign; }

		public void SignRequestV4(bool presign, string method, string region, string url, ObjectList2 queryParams, ObjectList2 headers, string payloadHash, TextBuilder3 authorization)
		{
			List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < queryParams.Count; i++)
			{
				StringPair2 entry = (StringPair2)queryParams[i];
				query.Add(new KeyValuePair<string, string>(entry.GetFirst(), entry.GetSecond()));
			}
			List<KeyValuePair<string, string>> sent = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < headers.Count; i++)
			{
				StringPair2 entry = (StringPair2)headers[i];
				sent.Add(new KeyValuePair<string, string>(entry.GetFirst(), entry.GetSecond()));
			}
			string amzDate;
			string result = AwsSigV4.Sign(DateTime.UtcNow, accessKey, secretKey, region, service, method, url, query, sent, payloadHash, out canonicalRequest, out stringToSign, out amzDate);
			headers.Add(new StringPair2("x-amz-date", amzDate));
			authorization.SetTo(result);
		}

		public static void UrlEncode(string value, TextBuilder3 result) { result.Append(AwsSigV4.UriEncode(value, true)); }
		public static void AppendCanonicalUri(string url, TextBuilder3 path) { path.Append(AwsSigV4.GetPath(url)); }
		public static void Sha256Hash(TextBuilder3 data, TextBuilder3 result) { result.SetTo(AwsSigV4.Sha256(data.ToByteArray())); }
		public static void HexEncode(TextBuilder3 data, TextBuilder3 result) { result.SetTo(StringUtil.ToHex(data.ToByteArray())); }
		// Hex text to raw bytes (a listed part hash).
		public static void Base64Encode(TextBuilder3 hex, TextBuilder3 result) { result.SetTo(AwsSigV4.FromHex(hex.AsString())); }
		public static void HashSha256Hex(TextBuilder3 data, TextBuilder3 result) { result.SetTo(StringUtil.ToHex(AwsSigV4.Sha256(data.ToByteArray()))); }
	}
}
