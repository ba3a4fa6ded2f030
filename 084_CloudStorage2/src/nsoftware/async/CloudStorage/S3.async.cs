/*
 * Async S3 operations on the component, each passing through to the matching call on the shared
 * obj instance. Every method except the four local Config keys follows one sequence: run RTKCheck,
 * wait on that operation's semaphore guard unless the component is disposed, attach the caller's
 * cancellation token to obj, and await the underlying call. The finally block then resets the
 * token to None and releases the guard, but only if the guard was taken. Any CodecException goes
 * to CheckCancelException first and is otherwise rethrown as a CloudStorageException tagged "S3".
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;


namespace nsoftware.@async.CloudStorage
{
	public partial class S3 : System.ComponentModel.Component, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents	{
		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		/// <remarks>
		/// The keys NodeID, BuildInfo, MajorVersion and LicenseInfo are answered directly.
		/// Any other configuration string is passed to the underlying implementation, and
		/// its result is returned as a string.
		/// </remarks>
		public async System.Threading.Tasks.Task<string> ConfigAsync(string configurationString,System.Threading.CancellationToken cancellationToken) {
			// Keys are compared exactly and case-sensitively, so "nodeid" is not answered here and
			// goes on to the underlying implementation like any other string.
			if (configurationString == "NodeID") {
				return CloudStorage2.SystemInfo.NodeId();
			}
			if (configurationString == "BuildInfo") {
				// The four local keys return before RTKCheck, the guard and the cancellation
				// token, so they run even on a disposed component and ignore cancellation.
				return "24.0.9046";
			}
			if (configurationString == "MajorVersion") {
				return "24";
			}
			if (configurationString == "LicenseInfo") {
				return CloudStorage2.LicenseHelper.D((byte)96, typeof(S3), rtk, "");
			}
			
			// A match needs the trimmed text to start with the name in any case, plus an '=' after
			// the first character of the untrimmed string. For example, "
			// usefipscompliantapi=true" matches and calls o before the string is forwarded, while
			// a bare "UseFIPSCompliantAPI" query does not. A null string skips this test and is
			// still forwarded.
			if (configurationString != null && (configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)) {
				CloudStorage2.LicenseHelper.o(rtk);
			}
			RTKCheck();
			// guardHeld records whether WaitAsync completed. If WaitAsync throws because the token
			// was cancelled, it stays false, so finally neither resets the token nor releases a
			// semaphore that was never entered.
			bool guardHeld = false;
				try {
				// When disposed, the call still goes to obj but without the guard. guardHeld stays
				// false, so the token set below is not reset afterward.
				if (disposed) { }
				else { await ConfigGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// The string returned by SendConfigAsync is passed back to the caller unchanged.
				string _ = await obj.SendConfigAsync(configurationString);
				return _;
			} catch (CloudStorage2.CodecException ex) {
				// CheckCancelException runs before wrapping, so a cancellation surfaced as a
				// CodecException can be rethrown in another form instead of becoming a
				// CloudStorageException.
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				// Resetting to None keeps this call's token from applying to whatever later call
				// uses obj.
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				// disposed is checked again here because it may have changed during the await.
				if (!disposed && guardHeld) ConfigGuard.Release();
			}
		}
		

		/// <summary>
		/// Copies an object from one location to another.
		/// </summary>
		public async System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName,System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await CopyObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Same guard pattern as Config, using CopyObjectGuard. The three names go to obj
				// unchanged, with no checks here.
				await obj.CopyObjectAsync(srcObjectName, destBucket, destObjectName);
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) CopyObjectGuard.Release();
			}
		}
		

		/// <summary>
		/// Copies a part from a source object to a destination object.
		/// </summary>
		public async System.Threading.Tasks.Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId,System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await CopyPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// The part number and upload id are forwarded unchanged. Any check on them happens
				// inside obj.
				await obj.CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) CopyPartGuard.Release();
			}
		}
		

		/// <summary>
		/// Creates a new bucket.
		/// </summary>
		public async System.Threading.Tasks.Task CreateBucketAsync(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await CreateBucketGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Takes no arguments, so the bucket comes from state already set on obj.
				await obj.CreateBucketAsync();
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) CreateBucketGuard.Release();
			}
		}
		

		/// <summary>
		/// Creates a new Object.
		/// </summary>
		public async System.Threading.Tasks.Task CreateObjectAsync(string objectName,System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await CreateObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Only the object name is passed, and other details come from obj's state. The
				// wait is on CreateObjectGuard, not CreateBucketGuard.
				await obj.CreateObjectAsync(objectName);
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) CreateObjectGuard.Release();
			}
		}
		

		/// <summary>
		/// Deletes the currently selected Bucket.
		/// </summary>
		public async System.Threading.Tasks.Task DeleteBucketAsync(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await DeleteBucketGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Acts on whichever bucket obj currently has selected and takes no name here.
				await obj.DeleteBucketAsync();
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) DeleteBucketGuard.Release();
			}
		}
		

		/// <summary>
		/// Deletes the specified Object.
		/// </summary>
		public async System.Threading.Tasks.Task DeleteObjectAsync(string objectName,System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await DeleteObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// The name goes to obj unchanged. A CodecException from a failed delete becomes a
				// CloudStorageException.
				await obj.DeleteObjectAsync(objectName);
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) DeleteObjectGuard.Release();
			}
		}
		

		/// <summary>
		/// Disables Versioning for the currently selected bucket.
		/// </summary>
		public async System.Threading.Tasks.Task DisableVersioningAsync(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await DisableVersioningGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Like EnableVersioningAsync, it acts on obj's selected bucket but waits on its
				// own guard field.
				await obj.DisableVersioningAsync();
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) DisableVersioningGuard.Release();
			}
		}
		

		/// <summary>
		/// Causes S3 to process events.
		/// </summary>
		public async System.Threading.Tasks.Task DoEventsAsync(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await DoEventsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Maps to obj.YieldAsync rather than a call of the same name, but is wrapped in
				// the same guard and token handling.
				await obj.YieldAsync();
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) DoEventsGuard.Release();
			}
		}
		

		/// <summary>
		/// Enables Versioning for the currently selected bucket.
		/// </summary>
		public async System.Threading.Tasks.Task EnableVersioningAsync(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await EnableVersioningGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// Acts on the bucket obj has selected. It waits on EnableVersioningGuard, not
				// DisableVersioningGuard.
				await obj.EnableVersioningAsync();
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) EnableVersioningGuard.Release();
			}
		}
		

		/// <summary>
		/// Gets the location (region) of an S3 bucket.
		/// </summary>
		public async System.Threading.Tasks.Task<string> GetBucketLocationAsync(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (disposed) { }
				else { await GetBucketLocationGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// The region string from obj is returned as is. Like Config, the value is returned
				// inside try, so finally still releases the guard first.
				string _ = await obj.GetBucketLocationAsync();
				return _;
			} catch (CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "S3");
			} finally{
				if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!disposed && guardHeld) GetBucketLocationGuard.Release();
			}
		}
	}
}
