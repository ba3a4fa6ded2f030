 /*
  * Implements the client side of HTTP Digest authentication, plus a runner that hands queued
  * socket-client callbacks to a lock-holding thread. DigestClient keeps two groups of state. One
  * is per-challenge state filled by ParseChallenge; the other is credentials and request data set
  * through SetCredentials and SetRequest. BuildAuthorizationHeader then combines both groups and
  * calls ComputeResponse. DigestCommandRunner stores at most one pending command, and
  * ExecutePending dispatches it under the client's SyncRoot.
  */
 using System;
	using System.Security.Cryptography;
	using CloudStorage2;

	namespace CloudStorage2 {
		internal sealed class DigestOptions {
			/// <summary>
			/// Packs the two option codes into a bit mask. QopOption 1 or 2 sets bit 1 or 2, and
			/// AlgorithmOption 1 or 2 sets bit 4 or 8; any other value adds nothing. For example,
			/// Qop 2 with Algorithm 1 returns 6.
			/// </summary>
			public int ComputeFlags() {
				int flags = 0;
				if (QopOption == 1) {
					flags |= 1;
				} else if (QopOption == 2) {
					flags |= 2;
				}
				if (AlgorithmOption == 1) {
					flags |= 4;
				} else if (AlgorithmOption == 2) {
					flags |= 8;
				}
				return flags;
			}
			public int QopOption = 0;
			public int AlgorithmOption = 0;
			public bool UseSessionAlgorithms = true;
			public bool RequireMutualAuth = false;
			public bool IsVerbose = false;
			public string ExpectedChecksum = "6d99fb265eb1c5b3744765fcbc648f3cd8e1bffafdc4c2f99b9d47cf7ff1c24f";
		}

		/// <summary>
		/// Holds the nonce counter across calls, so one instance follows a single challenge and
		/// request sequence.
		/// </summary>
		internal sealed class DigestClient {
			/// <summary>
			/// Clears only the challenge-derived fields and restarts the nonce counter, leaving
			/// credentials and request data in place. The algorithm defaults to "MD5".
			/// </summary>
			public void Reset() {
				this.realm = "";
				qop = "";
				this.nonce = "";
				opaque = "";
				algorithm = "MD5";
				this.cnonce = "";
				this.nonceCount = 0;
			}

			/// <summary>
			/// Full wipe: challenge state through Reset, then credentials and request data. The
			/// constructor relies on this to initialise every field.
			/// </summary>
			public void ClearState() {
				Reset();
				userName = "";
				password = "";
				uri = "";
				method = "";
				entityBody = new byte[0];
			}

			private string realm = "";
			private string qop = "";
			private string nonce = "";
			private string opaque = "";
			private string algorithm = "";
			private string cnonce = "";
			private int nonceCount = 0;

			private string userName = "";
			private string password = "";
			private string uri = "";
			private string method = "";
			private byte[] entityBody = new byte[0];

			public DigestClient() {
				ClearState();
			}

			public void SetCredentials(string user, string pass) {
				userName = user;
				password = pass;
			}
			public void SetRequest(string requestMethod, string requestUri, byte[] body) {
				method = requestMethod;
				uri = requestUri;
				entityBody = body;
				// A null body becomes an empty array, so auth-int hashing never has to handle
				// null.
				if (entityBody == null) entityBody = new byte[0];
			}

			public void ParseChallenge(string challenge) {
				// Parsing starts from a reset, so fields absent from the new challenge come back
				// empty rather than carrying over.
				Reset();
				qop = GetParameter(challenge, "qop");
				algorithm = GetParameter(challenge, "algorithm");
				if (algorithm.Length == 0) algorithm = "MD5";
				this.realm = GetParameter(challenge, "realm");
				this.nonce = GetParameter(challenge, "nonce");
				opaque = GetParameter(challenge, "opaque");
				// Keeps the first listed value that is exactly "auth" or "auth-int", so
				// "auth-int,auth" selects "auth-int". If neither appears, qop ends up empty and
				// the response uses the form without a qop.
				if (qop.Length > 0) {
					string[] qopValues = ByteArrayHelper.SplitAll(qop, ",", true);
					qop = "";
					for (int i = 0; i < qopValues.Length; i++) {
						if (qopValues[i].Equals("auth") || qopValues[i].Equals("auth-int")) {
							qop = qopValues[i];
							break;
						}
					}
				}
				// A client nonce starting with "*" is kept across challenges; otherwise a fresh
				// one is derived from the challenge fields plus ArrayHelper.NowMillis() and the counter
				// restarts at 0.
				if (qop.Length > 0 && !this.cnonce.StartsWith("*", StringComparison.Ordinal)) {
					// The hash of the challenge fields plus the current time gives a new client
					// nonce per challenge. Resetting the counter to 0 makes the first header send
					// count 1.
					this.cnonce = qop + algorithm + this.realm + this.nonce + opaque + ArrayHelper.NowMillis().ToString();
					this.cnonce = Hash(6, this.cnonce);
					this.nonceCount = 0;
				}
			}

			/// <summary>
			/// Builds ha1 (user:realm:password) and ha2 (method:uri), then returns
			/// H(H(ha1):nonce:[nc:cnonce:qop:]H(ha2)). The bracketed part is present only when qop
			/// is set.
			/// </summary>
			public string ComputeResponse() {
				int hashAlgorithm = -1;
				string clientNonce = this.cnonce;
				if (clientNonce.StartsWith("*", StringComparison.Ordinal)) {
					clientNonce = ByteArrayHelper.SubstringStartingAt(clientNonce, 1);
				}

				string ha1 = "";
				// Only algorithms starting with "MD5" set the hash code and ha1. "MD5-sess" then
				// replaces ha1 with H(ha1):nonce:cnonce.
				if (algorithm.StartsWith("MD5", StringComparison.Ordinal)) {
					hashAlgorithm = 6;
					ha1 = userName + ":" + this.realm + ":" + password;
					if (algorithm.Equals("MD5-sess")) {
						ha1 = Hash(hashAlgorithm, ha1) + ":" + this.nonce + ":" + clientNonce;
					}
				}

				string ha2 = method + ":" + uri;
				// With auth-int the body, read as UTF-8 text, is hashed into ha2. This comparison
				// ignores case.
				if (ByteArrayHelper.SameIgnoringCase(qop, "auth-int")) {
					ha2 = ha2 + ":" + Hash(hashAlgorithm, ByteArrayHelper.Utf8String(entityBody));
				}

				string response = this.nonce + ":";
				if (qop.Length > 0) {
					// Uses the current counter without incrementing it; it must match the nc that
					// BuildAuthorizationHeader has just written.
					string nonceCountText = ByteArrayHelper.Utf8String(ByteArrayHelper.EncodeAs(8, ByteArrayHelper.BigEndianBytes(this.nonceCount, 4)));
					response = response + nonceCountText + ":" + clientNonce + ":" + qop + ":";
				}

				response += Hash(hashAlgorithm, ha2);
				response = HashPair(hashAlgorithm, Hash(hashAlgorithm, ha1), response);
				return response;
			}

			public string BuildAuthorizationHeader() {
				// With no user or no nonce from a challenge there is nothing to answer, so an
				// empty string is returned.
				if (userName.Length == 0 || this.nonce.Length == 0) return "";
				TextBuilder header = new TextBuilder("Digest username=\"" + userName + "\"");
				header.Add(", realm=\"" + this.realm + "\"");
				if (qop.Length > 0) {
					header.Add(", qop=\"" + qop + "\"");
				}
				header.Add(", algorithm=\"" + algorithm + "\"");
				header.Add(", uri=\"" + uri + "\"");
				header.Add(", nonce=\"" + this.nonce + "\"");
				int encoding = 8;
				byte[] nonceCountBytes;
				string clientNonce;
				// Incrementing here, before ComputeResponse runs, makes the header's nc and the
				// hashed count the same value. For example, after a fresh challenge the first
				// header uses 1.
				nonceCountBytes = ByteArrayHelper.EncodeAs(encoding, ByteArrayHelper.BigEndianBytes(++this.nonceCount, 4));
				header.Add(", nc=" + ByteArrayHelper.Utf8String(nonceCountBytes));

				clientNonce = this.cnonce;
				// The leading "*" marker is stripped so the same client nonce value appears in the
				// header and in the response hash.
				if (clientNonce.StartsWith("*", StringComparison.Ordinal)) {
					clientNonce = ByteArrayHelper.SubstringStartingAt(clientNonce, 1);
				}
				header.Add(", cnonce=\"" + clientNonce + "\"");
				header.Add(", response=\"" + ComputeResponse() + "\"");
				if (opaque.Length > 0) {
					header.Add(", opaque=\"" + opaque + "\"");
				}
				return header.AsString();
			}

			/// <summary>
			/// Finds the first "name=" text and returns its value, without quotes. For 'realm="x",
			/// nonce="abc"', realm stops at the comma and then steps back over the quote, giving x.
			/// nonce runs to the end and drops the final quote, giving abc. A missing name gives
			/// "".
			/// </summary>
			private static string GetParameter(string header, string name) {
				int start = 0, end = -1, quoteOpen = 0;
				start = header.IndexOf(name + "=", StringComparison.Ordinal);
				if (start == -1) return "";

				// Move to start of value
				start += name.Length + 1;
				// An opening quote is skipped and counted. A comma then ends the value only after
				// a matching quote has brought the count back to 0.
				if (header[start] == '\"') start += ++quoteOpen;

				for (int j = start; end == -1 && j < header.Length; j++) {
					switch (header[j]) {
						case ',':
							if (quoteOpen == 0)
								end = j;
							if (end > 0 && header[end - 1] == '\"') end--;
							break;

						case '\"':
							quoteOpen--;
							break;
					}
				}
				// With no terminating comma the value runs to the end of the header, dropping its
				// last character only when that is the closing quote of a quoted value.
				if (end == -1) end = header[header.Length - 1] == '\"' ? header.Length - 1 : header.Length;
				return ByteArrayHelper.SubstringBetween(header, start, end);
			}
			/// <summary>
			/// Converts the text to UTF-8, applies the given algorithm code through EncodeAs, then
			/// applies encoding 8 and reads the result back as a string.
			/// </summary>
			private static string Hash(int hashAlgorithm, string text) {
				byte[] bytes = ByteArrayHelper.Utf8Bytes(text);
				bytes = ByteArrayHelper.EncodeAs(hashAlgorithm, bytes);
				bytes = ByteArrayHelper.EncodeAs(8, bytes);
				return ByteArrayHelper.Utf8String(bytes);
			}
			private static string HashPair(int hashAlgorithm, string first, string second) {
				return Hash(hashAlgorithm, first + ":" + second);
			}
		}
		/// <summary>
		/// Keeps one pending command code with its arguments. Each Schedule call overwrites the
		/// previous code, and ExecutePending consumes it.
		/// </summary>
		internal sealed class DigestCommandRunner {
			private SecureSocketClient client;
			private object syncRoot;
			private int pendingCommand;
			private CryptoException pendingError;
			private string pendingName;
			private object pendingState1;
			private object pendingState2;
			private byte[] pendingData;
			private string pendingText1, pendingText2, pendingText3;
			private bool[] pendingFlags;
			internal DigestCommandRunner(SecureSocketClient socketClient) {
				client = socketClient;
				syncRoot = socketClient.SyncRoot;
			}

			internal void ScheduleOpen(CryptoException error) {
				this.pendingCommand = 4;
				pendingError = error;
			}

			internal void ScheduleNamed(string name, CryptoException error) {
				this.pendingCommand = 7;
				pendingName = name;
				pendingError = error;
			}

			internal void ScheduleClose(CryptoException error) {
				this.pendingCommand = 5;
				pendingError = error;
			}

			internal void SchedulePost(byte[] data, string text1, string text2, string text3, bool[] flags) {
				this.pendingCommand = 3;
				pendingData = data;
				pendingText1 = text1;
				pendingText2 = text2;
				pendingText3 = text3;
				pendingFlags = flags;
			}

			internal void ScheduleLoad(string text) {
				this.pendingCommand = 2;
				pendingText3 = text;
			}

			internal void ScheduleCancel(CryptoException error) {
				this.pendingCommand = 8;
				pendingError = error;
				pendingState1 = null;
				pendingState2 = null;
			}

			/// <summary>
			/// Takes the command and clears it to 0 under the lock, so it runs at most once. Code
			/// 0, or a code with no case, calls nothing but still pulses.
			/// </summary>
			internal void ExecutePending() {
				lock (syncRoot) {
					int command = this.pendingCommand;
					this.pendingCommand = 0;
					switch (command) {
						case 2:
							client.RaiseSslStatus(pendingText3);
							break;

						case 3:
							client.RunSslServerAuthentication(pendingData, pendingText1, pendingText2, pendingText3, pendingFlags);
							break;

						case 6:
							client.RunHandshakeFinished(pendingError, pendingState1, pendingState2);
							break;

						case 8:
							client.CompleteSslHandshake(pendingError);
							break;

						case 4:
							client.CompleteConnect(pendingError);
							break;

						case 7:
							client.RunConnectionStatus(pendingName, pendingError);
							break;

						case 5:
							client.CompleteDisconnect(pendingError);
							break;
					}
					// Wakes every thread waiting on the shared SyncRoot after each dispatch.
					ThreadWaiter.PulseAll(syncRoot);
				}
			}

			/// <summary>
			/// True once the last scheduled command has been taken by ExecutePending, or when none
			/// has been scheduled.
			/// </summary>
			internal bool IsIdle() {
				return pendingCommand == 0;
			}
		}
	}
