using System;
using System.IO;
using System.ComponentModel;
using CloudStorage2;
using System.Threading.Tasks;
using System.Threading;

namespace nsoftware.async.CloudStorage{
	public partial class Wasabi : System.ComponentModel.Component, IStorageProvider2, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
	{
		/// <summary>
		/// Static, so every Wasabi instance in the process shares this one lock object.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Static and starts as null, so its value is shared by all instances rather than set per
		/// component.
		/// </summary>
		private static object httpCtx = null;
		/// <summary>
		/// Tells the Wasabi Cloud Storage component to activate versioning (if not already active).  
		/// </summary>
		/// <remarks>
		/// Tells the Wasabi Cloud Storage component to activate versioning on the bucket you are currently operating on (if not already active).
		/// <para>The activation of versioning can be discerned from <see cref='nsoftware.CloudStorage.Wasabi.Versioning'/>.</para>
		/// <para>The current bucket can be set with <see cref='nsoftware.CloudStorage.Wasabi.BucketName'/>.</para>
		/// <para>For more information on versioning for Wasabi objects, see Wasabi's <a href="https://wasabi-support.zendesk.com/hc/en-us/articles/360000662011-Enabling-suspending-and-disabling-versioning">Enabling, Suspending, and Disabling Versioning</a> guide.</para>
		/// 
		/// The EnableVersioning method accepts a cancellation token.
		/// </remarks>
		public Task EnableVersioning() {
			// The overload without a token passes CancellationToken.None, so neither the guard
			// wait nor the call can be cancelled from here.
			return EnableVersioning(CancellationToken.None);
		}

		/// <summary>
		/// Every async operation follows the same pattern. It takes its own guard, hands the token
		/// to obj, runs the call, and restores CancellationToken.None in the finally block. Each
		/// guard serializes calls to one method only, so two different operations can still run at
		/// the same time on one instance.
		/// </summary>
		public async Task EnableVersioning(CancellationToken cancellationToken) {
			// This runs before the guard is awaited and outside the try, so anything it throws
			// reaches the caller unwrapped and no guard is released.
			RTKCheck();
			bool guardHeld = false;
			try {
				// After disposal the guard is skipped entirely, and the call goes on to obj
				// without waiting on any lock.
				if (!disposed){
					// The caller's token also bounds the wait for the guard, so a cancelled call
					// can end before it ever reaches obj.
					await EnableVersioningGuard.WaitAsync(cancellationToken);
					guardHeld = true;
				}

				// The token is handed over only after the guard is held, so a second caller of the
				// same method cannot replace it mid-call.
				obj.UseCancellationToken(cancellationToken);
				await obj.EnableVersioningAsync();
			}
			catch (CodecException ex){
				// This runs before the wrap, so any exception it raises escapes in place of the
				// CloudStorageException.
				CheckCancelException(ex);
				// Only CodecException is wrapped, tagged with "Wasabi". Every other exception type
				// reaches the caller unchanged.
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally{
				// Once the guard is held, the token is cleared on every exit path, whether success,
				// wrap or other exception, so a later call never sees a stale token.
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				// The disposed check here matches the one before WaitAsync, so the guard is
				// released only when it was awaited under the same condition.
				if (guardHeld && !disposed) EnableVersioningGuard.Release();
			}
		}
		
		/// <summary>
		/// Get the bucket's location.  
		/// </summary>
		/// <remarks>
		/// Get the bucket's location constraint.<para>For more information on this function, see Wasabi's <a href="https://docs.wasabi.com/reference/getbucketlocation">GetBucketLocation</a> reference.</para>
		/// 
		/// The GetBucketLocation method accepts a cancellation token.
		/// </remarks>
		public Task<string> GetBucketLocation() {
			return GetBucketLocation(CancellationToken.None);
		}

		/// <summary>
		/// This returns the string from obj as the call's result. It follows the same guard, token
		/// and wrap pattern as EnableVersioning.
		/// </summary>
		public async Task<string> GetBucketLocation(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed){
					await GetBucketLocationGuard.WaitAsync(cancellationToken);
					guardHeld = true;
				}

				obj.UseCancellationToken(cancellationToken);
				// Awaiting the call inside the try lets the finally keep the guard held until the
				// result is produced.
				return await obj.GetBucketLocationAsync();
			}
			catch (CodecException ex){
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally{
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) GetBucketLocationGuard.Release();
			}
		}
		
