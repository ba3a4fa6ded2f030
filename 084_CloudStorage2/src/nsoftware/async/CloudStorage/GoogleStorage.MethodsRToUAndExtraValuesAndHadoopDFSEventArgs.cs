/*
 * Exposes asynchronous storage operations that each follow the same pattern. Each operation takes
 * its own guard, attaches the caller's cancellation token to the shared storageClient, and awaits
 * the matching client call. It maps a CodecException to a CloudStorageException, then clears the
 * token and releases the guard. Because the token lives on storageClient rather than being passed
 * per call, the clear in each finally block keeps a later call from seeing an old token. A license
 * provider and three read-only event argument classes follow.
 */
using System;
using System.ComponentModel;
using CloudStorage2;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;


namespace nsoftware.@async.CloudStorage {

	public partial class GoogleStorage: Component, IStorageService, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {

		/// <summary>
		/// Only one Reset runs at a time because of ResetGuard; calls to other operations use their
		/// own guards and are not blocked by it.
		/// </summary>
		public async Task Reset(CancellationToken cancellationToken) {
			RTKCheck();
			// The wait sits outside the try, so a wait cancelled by the token throws before the
			// finally block and never releases a guard it did not take.
			if(!disposed) await ResetGuard.WaitAsync(cancellationToken);
			try {
				try {
					// The token is stored on the shared client for the length of the awaited call,
					// not passed as an argument to it.
					storageClient.UseCancellationToken(cancellationToken);
					await storageClient.ResetListingAsync();
				} catch (CodecException ex) {
					// CheckCancelException runs before wrapping, so its own handling of a
					// cancellation-related failure comes first; other codec failures surface as
					// CloudStorageException tagged with the component name.
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				// Resetting to CancellationToken.None in finally covers success and failure alike,
				// so the next operation starts without this call's token.
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) ResetGuard.Release();
			}
		}

