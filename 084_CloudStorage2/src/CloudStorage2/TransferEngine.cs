/*
 * Holds the shared transfer state for an HTTP-based storage client and supplies the machinery that
 * derived clients use to move a body between the network and a local file, an in-memory buffer or
 * a caller's stream. Settings arrive through typed setters or through the name-keyed
 * SendRequestAsync, and Reset restores them on construction and on every StartAsync. A download
 * runs PrepareResume and StartTransfer to choose a sink, with encrypted or compressed bodies
 * routed through DownloadTempFile or wrapper streams. ExecuteRequestAsync and then
 * ProcessDataAsync follow, decoding the temp file into the local file or data. Uploads go through
 * SendFragmentsAsync and the UploadFragment, HandleError and FinishRequest hooks, while the Fire*
 * overrides feed the progress state machine (UpdateProgress).
 */
using System;
using System.Threading.Tasks;
using System.IO;

namespace CloudStorage2
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA5354:SHA1CannotBeUsed", Justification = "Required for compatibility with the protocol.")]  
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA5351:Do not use insecure cryptographic algorithm RC4 and RC2.", Justification = "Required for compatibility with the protocol.")]  
		internal abstract class TransferEngine : HttpSession
	{
		/// <summary>
		/// Numeric request kinds used by ParseHttpAction, WriteHttpAction and ExecuteRequestAsync;
		/// the values skip 4, and Patch and Move are sent as Put with an overriding verb.
		/// </summary>
		protected internal enum HttpAction
		{
			Get = 1,
			Post = 2,
			Head = 3,
			Put = 5,
			Delete = 6,
			Patch = 7,
			Move = 8
		}

		/// <summary>
		/// Intermediate file that receives an encrypted or compressed download before
		/// TransferDataAsync decodes it into the real destination; ProcessDataAsync deletes it and
		/// clears this value afterwards.
		/// </summary>
		protected internal TextBuilder3 DownloadTempFile = new TextBuilder3();
		protected internal TextBuilder3 EncryptionIV = new TextBuilder3();
		protected internal TextBuilder3 EncryptionKey = new TextBuilder3();
		protected internal TextBuilder3 EncryptionPassword = new TextBuilder3();
		protected internal bool AccumulatePages;
		protected internal Message LocalFile = new Message();
		/// <summary>
		/// When true, FireTransfer calls FlushBodyOut before raising the event; only
		/// SendRequestAsync and Reset change it.
		/// </summary>
		private bool allowTransferEventOnly;
		protected internal long TransferredDataLimit;
		protected internal int EncryptionAlgorithm;
		protected internal int kdfAlgorithm;
		protected internal int FragmentSize;
		protected internal bool Overwrite;
		protected internal bool ProgressAbsolute;
		protected internal int ProgressStep;
		protected internal TextBuilder3 Range = new TextBuilder3();
		protected internal long StartByte;
		protected internal bool UsePlatformHash;
		protected internal bool isTransferring;
		private int compressionMethod;
		protected internal bool LogTransfers;
		protected internal TextBuilder3 RawRequest = new TextBuilder3();
		protected internal TextBuilder3 RawResponse = new TextBuilder3();
		protected internal TextBuilder3 TempPath = new TextBuilder3();
		/// <summary>
		/// Set only when the owner passed to the constructor implements IProgressEvents; each Fire*
		/// override forwards to it when it is non-null.
		/// </summary>
		private IProgressEvents progressEvents = null;
		protected internal bool OAuthResetData = true;
		int fragmentCount;
		int fragmentIndex;
		/// <summary>
		/// Set by FlushAsync and consumed by ThrowIfInterrupted, which clears it before throwing so
		/// that only one check fails per interrupt.
		/// </summary>
		bool interrupted = false;
		protected internal bool SkipRangeCheck;
		/// <summary>
		/// Progress phase: 0 idle, 1 and 2 an upload started by BeginProgressOnce (before and after
		/// its first report), 3 and 4 a download started by BeginProgress; UpdateProgress moves 1
		/// to 2 and 3 to 4.
		/// </summary>
		int progressState;
		protected internal ContentStream InputStream = null;
		protected internal ContentStream UploadStream = null;
		/// <summary>
		/// Bytes already counted before the current request; progressBase + progressCurrent is the
		/// figure reported, and UpdateProgress folds progressCurrent into it when a request ends
		/// early.
		/// </summary>
		long progressBase;
		int lastProgressPercent = 0;
		long progressCurrent = 0;
		/// <summary>
		/// Nesting count for BeginProgressOnce, so inner begin and end pairs inside a fragmented
		/// upload do not reset the outer progress; EndProgress only clears state when this drops to
		/// zero or below.
		/// </summary>
		int progressDepth = 0;
		long progressTotal = 0;
		string hashAlgorithmName;
		protected internal ObjectList2 RequestHeaders2 = new ObjectList2();
		protected internal ObjectList2 CustomHeaders = new ObjectList2();
		protected internal TextBuilder3 ContentBuffer = new TextBuilder3();
		/// <summary>
		/// Cached hash instance that ComputeHash reuses while the requested algorithm name matches
		/// hashAlgorithmName; SetUsePlatformHash drops it so the next hash is built with the other
		/// provider.
		/// </summary>
		private System.Security.Cryptography.HashAlgorithm hashAlgorithm = null;

		/// <summary>
		/// Implemented by derived clients to send one request; SendDataAsync passes the encoded
		/// text with length -1.
		/// </summary>
		protected internal abstract Task UploadFragment(string path, int action, byte[] data, int length, bool sendFile);
		/// <summary>
		/// Receives the non-empty response body of a failed request from ExecuteRequestAsync, which
		/// rethrows the original error after this returns.
		/// </summary>
		protected internal abstract Task HandleError(TextBuilder3 body);
		/// <summary>
		/// Receives the response body of a successful request when ExecuteRequestAsync is asked to
		/// read it.
		/// </summary>
		protected internal abstract Task FinishRequest(TextBuilder3 body);

		/// <summary>
		/// Stores the owner as the progress sink only if it implements IProgressEvents, then
		/// applies the defaults from Reset.
		/// </summary>
		public TransferEngine(object owner, object context) : base(owner, context)
		{
			if (owner is IProgressEvents)
				progressEvents = (IProgressEvents) owner;

			Reset();
		}

		/// <summary>
		/// Restores every setting to its default; called by the constructor and again by StartAsync
		/// after the base start, so per-transfer values such as StartByte, Range and the streams
		/// never carry over.
		/// </summary>
		private void Reset()
		{
			AccumulatePages = true;

			LogTransfers = false;
			InputStream = null;

			TransferredDataLimit = 0;
			EncryptionAlgorithm = 0;

			kdfAlgorithm = 0;
			fragmentCount = 0;
			fragmentIndex = 0;

			// Default fragment size 10485760 bytes, which is 10 * 1024 * 1024.
			FragmentSize = 10485760;

			interrupted = false;

			Overwrite = false;

			ProgressAbsolute = true;

			progressDepth = 0;

			ProgressStep = 1;

			SkipRangeCheck = false;

			StartByte = 0;

			UploadStream = null;

			// UsePlatformHash is still false the first time this runs from the constructor, so
			// this call also clears any cached hash; on later resets it changes nothing if the
			// flag is already true.
			SetUsePlatformHash(true);
			isTransferring = false;

			// progressDepth is 0 here, so EndProgress takes it to -1 and ResetProgress returns it
			// to 0 with all counters at -1.
			EndProgress();
			ClearTraceBuffers();

			// 1048576 bytes is 1024 * 1024.
			SetMaxReadSize(1048576);
			hashAlgorithmName = "";

			this.DownloadTempFile.Reset();
			EncryptionIV.Reset();
			EncryptionKey.Reset();
			EncryptionPassword.Reset();
			LocalFile.W();
			RequestHeaders2.Clear();
			CustomHeaders.Clear();
			Range.Reset();
			ContentBuffer.Reset();
			TempPath.Reset();
			TaskHelper.AwaitResult(base.GetConfigValueAsync("AlwaysFireStartTransfer=True"));
			allowTransferEventOnly = false;
			settings.SetCharset("utf-8");
			settings.SetFallbackCharset("utf-8");
			compressionMethod = 0;

		}

		/// <summary>
		/// Returns the stored encryption algorithm code, the same value SetEncryptionAlgorithm
		/// writes.
		/// </summary>
		public int GetPostData()
		{
			return EncryptionAlgorithm;
		}

		/// <summary>
		/// Accepts 0 to 12, exactly the codes CreateSymmetricAlgorithm maps to a cipher; anything
		/// else throws code 202.
		/// </summary>
		public void SetEncryptionAlgorithm(int algorithm)
		{
			if ((algorithm < 0) || (algorithm > 12))
				throw new CodecException(202, "Invalid encryption algorithm.");
			EncryptionAlgorithm = algorithm;
		}

		public string GetEncryptionIV()
		{
			
			return EncryptionIV.AsString();
		}

		/// <summary>
		/// Stores value as the explicit IV; SendRequestAsync routes the EncryptionIV setting here,
		/// and DeriveKeyAndIV uses it only when EncryptionKey is set as well.
		/// </summary>
		public void PatchAsync(string value)
		{
			
			EncryptionIV.SetTo(value);
		}

		public string GetEncryptionKey()
		{
			
			return EncryptionKey.AsString();
		}

		public void SetEncryptionKey(string value)
		{
			
			EncryptionKey.SetTo(value);
		}

		public string GetEncryptionPassword()
		{
			
			return EncryptionPassword.AsString();
		}

		/// <summary>
		/// Stores value as the encryption password, which DeriveKeyAndIV turns into key and IV when
		/// either the explicit key or the explicit IV is empty.
		/// </summary>
		public void PutAsync(string value)
		{
			
			EncryptionPassword.SetTo(value);
		}

		public int GetKdfAlgorithm()
		{
			return kdfAlgorithm;
		}

		/// <summary>
		/// 0 selects the KeyDeriver routine and 1 selects PBKDF2 in DeriveKeyAndIV; with FIPS mode
		/// on, 0 is rejected at derivation time.
		/// </summary>
		public void SetKdfAlgorithm(int algorithm)
		{
			if ((algorithm < 0) || (algorithm > 1))
				throw new CodecException(202, "Invalid KDF algorithm.");
			kdfAlgorithm = algorithm;
		}

		public virtual int GetFragmentSize()
		{
			return FragmentSize;
		}

		public virtual void SetFragmentSize(int size)
		{
			if ((size < 1) || (size > Int32.MaxValue))
				throw new CodecException(202, "Valid values for FragmentSize are 1 to 2147483647, inclusive.");
			FragmentSize = size;
		}

		public string GetLocalPath()
		{
			return GetLocalFilePath();
		}

		/// <summary>
		/// When LocalFile.D() is nonzero after the assignment, both InputStream and UploadStream
		/// are set to null, blocking on the async setters.
		/// </summary>
		public void SetLocalFile(string path)
		{
			LocalFile.SetText(path);
			if(LocalFile.D() != 0) {
				TaskHelper.WaitFor(this.SetInputStreamAsync(null));
				TaskHelper.WaitFor(this.SetOutputStreamAsync(null));
			}
		}

		public string GetLocalFilePath()
		{
			return LocalFile.GetText();
		}

		public Message GetLocalFileStore()
		{
			return LocalFile;
		}

		/// <summary>
		/// Async form of SetLocalFile: copies the given Message and clears both streams under the
		/// same D() condition.
		/// </summary>
		public async Task SetLocalFileAsync(Message file)
		{
			LocalFile.CopyFrom(file);
			if (LocalFile.D() != 0)
			{
				await SetInputStreamAsync(null);
				await SetOutputStreamAsync(null);
			}
		}

		protected internal virtual void OnLocalFileChanged(Message file)
		{
		}

		public bool GetOverwrite()
		{
			return Overwrite;
		}

		public void SetOverwrite(bool value)
		{
			Overwrite = value;
		}

		public int GetProgressStep()
		{
			return ProgressStep;
		}

		/// <summary>
		/// 0 makes ReportProgress fire on every update; 99 reports little beyond the first value,
		/// 100 and an unknown total (-1).
		/// </summary>
		public void SetProgressStep(int step)
		{
			if ((step < 0) || (step > 99))
				throw new CodecException(202, "Valid values for ProgressStep are 0 to 99, inclusive.");
			ProgressStep = step;
		}

		public long GetStartByte()
		{
			return StartByte;
		}

		public void SetStartByte(long value)
		{
			// Negative offsets are clamped to 0, so callers can treat StartByte > 0 as meaning a
			// resume.
			StartByte = value < 0 ? 0 : value;
		}

		public bool GetIsTransferring()
		{
			return isTransferring;
		}

		public void SetIsTransferring(bool value)
		{
			isTransferring = value;
		}

		public void SetUsePlatformHash(bool value)
		{
			// Only a real change drops the cached hash; setting the same value keeps the current
			// instance.
			if (value != UsePlatformHash)
			{
				hashAlgorithm = null;
				UsePlatformHash = value;
			}
		}

		public void SetCompressionMethod(int method)
		{
			// 0 disables compression; 1 to 3 enable it, and the wrappers built in
			// TransferDataAsync and StartTransfer receive compressionMethod - 1.
			if (method < 0 || method > 3)
			{
				throw new CodecException(202, "Invalid compression method.");
			}
			compressionMethod = method;
		}

		public int GetCompressionMethod()
		{
			return compressionMethod;
		}

		/// <summary>
		/// Reset runs after the base start and after the content offset is zeroed, so the defaults
		/// apply to the new session.
		/// </summary>
		public override async Task StartAsync()
		{
			await base.StartAsync();
			SetContentOffset(0);

			Reset();
		}

		/// <summary>
		/// Name-based get/set of settings: a read returns the value as text, booleans as "True" or
		/// "False"; a write applies the value and returns "". Names not handled here go to the base
		/// class.
		/// </summary>
		protected internal override async Task<string> SendRequestAsync(ApiRequest request)
		{
			if (request.NameEquals("AccumulatePages"))
			{
				if (request.AsksForValue())
				{
					return AccumulatePages ? "True" : "False";
				}
				else
				{
					AccumulatePages = request.ValueAsBool();
				}
			}
			else if (request.NameEquals("AllowTransferEventOnly"))
			{
				if (request.AsksForValue())
				{
					return allowTransferEventOnly ? "True" : "False";
				}
				else
				{
					allowTransferEventOnly = request.ValueAsBool();
				}
			}
			else if (request.NameEquals("DownloadTempFile"))
			{
				if (request.AsksForValue())
				{
					return DownloadTempFile.AsString();
				}
				else
				{
					DownloadTempFile.SetTo(request.ValueText());	
				}
			}
			else if (request.NameEquals("EncryptionIV"))
			{
				if (request.AsksForValue())
				{
					return GetEncryptionIV();
				}
				else
				{
					PatchAsync(request.ValueText());
				}
			}
			else if (request.NameEquals("EncryptionKey"))
			{
				if (request.AsksForValue())
				{
					return GetEncryptionKey();
				}
				else
				{
					SetEncryptionKey(request.ValueText());
				}
			}
			else if (request.NameEquals("EncryptionPasswordKDF"))
			{
				if (request.AsksForValue())
				{
					return GetKdfAlgorithm().ToString();
				}
				else
				{
					// Goes through SetKdfAlgorithm, so values other than 0 and 1 throw instead of
					// being stored.
					SetKdfAlgorithm(request.ValueAsInt());
				}
			}
			else if (request.NameEquals("FragmentSize"))
			{
				if (request.AsksForValue())
				{
					return GetFragmentSize().ToString();
				}
				else
				{
					SetFragmentSize(request.ValueAsInt());
				}
			}
			else if (request.NameEquals("Interrupt"))
			{
				// Only a read triggers the interrupt; it calls the base FlushAsync directly, so
				// the interrupted flag set by this class's FlushAsync override is left unchanged.
				if (request.AsksForValue())
				{
					await base.FlushAsync();
				}
			}
			else if (request.NameEquals("ProgressAbsolute"))
			{
				if (request.AsksForValue())
				{
					return ProgressAbsolute ? "True" : "False";
				}
				else
				{
					ProgressAbsolute = request.ValueAsBool();
				}
			}
			else if (request.NameEquals("ProgressStep"))
			{
				if (request.AsksForValue())
				{
					return GetProgressStep().ToString();
				}
				else
				{
					SetProgressStep(request.ValueAsInt());
				}
			}
			else if (request.NameEquals("RawRequest") || request.NameEquals("FullRequest"))
			{
				// Reading either trace needs HasCookieJar() to be true; a write is accepted and
				// ignored, returning "".
				if (!HasCookieJar())
					throw new CodecException(602, "You must set TransferredRequest to On first.");
				if (request.AsksForValue())
				{
					return RawRequest.AsString();
				}
			}
			else if (request.NameEquals("RawResponse") || request.NameEquals("FullResponse"))
			{
				if (!HasCookieJar())
					throw new CodecException(602, "You must set TransferredRequest to On first.");
				if (request.AsksForValue())
				{
					return RawResponse.AsString();
				}
			}
			else if (request.NameEquals("TempPath"))
			{
				if (request.AsksForValue())
				{
					return TempPath.AsString();
				}
				else
				{
					TempPath.SetTo(request.ValueText());
				}
			}
			else if (request.NameEquals("TransferredDataLimit"))
			{
				if (request.AsksForValue())
				{
					return TransferredDataLimit.ToString();
				}
				else
				{
					TransferredDataLimit = request.ValueAsLong();
				}
			}
			else if (request.NameEquals("UsePlatformHash"))
			{
				if (request.AsksForValue())
				{
					return UsePlatformHash ? "True" : "False";
				}
				else
				{
					SetUsePlatformHash(request.ValueAsBool());
				}
			}
			else if (request.NameEquals("OAuthResetData"))
			{
				if (request.AsksForValue())
				{
					// Concatenating a bool with "" yields "True" or "False", matching the other
					// boolean settings.
					return OAuthResetData + "";
				}
				else
				{
					OAuthResetData = request.ValueAsBool();
				}
			}
			else
			{
				return await base.SendRequestAsync(request);
			}

			return "";
		}

		/// <summary>
		/// Marks the transfer as interrupted so the next ThrowIfInterrupted call fails with 301,
		/// then lets the base class flush.
		/// </summary>
		public async override Task FlushAsync()
		{
			interrupted = true;
			await base.FlushAsync();
		}

		public async Task SetInputStreamAsync(ContentStream stream)
		{
			// Passing null only clears the stream; a non-null stream also calls LocalFile.W().
			InputStream = stream;
			if (InputStream != null)
				LocalFile.W();
		}

		public async Task SetOutputStreamAsync(ContentStream stream)
		{
			UploadStream = stream;
			if (UploadStream != null)
				LocalFile.W();
		}

		/// <summary>
		/// Clearing the flag before the throw means a later transfer starts without a pending
		/// interrupt.
		/// </summary>
		protected internal void ThrowIfInterrupted()
		{
			if (interrupted)
			{
				interrupted = false;
				throw new CodecException(301, "Interrupted.");
			}
		}

		/// <summary>
		/// Maps a verb name to its HttpAction code through CompareOrdinal; an unrecognised name
		/// yields defaultAction rather than an error.
		/// </summary>
		protected internal int ParseHttpAction(string action, int defaultAction)
		{
			if (((CryptoProviderBase)this).CompareOrdinal("GET", action) == 0)
				return (int) HttpAction.Get;

			if (((CryptoProviderBase)this).CompareOrdinal("POST", action) == 0)
				return (int) HttpAction.Post;

			if (((CryptoProviderBase)this).CompareOrdinal("HEAD", action) == 0)
				return (int) HttpAction.Head;

			if (((CryptoProviderBase)this).CompareOrdinal("PUT", action) == 0)
				return (int) HttpAction.Put;

			if (((CryptoProviderBase)this).CompareOrdinal("DELETE", action) == 0)
				return (int) HttpAction.Delete;

            if (((CryptoProviderBase)this).CompareOrdinal("PATCH", action) == 0)
				return (int) HttpAction.Patch;

            if (((CryptoProviderBase)this).CompareOrdinal("MOVE", action) == 0)
				return (int) HttpAction.Move;

			return defaultAction;
		}

		/// <summary>
		/// Reverse of ParseHttpAction; any code outside the enum throws 202.
		/// </summary>
		protected internal void WriteHttpAction(int action, TextBuilder3 output)
		{
			switch (action)
			{
				case (int) HttpAction.Get:
					output.SetTo("GET");
					break;
				case (int) HttpAction.Post:
					output.SetTo("POST");
					break;
				case (int) HttpAction.Head:
					output.SetTo("HEAD");
					break;
				case (int) HttpAction.Put:
					output.SetTo("PUT");
					break;
				case (int) HttpAction.Delete:
					output.SetTo("DELETE");
					break;
				case (int) HttpAction.Patch:
					output.SetTo("PATCH");
					break;
				case (int) HttpAction.Move:
					output.SetTo("MOVE");
					break;
				default:
					throw new CodecException(202, "Invalid HTTP action.");
			}
		}

		protected internal bool IsProgressActive()
		{
			return progressState != 0;
		}

		/// <summary>
		/// Restores an upload position captured with GetUploadPosition; a missing stream or a
		/// negative position (the -1 returned without a stream) is ignored, and I/O failures become
		/// code 612.
		/// </summary>
		protected internal void SeekUploadStream(long position)
		{
			if (UploadStream == null || position < 0)
				return;

			try
			{
				UploadStream.UnderlyingStream.Seek(position, SeekOrigin.Begin);
			}
			catch (IOException ex)
			{
				throw new CodecException(612, CodecException.FormatMessage(ex));
			}
		}

		/// <summary>
		/// Returns -1 when no upload stream is set, and throws 612 for a stream that cannot seek,
		/// since its position could not be restored afterwards.
		/// </summary>
		protected internal long GetUploadPosition()
		{
			if (UploadStream == null)
			{
				return -1;
			}
			else
			{
				if (!UploadStream.IsSeekable()) throw new CodecException(612, "Upload stream must support seeking.");
				return UploadStream.UnderlyingStream.Position;
			}
		}

		protected internal void SeekStartOffset(bool useLimit)
		{
			// StartTransfer passes true so the content offset starts at TransferredDataLimit;
			// RestartTransfer passes false to go back to 0.
			SetContentOffset(useLimit ? TransferredDataLimit : 0);
		}

		/// <summary>
		/// Hashes the first available source in this order: data, the named file, UploadStream, the
		/// local file, then fallback. The result is written as Base64 when encode is true,
		/// otherwise as hex.
		/// </summary>
		protected internal void ComputeHash(string algorithm, string fileName, ByteBuffer4 data, ByteBuffer4 fallback, bool closeStream, bool encode, TextBuilder3 output)
		{
			byte[] hash;
			ContentStream file;

			try
			{
				// The cached instance is reused, after Initialize, only when the same algorithm
				// name is asked for again; otherwise a new one is built for the FIPS, platform or
				// default provider, in that priority.
				if (hashAlgorithm == null || !algorithm.Equals(hashAlgorithmName))
				{
					if(CryptoProviderBase.useFipsCompliant) {
						hashAlgorithm = CryptoHelpers.CreateHashAlgorithmForProvider(algorithm, 2);
					}
					else if (UsePlatformHash)
					{
						hashAlgorithm = CryptoHelpers.CreateHashAlgorithmForProvider(algorithm, 3);
					}
					else
					{
						hashAlgorithm = CryptoHelpers.CreateHashAlgorithmForProvider(algorithm, 1);
					}
					hashAlgorithmName = algorithm;
				}
				else
				{
					hashAlgorithm.Initialize();
				}
			}
			catch (System.Security.Cryptography.CryptographicException ex)
			{
				throw new CodecException(2801, ex.Message);
			}

			hash = null;
			file = null;

			try
			{
				// fileName is read with .Length whenever data is null, so callers pass "" rather
				// than null to skip it.
				if (data != null)
				{
					hash = hashAlgorithm.ComputeHash(data.RawBuffer(), 0, data.Size());
				}
				else if (fileName.Length > 0)
				{
					file = new FileChunkReader(fileName);
					hash = hashAlgorithm.ComputeHash((Stream)file);
				}
				else if (UploadStream != null)
				{
					// The upload position is taken before hashing and restored after, so the
					// stream can still be uploaded from where it was; when closeStream is set it
					// is closed and detached instead.
					long position = GetUploadPosition();
					hash = hashAlgorithm.ComputeHash((Stream)UploadStream);
					SeekUploadStream(position);
					if (closeStream)
					{
						UploadStream.CloseContent();
						UploadStream = null;
					}
				}
				else if (LocalFile.D() > 0)
				{
					file = new FileChunkReader(this.GetLocalFilePath());
					hash = hashAlgorithm.ComputeHash((Stream)file);
				}
				else
				{
					hash = hashAlgorithm.ComputeHash(fallback.RawBuffer(), 0, fallback.Size());
				}
			}
			catch (Exception ex)
			{
				throw new CodecException(ex);
			}
			finally
			{
				// Only files opened here are closed; close failures are ignored so they cannot
				// hide the hash result or an earlier error.
				if (file != null) {
					try {
						file.CloseContent();
					} catch (Exception) {
					}
				}
			}

			if (encode)
			{
				output.SetTo(StringUtil.DecodeUtf8Bytes(StringUtil.Base64Bytes(hash, false)));
			}
			else
			{
				output.Reset();
				output.AppendHex(hash);
				// AppendHex output is trimmed of surrounding spaces before use.
				output.TrimSpaces();
			}
		}

		protected internal bool HasEncryption()
		{
			// Any one of password, IV or key being non-empty turns encryption on for
			// TransferDataAsync, StartTransfer and PrepareResume.
			return (EncryptionPassword.CharCount() > 0) || (EncryptionIV.CharCount() > 0) || (EncryptionKey.CharCount() > 0);
		}

		protected internal bool HasCompression()
		{
			return compressionMethod > 0;
		}

		/// <summary>
		/// Maps each accepted EncryptionAlgorithm code to a cipher from CryptoHelpers, fixing the
		/// key size for RC2 (128), RC4 (2048), 3DES (192) and Blowfish (448); unknown codes and
		/// provider failures both become code 601.
		/// </summary>
		protected internal System.Security.Cryptography.SymmetricAlgorithm CreateSymmetricAlgorithm(int algorithm)
		{
			try
			{
				switch(algorithm) {
					case 0:
						return CryptoHelpers.CreateSymmetricAlgorithm("aes");
					case 3:
						return CryptoHelpers.CreateSymmetricAlgorithm("des");
					case 4:
						return CryptoHelpers.CreateSymmetricAlgorithm("idea");
					case 5: {
							System.Security.Cryptography.SymmetricAlgorithm cipher = CryptoHelpers.CreateSymmetricAlgorithm("rc2");
							CryptoHelpers.SetCipherKeySize(cipher, 128);
							return cipher;
						}
					case 6: {
							System.Security.Cryptography.SymmetricAlgorithm cipher = CryptoHelpers.CreateSymmetricAlgorithm("rc4");
							CryptoHelpers.SetCipherKeySize(cipher, 2048);
							return cipher;
						}
					case 11:
						return CryptoHelpers.CreateSymmetricAlgorithm("chacha20");
					case 8: {
							System.Security.Cryptography.SymmetricAlgorithm cipher = CryptoHelpers.CreateSymmetricAlgorithm("3des");
							CryptoHelpers.SetCipherKeySize(cipher, 192);
							return cipher;
						}
					case 1: {
							System.Security.Cryptography.SymmetricAlgorithm cipher = CryptoHelpers.CreateSymmetricAlgorithm("blowfish");
							CryptoHelpers.SetCipherKeySize(cipher, 448);
							return cipher;
						}
					case 9:
						return CryptoHelpers.CreateSymmetricAlgorithm("twofish");
					case 2:
						return CryptoHelpers.CreateSymmetricAlgorithm("cast5");
					case 7:
						return CryptoHelpers.CreateSymmetricAlgorithm("xxtea");
					case 10:
						return CryptoHelpers.CreateSymmetricAlgorithm("Rijndael");
					case 12:
						return CryptoHelpers.CreateSymmetricAlgorithm("salsa20");
					default:
						throw new CodecException(601, "Unsupported algorithm");
				}
			}
			catch (System.Security.Cryptography.CryptographicException ex)
			{
				throw new CodecException(601, ex.Message);
			}
		}

		/// <summary>
		/// Its result is used as the IV length in bytes: 12 for algorithm 11, 24 for algorithm 12,
		/// otherwise the block size in bytes, e.g. a 128-bit block gives 16.
		/// </summary>
		internal int GetKeySize(int algorithm, int blockBits)
		{
			if(algorithm == 11) {
				return 12;
			} else if (algorithm == 12) {
				return 24;
			} else
				return blockBits/8;
		}

		/// <summary>
		/// Streams input through the configured cipher into output in 262144-byte reads, keeping
		/// any unprocessed tail in pending so it reaches TransformFinalBlock at the end.
		/// </summary>
		private async Task CryptStreamAsync(ContentStream input, ContentStream output, bool encrypt)
		{
			System.Security.Cryptography.SymmetricAlgorithm algorithm = CreateSymmetricAlgorithm(EncryptionAlgorithm);
			CryptoHelpers.SetCipherMode(algorithm, System.Security.Cryptography.CipherMode.CBC);
			CryptoHelpers.SetCipherPadding(algorithm, System.Security.Cryptography.PaddingMode.PKCS7);
			// Codes 6, 11 and 12 get no block holdback below; every buffered byte is transformed
			// as it arrives.
			bool isStreamCipher = EncryptionAlgorithm == 6 || EncryptionAlgorithm == 11 || EncryptionAlgorithm==12;

			const int bufferSize = 262144;

			TextBuilder3 key = new TextBuilder3();
			TextBuilder3 iv = new TextBuilder3();
			// Key and IV come from DeriveKeyAndIV, so explicit values or password derivation apply
			// here exactly as in CreateDecryptor.
			DeriveKeyAndIV(key, iv);
			try
			{
				CryptoHelpers.SetCipherIv(algorithm, iv.ToByteArray());
				CryptoHelpers.SetCipherKey(algorithm, key.ToByteArray());

			}
			catch (System.Security.Cryptography.CryptographicException)
			{
				throw new CodecException(2801, "Error when generating Key and IV.");
			}

			byte[] buffer = new byte[bufferSize];
			int bytesRead = 0;
			int count = 0;

			ByteBuffer4 transformed = new ByteBuffer4();
			ByteBuffer4 pending = new ByteBuffer4();

			System.Security.Cryptography.ICryptoTransform transform;
			int mode = 0;

			try
			{
				if (encrypt)
				{
					transform = algorithm.CreateEncryptor();
				}
				else
				{
					transform = algorithm.CreateDecryptor();
				}
			}
			catch (System.Security.Cryptography.CryptographicException ex)
			{
				throw new CodecException(ex);
			}

			try
			{
				do
				{
					bytesRead = await input.ReadIntoAsync(buffer);

					if (bytesRead > 0)
					{
						count = 0;
						int transformedCount = 0;

						transformed.Empty();
						int blockSize = CryptoHelpers.GetCipherBlockSize(algorithm) / 8;

						// mode becomes 3 as soon as any data is read while decrypting, which the
						// empty-input check after the loop relies on.
						mode = encrypt ? 2 : 3;

						pending.Append(buffer, bytesRead);

						if (isStreamCipher)
						{
							count = pending.Size();
						}
						else
						{
							// For block ciphers at least one whole block is held back for
							// TransformFinalBlock. With 16-byte blocks and 40 pending bytes: 40 /
							// 16 = 2, minus 1 gives 1, so 16 bytes are transformed and 24 stay
							// pending; with 16 pending bytes nothing is transformed yet.
							count = pending.Size() / blockSize - 1;
							count = (count) * blockSize;
						}

						if (count > 0)
						{
							try
							{
								byte[] block = new byte[count];
								transformedCount = transform.TransformBlock(pending.ToBytes(), 0, count, block, 0);

								transformed.Append(block, transformedCount);

							}
							catch (Exception ex)
							{
								throw new CodecException(CodecException.FormatMessage(ex));
							}

							// Removes exactly the bytes just transformed, leaving the held-back
							// tail at the front for the next read.
							pending.DropFront(count);
						}

						output.Put(transformed.ToBytes());
					}

				} while (bytesRead > 0);

				// mode stays 0 only when no bytes were ever read, so this fails on empty input
				// when decrypting, except with algorithm 6.
				if (bytesRead <= 0 && !encrypt && mode != 3 && EncryptionAlgorithm != 6)
				{
					throw new CodecException("Input cannot be empty.");
				}

				byte[] finalBlock;

				try
				{
					// Processes whatever remains in pending, which for block ciphers is at least
					// the held-back final block once any data was read.
					finalBlock = transform.TransformFinalBlock(pending.ToBytes(), 0, pending.Size());
				}
				catch (Exception ex)
				{
					CodecException error = new CodecException(CodecException.GetErrorCode(ex), CodecException.FormatMessage(ex));
					throw error;
				}

				output.Put(finalBlock);

			}
			catch (IOException ex)
			{
				throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
			}
		}

		/// <summary>
		/// Copies between a file at path and the local file, data or a stream, through
		/// CryptStreamAsync when encryption is set and otherwise as a plain copy. encrypt reads the
		/// local source and writes path; decrypt reads path and writes the local file, or data when
		/// no local path is set.
		/// </summary>
		protected internal async Task TransferDataAsync(string path, bool encrypt, ByteBuffer4 data, ContentStream stream)
		{
			// Requires either data or a non-empty local path, checked before any file is opened.
			if (data == null && GetCharCount(GetLocalFilePath()) == 0)
				throw new CodecException(508, "Must provide either a file or data to encrypt/decrypt.");

			ContentStream source = null;
			ContentStream target = null;
			MemoryBuffer memoryTarget = null;

			bool closeSource = true;
			bool closeTarget = true;

			if (encrypt)
			{
				try
				{
					target = new FileChunkWriter(path);
				}
				catch (FileNotFoundException ex)
				{
					throw new CodecException(306, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
				}

				if (stream != null)
				{
					// A caller's stream is closed afterwards only if GetCloseStreamAfterTransfer()
					// allows it; sources opened here are always closed.
					closeSource = GetCloseStreamAfterTransfer();
					source = stream;
				}
				else if (data != null && data.Size() > 0)
				{
					source = new ByteArrayStream3(data.ToBytes());
				}
				else
				{
					try
					{
						source = new FileChunkReader(GetLocalFilePath());
					}
					catch (FileNotFoundException ex)
					{
						throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
					}
				}

				// On the encrypt side compression wraps the source, so bytes are handled by the
				// wrapper before they reach the cipher.
				if(HasCompression()) source = new DecodingStream(source, compressionMethod - 1);
			}
			else
			{
				try
				{
					source = new FileChunkReader(path);
				}
				catch (FileNotFoundException ex)
				{
					throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
				}

				if (GetCharCount(GetLocalFilePath()) > 0)
				{
					try
					{
						target = new FileChunkWriter(GetLocalFilePath());
					}
					catch (FileNotFoundException ex)
					{
						throw new CodecException(306, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
					}
				}
				else
				{
					// With no local path the result is collected in memory and copied into data in
					// the finally block, so data must be supplied in that case.
					target = memoryTarget = new MemoryBuffer();
				}

				// On the decrypt side the wrapper sits on the target, so bytes coming out of the
				// cipher pass through it before reaching the file or buffer.
				if(HasCompression()) target = new BufferedWriteStream(target, compressionMethod - 1);
			}

			try
			{
				if (HasEncryption())
				{
					await CryptStreamAsync(source, target, encrypt);
				}
				else
				{
					const int bufferSize = 262144;

					byte[] buffer = new byte[bufferSize];
					int bytesRead = 0;
					while ((bytesRead = await source.ReadIntoAsync(buffer)) > 0)
					{
						await target.WriteBytesAsync(buffer, 0, bytesRead);
					}
				}

			}
			catch (IOException ex)
			{
				throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
			}
			finally
			{
				try
				{
					if (closeSource && source != null)
					{
						source.CloseContent();
						source = null;
					}
					if (closeTarget && target != null)
					{
						// When writing to memory through a wrapper, the wrapper is closed first,
						// then memoryTarget's bytes are copied into data and memoryTarget itself
						// is closed.
						if(memoryTarget != null && GetCharCount(GetLocalFilePath()) == 0)
						{
							if (target != memoryTarget)
							{
								target.CloseContent();
								target = memoryTarget;
							}
							data.SetContent(memoryTarget.GetWrittenBytes());
						}
						target.CloseContent();
						target = null;
					}
				}
				catch (IOException)
				{
					// Close failures for either stream are reported as code 304.
					throw new CodecException(304, "Error writing data.");
				}
			}
		}

		/// <summary>
		/// Flushes a decrypting wrapper left in place after a download when the caller's stream is
		/// not to be closed, so output held by the wrapper is pushed out without closing the
		/// stream.
		/// </summary>
		private void FinishDecryption(ContentStream stream)
		{
			if (stream != null && stream is EncryptingStream && !GetCloseStreamAfterTransfer())
			{
				try
				{
					stream.FlushContent();
				}
				catch (Exception ex)
				{
					throw new CodecException(ex, 2801, "Error during decryption.");
				}
			}
		}

		/// <summary>
		/// Builds a CBC/PKCS7 decryptor from derived key and IV for use on the stream path. In FIPS
		/// mode algorithm 0 is always allowed and 8 only when CryptoEngine.IsAesAllowed() is true;
		/// any other code throws.
		/// </summary>
		protected internal System.Security.Cryptography.ICryptoTransform CreateDecryptor()
		{
			TextBuilder3 key = new TextBuilder3();
			TextBuilder3 iv = new TextBuilder3();
			DeriveKeyAndIV(key, iv);
			if (CryptoProviderBase.useFipsCompliant && EncryptionAlgorithm != 0 && (EncryptionAlgorithm != 8 || !CryptoEngine.IsAesAllowed()))
				throw new CodecException("FIPS does not support this algorithm.");

			try
			{
				System.Security.Cryptography.SymmetricAlgorithm algorithm = this.CreateSymmetricAlgorithm(EncryptionAlgorithm);
				CryptoHelpers.SetCipherMode(algorithm, System.Security.Cryptography.CipherMode.CBC);
				CryptoHelpers.SetCipherPadding(algorithm, System.Security.Cryptography.PaddingMode.PKCS7);
				return algorithm.CreateDecryptor(key.ToByteArray(), iv.ToByteArray());
			}
			catch (Exception ex)
			{
				throw new CodecException(ex.Message);
			}
		}

		/// <summary>
		/// Uses the explicit key and IV only when both are set, passing each through ProtectKey;
		/// otherwise derives both from EncryptionPassword with the selected KDF.
		/// </summary>
		protected internal void DeriveKeyAndIV(TextBuilder3 key, TextBuilder3 iv)
		{
			if (EncryptionKey.CharCount() > 0 && EncryptionIV.CharCount() > 0)
			{
				ProtectKey(EncryptionKey.ToByteArray(), key);
				ProtectKey(EncryptionIV.ToByteArray(), iv);
			}
			else
			{
				if (CryptoProviderBase.useFipsCompliant && kdfAlgorithm == 0)
					throw new CodecException(601, "The specified EncryptionPasswordKDF is not FIPS compliant.");

				try
				{
					System.Security.Cryptography.SymmetricAlgorithm algorithm = this.CreateSymmetricAlgorithm(EncryptionAlgorithm);
					// Key length comes from the cipher's default key size in bits divided by 8;
					// the IV length comes from GetKeySize.
					int keyLength = CryptoHelpers.GetCipherKeySize(algorithm) / 8;
					int ivLength = GetKeySize(EncryptionAlgorithm, CryptoHelpers.GetCipherBlockSize(algorithm));
					byte[] keyBytes = new byte[keyLength];
					byte[] ivBytes = new byte[ivLength];

					if (kdfAlgorithm == 0)
					{
						KeyDeriver deriver = new KeyDeriver();
						deriver.G(EncryptionPassword.AsString());
						deriver.y(10, keyBytes, ivBytes, false);
					}
					else if (kdfAlgorithm == 1)
					{
						// KDF 1: the salt is the SHA-256 of the password itself, and
						// PBKDF2-HMAC-SHA256 with 1000 iterations yields keyLength + ivLength
						// bytes. For a 32-byte key and a 16-byte IV, 48 bytes are produced: bytes
						// 0 to 31 become the key and 32 to 47 the IV.
						byte[] salt = CryptoHelpers.ComputeHashOf("sha256", EncryptionPassword.ToByteArray());
						byte[] derived = CryptoEngine.DerivePbkdf2("HMACSHA256", EncryptionPassword.ToByteArray(), salt, 1000, keyLength + ivLength);
						Array.Copy(derived, 0, keyBytes, 0, keyBytes.Length);
						Array.Copy(derived, keyBytes.Length, ivBytes, 0, ivBytes.Length);
					}

					key.SetToBytes(keyBytes);
					iv.SetToBytes(ivBytes);
				}
				catch (Exception)
				{
					// Every failure during derivation, including cipher creation, is reported as
					// the same 2801 error.
					throw new CodecException(2801, "Error when generating Key and IV.");
				}
			}
		}

		/// <summary>
		/// Runs the raw bytes through a CharsetConverter in format 8 without line wrapping and
		/// stores the converter's output bytes in output.
		/// </summary>
		protected internal void ProtectKey(byte[] data, TextBuilder3 output)
		{
			CharsetConverter converter = new CharsetConverter(null, syncObject);
			converter.SetLineWrapping(false);
			converter.SetInputBytes(data);
			converter.SetFormat(8);
			try
			{
				converter.Encode();
			}
			catch (CodecException)
			{
				output.SetToBytes(CryptoProviderBase.emptyBytes);
			}
			output.SetToBytes(converter.GetOutputBytes());
		}

		/// <summary>
		/// Creates the local file when transferProgress[1].Total is 0; ProcessDataAsync calls this
		/// for downloads written to a local file.
		/// </summary>
		protected internal void EnsureDownloadFile()
		{
			if (transferProgress[1].Total == 0)
			{
				try
				{
					new LocalFileInfo(this.GetLocalFilePath()).CreateNew();
				}
				catch (IOException ex)
				{
					throw new CodecException(611, CodecException.FormatMessage(ex));
				}
			}
		}

		/// <summary>
		/// Ignores null or empty paths and swallows delete failures, so cleanup in a finally block
		/// cannot replace the real error.
		/// </summary>
		protected internal void DeleteFileQuietly(string path)
		{
			if (path == null || path.Length == 0)
				return;

			try
			{
				new LocalFileInfo(path).Delete();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates a temporary file under TempPath and writes the result of K() into output;
		/// StartTransfer uses it to fill DownloadTempFile.
		/// </summary>
		protected internal void ReadTempFileName(TextBuilder3 output)
		{
			LocalFileInfo tempFile = LocalFileInfo.CreateTemp(TempPath.AsString());
			string name = tempFile.K();
			output.SetTo(name);
		}

		/// <summary>
		/// Returns 0 for an empty path instead of querying the file system.
		/// </summary>
		protected internal long GetFileLength(string path)
		{
			if (this.GetCharCount(path) > 0)
				return new LocalFileInfo(path).J();
			else
				return 0;
		}

		/// <summary>
		/// For a stream this counts only the bytes from the current position to the end, e.g.
		/// length 1000 at position 200 gives 800; otherwise the local file, then data, then 0.
		/// </summary>
		protected internal long GetContentLength(ByteBuffer4 data)
		{
			if (UploadStream != null)
				return UploadStream.UnderlyingStream.Length - UploadStream.UnderlyingStream.Position;
			else if (LocalFile.D() != 0)
				return new LocalFileInfo(this.GetLocalFilePath()).J();
			else if (data.Size() != 0)
				return data.Size();
			else
				return 0;
		}

		/// <summary>
		/// Throws 611 naming the path when the check on the local file fails; does nothing when
		/// LocalFile.D() is not greater than 0.
		/// </summary>
		protected internal void ValidateReadableFile()
		{
			if (LocalFile.D() > 0)
			{
				if (!new LocalFileInfo(this.GetLocalFilePath()).G())
					throw new CodecException(611, "Cannot open file \"" + this.GetLocalFilePath() + "\" for reading.");
			}
		}

		/// <summary>
		/// Refuses only a download that would start at byte 0 (StartByte 0 and Range empty,
		/// starting with "0-", or ignored through SkipRangeCheck) when Overwrite is false; a resume
		/// may write into an existing file.
		/// </summary>
		protected internal void ValidateOverwrite()
		{
			if (LocalFile.D() > 0)
			{
				bool exists = new LocalFileInfo(this.GetLocalFilePath()).G();
				if (!Overwrite && exists && StartByte == 0 && (SkipRangeCheck || Range.CharCount() == 0 || Range.StartsWithIgnoreCase("0-")))
					throw new CodecException(608, "LocalFile exists and Overwrite is set to False.");
			}
		}

		/// <summary>
		/// Builds the Range header value, adding StartByte to the range start. Range "100-199" with
		/// StartByte 0 gives "bytes=100-199"; with StartByte 50 gives "bytes=150-199"; with no
		/// Range it gives "bytes=50-". StartByte 100 with "0-99" throws, since 100 &gt;= 99.
		/// </summary>
		protected internal void BuildRangeHeader(TextBuilder3 header)
		{
			header.Reset();
			if (StartByte <= 0 && Range.CharCount() > 0)
			{
				header.SetTo("bytes=");
				header.Add(Range.AsString());
			}
			else if (StartByte > 0)
			{
				long first = StartByte;
				long last = -1;
				if (Range.CharCount() > 0)
				{
					int dash = Range.IndexOfChar('-');
					// With StartByte > 0 the range must have digits before the dash; a leading
					// dash or no dash throws 202.
					if (dash <= 0)
						throw new CodecException(202, "The Range property's value is not formatted correctly.");
					// header is used as scratch space to parse the two numbers and is overwritten
					// with the final value afterwards.
					header.SetFrom(Range);
					header.KeepRange(0, dash);
					first += header.ParseLong();
					if (Range.CharCount() > dash + 1)
					{
						header.SetTo(Range.TextFrom(dash + 1));
						last = header.ParseLong();
						if (first >= last)
							throw new CodecException(202, "The StartByte property must be less than the size of the byte range specified by the Range property.");
					}
				}
				header.SetTo("bytes=");
				header.AppendLongValue(first);
				header.AppendCharacter('-');
				if (last > -1)
				{
					header.AppendLongValue(last);
				}
			}
		}

		/// <summary>
		/// For a resume, plain downloads to a local file and encrypted or compressed downloads
		/// through a DownloadTempFile enable pipelining; an encrypted or compressed resume into
		/// InputStream is refused with 609.
		/// </summary>
		protected internal void PrepareResume(bool decrypt)
		{
			if (StartByte > 0 || !SkipRangeCheck && Range.CharCount() > 0 && !Range.StartsWithIgnoreCase("0-"))
			{
				if ((!decrypt || !HasEncryption()) && !HasCompression())
				{
					if (LocalFile.D() > 0)
					{
						this.SetPipelining(true);
					}
				}
				else
				{
					if (InputStream != null)
						throw new CodecException(609, "Resuming a download of an encrypted file to a stream is not supported.");
					if (this.DownloadTempFile.CharCount() > 0)
					{
						this.SetPipelining(true);
					}
				}
			}
		}

		protected internal void BeginTransfer(bool decrypt)
		{
			BeginTransferAt(decrypt, -1);
		}

		protected internal void BeginTransferAt(bool decrypt, long length)
		{
			this.StartTransfer(decrypt, length, true);
		}

		/// <summary>
		/// Chooses where the response body goes. Encrypted or compressed bodies go either through
		/// wrappers on InputStream or into DownloadTempFile for ProcessDataAsync to decode; plain
		/// bodies go straight to InputStream or the local file.
		/// </summary>
		protected internal void StartTransfer(bool decrypt, long length, bool beginProgress)
		{
			if (InputStream == null && LocalFile.D() > 0)
			{
				ValidateOverwrite();
			}

			SeekStartOffset(true);

			if ((decrypt && HasEncryption()) || HasCompression())
			{
				if (InputStream != null)
				{
					ContentStream target = InputStream;
					if (HasCompression())
					{
						// The decryptor is wrapped outermost, so incoming bytes are decrypted
						// first, then passed through the compression wrapper into InputStream.
						target = new BufferedWriteStream(target, compressionMethod - 1);
					}
					if (decrypt && HasEncryption())
					{
						target = new EncryptingStream(target, CreateDecryptor());
					}
					base.SendData(target);
				}
				else
				{
					if (this.DownloadTempFile.CharCount() == 0)
					{
						// A generated temp file is new, so it cannot hold the earlier part of a
						// resumed download; a resume therefore requires the caller to name the
						// temp file.
						if (StartByte > 0 || !SkipRangeCheck && Range.CharCount() > 0 && !Range.StartsWithIgnoreCase("0-"))
							throw new CodecException(610, "DownloadTempFile must be specified when resuming download of an encrypted file.");
						ReadTempFileName(this.DownloadTempFile);
					}
					((HttpClientBase)this).SetLocalFileName(this.DownloadTempFile.AsString());
				}
			}
			else
			{
				if (InputStream != null)
				{
					base.SendData(InputStream);
				}
				else if (LocalFile.D() > 0)
				{
					((HttpClientBase)this).SetLocalFileName(GetLocalPath());
				}
			}

			if (beginProgress)
				BeginProgress(length);
		}

		/// <summary>
		/// Undoes StartTransfer for another attempt: ends progress, turns pipelining off, zeroes
		/// the content offset and detaches files and streams.
		/// </summary>
		protected internal void RestartTransfer()
		{
			EndProgress();
			this.SetPipelining(false);
			SeekStartOffset(false);
			ResetResponseState();
		}

		/// <summary>
		/// Finishes a download after the request. If the body did not go to a temp file or
		/// InputStream, it is copied into data or the local file is ensured. A temp file is then
		/// decoded and always deleted and cleared, even if decoding fails.
		/// </summary>
		protected internal async Task ProcessDataAsync(ByteBuffer4 data, bool decrypt)
		{
			if ((!decrypt && !HasCompression() || (DownloadTempFile.CharCount() == 0)) && (InputStream == null))
			{
				if(LocalFile.D() == 0) {
					ReadRequestData(data);
				} else
					EnsureDownloadFile();
			}

			if ((decrypt || HasCompression()) && (DownloadTempFile.CharCount() > 0))
			{
				try
				{
					await TransferDataAsync(DownloadTempFile.AsString(), false, data, null);
				}
				finally
				{
					DeleteFileQuietly(DownloadTempFile.AsString());
					DownloadTempFile.Reset();
				}
			}
		}

		/// <summary>
		/// Attaches the upload source in the order fileName, UploadStream, local file; returns true
		/// only when none is present, telling the caller there is no body source.
		/// </summary>
		protected internal async Task<bool> CheckSourceAsync(string fileName)
		{
			if (GetCharCount(fileName) > 0)
			{
				((HttpClientBase) this).SetAttachedFile(fileName);
			}
			else if (UploadStream != null)
			{
				await base.WriteDataAsync(UploadStream);
			}
			else if(LocalFile.D() > 0)
				((HttpClientBase) this).SetAttachedFile(GetLocalFilePath());
			else
				return true;
			return false;
		}

		/// <summary>
		/// Reads one fragment of at most FragmentSize bytes into chunk. With total 25 MB, StartByte
		/// 20 MB and a 10 MB fragment, 5 MB are read. Stream and file sources are already
		/// positioned, while in-memory data is read from offset StartByte.
		/// </summary>
		private async Task ReadChunkAsync(ContentStream source, ByteBuffer4 data, bool fromFile, long total, ByteBuffer4 chunk)
		{
			int length = (int) (total - StartByte > FragmentSize ? FragmentSize : total - StartByte);

			if (UploadStream != null || fromFile)
			{
				chunk.SetLength(length);
				int remaining = length;
				// ReadIntoAsync may return fewer bytes than asked, so the loop keeps filling the
				// gap at offset length - remaining until the fragment is complete.
				while (remaining > 0)
				{
					try
					{
						int before = remaining;

						int bytesRead = await source.ReadIntoAsync(chunk.RawBuffer(), length - remaining, remaining);

						remaining = before - bytesRead;
					}
					catch (IOException ex)
					{
						// The partial chunk is discarded before the error is raised, with 611 for
						// files and 612 for streams.
						chunk.Empty();
						if (fromFile)
							throw new CodecException(611, "Error when reading file: " + CodecException.FormatMessage(ex));
						else
							throw new CodecException(612, "Error when reading stream: " + CodecException.FormatMessage(ex));
					}
				}
			}
			else
				chunk.AppendBytes(data.BytesFrom((int) StartByte), length);
		}

		/// <summary>
		/// Uploads total bytes in FragmentSize pieces starting at StartByte, calling
		/// OnFragmentCompleteAsync and FireFragmentComplete per piece. An empty upload only reports
		/// 0% and 100%, with any failure from those reports ignored.
		/// </summary>
		protected internal async Task SendFragmentsAsync(long total, ByteBuffer4 data, string fileName)
		{
			if (total == 0)
			{
				try
				{
					FireProgress(0, 0, 0, 0);
				}
				catch (Exception)
				{
				}
				try
				{
					FireProgress(0, 0, 0, 100);
				}
				catch (Exception)
				{
				}

				return;
			}

			bool fromFile = false; //Only True if using file as source.
			ContentStream file = null;

			// A named file or the local file is opened here and skipped to StartByte; an upload
			// stream is skipped in place. Failure to open or skip throws 611 or 612.
			if (GetCharCount(fileName) > 0 || ((UploadStream == null) && (LocalFile.D() > 0)))
			{
				string path = (GetCharCount(fileName) > 0) ? fileName : GetLocalFilePath();

				try
				{
					file = new FileChunkReader(path);
					if (StartByte > 0)
						file.Skip(StartByte);

				}
				catch (Exception)
				{
					if (file != null) {
						try {
							file.CloseContent();
						} catch (IOException) {
						}
					}
					throw new CodecException(611, "Cannot open file \"" + path + "\" for reading.");
				}

				fromFile = true;
			}
			else if ((UploadStream != null) && (StartByte > 0))
			{
				try
				{
					UploadStream.Skip(StartByte);
				}
				catch (Exception)
				{
					throw new CodecException(612, "Could not seek upload stream to StartByte.");
				}
			}

			// Ceiling division: 25 MB with 10 MB fragments gives 2 + 1 = 3 fragments;
			// fragmentIndex starts at the fragment containing StartByte.
			fragmentCount = (int) (total / FragmentSize) + (total % FragmentSize == 0 ? 0 : 1);
			fragmentIndex = (int) (StartByte / FragmentSize);

			if (StartByte < total)
			{
				BeginProgressOnce(total);

				try
				{
					ByteBuffer4 chunk = new ByteBuffer4();
					// The loop ends only when StartByte reaches total, and neither this method nor
					// ReadChunkAsync advances StartByte.
					do
					{
						await ReadChunkAsync(!fromFile ? UploadStream : file, data, fromFile, total, chunk);
						await (this).OnFragmentCompleteAsync(chunk, total);

						fragmentIndex = fragmentIndex+1;
						bool[] abort = new bool[1];
						// A handler sets abort[0] to stop the upload, which is reported as code
						// 606.
						FireFragmentComplete(fragmentIndex, fragmentCount, abort);
						if (abort[0])
						{
							throw new CodecException(606, "Upload was aborted by user.");
						}
					}
					while (StartByte < total);

					chunk = null;
				}
				catch (CodecException)
				{
					// On a CodecException, the file opened here is closed before the error is
					// rethrown; close failures are ignored.
					if (fromFile)
					{
						try
						{
							file.CloseContent();
						}
						catch (IOException)
						{
						}
					}
					throw;
				}
				finally
				{
					(this).EndProgress();
				}
			}

			// StartByte and the fragment counters are cleared after a completed upload, so a later
			// transfer starts from byte 0.
			StartByte = 0;
			fragmentIndex = fragmentCount = 0;
			if (UploadStream != null && GetCloseStreamAfterTransfer())
			{
				try
				{
					UploadStream.CloseContent();
				}
				catch (Exception ex)
				{
					throw new CodecException(612, "Error when closing stream: " + CodecException.FormatMessage(ex));
				}
			}

			if (fromFile)
			{
				try
				{
					file.CloseContent();
				}
				catch (IOException ex)
				{
					throw new CodecException(611, "Error when closing file: " + CodecException.FormatMessage(ex));
				}
			}
		}

		protected internal virtual async Task OnFragmentCompleteAsync(ByteBuffer4 chunk, long total)
		{
		}

		/// <summary>
		/// Percentage of progressBase + progressCurrent over progressTotal. 25 of 100 gives 25, an
		/// unknown total (-1) gives -1, and a zero-byte transfer already past its first report
		/// gives 100.
		/// </summary>
		private int GetProgressPercent()
		{
			long done = progressBase + progressCurrent;

			if (progressTotal == -1)
			{
				return -1;
			}

			if (done == 0)
			{
				if ((progressTotal == 0) && ((progressState == 2) || (progressState == 4)))
					return 100;
				else
					return 0;
			}

			if (done == progressTotal)
				return 100;
			else
				return (int) ((done / (double) (progressTotal)) * 100);
		}

		/// <summary>
		/// Starts download progress; total -1 leaves progressTotal at -1 so UpdateProgress fills it
		/// in from the response later. With ProgressAbsolute the count starts at StartByte:
		/// StartByte 40 of 100 plus 30 received reads 70%, while non-absolute gives 30 of 60, 50%.
		/// </summary>
		protected internal void BeginProgress(long total)
		{
			EndProgress();
			progressBase = ProgressAbsolute ? StartByte : 0;
			progressCurrent = 0;

			if (total >= 0)
			{
				progressTotal = total;
				if (!ProgressAbsolute)
					progressTotal -= StartByte;
			}

			progressState = 3;
		}

		/// <summary>
		/// Only the outermost call sets up upload progress; nested calls just deepen progressDepth
		/// so that the matching EndProgress calls unwind without resetting it.
		/// </summary>
		protected internal void BeginProgressOnce(long total)
		{
			if (progressDepth == 0)
			{
				EndProgress();

				progressDepth++;
				progressBase = ProgressAbsolute ? StartByte : 0;
				progressCurrent = 0;
				progressTotal = total;
				if (!ProgressAbsolute)
					progressTotal -= StartByte;
				progressState = 1;
			}
			else
				progressDepth++;
		}

		/// <summary>
		/// Raises a progress event for -1 or 100%, or once the percentage has grown by at least
		/// ProgressStep since the last event. lastProgressPercent starts at -1, so a first 0%
		/// report passes with step 1.
		/// </summary>
		private void ReportProgress(int direction)
		{
			int percent = GetProgressPercent();

			if (((percent == -1) || (percent == 100)) || ((percent - lastProgressPercent) >= ProgressStep))
			{
				lastProgressPercent = percent;
				FireProgress(direction, progressBase + progressCurrent, progressTotal, lastProgressPercent);
			}
		}

		protected internal void EndProgress()
		{
			ResetProgress(false);
		}

		/// <summary>
		/// Without force, this only decrements the depth and keeps the state while outer
		/// BeginProgressOnce calls remain; with force, or at depth zero, everything returns to idle
		/// with counters at -1.
		/// </summary>
		private void ResetProgress(bool force)
		{
			progressDepth--;
			if (!force && progressDepth > 0)
				return;

			progressDepth = 0;
			progressState = 0;
			progressTotal = progressCurrent = progressBase = -1;
			lastProgressPercent = -1;
		}

		/// <summary>
		/// Advances progress from the Fire* overrides: bytes -1 means start of transfer, -2 end of
		/// transfer, otherwise a running byte count for the request. Upload states accept only
		/// direction 0 and download states only direction 1.
		/// </summary>
		private void UpdateProgress(int direction, long bytes)
		{
			if (progressState == 0 || (progressState <= 2 && direction != 0) || (progressState >= 3 && direction != 1))
				return;

			switch (progressState)
			{
				case 1:
					try
					{
						ReportProgress(direction);
					}
					finally
					{
						progressState = 2;
					}
					break;
				case 2:
					if (bytes == -1)
						return;
					else if (bytes == -2)
					{
						// A request that ended short of the total folds its count into
						// progressBase, so the next request's counts add on top of it instead of
						// restarting from zero.
						if (progressBase + progressCurrent == progressTotal)
						{
							bytes = 0;
						}
						else
						{
							progressBase += progressCurrent;
							progressCurrent = 0;
							break;
						}
					}
					else if (progressBase + bytes > progressTotal)
					{
						// Clamped so the reported count never exceeds progressTotal.
						bytes = progressTotal - progressBase;
					}

					if (bytes >= 0)
						progressCurrent = bytes;

					try
					{
						ReportProgress(direction);
					}
					finally
					{
						// Reaching the total forces a full reset so later events of this transfer
						// are ignored.
						if (progressBase + progressCurrent == progressTotal)
							ResetProgress(true);
					}
					break;
				case 3:
					// An unknown download total is resolved on the first event: -1 when
					// GetStatusKind() is 2 and GetBodyMode() is 2, otherwise
					// transferProgress[1].Total, plus StartByte in absolute mode.
					if (progressTotal < 0)
					{
						if (base.GetStatusKind() == 2 && GetBodyMode() == 2)
						{
							progressTotal = -1;
						}
						else
						{
							progressTotal = transferProgress[1].Total;

							if (ProgressAbsolute)
								progressTotal += StartByte;
						}
					}

					try
					{
						ReportProgress(direction);
					}
					finally
					{
						progressState = 4;
					}
					break;
				case 4:
					if (bytes == -2)
					{
						if (progressBase + progressCurrent == progressTotal)
						{
							bytes = 0;
						}
						else if (progressTotal == -1)
						{
							// With an unknown total there is no completion point, so the end of
							// the transfer resets progress directly.
							ResetProgress(true);
							break;
						}
					}

					if(bytes >= 0)
						progressCurrent = bytes;

					try
					{
						ReportProgress(direction);
					}
					finally
					{
						if (progressBase + progressCurrent == progressTotal)
							ResetProgress(true);
					}
					break;
			}
		}

		protected internal async Task SendFileAsync(string path, int action, string text)
		{
			await SendDataAsync(path, action, text, true);
		}

		/// <summary>
		/// The text is encoded with the session charset (utf-8 after Reset) and passed on with
		/// length -1.
		/// </summary>
		protected internal async Task SendDataAsync(string path, int action, string text, bool sendFile)
		{
			await UploadFragment(path, action, settings.EncodeBytes(text), -1, sendFile);
		}

		/// <summary>
		/// The UTF-8 byte order mark, EF BB BF, stripped by ReadResponseBody.
		/// </summary>
		public static byte[] Utf8Bom = new byte[] { (byte) 239, (byte) 187, (byte) 191 };
		protected internal virtual void ResetResponseState()
		{
			
			RequestHeaders2.Clear();
			CustomHeaders.Clear();
            
			((HttpClientBase)this).SetLocalFileName("");
            ((HttpClientBase)this).SetAttachedFile("");

			// The output stream is captured before being detached so FinishDecryption can still
			// flush it afterwards.
			ContentStream stream = base.GetOutputStream();
			base.SendData(null);
			base.WriteData(null);
			FinishDecryption(stream);

		}

		/// <summary>
		/// Decodes the response body with the session charset, skipping a leading UTF-8 byte order
		/// mark if present.
		/// </summary>
		protected internal void ReadResponseBody(TextBuilder3 output)
		{
			byte[] body = GetOutputBytes();	

			if (ByteBuffer3.HasPrefix(body, Utf8Bom))
				output.SetTo(settings.DecodeBytes(body, Utf8Bom.Length, body.Length - Utf8Bom.Length));
			else
				output.SetTo(settings.ToText(body));
		}

		protected internal virtual void OnRetry()
		{
		}

		protected internal void ReadRequestData(ByteBuffer4 data)
		{
			data.SetContent(GetOutputBytes());
		}

		/// <summary>
		/// Sends the request and, on success, optionally passes the body to FinishRequest. On
		/// failure with a non-empty body the error goes to HandleError; either way the original
		/// error is rethrown.
		/// </summary>
		protected internal async Task ExecuteRequestAsync(int action, bool readResponse)
		{
			CodecException error = null;
			try
			{
				// PATCH and MOVE are sent through the PUT path with the verb overridden; the
				// finally block clears the override so it cannot leak into the next request.
				if (action == (int) HttpAction.Patch)
				{
					SetRequestVerb("PATCH");
					action = (int) HttpAction.Put;
				}
				else if (action == (int) HttpAction.Move)
				{
					SetRequestVerb("MOVE");
					action = (int) HttpAction.Put;
				}
				await DrainResponseAsync(action);
			}
			catch (CodecException ex)
			{
				error = ex;
			}
			finally
			{
				SetRequestVerb("");
			}

			TextBuilder3 body = new TextBuilder3();

			if (error != null)
			{
				ReadResponseBody(body); // get error data
				// 301 is the code ThrowIfInterrupted uses; 301 and 201 skip HandleError even when
				// a body is present.
				if (body.CharCount() > 0 && error.GetCode() != 301 && error.GetCode() != 201)
				{
					await HandleError(body);
					throw error;
				}
				else
				{
					// Only a failed HEAD calls the OnRetry hook, and only on this no-HandleError
					// path.
					if (action == (int) HttpAction.Head)
						OnRetry();
					throw error;
				}
			}
			else if (readResponse)
			{
				ReadResponseBody(body);
				await FinishRequest(body);
			}
		}

		private void AppendRawRequest(TextBuilder3 output)
		{
			if (!HasCookieJar())
				throw new CodecException(602, "You must set TransferredRequest to ON first.");

			output.Add(
				(ResponseBody != null ? StringUtil.FromUtf8(ResponseBody) : "") +
					StringUtil.FromUtf8(RequestHeaders.ToBytes())
				);
		}

		private void AppendRawResponse(TextBuilder3 output)
		{
			if (!HasCookieJar())
				throw new CodecException(602, "You must set TransferredRequest to ON first.");

			output.Add(
				GetStatusLine() +
					"\r\n" +
					GetOutputString() +
					"\r\n" +
					StringUtil.DecodeUtf8Bytes(GetOutputBytes())
				);
		}

		/// <summary>
		/// Returns the value of the first response header whose name MatchesName accepts, or ""
		/// when none does.
		/// </summary>
		protected internal string FindHeaderValue(string name)
		{
			ObjectList2 headers = GetHeaders();
			for (int i = 0; i < headers.Count; i++)
			{
				OptionPair header = (OptionPair) headers[i];
				if (header.MatchesName(name))
					return header.GetValue();
			}

			return "";
		}

		/// <summary>
		/// Appends the request and response traces only when HasCookieJar() is true, adding
		/// BEGIN/END markers when LogTransfers is set. Any exception is swallowed so tracing cannot
		/// fail a transfer.
		/// </summary>
		protected internal void LogTransfer()
		{
			if (!HasCookieJar())
				return;

			try
			{
				// update raw headers data
				if (LogTransfers) RawRequest.Add("*********BEGIN REQUEST*********\r\n");
				AppendRawRequest(RawRequest);
				if (LogTransfers)
				{
					RawRequest.Add("\r\n*********END REQUEST*********\r\n");
					RawResponse.Add("*********BEGIN RESPONSE*********\r\n");
				}
				AppendRawResponse(RawResponse);
				if (LogTransfers) RawResponse.Add("\r\n*********END RESPONSE*********\r\n");
			}
			catch (Exception)
			{
			}
		}

		protected internal void ClearTraceBuffers()
		{
			RawRequest.Reset();
			RawResponse.Reset();
		}

		/// <summary>
		/// RequestHeaders2 keeps duplicates, so repeated names are all sent.
		/// </summary>
		protected internal void AddHeader2(string name, string value)
		{
			this.SetHeader(RequestHeaders2, name, value, true);
		}

		protected internal void AddIntHeader(string name, int value)
		{
			StringPair2 header = new StringPair2();
			header.SetFirst(name);
			header.ResetSecond(value);
			PutHeader(RequestHeaders2, header, true);
		}

		protected internal void AddLongHeader(string name, long value)
		{
			StringPair2 header = new StringPair2();
			header.SetFirst(name);
			header.SetSecondOffset(value);
			PutHeader(RequestHeaders2, header, true);
		}

		/// <summary>
		/// Skips null and empty values, adding to RequestHeaders2; AddHeader below is the
		/// CustomHeaders counterpart.
		/// </summary>
		protected internal void AddHeaderIfNotEmpty(string name, string value)
		{
			if ((value != null) && GetCharCount(value) > 0)
				AddHeader2(name, value);
		}

		protected internal void AddCustomIntHeader(string name, int value)
		{
			StringPair2 header = new StringPair2();
			header.SetFirst(name);
			header.ResetSecond(value);
			PutHeader(CustomHeaders, header, false);
		}

		protected internal void AddCustomLongHeader(string name, long value)
		{
			StringPair2 header = new StringPair2();
			header.SetFirst(name);
			header.SetSecondOffset(value);
			PutHeader(CustomHeaders, header, false);
		}

		protected internal void AddCustomHeader(string name, string value)
		{
			this.SetHeader(CustomHeaders, name, value, false);
		}

		protected internal void SetHeader(ObjectList2 headers, string name, string value, bool allowDuplicates)
		{
			StringPair2 header = new StringPair2();
			header.SetFirst(name);
			header.SetSecond(value);
			PutHeader(headers, header, allowDuplicates);
		}

		/// <summary>
		/// Ignores headers with an empty name. When duplicates are not allowed, an existing header
		/// with the same name, compared without case, gets the new value in place.
		/// </summary>
		private void PutHeader(ObjectList2 headers, StringPair2 header, bool allowDuplicates)
		{
			if (GetCharCount(header.GetFirst()) == 0)
				return;

			int index = allowDuplicates ? -1 : IndexOfHeader(headers, header.GetFirst());
			if (index >= 0)
				((StringPair2) headers[index]).SetSecond(header.GetSecond());
			else
				headers.Add(header);
		}

		protected internal void AddIntHeaderIf(bool condition, string name, int value)
		{
			if (condition)
				AddCustomIntHeader(name, value);
		}

		protected internal void AddHeaderIf(bool condition, string name, string value)
		{
			if (condition) AddCustomHeader(name, value);
		}

		/// <summary>
		/// Adds to CustomHeaders only when value is non-empty, replacing any header of the same
		/// name.
		/// </summary>
		protected internal void AddHeader(string name, string value)
		{
			AddHeaderIf(((value != null) && GetCharCount(value) > 0), name, value);
		}

		protected internal bool ContainsHeader(ObjectList2 headers, string name)
		{
			return IndexOfHeader(headers, name) >= 0;
		}

		/// <summary>
		/// Index of the first header whose name matches without regard to case, or -1.
		/// </summary>
		protected internal int IndexOfHeader(ObjectList2 headers, string name)
		{
			for (int i = 0; i < headers.Count; i++)
			{
				StringPair2 header = (StringPair2) headers[i];
				if (CompareIgnoreCase(name, header.GetFirst()) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		protected internal void RemoveHeader(ObjectList2 headers, string name)
		{
			int index = IndexOfHeader(headers, name);
			if (index >= 0)
				headers.RemoveAt(index);
		}

		/// <summary>
		/// True only when every bit of flag is set: value 6 with flag 2 is true, with flag 3 false,
		/// since 6 &amp; 3 = 2.
		/// </summary>
		protected internal bool HasFlag(int value, int flag)
		{
			return ((value & flag) == flag);
		}

		protected internal void WriteDefaultUserAgent(TextBuilder3 output)
		{
			// Its one caller (BlobClient.Uploads) hands the text on as the id of a new block, so it is a fresh
			// unique id of fixed length (all block ids of a blob must be as long).
			output.SetTo(ByteArrayHelper.NewId());
		}

		/// <summary>
		/// Always resets output first, so an empty list leaves it empty; ["a","b"] with "," gives
		/// "a,b".
		/// </summary>
		protected internal void JoinValues(StringList values, string separator, TextBuilder3 output)
		{
			output.Reset();
			if (values.Size() == 0)
				return;

			for (int i = 0; i < values.Size(); i++)
			{
				if (i > 0)
				{
					output.Add(separator);
				}
				output.Add(values.ItemAt(i));
			}
		}

		protected internal void ReadHeaderValues(string value, string separator, StringList values)
		{
			ParseHeaderValues(value, separator, values, true, false, false);
		}

		/// <summary>
		/// Splits value on separator into values, trimming tokens, dropping empty ones unless
		/// keepEmpty, and dropping repeats unless allowDuplicates. An empty value returns before
		/// values is reset, leaving the list as it was.
		/// </summary>
		protected internal void ParseHeaderValues(string value, string separator, StringList values, bool trim, bool keepEmpty, bool allowDuplicates)
		{
			if (GetCharCount(value) == 0)
				return;

			QueryTokenizer tokenizer = new QueryTokenizer(value, separator, false);
			tokenizer.SkipEmpty(!keepEmpty);

			values.Reset();

			TextBuilder3 token = new TextBuilder3();

			while (tokenizer.HasMore())
			{
				token.SetTo(tokenizer.NextItem());
				if (trim)
				{
					token.TrimText();
					if (!(keepEmpty) && token.CharCount() == 0)
					{
						continue;
					}
				}

				if (!allowDuplicates && values.IndexOf(token.AsString()) >= 0)
				{
					continue;
				}

				values.Append(token.AsString());
			}
		}

		/// <summary>
		/// Normalises a separated header value: "a, b,,a" with "," becomes "a,b". An empty input
		/// leaves output untouched.
		/// </summary>
		protected internal void ReadHeaderValue(string value, string separator, TextBuilder3 output)
		{
			if (GetCharCount(value) == 0)
				return;

			StringList values = new StringList();
			ReadHeaderValues(value, separator, values);
			JoinValues(values, separator, output);
		}

		/// <summary>
		/// Splits at the last "/" by default: "/a/b/c.txt" gives folder "/a/b" and name "c.txt",
		/// and "file.txt" gives name "file.txt" with folder "". With fromStart, one leading "/" is
		/// dropped and the split is at the first "/": "/a/b/c" gives folder "a" and name "b/c".
		/// </summary>
		public static void SplitPath(string path, TextBuilder3 folder, TextBuilder3 name, bool fromStart)
		{
			folder.SetTo(path);
			if (fromStart && folder.StartsWithIgnoreCase("/"))
			{
				folder.DropStart(1);
			}
			int index = fromStart ? folder.IndexOfText("/") : folder.LastIndexOfText("/");
			if (index > -1)
			{
				// A trailing slash, as in "a/b/", leaves name unchanged and only trims the folder
				// to "a/b".
				if (index < folder.CharCount() - 1)
				{
					name.SetTo(folder.TextFrom(index + 1));
				}
				folder.KeepRange(0, index);
			}
			else if (!fromStart)
			{
				name.SetTo(folder.AsString());
				folder.SetTo("");
			}
		}

		protected internal void RequireValue(string value, string message)
		{
			this.ValidateValue(value, message, false);
		}

		/// <summary>
		/// Null and empty values both fail, with code 604 when required and 202 otherwise;
		/// RequireValue uses 202.
		/// </summary>
		protected internal void ValidateValue(string value, string message, bool required)
		{
			if ((value == null) || (this.GetCharCount(value) == 0))
				throw new CodecException(required ? 604 : 202, message);
		}

		public override void FireEndTransfer(int direction)
		{
			if (progressEvents != null)
				progressEvents.FireEndTransfer(direction);

			// -2 tells UpdateProgress the request has ended.
			UpdateProgress(direction, -2);
			
		}

		public override void FireError(int errorCode, string description)
		{
			if (progressEvents != null)
				progressEvents.FireError(errorCode, description);
		}

		public virtual void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
		}

		public override void FireHeader(string field, string value)
		{
			if (progressEvents != null)
				progressEvents.FireHeader(field, value);
		}

		public override void FireLog(int logLevel, string message, string logType)
		{
			if (progressEvents != null)
				progressEvents.FireLog(logLevel, message, logType);
		}

		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
		{
			if (progressEvents != null)
				progressEvents.FireProgress(direction, bytesTransferred, totalBytes, percentDone);
		}

		public override void FireStartTransfer(int direction)
		{
			if (progressEvents != null)
				progressEvents.FireStartTransfer(direction);

			// -1 tells UpdateProgress a request has started, so upload and download states make
			// their first report.
			UpdateProgress(direction, -1);
		}

		public override void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
		{
			if (allowTransferEventOnly)
				this.FlushBodyOut();

			if (progressEvents != null)
				progressEvents.FireTransfer(direction, bytesTransferred, percentDone, text);

			// The running byte count of the current request is what UpdateProgress stores as
			// progressCurrent.
			UpdateProgress(direction, bytesTransferred);
		}
	}
}
