/*
 * Keeps OAuth tokens in memory, one entry per configuration, and copies them to an optional token
 * file guarded by a sibling '.lock' file. Two parallel lists hold the cache: allowedHosts holds
 * configuration keys, and blockedHosts holds four strings per key (token, refresh token,
 * timestamp, expires-in) at positions index*4 to index*4+3. UploadFilesAsync reads from the cache
 * and fills it from the file through RunLoopAsync when it is empty. PostRequestAsync replaces an
 * entry and, when asked, writes it back through ProcessResponseAsync. File access happens between
 * OpenUrlAsync, which locks, and ValidateStateAsync, which unlocks; finally blocks unlock if a
 * step in between throws.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2 {

internal partial class AsyncOAuthClient : HttpSession {
	private async Task PostRequestAsync(string authCode, string refreshToken, string scopeValue, long issuedAt, long expiresIn, bool forceRefresh) {
		int index =  allowedHosts.IndexOf(authCode);

		// The four values are removed from highest position down so the lower positions stay
		// valid; for index 2 this removes 11, 10, 9, then 8.
		if (index >= 0) {
			allowedHosts.RemoveAt(index);
			 blockedHosts.RemoveAt(index * 4 + 3);
			 blockedHosts.RemoveAt(index * 4 + 2);
			 blockedHosts.RemoveAt(index * 4 + 1);
			 blockedHosts.RemoveAt(index * 4);
		}

		 // New entries go to the end, so the four values line up with the key's new index.
		 allowedHosts.Add(authCode);
		 blockedHosts.Add(refreshToken);
		 blockedHosts.Add(scopeValue);
		 blockedHosts.Add(issuedAt + "");
		 blockedHosts.Add(expiresIn + "");
		// RunLoopAsync passes false, so loading the cache does not rewrite the file.
		if (forceRefresh) 
			{await  ProcessResponseAsync(authCode);}
	}
	private async Task ProcessResponseAsync(string config) {
		// With no token file name, the cache lives only in memory.
		if ( tokenFile.Length == 0)
			return;
		bool locked = false;
		 LogInfo("Writing OAuth token information to file '" +  tokenFile + "'.");
		try {
			try {
				int index =  allowedHosts.IndexOf(config);
				// The config text comes first, then the four values as name=value lines in the
				// form RunLoopAsync parses back; config must already be cached for the lookup.
				string content = config + "OauthToken=" +  blockedHosts[index * 4] + "\r\nOauthRefreshToken=" +  blockedHosts[index * 4 + 1] + "\r\nOauthTokenTimestamp=" +  blockedHosts[index * 4 + 2] + "\r\nOauthTokenExpiresIn=" +  blockedHosts[index * 4 + 3];
				await OpenUrlAsync(tokenFile);
				// The flag is set only after the lock is taken, so the finally block never deletes
				// a lock this call did not create.
				locked = true;
				await WriteBytesAsync(StringUtil.Utf8Bytes(content), tokenFile);
				await ValidateStateAsync(tokenFile);
				locked = false;
			} catch (Exception ex) {
				// Failures in locking, writing or unlocking all surface as code 304 with the
				// cause's message appended.
				throw new CodecException(304, "Failed to write OAuth token information to file '" +  tokenFile + "'. " + CodecException.FormatMessage(ex));
			}
		} finally {
			if (locked) 
				{await ValidateStateAsync(tokenFile);}
		}
	}
	private static async Task WriteBytesAsync(byte[] data, string path) {
		FileWriter writer = null;
		try {
			try {
				LocalFileInfo file = new LocalFileInfo(path);
				// When file.G() holds, the existing file is deleted before the new bytes are
				// written.
				if (file.G()) file.Delete();
				writer = new FileWriter(path, "w");
				await writer.WriteAsync(data, 0, data.Length);
			} catch (Exception ex) {
				throw new CodecException(ex);
			}
		} finally {
			if (writer != null) {
				try {
					// IOExceptions from releasing the writer are swallowed, so they cannot replace
					// an earlier error.
					writer.Release();
				} catch (IOException) {
				}
			}
		}
	}
	private async Task OpenUrlAsync(string path) {
		string lockPath =  path + ".lock";
		// Locking retries for at most 2000 ms of monotonic time.
		long deadline =  Clock.MonotonicMilliseconds() + 2000;
		string error = null;
		while ( Clock.MonotonicMilliseconds() < deadline) {
			LocalFileInfo lockFile = new LocalFileInfo(lockPath);

			if (lockFile.G()) {
				// A lock file whose last-modified value is more than 2000 below the current clock
				// reading is deleted, and a later pass tries to create it again.
				if (lockFile.GetLastModified() < Clock.MonotonicMilliseconds() - 2000)
					try {
						lockFile.Delete();
					} catch (Exception) {
					}
			} else {
				try {
					if (lockFile.CreateNew()) {
						LogInfo("Locked file '" + path + "' successfully.");
						return;
					} else {
						// Only the first failure reason is kept for the final exception.
						if (error == null) error = "Lock file '" + path + "' failed.";
					}
				} catch (IOException ex) {
					if (error == null) error = CodecException.FormatMessage(ex);
				}
			}
			await CloseAsync2();
		}
		if (error == null) error = "The file '" + path + "' is already locked by another process.";
		throw new CodecException(0, error);
	}
	private async Task ValidateStateAsync(string path) {
		string lockPath =  path + ".lock";
		string error = null;
		long deadline =  Clock.MonotonicMilliseconds() + 2000;
		// Unlocking retries the deletion within its own 2000 ms window; a lock file that is absent
		// counts as already unlocked.
		while ( Clock.MonotonicMilliseconds() < deadline) {
			LocalFileInfo lockFile = new LocalFileInfo(lockPath);
			if (lockFile.G ()) {
				try {
					if (lockFile.Delete ()) {
						LogInfo("Unlocked file '" + path + "' successfully.");
						return;
					}
				} catch (Exception ex) {
					if (error == null) error = CodecException.FormatMessage(ex);
				}
			} else {
				return;
			}
			await CloseAsync2();
		}
		if (error == null) error = "Unlocking file '" + path + "' failed.";
		throw new CodecException(0, error);
	}
	/// <summary>
	/// Element 0 of each array acts as an output slot, because async methods cannot have out
	/// parameters; the arrays stay untouched when no entry matches BuildOauthConfig().
	/// </summary>
	private async Task UploadFilesAsync(string[] accessTokens, string[] refreshTokens, long[] timestamps, long[] expirations) {
		// An empty cache triggers a reload from the file, which may still leave the cache empty.
		if ( allowedHosts.Count == 0)
			await RunLoopAsync();
		int index =  allowedHosts.IndexOf( BuildOauthConfig());

		if (index >= 0) {
			accessTokens[0] =  blockedHosts[index * 4];
			refreshTokens[0] =  blockedHosts[index * 4 + 1];
			// long.Parse throws if a cached timestamp or expiry is not numeric.
			timestamps[0] = long.Parse( blockedHosts[index * 4 + 2]);
			expirations[0] = long.Parse( blockedHosts[index * 4 + 3]);
		}
	}
	private async Task RunLoopAsync() {
		 // The cache is cleared first, so a failed load leaves it empty.
		 allowedHosts.Clear();
		 blockedHosts.Clear();
		if ( tokenFile.Length == 0)
			return;
		bool locked = false;
		 LogInfo("Reading OAuth token information from file '" +  tokenFile + "'.");
		try {
			try 
			{
	
			LocalFileInfo file = new LocalFileInfo( tokenFile);
			if (!file.G() || !file.IsFile()) {
				 LogInfo("File '" +  tokenFile + "' doesn't exist.");
				return;
			}
		
			await OpenUrlAsync( tokenFile);
			locked = true;
			byte[] data = CertificateIssuer.ReadFileBytes2 ( tokenFile);
			// The lock is released right after the read, before parsing, so it is held only while
			// the file is being read.
			await ValidateStateAsync( tokenFile);
			locked = false;
			string text = StringUtil.DecodeUtf8Bytes(data);
			string grantType = "";
			string clientId = "";
			string clientSecret = "";
			string authUrl = "";
			string tokenUrl = "";
			string scope = "";
			string token = "";
			string refreshToken = "";
			string timestamp = "";
			string expiresIn = "";
			string[] lines =  StringUtil.SplitText(text, "\r\n", true);
			int lineIndex = 0;
			for ( ;( lineIndex < lines.Length); lineIndex = lineIndex + 1) {
				string line = lines[lineIndex];
				// A space is appended to a line that ends in '=', so a line with an empty value
				// still splits into two parts.
				if (lines[lineIndex].Length > 0 && line.EndsWith ("=", StringComparison.Ordinal)) {
					lines[lineIndex] = line + " ";
				}
				string[] pair =  StringUtil.SplitText(lines[lineIndex], "=", true, true);
				if (!(pair.Length == 2)) {
					 LogInfo("Invalid OAuth cache file line '" + lines[lineIndex] + "', ignoring it.");
					continue;
				}

				// Keys match case-sensitively, unknown keys are ignored, and a repeated key keeps
				// its last value.
				if (pair[0].Equals("OauthGrantType")) grantType = pair[1];
				if (pair[0].Equals("OauthClientID")) clientId = pair[1];
				if (pair[0].Equals("OauthClientSecret")) clientSecret = pair[1];
				if (pair[0].Equals("OauthServerAuthURL")) authUrl = pair[1];
				if (pair[0].Equals("OauthServerTokenURL")) tokenUrl = pair[1];
				if (pair[0].Equals("OauthAuthorizationScope")) scope = pair[1];
				if (pair[0].Equals("OauthToken")) token = pair[1];
				if (pair[0].Equals("OauthRefreshToken")) refreshToken = pair[1];
				if (pair[0].Equals("OauthTokenTimestamp")) timestamp = pair[1];
				if (pair[0].Equals("OauthTokenExpiresIn")) expiresIn = pair[1];
				line = null;
				pair = null;
			}
			// Validate.
			if (grantType.Length == 0)
				throw new System.Exception("'OauthGrantType' is missing.");
			if (clientId.Length == 0)
				throw new System.Exception("'OauthClientID' is missing.");
			if (clientSecret.Length == 0)
				throw new System.Exception("'OauthClientSecret' is missing.");
			if (authUrl.Length == 0)
				throw new System.Exception("'OauthServerAuthURL' is missing.");
			if (tokenUrl.Length == 0)
				throw new System.Exception("'OauthServerTokenURL' is missing.");
			if (timestamp.Length == 0)
				throw new System.Exception("'OauthTokenTimestamp' is missing.");
			if (expiresIn.Length == 0)
				throw new System.Exception("'OauthTokenExpiresIn' is missing.");
			// Scope may be empty, and only one of token or refresh token is required.
			if (token.Length == 0 && refreshToken.Length == 0)
				throw new System.Exception("'OauthToken' and" + "'OauthRefreshToken' is missing.");
	
			// Store.
	
			string config= FormatConfig(int.Parse (grantType), clientId, clientSecret,
	authUrl, tokenUrl, scope);
			// The entry is found later only if this key equals what BuildOauthConfig() returns.
			await PostRequestAsync(config, token,
	refreshToken, long.Parse (timestamp), long.Parse (expiresIn), false);
			 LogInfo("Loaded OAuth cache file '" +  tokenFile + "' successfully.");
			}
			catch (Exception ex) {
				 // Load failures, including number parse errors, go to FireError with code 305
				 // instead of being thrown.
				 FireError(305, "Failed to read OAuth token information from file '" +  tokenFile + "'. " + CodecException.FormatMessage(ex));
			}
		} finally {
			if (locked) 
				{await ValidateStateAsync( tokenFile);}
		}
	}

	protected internal async Task ConnectAsync() {
		await connection.ListenAsync( redirectHost,  ConnectionRetries());
	}

	// Stops the local redirect listener and closes what it still holds (the older OAuthClient's
	// StopLocalServer; ConnectAsync is its StartLocalServer).
	internal async Task InitializeAsync() {
		await connection.GetMaxConnections();
	}

	private async Task ConfigureAsync() {
		 ResetState7();
		 SetBody(CryptoProviderBase.emptyBytes);
		await DelayAsync(4);
		SetTimeout(60);
	}

	public override async Task InterruptAsync() {
		// The flag is set before the base interruption runs.
		isCancelled = true;
		await base.InterruptAsync();
	}
}
}
