using System;

namespace CloudStorage2
{
	/// <summary>The parts of one HTTP request: method, URI, host, headers, body and state.</summary>
	internal sealed class RequestContext
	{
		private string accept = "";
		private string body = "";
		private string charset = "";
		private string cookie = "";
		private string fragment = "";
		private string host = "";
		private string method = "";
		private string origin = "";
		private int priority = 0;
		private string protocol = "";
		private string query = "";
		private string realm = "";
		private string referrer = "";
		private int retryCount = 0;
		private string scheme = "";
		private string session = "";
		private int statusIndex = 0;
		private long timestamp = 0;
		private string token = "";
		private string uri = "";
		private bool active = false;
		private bool compressed = false;
		private bool secure = false;
		private bool cached = false;
		private long contentLength = 0;

		public string GetAccept() { return accept; }
		public void SetAccept(string value) { accept = value; }
		public string GetBody() { return body; }
		public void SetBody(string value) { body = value; }
		public string GetCharset() { return charset; }
		public void SetCharset(string value) { charset = value; }
		public string GetCookie() { return cookie; }
		public void SetCookie(string value) { cookie = value; }
		public string GetFragment() { return fragment; }
		public void SetFragment(string value) { fragment = value; }
		public string GetHost() { return host; }
		public void SetHost(string value) { host = value; }
		public string GetMethod() { return method; }
		public void SetMethod(string value) { method = value; }
		public string GetOrigin() { return origin; }
		public void SetOrigin(string value) { origin = value; }
		public int GetPriority() { return priority; }
		public void SetPriority(int value) { priority = value; }
		public string GetProtocol() { return protocol; }
		public void SetProtocol(string value) { protocol = value; }
		public string GetQuery() { return query; }
		public void SetQuery(string value) { query = value; }
		public string GetRealm() { return realm; }
		public void SetRealm(string value) { realm = value; }
		public string GetReferrer() { return referrer; }
		public void SetReferrer(string value) { referrer = value; }
		public int GetRetryCount() { return retryCount; }
		public void SetRetryCount(int value) { retryCount = value; }
		public string GetScheme() { return scheme; }
		public void SetScheme(string value) { scheme = value; }
		public string GetSession() { return session; }
		public void SetSession(string value) { session = value; }
		public int GetStatusIndex() { return statusIndex; }
		public void SetStatusIndex(int value) { statusIndex = value; }
		public long GetTimestamp() { return timestamp; }
		public void SetTimestamp(long value) { timestamp = value; }
		public string GetToken() { return token; }
		public void SetToken(string value) { token = value; }
		public string GetUri() { return uri; }
		public void SetUri(string value) { uri = value; }
		public bool IsActive() { return active; }
		public void SetActive(bool value) { active = value; }
		public bool IsCompressed() { return compressed; }
		public void SetCompressed(bool value) { compressed = value; }
		public bool IsSecure() { return secure; }
		public void SetSecure(bool value) { secure = value; }
		public void SetCached(bool value) { cached = value; }
		public void SetContentLength(long value) { contentLength = value; }

		public void Reset()
		{
			accept = "";
			body = "";
			charset = "";
			cookie = "";
			fragment = "";
			host = "";
			method = "";
			origin = "";
			priority = 0;
			protocol = "";
			query = "";
			realm = "";
			referrer = "";
			retryCount = 0;
			scheme = "";
			session = "";
			statusIndex = 0;
			timestamp = 0;
			token = "";
			uri = "";
			active = false;
			compressed = false;
			secure = false;
			cached = false;
			contentLength = 0;
		}
	}
}
