/*
 * Holds the shared transfer settings and helpers that an HTTP storage engine builds on: local file
 * or stream sources and targets, encryption and compression of transferred data,
 * fragment-by-fragment uploads, request header and query parameter lists, raw traffic capture and
 * progress reporting. Settings arrive through typed setters, short-named aliases and the
 * string-keyed ApplyConfigProperty, and ResetState restores their defaults on construction and in
 * ResetConnectionState. PrepareResume and PrepareDownload route a download body straight to the
 * local file or stream, or through a temp file or wrapped stream when it is encrypted or
 * compressed, and CompleteDownload finishes it. UploadFragments cuts the upload into fragments and
 * hands each one to the overridable UploadChunk. Progress is a small state machine fed by the
 * FireStartTransfer, FireTransfer and FireEndTransfer overrides, which also forward events to the
 * owner when it implements ITransferEvents.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using nsoftware.CloudStorage;

namespace CloudStorage2 {
	internal abstract partial class IEngineOptions : HttpClientImpl {
		protected internal bool accumulatePages = true;
		private bool allowTransferEventOnly = false;
		/// <summary>
		/// transferredDataLimit is read and written through the TransferredDataLimit setting;
		/// SetUseCustomAWTEventQueue hands it to the base when a download starts and zeroes it on
		/// cancel. startByte is the resume offset, never negative because SetStartByte clamps it,
		/// and UploadFragments sets it back to 0 when it finishes.
		/// </summary>
		protected internal long transferredDataLimit = 0, startByte = 0;
		/// <summary>
		/// fragmentSize is the byte count of one UploadFragments fragment and its divisor, so it
		/// must be at least 1; encryptionAlgorithm is the 0 to 12 index that CreateCipher maps to a
		/// cipher; passwordKdf (0 or 1) selects the derivation branch in DeriveKeyAndIV.
		/// </summary>
		protected internal int fragmentSize = 10485760, encryptionAlgorithm = 0, passwordKdf = 0;
		/// <summary>
		/// overwrite is consulted only by CheckOverwrite; progressAbsolute decides whether
		/// startByte is included in the progress base and total.
		/// </summary>
		protected internal bool overwrite = false, progressAbsolute = true;
		protected internal int progressStep = 0;
		protected internal bool usePlatformHash = false, customFlag = false;
		private int compressionMethod = 0;
		/// <summary>
		/// When ignoreRange is true, the range text no longer counts as a resume in CheckOverwrite,
		/// PrepareResume and PrepareDownload, although BuildRangeHeader still reads it.
		/// </summary>
		protected internal bool rawMarkers = false, oauthResetData = true, ignoreRange = false;

		/// <summary>
		/// progressState: 0 idle, 1 upload started, 2 upload running, 3 download started, 4
		/// download running; UpdateProgress moves 1 to 2 and 3 to 4. fragmentCount and
		/// fragmentIndex are only meaningful during UploadFragments.
		/// </summary>
		private int fragmentCount = 0, fragmentIndex = 0, progressState = 0;
		private bool interrupted = false;
		/// <summary>
		/// The reported position is progressBase + progressCurrent: base holds bytes counted before
		/// the current request (the start byte, or earlier requests of the same upload), current
		/// the bytes of this request, and total is -1 when unknown.
		/// </summary>
		private long progressBase = 0, progressCurrent = 0, progressTotal = 0;
		/// <summary>
		/// lastPercent is the last percentage sent and -1 after a reset; progressDepth counts
		/// nested StartUploadProgress calls so that only the outermost EndProgress clears the
		/// state.
		/// </summary>
		private int lastPercent = 0, progressDepth = 0;
		/// <summary>
		/// The hash object is reused while the requested name matches hashAlgorithmName;
		/// SetUsePlatformHash drops it so the next ComputeDataHash builds a new one.
		/// </summary>
		private System.Security.Cryptography.HashAlgorithm hashAlgorithm = null;
		private string hashAlgorithmName = "";
		/// <summary>
		/// Set only when the owner implements ITransferEvents; while it is null the Fire* overrides
		/// drop the event but still drive UpdateProgress.
		/// </summary>
		private ITransferEvents eventSink = null;

		/// <summary>
		/// A non-null stream and a non-empty local file exclude each other: each setter clears the
		/// other side, so the last one set wins.
		/// </summary>
		protected internal StreamAdapter downloadStream = null,uploadStream = null;

		protected internal TextBuffer2 localFile = new TextBuffer2();
		protected internal ObjectList requestHeaders = new ObjectList(), queryParameters = new ObjectList();
		protected internal TextBuffer downloadTempFile = new TextBuffer(), encryptionIV = new TextBuffer(), encryptionKey = new TextBuffer(),  encryptionPassword = new TextBuffer(), range = new TextBuffer(), rawRequest = new TextBuffer(), rawResponse = new TextBuffer(),  tempPath = new TextBuffer(), extraData = new TextBuffer();
		/// <summary>
		/// OnData receives text bodies that SendTextBody encodes with CodePageState, OnHeaders
		/// receives the response text of a failed request, and OnComplete receives the response
		/// text of a successful one when ExecuteRequest is asked for it.
		/// </summary>
		protected internal abstract void OnData(string p0, int p1, byte[] p2, int p3, bool p4);
		protected internal abstract void OnHeaders(TextBuffer p0);
		protected internal abstract void OnComplete(TextBuffer p0);
		/// <summary>
		/// Capturing the owner as an event sink must happen before ResetState, since the progress
		/// reset it performs already relies on the field layout being initialised.
		/// </summary>
		public IEngineOptions(object m, object aa) : base(m, aa) {
			if (m is ITransferEvents)	eventSink = (ITransferEvents)m;
			this.ResetState();
		}

		/// <summary>
		/// Restores defaults for the settings below; it runs from the constructor and again from
		/// ResetConnectionState, so a reset connection also loses key material, local file, headers
		/// and query parameters.
		/// </summary>
		private void ResetState() {
			accumulatePages = true;
			rawMarkers = false;
			downloadStream = null;
			transferredDataLimit = 0L;
			encryptionAlgorithm = 0;
			passwordKdf = 0;
			fragmentCount = 0;
			fragmentIndex = 0;
			fragmentSize = 10485760;
			interrupted = false;
			overwrite = false;
			progressAbsolute = true;
			progressDepth = 0;
			progressStep = 1;
			ignoreRange = false;
			startByte = 0L;
			uploadStream = null;
			SetUsePlatformHash(true);
			customFlag = false;

			// With progressDepth at 0 the decrement in ResetProgress goes below zero, so every
			// progress field returns to idle: state 0, counters -1.
			this.EndProgress();
			this.ClearRawData();
			SetOutBufferSize(1048576);
			hashAlgorithmName = "";

			downloadTempFile.Clear();
			encryptionIV.Clear();
			encryptionKey.Clear();
			encryptionPassword.Clear();
			localFile.Reset();
			requestHeaders.Clear();
			queryParameters.Clear();
			range.Clear();
			extraData.Clear();
			tempPath.Clear();
			base.ApplyConfigProperty("AlwaysFireStartTransfer=True");
			allowTransferEventOnly = false;
			CodePageState.SetEncodingName("utf-8");
			CodePageState.SetDecodingName("utf-8");
			compressionMethod = 0;
		}
		/// <summary>
		/// Returns the encryption algorithm index set through SetEncryptionAlgorithm or the n
		/// alias.
		/// </summary>
		public int GetSyncRoot() {
			return encryptionAlgorithm;
		}
		/// <summary>
		/// The accepted range 0 to 12 matches the cases of CreateCipher, so an out-of-range value
		/// is rejected here rather than when a transfer starts.
		/// </summary>
		public void SetEncryptionAlgorithm(int m) {
			if (m < 0 || m > 12)
				throw new CryptoException(202, "Invalid encryption algorithm.");
			encryptionAlgorithm = m;
		}
		/// <summary>
		/// GetCharsetName and SetThreadCulture read and write the encryption IV text,
		/// IsWindowsPlatform and GetStringLength the key, ChildNodes and SetThreadUICulture the
		/// password; the EncryptionIV and EncryptionKey settings go through the first two pairs.
		/// </summary>
		public string GetCharsetName() {
			return encryptionIV.GetText();
		}
		public void SetThreadCulture(string m) {
			encryptionIV.SetText(m);
		}
		public string IsWindowsPlatform() {
			return encryptionKey.GetText();
		}
		public void GetStringLength(string m) {
			encryptionKey.SetText(m);
		}
		public string ChildNodes() {
			return encryptionPassword.GetText();
		}
		public void SetThreadUICulture(string m) {
			encryptionPassword.SetText(m);
		}
		public int GetEncryptionPasswordKdf() {
			return passwordKdf;
		}
		public void SetEncryptionPasswordKdf(int m) {
			if (m < 0 || m > 1)
				throw new CryptoException(202, "Invalid KDF algorithm.");
			passwordKdf = m;
		}
		public virtual int GetFragmentSize() {
			return fragmentSize;
		}
		/// <summary>
		/// Values below 1 throw, keeping the divisions by fragmentSize in UploadFragments away from
		/// zero.
		/// </summary>
		public virtual void SetFragmentSize(int m) {
			if (m < 1 || m > Int32.MaxValue)
				throw new CryptoException(202, "Valid values for FragmentSize are 1 to 2147483647, inclusive.");
			fragmentSize = m;
		}
		/// <summary>
		/// Returns the local file path, the same value as GetLabel.
		/// </summary>
		public string GetTimeoutSeconds() {
			return GetLabel();
		}
		/// <summary>
		/// Sets the local file from plain text; as in SetLocalFile, a non-empty path detaches both
		/// streams, while an empty one leaves them in place.
		/// </summary>
		public void SetPartMarker(string m) {
			localFile.SetText(m);
			if (localFile.Length() != 0) {
				this.SetDownloadStream((StreamAdapter)null);
				SetUploadStream((StreamAdapter)null);
			}
		}
		public string GetLabel() {
			return localFile.GetValue();
		}
		/// <summary>
		/// Returns the field itself, so text written through it skips the stream clearing that
		/// SetLocalFile and SetPartMarker perform.
		/// </summary>
		public TextBuffer2 IsAbsoluteTimeout() {
			return localFile;
		}
		public void SetLocalFile(TextBuffer2 m) {
			localFile.CopyFrom(m);
			if (localFile.Length() != 0) {
				this.SetDownloadStream((StreamAdapter)null);
				SetUploadStream((StreamAdapter)null);
			}
		}
		protected internal virtual void OnLocalFileChanged(TextBuffer2 m) {}

		public bool GetTls13KeyShareGroups() {
			return overwrite;
		}
		public void SetSynchronizeEvents(bool m) {
			overwrite = m;
		}
		/// <summary>
		/// Returns progressStep.
		/// </summary>
		public int ThrowPendingErrors() {
			return progressStep;
		}
		/// <summary>
		/// ReportProgress suppresses a percentage that is less than progressStep above the last one
		/// sent; 0 reports every change.
		/// </summary>
		public void SetProgressStep(int m) {
			if (m < 0 || m > 99)
				throw new CryptoException(202, "Valid values for ProgressStep are 0 to 99, inclusive.");
			progressStep = m;
		}
		/// <summary>
		/// Returns startByte.
		/// </summary>
		public long GetThreadCulture() {
			return startByte;
		}
		public void SetStartByte(long m) {
			startByte = (m < 0L ? 0L : m);
		}
		public void u(long m) {
			SetStartByte(m);
		}
		/// <summary>
		/// Whether the download appends to the local file (a resumed download) or writes it anew.
		/// </summary>
		protected internal void b(bool m) {
			SetAppendToFile(m);
		}
		// The settings under the short names the engines' owners set them by.
		public void n(int m) { SetEncryptionAlgorithm(m); }
		public void i(string m) { SetThreadUICulture(m); }
		public void y(string m) { SetThreadCulture(m); }
		public void H(string m) { GetStringLength(m); }
		public void X(bool m) { SetSynchronizeEvents(m); }
		public void M(TextBuffer2 m) { SetLocalFile(m); }
		public void E(StreamAdapter m) { SetDownloadStream(m); }
		public void K(StreamAdapter m) { SetUploadStream(m); }
		public bool GetError() {
			return customFlag;
		}
		public void SetCustomFlag(bool m) {
			customFlag = m;
		}
		/// <summary>
		/// Only a real change drops the cached hash object; setting the same value keeps it.
		/// </summary>
		public void SetUsePlatformHash(bool m) {
			if (m != usePlatformHash) {
				hashAlgorithm = null;
				usePlatformHash = m;
			}
		}
		/// <summary>
		/// 0 turns compression off and 1 to 3 turn it on; the stream wrappers receive
		/// compressionMethod - 1, so they see 0 to 2.
		/// </summary>
		public void SetThumbnailSize(int m) {
			if (m < 0 || m > 3) {
				throw new CryptoException(202, "Invalid compression method.");
			}
			compressionMethod = m;
		}
		public int GetReadLength() {
			return compressionMethod;
		}
		/// <summary>
		/// The base connection state is reset first, then the data limit is zeroed and all settings
		/// of this class return to their defaults.
		/// </summary>
		public override void ResetConnectionState() {
			base.ResetConnectionState();
			SetTransferredDataLimit(0L);
			this.ResetState();
		}
		/// <summary>
		/// Each known name returns its current value as text when read and returns "" after a
		/// write; any other name goes to the base implementation, whose result is returned
		/// unchanged.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry m) {
			if (m.IsName("AccumulatePages")) {
				if (m.IsGet()) {
					return (accumulatePages ? "True" : "False");
				}
				accumulatePages = m.GetBool();
			} else if (m.IsName("AllowTransferEventOnly")) {
				if (m.IsGet()) {
					return (allowTransferEventOnly ? "True" : "False");
				}
				allowTransferEventOnly = m.GetBool();
			}else if (m.IsName("DownloadTempFile")) {
				if (m.IsGet()) {
					return downloadTempFile.GetText();
				}
				downloadTempFile.SetText(m.GetValue());
			} else if (m.IsName("EncryptionIV")) {
				if (m.IsGet()) {
					return GetCharsetName();
				}
				this.SetThreadCulture(m.GetValue());
			} else if (m.IsName("EncryptionKey")) {
				if (m.IsGet()) {
					return this.IsWindowsPlatform();
				}
				GetStringLength(m.GetValue());
			} else if (m.IsName("EncryptionPasswordKDF")) {
				if (m.IsGet()) {
					return GetEncryptionPasswordKdf().ToString();
				}
				SetEncryptionPasswordKdf(m.GetInt());
			} else if (m.IsName("FragmentSize")) {
				if (m.IsGet()) {
					return GetFragmentSize().ToString();
				}
				SetFragmentSize(m.GetInt());
			} else if (m.IsName("Interrupt")) {
				if (m.IsGet()) {
					base.InterruptSession();
				}
			} else if (m.IsName("ProgressAbsolute")) {
				if (m.IsGet()) {
					return (progressAbsolute ? "True" : "False");
				}
				progressAbsolute = m.GetBool();
			} else if (m.IsName("ProgressStep")) {
				if (m.IsGet()) {
					return ThrowPendingErrors().ToString();
				}
				this.SetProgressStep(m.GetInt());
			} else if (m.IsName("RawRequest") || m.IsName("FullRequest")) {
				if (!HasTransferredRequest()) {
					throw new CryptoException(602, "You must set TransferredRequest to On first.");
				}
				if (m.IsGet()) {
					return rawRequest.GetText();
				}
			} else if (m.IsName("RawResponse") || m.IsName("FullResponse")) {
				if (!HasTransferredRequest()) {
					throw new CryptoException(602, "You must set TransferredRequest to On first.");
				}
				if (m.IsGet()) {
					return rawResponse.GetText();
				}
			} else if (m.IsName("TempPath")) {
				if (m.IsGet()) {
					return tempPath.GetText();
				}
				tempPath.SetText(m.GetValue());
			} else if (m.IsName("TransferredDataLimit")) {
				if (m.IsGet()) {
					return transferredDataLimit.ToString();
				}
				transferredDataLimit = m.GetLong();
			} else if (m.IsName("UsePlatformHash")) {
				if (m.IsGet()) {
					return (usePlatformHash ? "True" : "False");
				}
				SetUsePlatformHash(m.GetBool());
			} else if (m.IsName("OAuthResetData")) {
				if (m.IsGet()) {
					return oauthResetData.ToString();
				}
				oauthResetData = m.GetBool();
			} else {
				return base.ApplyConfigProperty(m);
			}
			return "";
		}
		/// <summary>
		/// The flag is set before the base interrupt so that IsMacOSX can report it at the next
		/// check.
		/// </summary>
		public override void InterruptSession() {
			interrupted = true;
			base.InterruptSession();
		}

		/// <summary>
		/// Setting a non-null stream empties the local file path; null leaves the path untouched.
		/// </summary>
		public void SetDownloadStream(StreamAdapter m) {
			downloadStream = m;
			if (downloadStream != null)
				localFile.Reset();
		}
		public void SetUploadStream(StreamAdapter m) {
			uploadStream = m;
			if (uploadStream != null)
				localFile.Reset();
		}
		/// <summary>
		/// The interrupt flag is consumed: it is cleared before throwing, so only the first check
		/// after an interrupt fails.
		/// </summary>
		protected internal void IsMacOSX() {
			if (interrupted) {
				interrupted = false;
				throw new CryptoException(301, "Interrupted.");
			}
		}

		/// <summary>
		/// Maps an exact, case-sensitive method name to its code and returns aa for anything else;
		/// for example "post" gives aa, not 2.
		/// </summary>
		protected internal int ParseHttpMethod(string m, int aa) {
			if (CompareOrdinal("GET", m) == 0)
				return 1;
			else if (CompareOrdinal("POST", m) == 0)
				return 2;
			else if (CompareOrdinal("HEAD", m) == 0)
				return 3;
			else if (CompareOrdinal("PUT", m) == 0)
				return 5;
			else if (CompareOrdinal("DELETE", m) == 0)
				return 6;
			else if (CompareOrdinal("PATCH", m) == 0)
				return 7;
			else if (CompareOrdinal("MOVE", m) == 0)
				return 8;
			else
				return aa;
		}
		/// <summary>
		/// The reverse of ParseHttpMethod for codes 1, 2, 3, 5, 6, 7 and 8; 4 has no name here and
		/// throws like any unknown code.
		/// </summary>
		protected internal void GetHttpMethodName(int m, TextBuffer aa) {
			switch (m) {
				case 1:
					aa.SetText("GET");
					break;
				case 2:
					aa.SetText("POST");
					break;
				case 3:
					aa.SetText("HEAD");
					break;
				case 5:
					aa.SetText("PUT");
					break;
				case 6:
					aa.SetText("DELETE");
					break;
				case 7:
					aa.SetText("PATCH");
					break;
				case 8:
					aa.SetText("MOVE");
					break;
				default:
					throw new CryptoException(202, "Invalid HTTP action.");
			}
		}
		/// <summary>
		/// True while progress tracking is active, in any state other than 0.
		/// </summary>
		protected internal bool GetCodePage() {
			return progressState != 0;
		}
		/// <summary>
		/// A null stream or a negative position is a no-op, so the -1 from
		/// GetTls13SupportedGroupsList can be passed straight back.
		/// </summary>
		protected internal void SeekUploadStream(long m) {
			if (uploadStream == null || m < 0L)
				return;
			try {
				uploadStream.InnerStream.Seek(m, System.IO.SeekOrigin.Begin);
			} catch (System.IO.IOException ab) {
				throw new CryptoException(612, CryptoException.ExceptionMessage(ab));
			}
		}
		/// <summary>
		/// Returns -1 when there is no upload stream; otherwise the stream must be seekable, and
		/// its current position is returned so it can be restored later.
		/// </summary>
		protected internal long GetTls13SupportedGroupsList() {
			if (uploadStream == null) {
				return -1L;
			} else {
				if (!uploadStream.IsSeekable())
					throw new CryptoException(612, "Upload stream must support seeking.");
				return uploadStream.InnerStream.Position;
			}
		}
		/// <summary>
		/// true hands the stored data limit to the base, false sets the base limit to 0 while
		/// keeping the stored value.
		/// </summary>
		protected internal void SetUseCustomAWTEventQueue(bool m) {
			SetTransferredDataLimit(m ? transferredDataLimit : 0L);
		}
		/// <summary>
		/// Hashes the first available source with algorithm m and writes the digest into af, as hex
		/// text when ae is true and as raw bytes otherwise. The source order is: buffer ab, file
		/// path aa, upload stream, local file, fallback buffer ac. ad closes and drops the upload
		/// stream after hashing.
		/// </summary>
		protected internal void ComputeDataHash(string m, string aa, ByteBuffer ab, ByteBuffer ac, bool ad, bool ae, TextBuffer af) {
			byte[] ag;
			StreamAdapter ai;
			try {
				// A new hash object is created on first use or when the name changes; otherwise
				// the cached one is reset with Initialize so no earlier data leaks into the
				// digest.
				if (hashAlgorithm == null || !m.Equals(hashAlgorithmName)) {
					if (CryptoBase.UseFipsCompliantApi) {
						// The second argument depends only on the FIPS flag and then on
						// usePlatformHash, with FIPS taking precedence.
						hashAlgorithm = CryptoUtilities.CreateHashAlgorithmWithKeySize(m, 2);
					}
					else if (usePlatformHash)
						hashAlgorithm = CryptoUtilities.CreateHashAlgorithmWithKeySize(m, 3);
					else
						hashAlgorithm = CryptoUtilities.CreateHashAlgorithmWithKeySize(m, 1);
					hashAlgorithmName = m;
				} else {
					hashAlgorithm.Initialize();
				}
			} catch (System.Security.Cryptography.CryptographicException an) {
				throw new CryptoException(2801, an.Message);
			}
			ag = null;
			ai = null;
			try {
				if (ab != null) {
					ag = hashAlgorithm.ComputeHash(ab.GetBuffer(), 0, ab.GetLength());
				} else if (aa.Length > 0) {
					ai = new FileEncryptor(aa);
					ag = hashAlgorithm.ComputeHash((System.IO.Stream)ai);
				} else if (uploadStream != null) {
					// The stream position is read before hashing and restored afterwards, so the
					// hash pass does not consume the data that the upload will send.
					long @as = this.GetTls13SupportedGroupsList();
					ag = hashAlgorithm.ComputeHash((System.IO.Stream)uploadStream);
					SeekUploadStream(@as);
					if (ad) {
						uploadStream.Close();
						uploadStream = null;
					}
				} else if (localFile.Length() > 0) {
					ai = new FileEncryptor(GetLabel());
					ag = hashAlgorithm.ComputeHash((System.IO.Stream)ai);
				} else {
					ag = hashAlgorithm.ComputeHash(ac.GetBuffer(), 0, ac.GetLength());
				}
			} catch (System.Exception ax) {
				throw new CryptoException(ax);
			} finally {
				// Files opened here are always closed, and an error while closing is ignored so it
				// cannot hide the hashing result or the original exception.
				if (ai != null) {
					try {
						ai.Close();
					}
					catch (System.Exception) {}
				}
			}
			if (ae) {
				af.SetText(ByteArrayHelper.ToUtf8String(ByteArrayHelper.ToHexBytes(ag, false)));
			} else {
				af.Clear();
				af.AppendBytes(ag);
				af.Commit();
			}
		}
		/// <summary>
		/// True when any of password, IV or key is non-empty; the result decides whether data goes
		/// through the cipher or is copied unchanged.
		/// </summary>
		protected internal bool GetMaxRevisionResults() {
			return !(encryptionPassword.Length() <= 0 && encryptionIV.Length() <= 0) || encryptionKey.Length() > 0;
		}
		protected internal bool IsCompressionEnabled() {
			return compressionMethod > 0;
		}
		/// <summary>
		/// Builds the cipher for an algorithm index; cases 1, 5, 6 and 8 also fix the key size, and
		/// the others keep the size CryptoUtilities chooses. Platform errors are rethrown as
		/// CryptoException 601.
		/// </summary>
		protected internal System.Security.Cryptography.SymmetricAlgorithm CreateCipher(int m) {
			try {
			switch (m) {
				case 0:
					return CryptoUtilities.CreateSymmetricAlgorithm("aes");
				case 3:
					return CryptoUtilities.CreateSymmetricAlgorithm("des");
				case 4:
					return CryptoUtilities.CreateSymmetricAlgorithm("idea");
				case 5:
					System.Security.Cryptography.SymmetricAlgorithm ad = CryptoUtilities.CreateSymmetricAlgorithm("rc2");
					CryptoUtilities.SetKeySize(ad, 128);
					return ad;
				case 6:
					System.Security.Cryptography.SymmetricAlgorithm ae = CryptoUtilities.CreateSymmetricAlgorithm("rc4");
					CryptoUtilities.SetKeySize(ae, 2048);
					return ae;
				case 11:
					return CryptoUtilities.CreateSymmetricAlgorithm("chacha20");
				case 8:
					System.Security.Cryptography.SymmetricAlgorithm af = CryptoUtilities.CreateSymmetricAlgorithm("3des");
					CryptoUtilities.SetKeySize(af, 192);
					return af;
				case 1:
					System.Security.Cryptography.SymmetricAlgorithm ag = CryptoUtilities.CreateSymmetricAlgorithm("blowfish");
					CryptoUtilities.SetKeySize(ag, 448);
					return ag;
				case 9:
					return CryptoUtilities.CreateSymmetricAlgorithm("twofish");
				case 2:
					return CryptoUtilities.CreateSymmetricAlgorithm("cast5");
				case 7:
					return CryptoUtilities.CreateSymmetricAlgorithm("xxtea");
				case 10:
					return CryptoUtilities.CreateSymmetricAlgorithm("Rijndael");
				case 12:
					return CryptoUtilities.CreateSymmetricAlgorithm("salsa20");
					default:
						throw new CryptoException(601, "Unsupported algorithm");
				}
			} catch (System.Security.Cryptography.CryptographicException ai) {
				throw new CryptoException(601, ai.Message);
			}	
		}
		/// <summary>
		/// Algorithm 11 uses a 12-byte IV and 12 a 24-byte IV; the others use one cipher block, so
		/// aa = 128 bits gives 16 bytes.
		/// </summary>
		internal int GetIvLength(int m, int aa) {
			if (m == 11)
			{
				return 12;
			}
			else if (m == 12) {
				return 24;
			} else
				return aa / 8;
		}
		/// <summary>
		/// Streams m into aa through a CBC/PKCS7 cipher, encrypting when ab is true and decrypting
		/// otherwise. Input is read in chunks, pending bytes are collected in ak, and all but the
		/// last full block are transformed per chunk, with TransformFinalBlock handling the rest.
		/// </summary>
		private void TransformStream(StreamAdapter m, StreamAdapter aa, bool ab) {
			System.Security.Cryptography.SymmetricAlgorithm ac = this.CreateCipher(encryptionAlgorithm);
			CryptoUtilities.SetCipherMode(ac, System.Security.Cryptography.CipherMode.CBC);
			CryptoUtilities.SetPaddingMode(ac, System.Security.Cryptography.PaddingMode.PKCS7);
			// True only for algorithms 6, 11 and 12; these are transformed in full on every read,
			// without holding back a block.
			bool ad = (!(encryptionAlgorithm != 6 && encryptionAlgorithm != 11) || encryptionAlgorithm == 12);
			TextBuffer ae = new TextBuffer();
			TextBuffer af = new TextBuffer();
			this.DeriveKeyAndIV(ae, af);
			byte[] ag;
			int ai;
			ByteBuffer aj, ak;
			System.Security.Cryptography.ICryptoTransform al;
			int an;
			try {
				CryptoUtilities.SetIV(ac, af.GetBytes());
				CryptoUtilities.SetKey(ac, ae.GetBytes());
			} catch (System.Security.Cryptography.CryptographicException) {
				throw new CryptoException(2801, "Error when generating Key and IV.");
			}
			ag = new byte[262144];
			ai = 0;
			aj = new ByteBuffer();
			ak = new ByteBuffer();
			an = 0;
			try {
				if (ab) {
					al = ac.CreateEncryptor();
				} else {
					al = ac.CreateDecryptor();
				}
			} catch (System.Security.Cryptography.CryptographicException aq) {
				throw new CryptoException((System.Exception) aq);
			}
			try {
				byte[] @as;
				do {
					ai = m.Read(ag);
					if (ai > 0) {
						byte[] aw;
						int ax = 0, ca = 0;
						aj.Clear();
						// Every block cipher keeps at least one block back for
						// TransformFinalBlock: with cb = 16 and 100 bytes pending, ((100 / 16) -
						// 1) * 16 = 80 bytes are transformed now and 20 stay in ak; 16 or fewer
						// pending bytes transform nothing yet.
						int cb = CryptoUtilities.GetBlockSize(ac) / 8;
						an = ab ? 2 : 3;
						ak.Append(ag, ai);
						if (ad) {
							ax = ak.GetLength();
						} else {
							ax = ((ak.GetLength() / cb) - 1) * cb;
						}
						if (ax > 0) {
							try {
								aw = new byte[ax];
								ca = al.TransformBlock(ak.ToArray(), 0, ax, aw, 0);
								aj.Append(aw, ca);
							} catch (System.Exception ce) {
								throw new CryptoException(CryptoException.ExceptionMessage(ce));
							}
							ak.Discard(ax);
						}
						// aj is cleared at the start of every chunk, so only this chunk's output
						// is written, which may be nothing.
						aa.Write(aj.ToArray());
					}
				} while (ai > 0);
				// an is only set once data has been read, so decrypting an empty input throws
				// unless the algorithm is 6; encrypting empty input still writes the final padded
				// block.
				if (ai <= 0 && !ab && an != 3 && !(encryptionAlgorithm == 6)) {
					throw new CryptoException("Input cannot be empty.");
				}
				try {
					@as = al.TransformFinalBlock(ak.ToArray(), 0, ak.GetLength());
				}
				catch (System.Exception ci) {
					int cj = CryptoException.GetErrorCode(ci);
					throw new CryptoException(cj, CryptoException.ExceptionMessage(ci));
				}
				aa.Write(@as);
			} catch (System.IO.IOException ck) {
				throw new CryptoException(305, "An I/O exception has occurred: " + CryptoException.ExceptionMessage(ck));
			}
		}
		/// <summary>
		/// With aa true, encrypts from stream ac, buffer ab or the local file into file m; with aa
		/// false, decrypts file m into the local file or, when none is set, into ab. Compression
		/// wraps the input when encrypting and the output when decrypting, and without any key
		/// material the bytes are copied unchanged.
		/// </summary>
		protected internal void EncryptOrDecrypt(string m, bool aa, ByteBuffer ab, StreamAdapter ac) {
			// Because this check requires ab or a local file, the decrypt branch that writes to
			// memory always has a non-null ab to receive the result.
			if (ab == null && ((CryptoBase)this).GetStringLength(this.GetLabel()) == 0)
				throw new CryptoException(508, "Must provide either a file or data to encrypt/decrypt.");
			StreamAdapter ad, ae;
			ByteArrayOutputStream ah = null;
			bool af = true, ag = true;
			if (aa) {
				try {
					ae = new FileWriteStream(m);
				} catch (System.IO.FileNotFoundException ak) {
					throw new CryptoException(306, "An I/O exception has occurred: " + CryptoException.ExceptionMessage(ak));
				}
				if (ac != null) {
					// A caller-supplied stream is closed afterwards only when
					// GetCloseStreamAfterTransfer allows it; streams opened here are always
					// closed.
					af = this.GetCloseStreamAfterTransfer();
					ad = ac;
				} else if (ab != null && ab.GetLength() > 0) {
					ad = new ByteArrayStream(ab.ToArray());
				} else {
					try {
						ad = new FileEncryptor(this.GetLabel());
					} catch (System.IO.FileNotFoundException ao) {
						throw new CryptoException(305, "An I/O exception has occurred: " + CryptoException.ExceptionMessage(ao));
					}
				}
				if (this.IsCompressionEnabled())
					ad = new DecodingReadStream(ad, compressionMethod - 1);
			} else {
				try {
					ad = new FileEncryptor(m);
				} catch (System.IO.FileNotFoundException aq) {
					throw new CryptoException(305, "An I/O exception has occurred: " + CryptoException.ExceptionMessage(aq));
				}
				if (((CryptoBase)this).GetStringLength(this.GetLabel()) > 0) {
					try {
						ae = new FileWriteStream(this.GetLabel());
					} catch (System.IO.FileNotFoundException au) {
						throw new CryptoException(306, "An I/O exception has occurred: " + CryptoException.ExceptionMessage(au));
					}
				} else {
					ae = ah = new ByteArrayOutputStream();
				}
				if (this.IsCompressionEnabled())
					ae = new ChunkedWriteStream(ae, compressionMethod - 1);
			}
			try {
				if (this.GetMaxRevisionResults()) {
					TransformStream(ad, ae, aa);
				} else {
					byte[] ca = new byte[262144];
					int cb = 0;
					do {
						cb = ad.Read(ca);
						if (cb > 0) {
							ae.Write(ca, 0, cb);
						}
					} while (cb > 0);
				}
			} catch (System.IO.IOException ce) {
				throw new CryptoException(305, "An I/O exception has occurred: " + CryptoException.ExceptionMessage(ce));
			} finally {
				try {
					if (af && ad != null) {
						ad.Close();
						ad = null;
					}
					if (ag && ae != null) {
						// When decrypting into memory, the compression wrapper is closed first so
						// its pending output reaches ah, and only then is ah copied into ab.
						if (ah != null && !aa && ((CryptoBase)this).GetStringLength(this.GetLabel()) == 0) {
							if (ae != ah) {
								ae.Close();
								ae = ah;
							}
							ab.SetData(ah.ToArray());
						}
						ae.Close();
						ae = null;
					}
				}
				catch (System.IO.IOException) {
					throw new CryptoException(304, "Error writing data.");
				}
			}
		}
		/// <summary>
		/// A CryptoWriteStream that is not closed after the transfer is flushed instead, so its
		/// remaining output reaches the target stream.
		/// </summary>
		private void FlushDecryptor(StreamAdapter m) {
			if (m != null && m is CryptoWriteStream && !GetCloseStreamAfterTransfer()) {
				try {
					m.Flush();
				} catch (System.Exception ab) {
					throw new CryptoException(ab, 2801, "Error during decryption.");
				}
			}
		}
		/// <summary>
		/// Builds the decryptor that PrepareDownload wraps around a download stream. Under FIPS
		/// only algorithm 0 is accepted, or algorithm 8 when CryptoEngine2 allows legacy ciphers;
		/// key and IV are derived before that check.
		/// </summary>
		protected internal System.Security.Cryptography.ICryptoTransform GetResponseBytes() {
			TextBuffer m = new TextBuffer();
			TextBuffer aa = new TextBuffer();
			this.DeriveKeyAndIV(m, aa);
			if (CryptoBase.UseFipsCompliantApi && encryptionAlgorithm != 0 && (encryptionAlgorithm != 8 || !CryptoEngine2.IsLegacyAllowed())) {
				throw new CryptoException("FIPS does not support this algorithm.");
			}
			try {
				System.Security.Cryptography.SymmetricAlgorithm ac = this.CreateCipher(encryptionAlgorithm);
				CryptoUtilities.SetCipherMode(ac, System.Security.Cryptography.CipherMode.CBC);
				CryptoUtilities.SetPaddingMode(ac, System.Security.Cryptography.PaddingMode.PKCS7);
				return ac.CreateDecryptor(m.GetBytes(), aa.GetBytes());
			} catch (System.Exception ae) {
				throw new CryptoException(ae.Message);
			}
		}
		/// <summary>
		/// Uses the configured key and IV only when both are non-empty; if either is missing, both
		/// are derived from the password, even an empty one. The lengths come from the cipher: for
		/// example a 256-bit key and a 128-bit block give 32 + 16 bytes.
		/// </summary>
		protected internal void DeriveKeyAndIV(TextBuffer m, TextBuffer aa) {
			if (encryptionKey.Length() > 0 && encryptionIV.Length() > 0) {
				this.DecodeKeyMaterial(encryptionKey.GetBytes(), m);
				this.DecodeKeyMaterial(encryptionIV.GetBytes(), aa);
			} else {
                if (CryptoBase.UseFipsCompliantApi && passwordKdf == 0) {
                    throw new CryptoException(601, "The specified EncryptionPasswordKDF is not FIPS compliant.");
                }
				try {
					System.Security.Cryptography.SymmetricAlgorithm ad = this.CreateCipher(encryptionAlgorithm);
					int ae = CryptoUtilities.GetKeySize(ad) / 8;
					int af = GetIvLength(encryptionAlgorithm, CryptoUtilities.GetBlockSize(ad));
					byte[] ag = new byte[ae];
					byte[] ai = new byte[af];
					if (passwordKdf == 0) {
						PasswordKeyDeriver ak = new PasswordKeyDeriver();
						ak.SetPassword(encryptionPassword.GetText());
						ak.DeriveKey(10, ag, ai, false);
					} else if (passwordKdf == 1) {
						byte[] an = CryptoUtilities.ComputeHash2("sha256", encryptionPassword.GetBytes());
						// PBKDF2-HMAC-SHA256 runs 1000 iterations with the password's SHA-256
						// digest as salt and produces ae + af bytes in one run, split into the key
						// (first ae) and the IV (the rest).
						byte[] ao = CryptoEngine2.DerivePbkdf2Key("HMACSHA256", encryptionPassword.GetBytes(), an, 1000, ae + af);
						ArrayHelper.Copy(ao, 0, ag, 0, ag.Length);
						ArrayHelper.Copy(ao, ag.Length, ai, 0, ai.Length);
					}
					m.SetBytes(ag);
					aa.SetBytes(ai);
				} catch (System.Exception) {
					throw new CryptoException(2801, "Error when generating Key and IV.");
				}
			}
		}
		/// <summary>
		/// Turns key or IV text into bytes with a non-strict ByteEncoder and stores the decoder's
		/// output in aa.
		/// </summary>
		protected internal void DecodeKeyMaterial(byte[] m, TextBuffer aa) {
			ByteEncoder ab = new ByteEncoder(null, this.SyncRoot);
			ab.SetStrict(false);
			ab.SetInput(m);
			ab.SetFormat(8);
			try {
				ab.Decode();
			} catch (CryptoException) {
				aa.SetBytes(CryptoBase.EmptyBytes);
			}
			aa.SetBytes(ab.GetOutput());
		}
		/// <summary>
		/// After a download to a local file, an empty file is created when the tracker at index 1
		/// reports zero length, so that a zero-byte download still leaves a file.
		/// </summary>
		protected internal void EnsureLocalFileCreated() {
			if (ProgressTrackers[1].Length == 0L) {
				try {
					new LocalFile(GetLabel()).Create();
				} catch (System.IO.IOException aa) {
					throw new CryptoException(611, CryptoException.ExceptionMessage(aa));
				}
			}
		}
		/// <summary>
		/// Deletes the file at path m and ignores every error; a null or empty path does nothing.
		/// </summary>
		protected internal void SetParentsQuery(string m) {
			if (m == null || m.Length == 0)
				return;
			try {
				new LocalFile(m).Delete();
			} catch (System.Exception) {}
		}
		/// <summary>
		/// Creates a temporary file under tempPath and stores its path in m.
		/// </summary>
		protected internal void CreateTempFileName(TextBuffer m) {
			LocalFile aa = LocalFile.CreateTemp(tempPath.GetText());
			string ab = aa.GetPath();
			m.SetText(ab);
		}
		/// <summary>
		/// Returns the length of the file at path m, or 0 for an empty path.
		/// </summary>
		protected internal long ListPermissions(string m) {
			if (((CryptoBase)this).GetStringLength(m) > 0) {
				return new LocalFile(m).GetLength();
			} else
				return 0L;
		}
		/// <summary>
		/// The upload stream counts only from its current position to its end, so a stream
		/// positioned at 100 out of 1000 reports 900.
		/// </summary>
		protected internal long GetUploadLength(ByteBuffer m) {
			if (uploadStream != null) {
				return uploadStream.InnerStream.Length - uploadStream.InnerStream.Position;
			} else if (localFile.Length() != 0) {
				return new LocalFile(GetLabel()).GetLength();
			} else if (m.GetLength() != 0) return m.GetLength(); else return 0L;
		}
		/// <summary>
		/// Only a non-empty local file path is checked for existence; with no path set there is
		/// nothing to check.
		/// </summary>
		protected internal void CheckLocalFileReadable() {
			if (localFile.Length() > 0) {
				bool aa;
				aa = new LocalFile(GetLabel()).Exists();
				if (!aa) throw new CryptoException(611, "Cannot open file \"" + GetLabel() + "\" for reading.");
			}
		}
		protected internal void CheckOverwrite() {
			if (localFile.Length() > 0) {
				bool aa;
				aa = new LocalFile(GetLabel()).Exists();
				// A download counts as a resume when startByte > 0 or when an unignored range does
				// not start with "0-". Only a fresh download fails against an existing file when
				// Overwrite is false; a resume may write into that file.
				if (!overwrite & aa && (startByte == 0L && (!(!ignoreRange && range.Length() != 0) || range.StartsWith("0-"))))
					throw new CryptoException(608, "LocalFile exists and Overwrite is set to False.");
			}
		}
		/// <summary>
		/// Builds the Range header value. Without startByte, the range is used as is: "5-9" gives
		/// "bytes=5-9". With startByte 100, the range start is shifted: "200-500" gives
		/// "bytes=300-500", "200-" gives "bytes=300-", and no range gives "bytes=100-". A range
		/// starting with "-" throws, and so does a shifted start that is not below the range end.
		/// </summary>
		protected internal void BuildRangeHeader(TextBuffer m) {
			m.Clear();
			if (startByte <= 0L && range.Length() > 0) {
				m.SetText("bytes=");
				m.Append(range.GetText());
			} else if (startByte > 0L) {
				long ac = startByte, ad = -1L;
				if (range.Length() > 0) {
					int af = range.IndexOf((char)45);
					if (!(af > 0))
						throw new CryptoException(202, "The Range property's value is not formatted correctly.");
					m.CopyFrom(range);
					m.Slice(0, af);
					ac += m.ToLong();
					if (range.Length() > af + 1) {
						m.SetText(range.Substring(af + 1));
						ad = m.ToLong();
						if (!(ac < ad))
							throw new CryptoException(202, "The StartByte property must be less than the size of the byte range specified by the Range property.");
					}
				}
				m.SetText("bytes=");
				m.AppendLong(ac);
				m.AppendChar((char)45);
				if (ad > -1L) {
					m.AppendLong(ad);
				}
			}
		}
		/// <summary>
		/// For a resumed download, the file that receives the body switches to append mode: the
		/// local file when the data is stored as received, or the temp file when it is decrypted or
		/// decompressed afterwards; resuming an encrypted download to a stream throws.
		/// </summary>
		protected internal void PrepareResume(bool m) {
			if (startByte > 0L || (!ignoreRange && range.Length() > 0 && !range.StartsWith("0-"))) {
				if ((!m || !GetMaxRevisionResults()) && !IsCompressionEnabled()) {
					if (localFile.Length() > 0) {
						b(true);
					}
				} else {
					if (downloadStream != null)
						throw new CryptoException(609, "Resuming a download of an encrypted file to a stream is not supported.");
					if (downloadTempFile.Length() > 0) {
						b(true);
					}
				}
			}
		}
		protected internal void PrepareDownload(bool m) {
			PrepareDownload(m, -1L);
		}
		protected internal void PrepareDownload(bool m, long aa) {
			this.PrepareDownload(m, aa, true);
		}
		/// <summary>
		/// Routes the response body for a download, m telling whether decryption applies and aa
		/// being the expected length or negative when unknown. ab false skips starting the progress
		/// tracking.
		/// </summary>
		protected internal void PrepareDownload(bool m, long aa, bool ab) {
			if (downloadStream == null && localFile.Length() > 0) {
				this.CheckOverwrite();
			}
			SetUseCustomAWTEventQueue(true);
			// For an encrypted or compressed download to a stream, the chain is built so that
			// written bytes pass through the decryptor first, then through the compression
			// wrapper, before reaching the caller's stream.
			if ((m && GetMaxRevisionResults()) || IsCompressionEnabled()) {
				if (downloadStream != null) {
					StreamAdapter af = downloadStream;
					if ((this.IsCompressionEnabled()))
						af = new ChunkedWriteStream(af, compressionMethod - 1);
					if (m && GetMaxRevisionResults())
						af = new CryptoWriteStream(af, this.GetResponseBytes());
					base.SetRequestBody(af);
				} else {
					// Without a configured temp file, a fresh download gets a generated one, but a
					// resume cannot, since the already-downloaded part would be missing from a new
					// file.
					if (downloadTempFile.Length() == 0) {
						if (startByte > 0L || (!ignoreRange && range.Length() > 0 && !range.StartsWith("0-")))
							throw new CryptoException(610, "DownloadTempFile must be specified when resuming download of an encrypted file.");
						CreateTempFileName(downloadTempFile);
					}
					base.SetCharsetName(downloadTempFile.GetText());
				}
			} else {
				if (downloadStream != null)
					base.SetRequestBody(downloadStream);
				else if (localFile.Length() > 0)
					base.SetCharsetName(this.GetTimeoutSeconds());
			}
			if (ab)
				StartDownloadProgress(aa);

		}
		/// <summary>
		/// Undoes a started download: ends progress, turns off append mode, zeroes the data limit
		/// and clears the per-request settings through FinishRequest.
		/// </summary>
		protected internal void CancelTransfer() {
			this.EndProgress();
			b(false);
			SetUseCustomAWTEventQueue(false);
			FinishRequest();
		}
		/// <summary>
		/// aa says whether the download was encrypted. Data stored as received ends in m when no
		/// local file is set, or in the local file; data received into the temp file is decrypted
		/// or decompressed into the local file or m, and the temp file is deleted and its name
		/// cleared even when that step fails.
		/// </summary>
		protected internal void CompleteDownload(ByteBuffer m, bool aa) {
			if ((!aa && !this.IsCompressionEnabled() || downloadTempFile.Length() == 0) && downloadStream == null) {
				if (localFile.Length() == 0) {
					CopyResponseBytes(m);
				} else {
					this.EnsureLocalFileCreated();
				}
			}
			if ((aa || this.IsCompressionEnabled()) && downloadTempFile.Length() > 0) {
				try {
					this.EncryptOrDecrypt(downloadTempFile.GetText(), false, m, null);
				} finally {
					this.SetParentsQuery(downloadTempFile.GetText());
					downloadTempFile.Clear();
				}
			}
		}
		/// <summary>
		/// Chooses the upload source in this order: explicit path m, upload stream, local file.
		/// Returns true when none of them is available and false otherwise.
		/// </summary>
		protected internal bool DownloadResource(string m) {
			if (((CryptoBase) this).GetStringLength(m) > 0)
				base.GetStringLength(m);
			else if (uploadStream != null)
				base.SetSourceStream(uploadStream);
			else if (localFile.Length() > 0)
				base.GetStringLength(GetLabel());
			else
				return true;
			return false;
		}

		/// <summary>
		/// Reads one fragment of min(fragmentSize, ac - startByte) bytes: with ac = 25, startByte =
		/// 20 and fragmentSize = 10 that is 5. File and stream sources are read until the fragment
		/// is full; otherwise the bytes come from buffer aa starting at startByte.
		/// </summary>
		private void ReadFragment(StreamAdapter m, ByteBuffer aa, bool ab, long ac, ByteBuffer ad) {
			int ae = (int)(ac - startByte > fragmentSize ? fragmentSize : ac - startByte);
			if (uploadStream != null | ab) {
				ad.SetLength(ae);
				int ag = ae;
				while (ag > 0) {
					try {
						ag -= m.Read(ad.GetBuffer(), ae - ag, ag);
					} catch (System.IO.IOException ai) {
						ad.Clear();
						if (ab)
							throw new CryptoException(611, "Error when reading file: " + CryptoException.ExceptionMessage(ai));
						throw new CryptoException(612, "Error when reading stream: " + CryptoException.ExceptionMessage(ai));
					}
				}
			} else {
				ad.Assign(aa.GetBufferAt((int) startByte), ae);
			}
		}
		/// <summary>
		/// Uploads m bytes fragment by fragment from path ab, the local file, the upload stream or
		/// buffer aa, starting at startByte. A zero length still reports progress 0 and 100,
		/// ignoring errors from the event handler.
		/// </summary>
		protected internal void UploadFragments(long m, ByteBuffer aa, string ab) {
			bool ac;
			FileEncryptor ad;
			if (m == 0L) {
				try {
					FireProgress(0, 0L, 0L, 0);
				} catch (System.Exception) {}
				try {
					FireProgress(0, 0L, 0L, 100);
				} catch (System.Exception) {}
			} else {
				ac = false;
				ad = null;
				if (((CryptoBase) this).GetStringLength(ab) > 0 || (uploadStream == null && localFile.Length() > 0)) {
					string aj = ((CryptoBase) this).GetStringLength(ab) > 0 ? ab: GetLabel();
					try {
						ad = new FileEncryptor(aj);
						if (startByte > 0L)
							ad.SkipTo(startByte);
					} catch (System.Exception) {
						if (ad != null) {
							try { ad.Close(); }
							catch (System.IO.IOException) {}
						}
						throw new CryptoException(611, "Cannot open file \"" + aj + "\" for reading.");
					}
					ac = true;
				} else if (uploadStream != null && startByte > 0L) {
					try {
						uploadStream.SkipTo(startByte);
					} catch (System.Exception) {
						throw new CryptoException(612, "Could not seek upload stream to StartByte.");
					}
				}
				// Rounded-up division: m = 25 with fragmentSize = 10 gives 3 fragments, and
				// startByte = 10 makes the index start at 1, so a resumed upload reports fragment
				// numbers in the same series.
				fragmentCount = (int) (m / fragmentSize) + (m % fragmentSize == 0L ? 0 : 1);
				fragmentIndex = (int) (startByte / fragmentSize);
				if (startByte < m) {
					StartUploadProgress(m);
					try {
						try {
							ByteBuffer au = new ByteBuffer();
							// The loop only ends once startByte reaches m; in this method
							// startByte changes only through the virtual UploadChunk, whose base
							// version does nothing, so an override must advance it.
							while (startByte < m) {
								ReadFragment(!ac ? uploadStream : ad, aa, ac, m, au);
								UploadChunk(au, m);
								fragmentIndex++;
								// The handler sets the single array slot to true to abort the
								// upload, which then throws 606 after the current fragment.
								bool[] aw = new bool[1];
								FireFragmentComplete(fragmentIndex, fragmentCount, aw);
								if (aw[0]) {
									throw new CryptoException(606, "Upload was aborted by user.");
								}
							}
						} catch (CryptoException) {
							if (ac) {
								try { ad.Close(); }
								catch (System.IO.IOException) {}
							}
							throw;
						}
					} finally {
						this.EndProgress();
					}
				}
				// Resume state is cleared only after the loop completes; an exception leaves
				// startByte at the point reached.
				startByte = 0L;
				fragmentIndex = fragmentCount = 0;
				if (uploadStream != null && GetCloseStreamAfterTransfer()) {
					try {
						uploadStream.Close();
					} catch (System.Exception cg) {
						throw new CryptoException(612, "Error when closing stream: " + CryptoException.ExceptionMessage(cg));
					}
				}
				if (ac) {
					try {
						ad.Close();
					} catch (System.IO.IOException cj) {
						throw new CryptoException(611, "Error when closing file: " + CryptoException.ExceptionMessage(cj));
					}
				}
			}
		}
		protected internal virtual void UploadChunk(ByteBuffer m, long aa) {}
		/// <summary>
		/// Percentage of base + current over total, truncated: 250 of 1000 gives 25. An unknown
		/// total gives -1. Zero bytes give 100 only when the total is 0 and the transfer is running
		/// (state 2 or 4), otherwise 0.
		/// </summary>
		private int GetPercentComplete() {
			long m = progressBase + progressCurrent;
			if (progressTotal == -1L)
				return -1;
			else if (m == 0L) {
				if (progressTotal == 0L && (progressState == 2 || progressState == 4))
					return 100;
				else
					return 0;
			} else if (m == progressTotal)
				return 100;
			else
				return (int) ( ((double) m / (double) progressTotal) * 100d );
		}
		/// <summary>
		/// A negative m keeps progressTotal at -1 from EndProgress, so it is filled in when the
		/// download starts. With startByte 400 and m = 1000, absolute mode gives base 400 and total
		/// 1000; relative mode gives base 0 and total 600.
		/// </summary>
		protected internal void StartDownloadProgress(long m) {
			this.EndProgress();
			progressBase = (progressAbsolute ? startByte : 0L);
			progressCurrent = 0L;
			if (!(m < 0L)) {
				progressTotal = m;
				if (!progressAbsolute) progressTotal -= startByte;
			}
			progressState = 3;
		}
		/// <summary>
		/// Only the outermost call sets up the counters; nested calls just increase the depth so
		/// they share one progress run.
		/// </summary>
		protected internal void StartUploadProgress(long m) {
			if (progressDepth == 0) {
				this.EndProgress();
				progressDepth++;
				progressBase = (progressAbsolute ? startByte : 0L);
				progressCurrent = 0L;
				progressTotal = m;
				if (!progressAbsolute)
					progressTotal -= startByte;
				progressState = 1;
			}
			else
				progressDepth++;
		}
		private void ReportProgress(int m) {
			int aa = this.GetPercentComplete();
			// A percentage is sent when it is -1, 100, or at least progressStep above lastPercent;
			// with step 10 and last 20, a new 25 is skipped. After a reset lastPercent is -1, so a
			// first 0 passes with step 1 (0 - (-1) = 1).
			if (!((aa != -1 && aa != 100) && aa - lastPercent < progressStep)) {
				lastPercent = aa;
				FireProgress(m, progressBase + progressCurrent, progressTotal, lastPercent);
			}
		}
		protected internal void EndProgress() {
			ResetProgress(false);
		}
		/// <summary>
		/// true forces the reset regardless of nesting; false resets only when the depth falls to 0
		/// or below.
		/// </summary>
		private void ResetProgress(bool m) {
			progressDepth--;
			if (m || !(progressDepth > 0)) {
				progressDepth = 0;
				progressState = 0;
				progressTotal = progressBase = progressCurrent = -1L;
				lastPercent = -1;
			}
		}
		/// <summary>
		/// Drives the progress states from transfer events: m is the direction (0 for upload, 1 for
		/// download), and aa is the byte count or a marker, -1 for a start and -2 for an end.
		/// Events for the other direction are ignored.
		/// </summary>
		private void UpdateProgress(int m, long aa) {
			if (progressState != 0 && ((progressState <= 2 && m == 0) || (progressState >= 3 && m == 1))) {
				switch (progressState) {
					case 1:
						try {
							ReportProgress(m);
						} finally {
							progressState = 2;
						}
						break;
					case 2:
						// A start marker is ignored here. An end before the total folds this
						// request's bytes into progressBase and reports nothing, so the next
						// request of the same upload adds on top. A count beyond the total is
						// clamped: base 300, total 1000, aa 800 gives 700.
						if (aa == -1L) return; else if (aa == -2L) {
							if (progressBase + progressCurrent == progressTotal) {
								aa = 0L;
							} else {
								progressBase += progressCurrent;
								progressCurrent = 0L;
								break;
							}
						} else if (progressBase + aa > progressTotal) {
							aa = progressTotal - progressBase;
						}
						if (!(aa < 0L))
							progressCurrent = aa;
						try {
							ReportProgress(m);
						} finally {
							if (progressBase + progressCurrent == progressTotal)
								ResetProgress(true);
						}
						break;
					case 3:
						// An unknown download total is filled in at the start of the transfer from
						// the tracker at index 1, plus startByte in absolute mode, or left at -1
						// depending on two base settings.
						if (progressTotal < 0L) {
							if (base.ThrowPendingErrors() == 2 && base.IsMacOSX() == 2) {
								progressTotal = -1L;
							} else {
								progressTotal = ProgressTrackers[1].Length;
								if (progressAbsolute) progressTotal += startByte;
							}
						}
						try {
							ReportProgress(m);
						} finally {
							progressState = 4;
						}
						break;
					case 4:
						// An end marker with an unknown total stops tracking without a final
						// report.
						if (aa == -2L) {
							if (progressBase + progressCurrent == progressTotal) {
								aa = 0L;
							} else if (progressTotal == -1L) {
								ResetProgress(true);
								break;
							}
						}
						if (!(aa < 0L))
							progressCurrent = aa;
						try {
							ReportProgress(m);
						} finally {
							if (progressBase + progressCurrent == progressTotal)
								ResetProgress(true);
						}
						break;
				}
			}
		}
		protected internal void SendTextBody(string m, int aa, string ab) {
			SendTextBody(m, aa, ab, true);
		}
		/// <summary>
		/// Encodes body text with the current CodePageState encoding and hands it to OnData; the -1
		/// argument is passed unchanged.
		/// </summary>
		protected internal void SendTextBody(string m, int aa, string ab, bool ac) {
			OnData(m, aa, CodePageState.GetBytes(ab), -1, ac);
		}
		/// <summary>
		/// Clears the per-request headers, query parameters, request body and source so they do not
		/// carry over to the next request. The body stream is taken before it is cleared so it can
		/// still be flushed afterwards.
		/// </summary>
		protected internal virtual void FinishRequest() {
			requestHeaders.Clear();
			queryParameters.Clear();
			base.SetCharsetName("");
			base.GetStringLength("");
			StreamAdapter m = ((TransferSession) this).GetSyncRoot();
			base.SetRequestBody((StreamAdapter)null);
			base.SetSourceStream((StreamAdapter)null);
			FlushDecryptor(m);
		}
		/// <summary>
		/// A leading Utf8Bom prefix is dropped before decoding, so it does not appear as a
		/// character in the text.
		/// </summary>
		protected internal void GetResponseText(TextBuffer m) {
			byte[] aa = base.GetResponseBytes();
			if (BitWriter.StartsWith(aa, Utf8Bom))
				m.SetText(CodePageState.GetString(aa, Utf8Bom.Length, aa.Length - Utf8Bom.Length));
			else
				m.SetText(CodePageState.GetString(aa));
		}
		protected internal virtual void CheckServerError() {}
		protected internal void CopyResponseBytes(ByteBuffer m) {
			m.SetData(base.GetResponseBytes());
		}
		/// <summary>
		/// PATCH (7) and MOVE (8) are sent as method 5 with an override naming the real method; the
		/// override is cleared in finally so it cannot leak into the next request.
		/// </summary>
		protected internal void ExecuteRequest(int m, bool aa) {
			CryptoException ab = null;
			try {
				if (m == 7) {
					SetRequestMethodOverride("PATCH");
					m = 5;
				} else if (m == 8) {
					SetRequestMethodOverride("MOVE");
					m = 5;
				}
				Execute(m);
			} catch (CryptoException af) {
				ab = af;
			} finally {
				SetRequestMethodOverride("");
			}
			TextBuffer ac;
			ac = new TextBuffer();
			// On failure, a non-empty response body is passed to OnHeaders unless the error code
			// is 301 or 201. Otherwise a failed HEAD (3) gets the CheckServerError hook; the
			// original exception is rethrown in every case.
			if (ab != null) {
				GetResponseText(ac);
				if (ac.Length() > 0 && ab.GetCode() != 301 && ab.GetCode() != 201) {
					this.OnHeaders(ac);
					throw ab;
				}
				if (m == 3) {
					CheckServerError();
				}
				throw ab;
			}
			if (aa) {
				GetResponseText(ac);
				OnComplete(ac);
			}
		}

		/// <summary>
		/// The request text is the sent header bytes, when present, followed by the transferred
		/// request body.
		/// </summary>
		private void AppendRawRequest(TextBuffer m) {
			if (!HasTransferredRequest())
				throw new CryptoException(602, "You must set TransferredRequest to ON first.");
			m.Append((sentHeaderBytes != null ? ByteArrayHelper.ToRawString(sentHeaderBytes) : "") + ByteArrayHelper.ToRawString(transferredRequest.ToArray()));
		}
		/// <summary>
		/// Rebuilds the response as status line, CRLF, header text, CRLF and the body decoded as
		/// UTF-8.
		/// </summary>
		private void AppendRawResponse(TextBuffer m) {
			if (!HasTransferredRequest())
				throw new CryptoException(602, "You must set TransferredRequest to ON first.");
			m.Append(GetStatusLine() + "\r\n" + GetResponseHeadersText() + "\r\n" +	ByteArrayHelper.ToUtf8String(base.GetResponseBytes()));
		}
		/// <summary>
		/// Returns the arguments of the first response header whose name matches m, or "" when
		/// there is none.
		/// </summary>
		protected internal string GetResponseHeader(string m) {
			ObjectList aa = GetResponseHeaders();
			for (int ab = 0; ab < aa.Count; ab++) {
				CommandLine ac = (CommandLine) aa[ab];
				if (ac.IsCommand(m))
					return ac.GetArguments();
			}
			return "";
		}
		/// <summary>
		/// Appends the current request and response to the capture buffers, optionally framed by
		/// marker lines; they accumulate across requests until ClearRawData. Nothing happens unless
		/// capture is on, and errors are swallowed so capture cannot fail a transfer.
		/// </summary>
		protected internal void CaptureRawData() {
			if (!HasTransferredRequest())
				return;
			try {
				if (rawMarkers) {
					rawRequest.Append("*********BEGIN REQUEST*********\r\n");
				}
				AppendRawRequest(rawRequest);
				if (rawMarkers) {
					rawRequest.Append("\r\n*********END REQUEST*********\r\n");
					rawResponse.Append("*********BEGIN RESPONSE*********\r\n");
				}
				AppendRawResponse(rawResponse);
				if (rawMarkers)
					rawResponse.Append("\r\n*********END RESPONSE*********\r\n");
			} catch (System.Exception) {}
		}
		protected internal void ClearRawData() {
			rawRequest.Clear();
			rawResponse.Clear();
		}
		protected internal void AddHeader(string m, string aa) {
			AddEntry(requestHeaders, m, aa, true);
		}
		protected internal void AddHeader(string m, int aa) {
			CompareKey ab = new CompareKey();
			ab.SetPrimary(m);
			ab.SetSecondaryIndex(aa);
			AddEntry(requestHeaders, ab, true);
		}
		protected internal void AddHeader(string m, long aa) {
			CompareKey ab = new CompareKey();
			ab.SetPrimary(m);
			ab.SetSecondaryNumber(aa);
			AddEntry(requestHeaders, ab, true);
		}
		protected internal void AddHeaderIfSet(string m, string aa) {
			if (aa != null && ((CryptoBase)this).GetStringLength(aa) > 0)
				AddHeader(m, aa);
		}
		protected internal void SetQueryParameter(string m, int aa) {
			CompareKey ab = new CompareKey();
			ab.SetPrimary(m);
			ab.SetSecondaryIndex(aa);
			AddEntry(queryParameters, ab, false);
		}
		protected internal void SetQueryParameter(string m, long aa) {
			CompareKey ab = new CompareKey();
			ab.SetPrimary(m);
			ab.SetSecondaryNumber(aa);
			AddEntry(queryParameters, ab, false);
		}
		protected internal void SetQueryParameter(string m, string aa) {
			AddEntry(queryParameters, m, aa, false);
		}
		protected internal void AddEntry(ObjectList m, string aa, string ab, bool ac) {
			CompareKey ad = new CompareKey();
			ad.SetPrimary(aa);
			ad.SetSecondary(ab);
			this.AddEntry(m, ad, ac);
		}
		/// <summary>
		/// Empty names are ignored. Headers (ab true) are always appended, so duplicates are kept.
		/// Query parameters replace the value of an existing name matched without regard to case:
		/// setting "Page" to "1" and then "page" to "2" leaves one entry named "Page" with "2".
		/// </summary>
		private void AddEntry(ObjectList m, CompareKey aa, bool ab) {
			if (((CryptoBase)this).GetStringLength(aa.GetPrimary()) == 0)
				return;
			int ac = ab ? -1 : this.IndexOfEntry(m, aa.GetPrimary());
			if (!(ac < 0))
				((CompareKey)m[ac]).SetSecondary(aa.GetSecondary());
			else
				m.Add(aa);
		}
		protected internal void SetQueryParameterIf(bool m, string aa, int ab) {
			if (m)
				this.SetQueryParameter(aa, ab);
		}
		protected internal void SetQueryParameterIf(bool m, string aa, string ab) {
			if (m)
				SetQueryParameter(aa, ab);
		}
		protected internal void SetQueryParameterIfSet(string m, string aa) {
			SetQueryParameterIf(aa != null && ((CryptoBase)this).GetStringLength(aa) > 0, m, aa);
		}
		protected internal bool ContainsEntry(ObjectList m, string aa) {
			return IndexOfEntry(m, aa) >= 0;
		}
		protected internal int IndexOfEntry(ObjectList m, string aa) {
			for (int ab = 0; ab < m.Count; ab++) {
				CompareKey ac = (CompareKey) m[ab];
				if (CompareIgnoreCase(aa, ac.GetPrimary()) == 0) {
					return ab;
				}
			}
			return -1;
		}
		/// <summary>
		/// True when every bit of aa is set in m: m = 6 with aa = 2 is true, with aa = 3 it is
		/// false.
		/// </summary>
		protected internal bool HasFlags(int m, int aa) {
			return (m & aa) == aa;
		}
		protected internal void SetGeneratedId(TextBuffer m) {
			m.SetText(ByteArrayHelper.GenerateId());
		}
		/// <summary>
		/// Joins the values with aa between them; an empty list leaves ab empty.
		/// </summary>
		protected internal void JoinValues(ValueList m, string aa, TextBuffer ab) {
			ab.Clear();
			if (m.GetCount() == 0)
				return;
			for (int ad = 0; ad < m.GetCount(); ad++) {
				if (ad > 0) {
					ab.Append(aa);
				}
				ab.Append(m.GetText(ad));
			}
		}
		protected internal void SplitValues(string m, string aa, ValueList ab) {
			SplitValues(m, aa, ab, true, false, false);
		}
		/// <summary>
		/// ac trims tokens, ad keeps empty tokens and leading delimiters, and ae allows duplicates.
		/// With the defaults, "a, b,,a" split on "," gives [a, b]. An empty input returns before ab
		/// is cleared, so ab keeps its old contents.
		/// </summary>
		protected internal void SplitValues(string m, string aa, ValueList ab, bool ac, bool ad, bool ae) {
			if (((CryptoBase)this).GetStringLength(m) == 0)
				return;
			StringTokenizer2 af = new StringTokenizer2(m, aa, false);
			af.SetSkipLeadingDelimiters(!ad);
			ab.Clear();
			TextBuffer ag = new TextBuffer();
			while (af.HasMoreTokens()) {
				ag.SetText(af.NextToken());
				if (ac) {
					ag.Trim();
					if (!ad && ag.Length() == 0)
						continue;
				}
				if (!ae && !(ab.FindIndex(ag.GetText()) < 0))
					continue;
				else
					ab.AddText(ag.GetText());
			}
		}
		/// <summary>
		/// Trims, drops empty items and removes duplicates from a delimited string, for example
		/// "x,,y, x" becomes "x,y"; an empty input leaves ab untouched.
		/// </summary>
		protected internal void NormalizeList(string m, string aa, TextBuffer ab) {
			if (((CryptoBase)this).GetStringLength(m) == 0)
				return;
			ValueList ac = new ValueList();
			this.SplitValues(m, aa, ac);
			this.JoinValues(ac, aa, ab);
		}
		/// <summary>
		/// With ac true, one leading "/" is removed and the text is split at the first "/":
		/// "/bucket/dir/file" gives aa "bucket" and ab "dir/file". With ac false it is split at the
		/// last "/": "dir/sub/file" gives "dir/sub" and "file". A trailing "/" leaves ab unchanged,
		/// and with ac false and no "/" the whole text moves to ab.
		/// </summary>
		public static void SplitPath(string m, TextBuffer aa, TextBuffer ab, bool ac) {
			aa.SetText(m);
			if (ac && aa.StartsWith("/")) {
				aa.RemoveStart(1);
			}
			int ad = ac ? aa.IndexOf("/") : aa.LastIndexOf("/");
			if (ad > -1) {
				if (ad < aa.Length() - 1) {
					ab.SetText(aa.Substring(ad + 1));
				}
				aa.Slice(0, ad);
			}
			else if (!ac) {
				ab.SetText(aa.GetText());
				aa.SetText("");
			}
		}
		protected internal void RequireValue(string m, string aa) {
			RequireValue(m, aa, false);
		}
		/// <summary>
		/// A null or empty value throws with message aa, as error 604 when ab is true and 202
		/// otherwise.
		/// </summary>
		protected internal void RequireValue(string m, string aa, bool ab) {
			if (m == null || ((CryptoBase)this).GetStringLength(m) == 0)
				throw new CryptoException(ab ? 604 : 202, aa);
		}
		public override void FireEndTransfer(int m) {
			if (eventSink != null)
				eventSink.FireEndTransfer(m);
			UpdateProgress(m, -2L);
		}
		public override void FireError(int m, string aa) {
			if (eventSink != null)
				eventSink.FireError(m, aa);
		}
		public virtual void FireFragmentComplete(int m, int aa, bool[] ab) {}
		public override void FireHeader(string m, string aa) {
			if (eventSink != null)
				eventSink.FireHeader(m, aa);
		}
		public override void FireLog(int m, string aa, string ab) {
			if (eventSink != null)
				eventSink.FireLog(m, aa, ab);
		}
		public void FireProgress(int m, long aa, long ab, int ac) {
			if (eventSink != null)
				eventSink.FireProgress(m, aa, ab, ac);
		}
		public override void FireStartTransfer(int m) {
			if (eventSink != null)
				eventSink.FireStartTransfer(m);
			UpdateProgress(m, -1L);
		}
		/// <summary>
		/// With AllowTransferEventOnly on, the response buffer is cleared on every chunk, so the
		/// received data reaches only the event and not the response bytes.
		/// </summary>
		public override void FireTransfer(int m, long aa, int ab, byte[] ac) {
			if (allowTransferEventOnly)
				this.ClearResponseBuffer();
			if (eventSink != null)
				eventSink.FireTransfer(m, aa, ab, ac);
			UpdateProgress(m, IsMonoRuntime());
		}
		public static byte[] Utf8Bom = {(byte) 239, (byte) 187, (byte) 191};
	}
}
