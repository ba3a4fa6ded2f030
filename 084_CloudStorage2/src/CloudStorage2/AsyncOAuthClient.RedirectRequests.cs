/*
 * Handles one request target that the embedded listener receives during an OAuth authorization and
 * writes the HTTP reply on the same connection. A call from a thread other than the owner thread
 * is queued on the poller and drained instead of run here. Otherwise the target is split into path
 * and query, and the URL-decoded query pairs are stored into session fields according to the grant
 * type and phase. It then writes either a script page, or a 404, success or failure page that the
 * ReturnURL handler may replace. A request for the root path also stops the listener.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal partial class AsyncOAuthClient : HttpSession {
		public async Task SendFormAsync(string ConnectionId, string RawUrl) {
			// With no owner thread set, every call is processed inline on the calling thread.
			if (ownerThread != null) {
				if (NetHelpers.GetCurrentThread() != ownerThread) {
					poller.Enqueue(ConnectionId, RawUrl);
					DrainUntilReady();
					return;
				}
			}

			string helpUrl = RawUrl;
			string licenseUrl = "";
			// A '?' at index 0 fails the test, so the whole target stays as the path and the query
			// is empty; "/?code=ab" gives path "/" and query "code=ab".
			int count = RawUrl.IndexOf("?", StringComparison.Ordinal);
			if (count > 0) {
				helpUrl = StringUtil.Substring(RawUrl, 0, count);
				licenseUrl = StringUtil.Substring(RawUrl, count + 1);
			}

			bool isEnabled = false;

			StringList firstSettings = new StringList();
			ParseQuery(licenseUrl, "&", firstSettings);
			// Cleared first so that pairs from an earlier request are not read for this one.
			headerEntries.Clear();
			StringList pairParams = new StringList();
			for (var index = 0; index < firstSettings.Count(); index++) {
				pairParams.Clear();
				ParseQuery(firstSettings.Get(index), "=", pairParams);
				// Only items that split into exactly two parts are kept, and only their value is
				// URL-decoded.
				if (pairParams.Count() == 2) {
					pairParams.Set(1, StringUtil.UrlDecode(pairParams.Get(1)));
					headerEntries.Add(new StringPair(pairParams.Get(0), pairParams.Get(1), false));
				}
			}
			if (grantType == 4) {
				for (var paramIndex = 0; paramIndex < headerEntries.Count; paramIndex++) {
					// Keys are lowercased with the invariant culture, so "Tenant" and "tenant"
					// match alike.
					string header = ((StringPair)headerEntries[paramIndex]).GetFirst().ToLower(CultureInfo.InvariantCulture);
					string footer = ((StringPair)headerEntries[paramIndex]).GetSecond();
					if (header.Equals("tenant")) {
						tokenSecret = footer;  //tenantID
					} else if (header.Equals("admin_consent")) {
						isEnabled = StringUtil.EqualsIgnoreCase(footer, "true");
						useTls = isEnabled;   // adminConsent
					} else if (header.Equals("error")) {
						userCode = footer;  //error

					} else if (header.Equals("error_description")) {
						verificationUrl = footer;  //errorDescription
					}
				}
			} else {
				if (IsGrantPhaseMatch(1)) {
					// In this phase the values arrive in the URL fragment, which the browser does
					// not send. The first request gets a script page that requests the resolver
					// path with the fragment as the query, and that second request lands here.
					if (helpUrl.Equals("/nsoftwareURLFragmentResolver")) {
						// Rewritten to "/" so that the 404 check below treats the resolver request
						// as the root path.
						helpUrl = "/";
						for (var pollCount = 0; pollCount < headerEntries.Count; pollCount++) {
							string pollResult = ((StringPair)headerEntries[pollCount]).GetFirst().ToLower(CultureInfo.InvariantCulture);
							string outputText = ((StringPair)headerEntries[pollCount]).GetSecond();
							if (pollResult.Equals("access_token")) {
								UserName(outputText);
								isEnabled = true;
							} else if (pollResult.Equals("refresh_token")) {
								AccessToken(outputText);
							} else if (pollResult.Equals("token_type")) {
								SetTokenType(outputText);
							} else if (pollResult.Equals("expires_in")) {
								SetPollInterval(outputText);
							} else if (pollResult.Equals("code")) {
								Password(outputText);
							}
						}
					} else {
						// The script builds its URL from the listener's own scheme, host and port.
						string companyName = $"<!DOCTYPE html>\n<html lang=\"en\">\n    <HEAD>\n      <script>\n          window.onload = function(e) {{\n              var url = window.location.href\n              var pos = url.indexOf('#')\n              var para = url.substring(pos + 1)\n              var getUrl = '{(connection.IsSecurityModeSet() ? "https://" : "http://")}{connection.GetLocalHost()}:{connection.GetLocalPort()}/nsoftwareURLFragmentResolver?' + para\n              var http = new(this.XMLHttpRequest || ActiveXObject)('MSXML2.XMLHTTP.3.0');\n              http.open('GET', getUrl, true);\n              http.send(null);\n          }}\n      </script>\n    </HEAD>\n    <body><h3 style='color:green;margin:30px'>OAuth Get Authorization Successful!</h3></body>\n</HTML>";
						string productName = "HTTP/1.1 200 OK\r\nContent-Length: " + companyName.Length + "\r\nContent-Type: text/html\r\n";
						productName += "\r\n" + companyName;
						await connection.WriteBytesAsync(ConnectionId, StringUtil.GetBytes(productName));
						// Returns before the ReturnURL event and before cleanup, so the listener
						// keeps accepting for the follow-up request.
						return;
					}
				} else {
					for (var codeIndex = 0; codeIndex < headerEntries.Count; codeIndex++) {
						// Only the first "code" key, matched without case, is used; later
						// duplicates are skipped by the break.
						if (EqualsIgnoreCase(((StringPair)headerEntries[codeIndex]).GetFirst(), "code")) {
							password = ((StringPair)headerEntries[codeIndex]).GetSecond();
							isEnabled = true;
							break;
						}
					}
				}
			}

			bool notFound = false;
			if (helpUrl != null) {
				// Any path other than "/" gives 404, even when a code was found.
				if (!helpUrl.Equals("/")) {
					notFound = true;
				}
			}

			// Each page is built once and then reused, because it is kept in the field.
			if (successPage.Length == 0) {
				successPage = (await GetResultPageAsync(successTitle, successBody));
			}
			if (failurePage.Length == 0) {
				failurePage = (await GetResultPageAsync(failureTitle, failureBody));
			}

			// One-element arrays let the ReturnURL handler replace the headers and body.
			string[] headers = { "Content-Type: text/html\r\n" };
			string[] responseBody = { isEnabled ? successPage : failurePage };
			if (notFound) {
				headers[0] = "HTTP/1.1 404 Not Found\r\nConnection: Close\r\n";
				responseBody[0] = "Not Found";
			}

			// Values are masked before logging, so tokens and codes are not written to the log.
			LogInfo("Redirecting to the embedded web server with the QueryString: " + MaskQueryValues(licenseUrl));
			RaiseReturnUrl(helpUrl, licenseUrl, headers, responseBody);

			string responseHeaders = headers[0];
			// A handler may supply only header lines, so a 200 status line is put in front of
			// them.
			if (!responseHeaders.StartsWith("HTTP/", StringComparison.Ordinal)) {
				responseHeaders = "HTTP/1.1 200 OK\r\n" + responseHeaders;
			}
			
			if (!responseHeaders.EndsWith("\r\n", StringComparison.Ordinal)) {
				responseHeaders += "\r\n";
			}
			
			// The length is appended only when no header names it, and it counts string
			// characters.
			if (responseHeaders.IndexOf("Content-Length", StringComparison.Ordinal) < 0) {
				responseHeaders += "Content-Length: " + responseBody[0].Length + "\r\n";
			}
			
			responseHeaders += "\r\n" + responseBody[0];
			await connection.WriteBytesAsync(ConnectionId, StringUtil.ToBytes(responseHeaders));
			await connection.CleanupAsync(ConnectionId);
			// After a 404 the listener stays open for the real redirect.
			if (!notFound) {
				connection.SetAccepting(false);
				await ((TcpServerBase)connection).GetClientId();
			}

			helpUrl = null;
			licenseUrl = null;
			firstSettings = null;
			pairParams = null;
			headers = null;
			responseBody = null;
			responseHeaders = null;
		}

		// The Connected event of the connection.
		public override async Task ExpectReplyAsync(int code, string description) {
			if (events != null) events.FireConnected(code, description);
		}

		// The Disconnected event of the connection: the session's own handling first.
		public override async Task SendReplyAsync(int code, string description) {
			await base.SendReplyAsync(code, description);
			if (events != null) events.FireDisconnected(code, description);
		}

		/// <summary>
		/// Keeps each key but replaces its value, so "code=ab&amp;state" becomes
		/// "code=***&amp;state". Items with '=' at index 0 or no '=' are left as they are.
		/// </summary>
		private static string MaskQueryValues(string query) {
			string[] parts = query.Split('&');
			for (int i = 0; i < parts.Length; i++) {
				int separator = parts[i].IndexOf('=');
				if (separator > 0) {
					parts[i] = parts[i].Substring(0, separator + 1) + "***";
				}
			}
			return string.Join("&", parts);
		}
	}
}
