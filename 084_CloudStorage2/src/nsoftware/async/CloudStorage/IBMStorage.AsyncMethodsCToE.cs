/*
 * Exposes the component's bucket, object, versioning and configuration operations as awaitable
 * methods that forward to the wrapped obj instance. Apart from the early returns in ConfigAsync,
 * every method follows the same sequence. It runs RTKCheck, takes the operation's own guard unless
 * the component is disposed, and attaches the caller's cancellation token to obj. It then awaits
 * obj's matching call, and finally restores CancellationToken.None and releases the guard. A
 * CodecException from obj is passed to CheckCancelException and otherwise rethrown as a
 * CloudStorageException tagged "IBMStorage".
 */
namespace nsoftware.@async.CloudStorage {
	using System;
	
	using nsoftware.CloudStorage;



	using System.Net.Sockets;
	using CloudStorage2;

	#region Enums
	#endregion

	#region Events
	#endregion

	#region Event Args Classes
	#endregion

	#region IBMStorage Class
	#pragma warning disable CS1574, CS1591
	public partial class IBMStorage : System.ComponentModel.Component, IBlockSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
	
#pragma warning restore CS1574, CS1591
		

		
		/// <summary>
		/// Returns the text produced by obj.SendConfigAsync, except for four fixed keys that are
		/// answered locally. A UseFIPSCompliantAPI assignment first calls LicenseHelper.o with rtk
		/// and then falls through to the normal send path, so it is still forwarded to obj.
		/// </summary>
		public async System.Threading.Tasks.Task<string> ConfigAsync(string configurationString, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			// These comparisons are exact and case-sensitive, so "nodeid" is not answered here and
			// goes on to obj; the local answers skip RTKCheck and the guard entirely.
			if (configurationString == "NodeID")
				return SystemInfo.NodeId();
			else if (configurationString == "BuildInfo")
				return "24.0.9046";
			else if (configurationString == "MajorVersion")
				return "24";
			else if (configurationString == "LicenseInfo")
				return LicenseHelper.D(79, typeof(IBMStorage), rtk, "");
			else if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
				LicenseHelper.o(this.rtk);
			
			// Runs before the guard is requested, so it applies even when the wait is later
			// cancelled.
			this.RTKCheck();
			
			// Records whether the guard was actually taken; if disposed is already set, the wait
			// is skipped and the call proceeds unguarded with locked still false.
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					// If WaitAsync throws, locked is still false, so finally neither clears the
					// token nor releases a guard that was never acquired.
					await this.ConfigGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				// The token is stored on obj instead of being passed with the call; this method's
				// guard serialises only other ConfigAsync calls, not other operations sharing obj.
				this.obj.UseCancellationToken(cancellationToken);	
				string retVal = await this.obj.SendConfigAsync(configurationString).ConfigureAwait(false);
				return retVal;
			}
			catch (CodecException ex) {
				// CheckCancelException sees the codec error first; if it returns, the error is
				// wrapped with the name "IBMStorage". Exceptions of other types pass through
				// unwrapped.
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				// Clearing the token only when locked means an unguarded call on a disposed
				// component leaves its token set on obj. The release is also skipped if disposal
				// happened during the await.
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.ConfigGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Same guarded sequence as ConfigAsync, forwarding the source name, destination bucket and
		/// destination name to obj.CopyObjectAsync; nothing is returned.
		/// </summary>
		public async System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.CopyObjectGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.CopyObjectAsync(srcObjectName, destBucket, destObjectName).ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.CopyObjectGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Forwards destPartNumber and destUploadId unchanged to obj.CopyPartAsync; no range or
		/// null check is done in this method.
		/// </summary>
		public async System.Threading.Tasks.Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.CopyPartGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId).ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.CopyPartGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Takes no arguments, so the target comes from state already held by obj.
		/// </summary>
		public async System.Threading.Tasks.Task CreateBucketAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.CreateBucketGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.CreateBucketAsync().ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.CreateBucketGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Uses CreateObjectGuard, so concurrent CreateObjectAsync calls run one at a time, while
		/// other operations on the same obj are not held back by it.
		/// </summary>
		public async System.Threading.Tasks.Task CreateObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.CreateObjectGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.CreateObjectAsync(objectName).ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.CreateObjectGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Like CreateBucketAsync, takes no target and relies on obj's current state.
		/// </summary>
		public async System.Threading.Tasks.Task DeleteBucketAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.DeleteBucketGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.DeleteBucketAsync().ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.DeleteBucketGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Forwards objectName unchanged to obj.DeleteObjectAsync under DeleteObjectGuard.
		/// </summary>
		public async System.Threading.Tasks.Task DeleteObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.DeleteObjectGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.DeleteObjectAsync(objectName).ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.DeleteObjectGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Has its own guard, separate from EnableVersioningAsync's, so a disable call and an
		/// enable call are not ordered against each other here.
		/// </summary>
		public async System.Threading.Tasks.Task DisableVersioningAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.DisableVersioningGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.DisableVersioningAsync().ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.DisableVersioningGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Forwards to obj.YieldAsync rather than a storage request, under the same guard and token
		/// handling as the other methods.
		/// </summary>
		public async System.Threading.Tasks.Task DoEventsAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.DoEventsGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.YieldAsync().ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.DoEventsGuard.Release();
			}
		}
	
		
		
		
		/// <summary>
		/// Mirrors DisableVersioningAsync, using EnableVersioningGuard and
		/// obj.EnableVersioningAsync.
		/// </summary>
		public async System.Threading.Tasks.Task EnableVersioningAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			RTKCheck();
			
			bool locked = false;
			try
			{
				if (!this.disposed)
				{
					await this.EnableVersioningGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					locked = true;
				}
				this.obj.UseCancellationToken(cancellationToken);	
				await this.obj.EnableVersioningAsync().ConfigureAwait(false);
			}
			catch (CodecException ex) {
				this.CheckCancelException(ex);
				throw new CloudStorageException(ex, "IBMStorage");
			}
			finally {
				if (locked) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
if (locked && !this.disposed) this.EnableVersioningGuard.Release();
			}
		}
	}
	#endregion
}