		/// <summary>
		/// Get the compliance of the specified object.  
		/// </summary>
		/// <remarks>
		/// Get the compliance period and deletion status (whether or not deleted during compliance period) on the provided object (objectName).
		/// <para>For information on compliance, see <see cref='nsoftware.CloudStorage.Wasabi.Compliance'/>.</para> 
		/// <para>This function returns an error if no compliance currently exists on the object.</para>
		/// 
		/// The compliance is returned in the <see cref='nsoftware.CloudStorage.Wasabi.Compliance'/> property and provides the retention period
		/// of the object, and the <see cref='nsoftware.CloudStorage.Wasabi.Compliance.DeleteRequested'/> property of the compliance structure will indicate if the provided
		/// object was deleted during the compliance period (_true_) or not (_false_).
		/// <para>The GetCompliance method accepts a cancellation token.</para>
		/// </remarks>
		public Task GetCompliance(string objectName) {
			return GetCompliance(objectName, CancellationToken.None);
		}

		public async Task GetCompliance(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed){
					await GetComplianceGuard.WaitAsync(cancellationToken);
					guardHeld = true;
				}

				obj.UseCancellationToken(cancellationToken);
				await obj.GetComplianceSettings(objectName);
			}
			catch (CodecException ex){
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally{
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) GetComplianceGuard.Release();
			}
		}
		
		/// <summary>
		/// Creates a link to download the specified object.  
		/// </summary>
		/// <remarks>
		/// <para>This link may be provided to anybody and allows them to download the object.</para>
		/// Use the <b>Expires</b> input
		/// to specify the number of seconds during which you want the link to remain valid.
		/// The GetLink method accepts a cancellation token.
		/// </remarks>
		public Task<string> GetLink(string objectName, int expires) {
			return GetLink(objectName, expires, CancellationToken.None);
		}

		/// <summary>
		/// The expires value is passed through unchanged; no range or sign check is made here.
		/// </summary>
		public async Task<string> GetLink(string objectName, int expires, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed){
					await GetLinkGuard.WaitAsync(cancellationToken);
					guardHeld = true;
				}

				obj.UseCancellationToken(cancellationToken);
				// The link string comes back only after the guard is released in the finally
				// block.
				return await obj.GetLinkAsync(objectName, expires);
			}
			catch (CodecException ex){
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally{
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) GetLinkGuard.Release();
			}
		}
		
		/// <summary>
		/// Download an object or part of an object to either the <see cref='nsoftware.CloudStorage.Wasabi.DownloadStream'/> (where a <a href="help:https://docs.microsoft.com/en-us/dotnet/api/System.IO.MemoryStream">MemoryStream</a> is automatically provided if none exists) or the <see cref='nsoftware.CloudStorage.Wasabi.DownloadFile'/>.  
		/// </summary>
		/// <remarks>
		/// Download an object (specified in <b>objectName</b>) to either the <see cref='nsoftware.CloudStorage.Wasabi.DownloadStream'/> (where a <a href="help:cref='System.IO.MemoryStream'">MemoryStream</a> is automatically provided if none exists) or the <see cref='nsoftware.CloudStorage.Wasabi.DownloadFile'/>.<para>This function initiates a "GET Object" request. For more information, please see Wasabi's <a href="https://docs.wasabi.com/reference/getobject">GetObject</a> reference.</para>
		/// <para>This function can also download part of the object: to do so, set the <see cref='nsoftware.CloudStorage.Wasabi.RangeStart'/> and <see cref='nsoftware.CloudStorage.Wasabi.RangeEnd'/> parameters to the position of the bytes you wish to download.</para>
		/// An object can be transferred either between Wasabi and a file or between Wasabi and
		/// a stream.
		/// <para>To transfer between Wasabi and a file, set <see cref='nsoftware.CloudStorage.Wasabi.DownloadFile'/> to the path of the
		/// file that will be downloaded. When GetObject is called, the object will
		/// be downloaded and stored in that file.</para>
		/// To transfer between Wasabi and a stream, set <see cref='nsoftware.CloudStorage.Wasabi.DownloadStream'/> to the stream that will be used to hold the object's data. When <b>GetObject</b> is called, the object will be downloaded and stored in that stream. The write rate to this stream can be throttled with the <see cref='nsoftware.CloudStorage.Wasabi.MaxDownloadRate'/> property.<para>When the download has finished, response headers will become available as they are also returned by Wasabi.</para>
		/// The GetObject method accepts a cancellation token.
		/// </remarks>
		public Task GetObject(string objectName)
		{
			return GetObject(objectName, CancellationToken.None);
		}
		
		/// <summary>
		/// This follows the pattern, with the guard test and wait written on one line.
		/// </summary>
		public async Task GetObject(string objectName, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await GetObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// The call is awaited while the guard is held, so a second GetObject on this
				// instance waits for the whole transfer.
				await obj.GetObjectAsync(objectName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) GetObjectGuard.Release();
			}
		}

		/// <summary>
		/// Returns metadata about an object.  
		/// </summary>
		/// <remarks>
		/// Returns metadata about an object in the <see cref='nsoftware.CloudStorage.Wasabi.Objects'/> collection. If the object no longer exists or the caller does not have suffient permissions, an error is returned.
		/// <para>For more information on the "Get Object Info" operation, see Wasabi's <a href="https://docs.wasabi.com/reference/gethead" targert="new">Get Object Info</a> reference.</para>
		/// The GetObjectInfo method accepts a cancellation token.
		/// </remarks>
		public Task GetObjectInfo(string objectName)
		{
			return GetObjectInfo(objectName, CancellationToken.None);
		}
		
		/// <summary>
		/// This has the same shape as GetObject but uses its own guard, so it can overlap a running
		/// GetObject.
		/// </summary>
		public async Task GetObjectInfo(string objectName, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await GetObjectInfoGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.GetObjectInfoAsync(objectName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) GetObjectInfoGuard.Release();
			}
		}

		/// <summary>
		/// Interrupt the current method.  
		/// </summary>
		/// <remarks>
		/// This methods interrupts the currently executing component method.
		/// 
		/// The Interrupt method accepts a cancellation token.
		/// </remarks>
		public Task Interrupt() {
			return Interrupt(CancellationToken.None);
		}

		/// <summary>
		/// Interrupt takes only its own guard, so it does not wait behind the operation it is meant
		/// to stop. It does wait behind another Interrupt.
		/// </summary>
		public async Task Interrupt(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await InterruptGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				// The token set just before this belongs to the Interrupt call itself, not to the
				// operation being interrupted.
				await obj.InterruptListingAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) InterruptGuard.Release();
			}
		}

		/// <summary>
		/// Lists a set of the buckets owned by the authenticated sender.  
		/// </summary>
		/// <remarks>
		/// Returns all of the buckets owned by the authenticated sender of the request as <see cref='nsoftware.CloudStorage.Wasabi.Objects'/>.
		/// The <see cref='nsoftware.CloudStorage.Wasabi.Objects.IsBucket'/> property will be set to indicate if the object is a bucket.
		/// <para>For more information, please see Wasabi's <a href="https://docs.wasabi.com/reference/getservice">GetService</a> reference.</para>
		/// The ListBuckets method accepts a cancellation token.
		/// </remarks>
		public Task ListBuckets() {
			return ListBuckets(CancellationToken.None);
		}

		/// <summary>
		/// This has no arguments. The result is not returned, so callers read it from component
		/// state afterwards.
		/// </summary>
		public async Task ListBuckets(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ListBucketsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListBucketsAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ListBucketsGuard.Release();
			}
		}

		/// <summary>
		/// Requests a listing of the in-progress multipart uploads.  
		/// </summary>
		/// <remarks>
		/// Requests a listing of the in-progress multipart uploads. This function does <b>not</b> list all in-progress multipart uploads (which is limited to 1000).
		/// For that, pagination of results is needed.<para>For more information on the ListMultipartUploads operation, see Wasabi's <a  href="https://docs.wasabi.com/reference/listmultipartuploads">ListMultipartUploads</a> reference.</para>
		/// 
		/// The ListMultipartUploads method accepts a cancellation token.
		/// </remarks>
		public Task ListMultipartUploads() {
			return ListMultipartUploads(CancellationToken.None);
		}

		/// <summary>
		/// This has no arguments and no return value. It runs under its own guard.
		/// </summary>
		public async Task ListMultipartUploads(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListMultipartUploadsAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ListMultipartUploadsGuard.Release();
			}
		}

		/// <summary>
		/// Returns some or all (up to 1000) of the objects in the bucket.  
		/// </summary>
		/// <remarks>
		/// Returns some or all (up to 1000) of the objects in the bucket.
		/// <para>To list more than 1000 objects, results are presented in a paginated fashion, and then must navigated by making repeated
		/// List Objects calls. For more information, see Wasabi's <a href="https://docs.wasabi.com/reference/listobjectsv2" target="new">ListObjects</a> reference.</para>
		/// The ListObjects method accepts a cancellation token.
		/// </remarks>
		public Task ListObjects() {
			return ListObjects(CancellationToken.None);
		}

		/// <summary>
		/// Like ListMultipartUploads, the outcome is left in component state rather than returned.
		/// </summary>
		public async Task ListObjects(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ListObjectsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListObjects();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ListObjectsGuard.Release();
			}
		}
		
		/// <summary>
		/// Lists the parts associated with the specified objectName and uploadId.  
		/// </summary>
		/// <remarks>
		/// Lists the parts associated with the specified objectName and uploadId (from the multipart upload process).<para>For more information, please see Wasabi's <a  href="https://docs.wasabi.com/reference/listparts">ListParts</a>.</para>
		/// The ListParts method accepts a cancellation token.
		/// </remarks>
		public Task ListParts(string objectName, string uploadId) {
			return ListParts(objectName, uploadId, CancellationToken.None);
		}

		/// <summary>
		/// objectName and uploadId are passed in the given order, with no null or empty check here.
		/// </summary>
		public async Task ListParts(string objectName, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListPartsAsync(objectName, uploadId);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ListPartsGuard.Release();
			}
		}
		
		/// <summary>
		/// Lists the current versions of the objects in the bucket.  
		/// </summary>
		/// <remarks>
		/// Lists the current versions of the objects in the bucket. A key marker and a version
		/// ID marker can be provided to paginate through object versions.
		/// The ListVersions method accepts a cancellation token.
		/// </remarks>
		public Task ListVersions() {
			return ListVersions(CancellationToken.None);
		}

		/// <summary>
		/// This is serialized only against other ListVersions calls.
		/// </summary>
		public async Task ListVersions(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ListVersionsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListVersionsAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ListVersionsGuard.Release();
			}
		}
		
		/// <summary>
		/// Rename the specified bucket to a new name.  
		/// </summary>
		/// <remarks>
		/// Rename the specified bucket (bucketName) to a new name (newName) while preserving its object and ACL.
		/// <para>For more information, please see Wasabi's <a href="https://docs.wasabi.com/reference/renamebucket">RenameBucket</a> reference.</para>
		/// The RenameBucket method accepts a cancellation token.
		/// </remarks>
		public Task RenameBucket(string bucketName, string newName) {
			return RenameBucket(bucketName, newName, CancellationToken.None);
		}

		/// <summary>
		/// bucketName comes first and newName second. Swapping them reverses the rename.
		/// </summary>
		public async Task RenameBucket(string bucketName, string newName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await RenameBucketGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.RenameBucket(bucketName, newName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) RenameBucketGuard.Release();
			}
		}

		/// <summary>
		/// Rename all objects in a (virtual) folder.  
		/// </summary>
		/// <remarks>
		/// Rename all objects in a (virtual) folder.
		/// Add a slash (/) to the end of the folder name to make sure only objects in the folder are affected:
		/// 
		/// For example, to rename the objects in folder 'mybucket/docs/images' to a new name 'mybucket/docs/photos', call RenameFolder with folder=&quot;docs/images&quot; and newName=&quot;docs/photos&quot;.
		/// This method resembles a move operation, and will work in a similar fashion.
		/// 
		/// The RenameFolder method accepts a cancellation token.
		/// </remarks>
		public Task RenameFolder(string folderName, string newName) {
			return RenameFolder(folderName, newName, CancellationToken.None);
		}

		/// <summary>
		/// folderName and newName are forwarded as given. No trailing slash is added here.
		/// </summary>
		public async Task RenameFolder(string folderName, string newName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await RenameFolderGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.RenameFolder(folderName, newName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) RenameFolderGuard.Release();
			}
		}
		
		/// <summary>
		/// Renames the specified object to a new name.  
		/// </summary>
		/// <remarks>
		/// Makes a copy of an object with a new name, and then deletes the original object.
		/// <para>For more information, please see Wasabi's <a href="https://docs.wasabi.com/reference/putobjectdestination">PutObject</a>.</para>
		/// The RenameObject method accepts a cancellation token.
		/// </remarks>
		public Task RenameObject(string objectName, string newName) {
			return RenameObject(objectName, newName, CancellationToken.None);
		}

		/// <summary>
		/// This uses its own guard, separate from RenameFolder and RenameBucket, so renames of
		/// different kinds can overlap.
		/// </summary>
		public async Task RenameObject(string objectName, string newName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await RenameObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.RenameObject(objectName, newName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) RenameObjectGuard.Release();
			}
		}

		/// <summary>
		/// Reset the Wasabi component.  
		/// </summary>
		/// <remarks>
		/// Reset the Wasabi component. All properties, including Credentials, are reset to their default values.
		/// 
		/// The Reset method accepts a cancellation token.
		/// </remarks>
		public Task Reset() {
			return Reset(CancellationToken.None);
		}

		/// <summary>
		/// Reset holds only its own guard, so it does not wait for other operations in progress on
		/// this instance.
		/// </summary>
		public async Task Reset(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ResetGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ResetListingAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ResetGuard.Release();
			}
		}

		/// <summary>
		/// Resets the custom headers.  
		/// </summary>
		/// <remarks>
		/// Resets the <see cref='nsoftware.CloudStorage.Wasabi.CustomHeaders'/> collection to its default state.
		/// The ResetHeaders method accepts a cancellation token.
		/// </remarks>
		public Task ResetHeaders() {
			return ResetHeaders(CancellationToken.None);
		}

		/// <summary>
		/// This is serialized only against other ResetHeaders calls. It can overlap
		/// SendCustomRequest.
		/// </summary>
		public async Task ResetHeaders(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await ResetHeadersGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ResetHeadersAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) ResetHeadersGuard.Release();
			}
		}

		/// <summary>
		/// Builds and sends a custom request.  
		/// </summary>
		/// <remarks>
		/// Builds and sends a custom request.
		/// <para>This function can be used for any request to Wasabi cloud storage services.</para>
		/// The SendCustomRequest method accepts a cancellation token.
		/// </remarks>
		public Task SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			return SendCustomRequest(httpMethod, objectName, requestBody, CancellationToken.None);
		}

		/// <summary>
		/// All three strings are forwarded in the given order, with no validation here.
		/// </summary>
		public async Task SendCustomRequest(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await SendCustomRequestGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) SendCustomRequestGuard.Release();
			}
		}

		/// <summary>
		/// Overrides the stream to use for downloading the object.  
		/// </summary>
		/// <remarks>
		/// This method overrides what the Wasabi component will write into when GetObject is called and passed an object.
		/// <para>GetObject ordinarily automatically creates a MemoryStream if none is specified.</para>
		/// <para>If provided, the specified stream will be used, instead.</para>
		/// The SetDownloadStream method accepts a cancellation token.
		/// </remarks>
		public Task SetDownloadStream(Stream downloadStream) {
			return SetDownloadStream(downloadStream, CancellationToken.None);
		}

		/// <summary>
		/// The stream is handed to obj as given. Whether it is owned or disposed is decided there,
		/// not here.
		/// </summary>
		public async Task SetDownloadStream(Stream downloadStream, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await SetDownloadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.AttachInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) SetDownloadStreamGuard.Release();
			}
		}

		/// <summary>
		/// Overrides the stream to use for uploading the object.  
		/// </summary>
		/// <remarks>
		/// This method overrides what the Wasabi component will read from when an object is uploaded.
		/// <para>If provided, the specified stream will be used.</para>
		/// The SetUploadStream method accepts a cancellation token.
		/// </remarks>
		public Task SetUploadStream(Stream uploadStream) {
			return SetUploadStream(uploadStream, CancellationToken.None);
		}

		/// <summary>
		/// This mirrors SetDownloadStream with its own guard, so the two setters can run at the
		/// same time.
		/// </summary>
		public async Task SetUploadStream(Stream uploadStream, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await SetUploadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) SetUploadStreamGuard.Release();
			}
		}

		/// <summary>
		/// Starts a multipart upload process.  
		/// </summary>
		/// <remarks>
		/// Starts a multipart upload process.
		/// <para>Multipart uploading assigns a upload ID to a particular object and allows for the uploading of any size object in parts by uploading one part at a time (through <see cref='nsoftware.CloudStorage.Wasabi.UploadPart'/>) and returning a upload ETag for each part uploaded.</para> 
		/// <para>After all parts are uploaded, the multipart process may be completed via <see cref='nsoftware.CloudStorage.Wasabi.CompleteMultipartUpload'/>.</para>
		/// <para>If an object upload is halted midway and <see cref='nsoftware.CloudStorage.Wasabi.AbortMultipartUpload'/> is not called, the Wasabi servers will keep all the parts
		/// of the upload until <see cref='nsoftware.CloudStorage.Wasabi.CompleteMultipartUpload'/> or <see cref='nsoftware.CloudStorage.Wasabi.AbortMultipartUpload'/> is called.</para>
		/// <para>Please see Wasabi's <a  href="https://docs.wasabi.com/reference/initiatemultipartupload">InitiateMultipartUpload</a> for more information on the multipart uploading process.</para>
		/// The StartMultipartUpload method accepts a cancellation token.
		/// </remarks>
		public Task<string> StartMultipartUpload(string objectName) {
			return StartMultipartUpload(objectName, CancellationToken.None);
		}

		/// <summary>
		/// The string from obj is returned to the caller, who passes it to UploadPart and ListParts
		/// later.
		/// </summary>
		public async Task<string> StartMultipartUpload(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await StartMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				return await obj.StartMultipartUploadAsync(objectName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) StartMultipartUploadGuard.Release();
			}
		}

		/// <summary>
		/// Sets the ACL for the specified bucket.  
		/// </summary>
		/// <remarks>
		/// Sets the Access Control List (ACL) for the specified bucket. Use the properties of
		/// the <see cref='nsoftware.CloudStorage.Wasabi.Cloud.AccessControl'/> object to set the grantees and permissions that are to be applied to the new ACL.
		/// 
		/// The UpdateBucketACL method accepts a cancellation token.
		/// </remarks>
		public Task UpdateBucketACL() {
			return UpdateBucketACL(CancellationToken.None);
		}

		/// <summary>
		/// This takes no arguments and works on whatever state is already set on the component.
		/// </summary>
		public async Task UpdateBucketACL(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await UpdateBucketACLGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.SetBucketAclAsync();
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) UpdateBucketACLGuard.Release();
			}
		}
		
		/// <summary>
		/// Updates the compliance of the specified object.  
		/// </summary>
		/// <remarks>
		/// Updates the <see cref='nsoftware.CloudStorage.Wasabi.Compliance'/> of the specified object.
		/// <para> Provide the objectName to either apply a new compliance to the object (if none exists), or update an already in-place compliance.</para>
		/// <para>For more information on compliance and object locking, see <see cref='nsoftware.CloudStorage.Wasabi.Compliance'/>.</para>
		/// 
		/// The UpdateCompliance method accepts a cancellation token.
		/// </remarks>
		public Task UpdateCompliance(string objectName) {
			return UpdateCompliance(objectName, CancellationToken.None);
		}

		/// <summary>
		/// objectName is the only input passed. Any other settings come from component state.
		/// </summary>
		public async Task UpdateCompliance(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await UpdateComplianceGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.WriteCompliance(objectName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) UpdateComplianceGuard.Release();
			}
		}
		
		/// <summary>
		/// Sets the ACL for the specified object.  
		/// </summary>
		/// <remarks>
		/// Sets the <a  href="https://wasabi-support.zendesk.com/hc/en-us/articles/360001564831-Access-Control-Lists-ACLs-for-buckets-and-objects">Access Control List (ACL)</a> for the specified object. Use the properties of the <see cref='nsoftware.CloudStorage.Wasabi.Cloud.AccessControl'/> to set the grantees and permissions that are to be applied to the ACL.
		/// The UpdateObjectACL method accepts a cancellation token.
		/// </remarks>
		public Task UpdateObjectACL(string objectName) {
			return UpdateObjectACL(objectName, CancellationToken.None);
		}

		/// <summary>
		/// This has the same shape as UpdateBucketACL but takes an object name and uses a separate
		/// guard.
		/// </summary>
		public async Task UpdateObjectACL(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await UpdateObjectACLGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.SetObjectAclAsync(objectName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) UpdateObjectACLGuard.Release();
			}
		}
		
		/// <summary>
		/// Uploads part of a multipart upload.  
		/// </summary>
		/// <remarks>
		/// Uploads part of a multipart upload. Several parts may be uploaded together until one is satisfied with the state of the upload of objectName. 
		/// Once satisfied, simply cease uploading parts and call <see cref='nsoftware.CloudStorage.Wasabi.CompleteMultipartUpload'/> with the same uploadId to resolve and finish the multipart upload of objectName.
		/// <para>If part of an upload needs to be replaced (Ex: if part 1 was uploaded, realized to be incorrect, and then corrected), this may be done by uploading part 1 again.</para>
		/// <para>For more information, please see the Wasabi REST API's <a href="https://docs.wasabi.com/reference/uploadpart">UploadPart</a> operation.</para>
		/// The UploadPart method accepts a cancellation token.
		/// </remarks>
		public Task UploadPart(string objectName, int partNumber, string uploadId) {
			return UploadPart(objectName, partNumber, uploadId, CancellationToken.None);
		}

		/// <summary>
		/// partNumber is forwarded unchecked. Since UploadPart shares one guard, parts sent on one
		/// instance go out one at a time.
		/// </summary>
		public async Task UploadPart(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await UploadPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.UploadPartAsync(objectName, partNumber, uploadId);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Wasabi");
			}
			finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) UploadPartGuard.Release();
			}
		}
		
	}
}
