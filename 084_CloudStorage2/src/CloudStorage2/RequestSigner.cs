using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// AWS Signature Version 4 (AWS4-HMAC-SHA256) of the older generation: GlacierClient signs each
	/// request with it. Query parameters and headers are CompareKey entries; the x-amz-date header
	/// is added to the header list, so the signed headers are the ones sent.
	/// </summary>
	internal sealed class RequestSigner : CryptoBase
	{
		private string accessKey = "", secretKey = "", service = "";
		private string canonicalRequest = "", stringToSign = "";

		public RequestSigner(object owner) : base(owner)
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

		// The last canonical request and string to sign ("LastCanonicalRequest", "LastStringToSign").
		public string LastCanonicalRequest() { return canonicalRequest; }
		public string LastStringToSign() { return stringToSign; }

		public void SignRequest(bool presign, string method, string region, string url, ObjectList queryParams, ObjectList headers, string payloadHash, TextBuffer authorization)
		{
			List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < queryParams.Count; i++)
			{
				CompareKey entry = (CompareKey)queryParams[i];
				query.Add(new KeyValuePair<string, string>(entry.GetPrimary(), entry.GetSecondary()));
			}
			List<KeyValuePair<string, string>> sent = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < headers.Count; i++)
			{
				CompareKey entry = (CompareKey)headers[i];
				sent.Add(new KeyValuePair<string, string>(entry.GetPrimary(), entry.GetSecondary()));
			}
			string amzDate;
			string result = AwsSigV4.Sign(DateTime.UtcNow, accessKey, secretKey, region, service, method, url, query, sent, payloadHash, out canonicalRequest, out stringToSign, out amzDate);
			headers.Add(new CompareKey("x-amz-date", amzDate));
			authorization.SetTo(result);
		}

		public static void UriEncodeTo(string value, TextBuffer result) { result.AppendText(AwsSigV4.UriEncode(value, true)); }
		public static void AppendPath(string url, TextBuffer path) { path.AppendText(AwsSigV4.GetPath(url)); }
		public static void Sha256Of(TextBuffer data, TextBuffer result) { result.SetToBytes(AwsSigV4.Sha256(data.ToByteArray())); }
		public static void HexOf(TextBuffer data, TextBuffer result) { result.SetTo(StringUtil.ToHex(data.ToByteArray())); }
		public static void FromHexText(TextBuffer hex, TextBuffer result) { result.SetToBytes(AwsSigV4.FromHex(hex.AsString())); }
		public static void Sha256HexOf(TextBuffer data, TextBuffer result) { result.SetTo(StringUtil.ToHex(AwsSigV4.Sha256(data.ToByteArray()))); }
	}

	/// <summary>The Signature Version 4 steps shared by RequestSigner and AwsRequestSigner.</summary>
	internal static class AwsSigV4
	{
		internal static string Sign(DateTime now, string accessKey, string secretKey, string region, string service, string method, string url,
			List<KeyValuePair<string, string>> query, List<KeyValuePair<string, string>> headers, string payloadHash,
			out string canonicalRequest, out string stringToSign, out string amzDate)
		{
			if (string.IsNullOrEmpty(accessKey) || string.IsNullOrEmpty(secretKey))
				throw new CryptoException(603, "AccessKey and SecretKey must be specified.");
			amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
			string day = amzDate.Substring(0, 8);

			SortedDictionary<string, string> canonicalHeaders = new SortedDictionary<string, string>(StringComparer.Ordinal);
			canonicalHeaders["host"] = GetHost(url);
			foreach (KeyValuePair<string, string> header in headers)
			{
				string name = header.Key.Trim().ToLowerInvariant();
				string value = CollapseSpaces(header.Value ?? "");
				string existing;
				canonicalHeaders[name] = canonicalHeaders.TryGetValue(name, out existing) && name != "host" ? existing + "," + value : value;
			}
			canonicalHeaders["x-amz-date"] = amzDate;

			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> pair in query)
				pairs.Add(UriEncode(pair.Key, true) + "=" + UriEncode(pair.Value ?? "", true));
			pairs.Sort(StringComparer.Ordinal);

			StringBuilder request = new StringBuilder();
			request.Append(method.ToUpperInvariant()).Append('\n');
			request.Append(service == "s3" ? GetPath(url) : CanonicalUri(GetPath(url))).Append('\n');
			request.Append(string.Join("&", pairs.ToArray())).Append('\n');
			foreach (KeyValuePair<string, string> header in canonicalHeaders)
				request.Append(header.Key).Append(':').Append(header.Value).Append('\n');
			request.Append('\n');
			string signedHeaders = string.Join(";", new List<string>(canonicalHeaders.Keys).ToArray());
			request.Append(signedHeaders).Append('\n');
			request.Append(string.IsNullOrEmpty(payloadHash) ? StringUtil.ToHex(Sha256(new byte[0])) : payloadHash);
			canonicalRequest = request.ToString();

			string scope = day + "/" + region + "/" + service + "/aws4_request";
			stringToSign = "AWS4-HMAC-SHA256\n" + amzDate + "\n" + scope + "\n" + StringUtil.ToHex(Sha256(Encoding.UTF8.GetBytes(canonicalRequest)));

			byte[] key = Hmac(Encoding.UTF8.GetBytes("AWS4" + secretKey), day);
			key = Hmac(key, region);
			key = Hmac(key, service);
			key = Hmac(key, "aws4_request");
			string signature = StringUtil.ToHex(Hmac(key, stringToSign));
			return "AWS4-HMAC-SHA256 Credential=" + accessKey + "/" + scope + ", SignedHeaders=" + signedHeaders + ", Signature=" + signature;
		}

		// RFC 3986 unreserved characters stay, everything else is %XX of its UTF-8 bytes
		// (TextBuilder3.UrlEncode); with encodeSlash false a "/" stays as well.
		internal static string UriEncode(string value, bool encodeSlash)
		{
			string encoded = TextBuilder3.UrlEncode(value);
			return encodeSlash ? encoded : encoded.Replace("%2F", "/");
		}

		// The path of a URL: no scheme, host or query; "/" when empty.
		internal static string GetPath(string url)
		{
			string path = url ?? "";
			int index = path.IndexOf('?');
			if (index >= 0) path = path.Substring(0, index);
			index = path.IndexOf("://", StringComparison.Ordinal);
			if (index >= 0)
			{
				int slash = path.IndexOf('/', index + 3);
				path = slash >= 0 ? path.Substring(slash) : "/";
			}
			return path.Length == 0 ? "/" : path;
		}

		// Services other than S3 sign the path with each segment encoded once more.
		private static string CanonicalUri(string path)
		{
			string[] segments = path.Split('/');
			for (int i = 0; i < segments.Length; i++) segments[i] = UriEncode(segments[i], true);
			return string.Join("/", segments);
		}

		private static string GetHost(string url)
		{
			string host = url ?? "";
			int index = host.IndexOf("://", StringComparison.Ordinal);
			bool https = index >= 0 && host.Substring(0, index).Equals("https", StringComparison.OrdinalIgnoreCase);
			if (index >= 0) host = host.Substring(index + 3);
			int end = host.IndexOfAny(new char[] { '/', '?' });
			if (end >= 0) host = host.Substring(0, end);
			if ((https && host.EndsWith(":443", StringComparison.Ordinal)) || (!https && host.EndsWith(":80", StringComparison.Ordinal)))
				host = host.Substring(0, host.LastIndexOf(':'));
			return host.ToLowerInvariant();
		}

		private static string CollapseSpaces(string value)
		{
			StringBuilder result = new StringBuilder();
			bool space = false;
			foreach (char c in value.Trim())
			{
				if (c == ' ' || c == '\t') { if (!space) result.Append(' '); space = true; }
				else { result.Append(c); space = false; }
			}
			return result.ToString();
		}

		internal static byte[] Sha256(byte[] data)
		{
			using (SHA256 sha = SHA256.Create()) return sha.ComputeHash(data ?? new byte[0]);
		}

		internal static byte[] Hmac(byte[] key, string data)
		{
			using (HMACSHA256 hmac = new HMACSHA256(key)) return hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
		}

		internal static byte[] FromHex(string hex)
		{
			return ByteArrayHelper.HexToBytes((hex ?? "").Trim());
		}
	}
}
