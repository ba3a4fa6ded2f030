/*
 * Async wrappers route calls from the public DigitalOcean component to the inner object `obj`,
 * with one semaphore guard per operation and one shared pattern. Each wrapper runs `RTKCheck`,
 * then waits on its own guard unless the component is disposed. It lends the caller's cancellation
 * token to `obj` only for the duration of the call. A `CodecException` is rewrapped as a
 * `CloudStorageException` tagged "DigitalOcean". Each guard is separate, so two calls of the same
 * operation run one at a time, while different operations are not serialized against each other.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using System.Security;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage{
	public partial class DigitalOcean : System.ComponentModel.Component, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.ICloudStorage2, CloudStorage2.ISslEvents, CloudStorage2.IProgressEvents {
		/// <summary>
		/// Answers a few fixed query strings locally and sends every other configuration string,
		/// including null, to `obj.SendConfigAsync`.
		/// </summary>
		public async Task<string> ConfigAsync(string configurationString, System.Threading.CancellationToken cancellationToken)
		{
			// These four comparisons are exact and case-sensitive. A match returns at once, before
			// `RTKCheck`, the guard or the token handling, so those queries never wait on
			// `ConfigGuard`.
			if (configurationString == "NodeID")
				return CloudStorage2.SystemInfo.NodeId();
			if (configurationString == "BuildInfo")
				{ return "24.0.9046"; }
			if (configurationString == "MajorVersion")
				{ return "24"; }
			else if (configurationString == "LicenseInfo")
				{ return CloudStorage2.LicenseHelper.D(21, typeof(DigitalOcean), rtk, ""); }
			else
			{
				// The prefix match ignores case and leading spaces. For example, "
				// usefipscompliantapi=true" reaches `LicenseHelper.o`, but "UseFIPSCompliantAPI"
				// without '=' gives `IndexOf` -1 and skips it. Either way the string is still sent
				// below.
				if(configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
				{
					// has a FIPS string
					CloudStorage2.LicenseHelper.o(this.rtk);
				}
			}
			// This check runs before the guard, so a failing check leaves the semaphore untouched.
			this.RTKCheck();
			// After disposal the wait is skipped, and the `finally` block skips `Release` on the
			// same condition, so waits and releases stay paired.
			if (!this.disposed)
				await ConfigGuard.WaitAsync(cancellationToken);
			try
			{
				// The token is set only after the guard is held, so a call still waiting does not
				// replace the token of the call that is running.
				obj.UseCancellationToken(cancellationToken);
				string res = await obj.SendConfigAsync(configurationString);
				return res;
			}
			catch (CloudStorage2.CodecException ex)
			{
				// The codec error gets a chance to be handled as a cancellation before it is
				// wrapped. Exceptions of other types are not caught here and pass through
				// unwrapped.
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				// Resetting to `None` keeps a finished call's token from cancelling later work on
				// `obj`.
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					ConfigGuard.Release();
			}
		}
		public async Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			// The wait comes before the try, so a cancelled wait never reaches the finally block.
			if (!this.disposed)
				await CopyObjectGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.CopyObjectAsync(srcObjectName, destBucket, destObjectName);
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					CopyObjectGuard.Release();
			}
		}
		/// <summary>
		/// Same guarded flow as `CopyObjectAsync`. The destination part number and upload id go to
		/// `obj` unchecked.
		/// </summary>
		public async Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await CopyPartGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					CopyPartGuard.Release();
			}
		}
		/// <summary>
		/// No bucket argument is passed, so the target comes from state already held by `obj`.
		/// </summary>
		public async Task CreateBucketAsync(System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await CreateBucketGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.CreateBucketAsync();
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					CreateBucketGuard.Release();
			}
		}
		public async Task CreateObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await CreateObjectGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.CreateObjectAsync(objectName);
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					CreateObjectGuard.Release();
			}
		}
		/// <summary>
		/// Like `CreateBucketAsync`, this acts on whatever bucket `obj` currently holds, under its
		/// own guard.
		/// </summary>
		public async Task DeleteBucketAsync(System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await DeleteBucketGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.DeleteBucketAsync();
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					DeleteBucketGuard.Release();
			}
		}
		/// <summary>
		/// Serialized only against other `DeleteObjectAsync` calls on this component.
		/// </summary>
		public async Task DeleteObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await DeleteObjectGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.DeleteObjectAsync(objectName);
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					DeleteObjectGuard.Release();
			}
		}
		/// <summary>
		/// Uses `DisableVersioningGuard`, which is separate from `EnableVersioningGuard`, so the
		/// two versioning calls are not ordered against each other here.
		/// </summary>
		public async Task DisableVersioningAsync(System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await DisableVersioningGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.DisableVersioningAsync();
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					DisableVersioningGuard.Release();
			}
		}
		/// <summary>
		/// The public `DoEvents` name maps to `obj.YieldAsync`. It still uses the full guard, token
		/// and error-wrapping pattern.
		/// </summary>
		public async Task DoEventsAsync(System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await DoEventsGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.YieldAsync();
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					DoEventsGuard.Release();
			}
		}
		/// <summary>
		/// Same pattern as `DisableVersioningAsync`. A failure surfaces as a
		/// `CloudStorageException` after the token has been cleared and the guard released.
		/// </summary>
		public async Task EnableVersioningAsync(System.Threading.CancellationToken cancellationToken)
		{
			this.RTKCheck();
			if (!this.disposed)
				await EnableVersioningGuard.WaitAsync(cancellationToken);
			try
			{
				obj.UseCancellationToken(cancellationToken);
				await obj.EnableVersioningAsync();
			}
			catch (CloudStorage2.CodecException ex)
			{
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (!this.disposed)
					EnableVersioningGuard.Release();
			}
		}
	}
}