		/// <summary>
		///   Clears out any request headers that have been set.
		/// </summary>
		public async Task ResetHeaders(CancellationToken cancellationToken) {
			RTKCheck();
			if(!disposed) await ResetHeadersGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					await storageClient.ResetHeadersAsync();
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) ResetHeadersGuard.Release();
			}
		}

		/// <summary>
		///   Sends a custom HTTP request to the server.
		/// </summary>
		public async Task SendCustomRequest(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken) {
			RTKCheck();
			if(!disposed) await SendCustomRequestGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					await storageClient.SendCustomRequestAsync(httpMethod,objectName,requestBody);
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) SendCustomRequestGuard.Release();
			}
		}

		/// <summary>
		/// The stream must be a ContentStream or derive from one; any other Stream fails the cast
		/// with InvalidCastException, which the CodecException handler does not catch.
		/// </summary>
		public async Task SetDownloadStream(System.IO.Stream downloadStream, CancellationToken cancellationToken) {
			RTKCheck();
			if(!disposed) await SetDownloadStreamGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					// The download stream is passed to the client's input-stream attach call.
					await storageClient.AttachInputStreamAsync((ContentStream)downloadStream);
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) SetDownloadStreamGuard.Release();
			}
		}

		/// <summary>
		/// The same ContentStream cast rule applies here, and the upload stream goes to the
		/// client's output-stream attach call.
		/// </summary>
		public async Task SetUploadStream(System.IO.Stream uploadStream, CancellationToken cancellationToken) {
			RTKCheck();
			if(!disposed) await SetUploadStreamGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					await storageClient.AttachOutputStreamAsync((ContentStream)uploadStream);
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) SetUploadStreamGuard.Release();
			}
		}

		/// <summary>
		/// Unlike the other methods, one try block holds the catch and the finally. The finally
		/// still clears the token and releases the guard before the returned upload id reaches the
		/// awaiting caller.
		/// </summary>
		public async Task<string> StartMultipartUpload(string objectName, CancellationToken cancellationToken) {
			string retval;
			RTKCheck();
			if(!disposed) await StartMultipartUploadGuard.WaitAsync(cancellationToken);
			try {
				storageClient.UseCancellationToken(cancellationToken);
				retval = await storageClient.StartMultipartUploadAsync(objectName);
				return retval;
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) StartMultipartUploadGuard.Release();
			}
		}

		/// <summary>
		///   Uploads a part of a file for a multipart upload.
		/// </summary>
		public async Task UploadPart(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken) {
			// The objectName, partNumber and uploadId values go to the client unchanged; no range
			// or null checks are made at this level.
			RTKCheck();
			if(!disposed) await UploadPartGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					await storageClient.UploadPartAsync(objectName,partNumber,uploadId);
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) UploadPartGuard.Release();
			}
		}

		/// <summary>
		///   Updates the properties of the remote object directly, without uploading the object.
		/// </summary>
		public async Task UpdateObjectACL(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			if(!disposed) await UpdateObjectACLGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					// This delegates to the client's object ACL setter for the named object.
					await storageClient.SetObjectAclAsync(objectName);
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) UpdateObjectACLGuard.Release();
			}
		}

		/// <summary>
		///   Updates the properties of the bucket directly, without uploading any objects.
		/// </summary>
		public async Task UpdateBucketACL(CancellationToken cancellationToken) {
			RTKCheck();
			if(!disposed) await UpdateBucketACLGuard.WaitAsync(cancellationToken);
			try {
				try {
					storageClient.UseCancellationToken(cancellationToken);
					await storageClient.SetBucketAclAsync();
				} catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			} finally {
				storageClient.UseCancellationToken(CancellationToken.None);
				if(!disposed) UpdateBucketACLGuard.Release();
			}
		}
	}

	/// <summary>
	/// Resolves a license for a GoogleStorage instance; the instance argument is cast to
	/// GoogleStorage when a saved key is found.
	/// </summary>
	internal sealed class GoogleStorageExtraValues: LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			LicenseKey l = null;
			// With no context there is nothing to read or save, so no license is returned.
			if (context == null) return null;
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string key = null;
				try {
					// A SecurityException from reading the saved key is swallowed and treated as
					// no key.
					key = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException) {}
				if (key != null) {
					// The key is encoded with Encoding.Default, which depends on the platform, and
					// a trailing NUL character is appended before the bytes are wrapped.
					l = new LicenseKey(System.Text.Encoding.Default.GetBytes(key + "\0"));
					GoogleStorage p = (GoogleStorage)instance;
					// The raw key string is also stored on the component so the instance keeps the
					// runtime key.
					p.RuntimeLicense = key;
				}
				if (l != null) return l;
			}
			// This block is reached in design-time mode, or at runtime when no saved key was
			// found.
			if (l == null) {
				string key = null;
				int lic = 0;
				try {
					// Any exception from this helper is swallowed, leaving key null so nothing is
					// saved.
					key = LicenseHelper.F(48, type, ref lic);
				} catch {}
				// A key is saved into the context only when the helper produced a non-null one.
				if (key != null) context.SetSavedLicenseKey(type, key);
			}
			// On this path the returned license carries no key bytes, whether or not a key was
			// saved.
			return new LicenseKey(null);
		}
	}
	
	/// <summary><p>Information about the event.</p></summary>
	public class HadoopDFSEndTransferEventArgs: EventArgs {
		internal string Charset = null;
		
		/// <summary>
		/// Values are set internally and exposed only through read-only getters, so handlers cannot
		/// change what they receive.
		/// </summary>
		internal int _Direction = 0;
		
		///<summary>Direction Information about the event.</summary>
		public int Direction { get {
			return _Direction; }
		}
		
		public HadoopDFSEndTransferEventArgs() { }
	}
	
	/// <summary><p>Information about the event.</p></summary>
	public class HadoopDFSHeaderEventArgs: EventArgs {
		internal string Charset = null;
		
		/// <summary>
		/// Field and Value stay null unless the component assigns them before raising the event.
		/// </summary>
		internal string _Field = null;
		
		///<summary>Field Information about the event.</summary>
		public string Field { get {
			return _Field; }
		}
		
		internal string _Value = null;
		
		///<summary>Value Information about the event.</summary>
		public string Value { get {
			return _Value; }
		}
		
		public HadoopDFSHeaderEventArgs() { }
	}
	
	/// <summary><p>Information about the event.</p></summary>
	public class HadoopDFSProgressEventArgs: EventArgs {
		internal string Charset = null;
		
		internal int _Direction = 0;
		
		///<summary>Direction Information about the event.</summary>
		public int Direction { get {
			return _Direction; }
		}
		
		/// <summary>
		/// BytesTransferred and TotalBytes are long, so counts above the int range are carried
		/// without overflow.
		/// </summary>
		internal long _BytesTransferred = 0;
		
		///<summary>BytesTransferred Information about the event.</summary>
		public long BytesTransferred { get {
			return _BytesTransferred; }
		}
		
		internal long _TotalBytes = 0;
		
		///<summary>TotalBytes Information about the event.</summary>
		public long TotalBytes { get {
			return _TotalBytes; }
		}
		
		/// <summary>
		/// PercentDone is stored as given; this class does not compute it from the byte counts.
		/// </summary>
		internal int _PercentDone = 0;
		
		///<summary>PercentDone Information about the event.</summary>
		public int PercentDone { get {
			return _PercentDone; }
		}
		
		public HadoopDFSProgressEventArgs() { }
	}
}
