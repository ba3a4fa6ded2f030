using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using nsoftware.async;

using System.Net.Sockets;


namespace nsoftware.@async.CloudStorage {
	/// <summary>
	///   The DigitalOcean component provides a simple interface for using the DigitalOcean Spaces API to manage buckets and objects.DigitalOcean Spaces provides an S3 compatible interface to a global, high-performance CDN architecture for media and content distribution.
	/// </summary>
	/// <remarks>
	///   <p>The DigitalOcean component can perform actions on containers such as list and create, the component can also upload and download objects.</p>
	/// <p><i>Tip:</i> All objects in DigitalOcean are identified, at minimum, by a Bucket (<see cref="CloudStorage2.General.BucketName" />), ObjectName (<see cref="CloudStorage2.General.ObjectName" />), and Version (<see cref="CloudStorage2.General.ObjectVersion" />). To identify an object uniquely across all containers and providers, it is necessary to also include the Provider (<see cref="CloudStorage2.General.Provider" />). The Provider property is already set to the correct value on this component; take care when identifying objects that may come from mutiple providers.</p>  
	/// </remarks>
	public partial class DigitalOcean : Component, CloudStorage2.IFragmentListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents, CloudStorage2.ICloudStorage2, CloudStorage2.IObjectListEvents {
		  
		private static readonly Object licenseManagerLock = new Object();
		private static object httpCtx = null;
		
		#region Methods

		/// <summary>
		///   Lists all buckets.
		/// </summary>
		public Task ListBuckets() {
			// The overload without a token passes CancellationToken.None, so the call runs until
			// the inner operation finishes or fails; every other overload without a token in this
			// class follows the same rule.
			return ListBuckets(CancellationToken.None);
		}

		public async Task ListBuckets(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				// The cancellation token is attached to the shared inner object before the call
				// and reset to None in finally, so a token from one call never lingers into the
				// next call on this component. Every action method repeats this set-then-reset
				// pattern.
				obj.UseCancellationToken(cancellationToken);
				await obj.ListBucketsAsync();
			}
			catch(CloudStorage2.CodecException ex) {
				// A cancellation surfaced as a CodecException is handled by CheckCancelException
				// first; any other CodecException is wrapped in a CloudStorageException tagged
				// "DigitalOcean", so callers never see the inner exception type directly.
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Returns a list of in-progress multipart uploads.
		/// </summary>
		public Task ListMultipartUploads() {
			return ListMultipartUploads(CancellationToken.None);
		}

		public async Task ListMultipartUploads(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.ListMultipartUploadsAsync();
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Lists all objects in the passed in bucket.
		/// </summary>
		public Task ListObjects() {
			return ListObjects(CancellationToken.None);
		}

		public async Task ListObjects(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.ListObjects();
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Returns a list of all the parts that have been uploaded for a particular multipart upload.
		/// </summary>
		public Task ListParts(string objectName, string uploadId) {
			return ListParts(objectName, uploadId, CancellationToken.None);
		}

		public async Task ListParts(string objectName, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.ListPartsAsync(objectName, uploadId);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Lists all versions (or all versions of a particular object if ObjectName is set).
		/// </summary>
		public Task ListVersions() {
			return ListVersions(CancellationToken.None);
		}

		public async Task ListVersions(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.ListVersionsAsync();
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Resets all properties to their default values.
		/// </summary>
		public Task Reset() {
			return Reset(CancellationToken.None);
		}

		public async Task Reset(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				// Properties are reset before headers, and the header reset passes the same token;
				// that nested call sets and then clears the token on the inner object, so ei must
				// finish before it runs.
				await obj.ResetListingAsync();
				await ResetHeaders(cancellationToken);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Resets all header properties to their default values.
		/// </summary>
		public Task ResetHeaders() {
			return ResetHeaders(CancellationToken.None);
		}

		public async Task ResetHeaders(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.ResetHeadersAsync();
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Allows you to construct a generic HTTP request for the service that isn't covered by a specific action method.
		/// </summary>
		/// <remarks>
		///   Prior to calling SendCustomRequest, the <see cref="General.BucketName" />, <see cref="General.ObjectName" />, and other properties must be set appropriately (as needed).
		/// <p>The method specified is the HTTP verb used in the request.</p>
		/// <p>The ObjectName specifies the name of the object to be sent in the request. This can be left null if not needed for your custom request.</p>
		/// <p>The RequestBody specifies the content that is to be sent as the body of the HTTP request. Leave this null if not needed for your custom request.</p>
		/// <p><b>Bucket</b> is specified with the BucketName property.</p>
		/// <p><b>Date</b> does not need to be specified and will be filled in before the request is made.</p>
		/// <p><b>Version</b> is specified using the <see cref="DigitalOceanSettings.ServiceVersion" /> configuration setting.</p>
		/// </remarks>
		public Task SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			return SendCustomRequest(httpMethod, objectName, requestBody, CancellationToken.None);
		}

		public async Task SendCustomRequest(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				// A null or empty verb is rejected first, before the path checks, so a call with
				// both a bad verb and a bad name always reports code 636.
				if(String.IsNullOrEmpty(httpMethod)) {
					throw new CloudStorage2.CodecException(636, @""+"DigitalOcean"+": "+xxx.Translate(146));
				}
				// With no object name the request targets the bucket itself, so the bucket name is
				// checked for parent-directory segments instead; a bucket of exactly ".." or one
				// containing "../", "/.." or "/../" is rejected with code 502 before any request
				// is built.
				if(((objectName == null || objectName == "")) && (CloudStorage2.OrdinalText.Contains(Bucket, "/../") || CloudStorage2.OrdinalText.Contains(Bucket, "/..") || CloudStorage2.OrdinalText.Contains(Bucket, "../") || Bucket == "..")) {
					throw new CloudStorage2.CodecException(502, @""+"DigitalOcean"+": "+xxx.Translate(147));
				}
				// Any object name containing "../" is rejected here with code 406, so the broader
				// test below reports 514 only for names that end in "/.." or equal "..".
				// Reordering these two checks changes which code a caller sees for the same name.
				if(!((objectName == null || objectName == "")) && CloudStorage2.OrdinalText.Contains(objectName, "../")) {
					throw new CloudStorage2.CodecException(406, @""+"DigitalOcean"+": "+xxx.Translate(148));
				}
				if(!((objectName == null || objectName == "")) && (CloudStorage2.OrdinalText.Contains(objectName, "/../") || CloudStorage2.OrdinalText.Contains(objectName, "/..") || CloudStorage2.OrdinalText.Contains(objectName, "../") || objectName == "..")) {
					throw new CloudStorage2.CodecException(514, @""+"DigitalOcean"+": "+xxx.Translate(149));
				}
				obj.UseCancellationToken(cancellationToken);
				await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Sets the Stream to write downloaded object data to.
		/// </summary>
		/// <remarks>
		///   The component accepts a .Net Stream to write downloaded object data directly to a stream. When using this method, the <see cref="DownloadTransfer.Stream" /> property may be set instead of calling this method, but it is not necessary to set both items when setting a DownloadStream with this method.
		/// </remarks>
		public Task SetDownloadStream(Stream downloadStream) {
			return SetDownloadStream(downloadStream, CancellationToken.None);
		}

		public async Task SetDownloadStream(Stream downloadStream, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.AttachInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Sets the Stream to read uploaded object data from.
		/// </summary>
		/// <remarks>
		///   The component accepts a .Net Stream to read object data from and upload directly. When this method is used, the <see cref="UploadTransfer.Stream" /> property may be set instead of calling this method, but it is not necessary to set both items when setting an UploadStream with this method.
		/// </remarks>
		public Task SetUploadStream(Stream uploadStream) {
			return SetUploadStream(uploadStream, CancellationToken.None);
		}

		public async Task SetUploadStream(Stream uploadStream, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Begins a multipart upload for a particular object.
		/// </summary>
		/// <remarks>
		///   Returns the UploadID of the multipart upload. This ID is used in subsequent <a href="cloudstorageapi.htm#ActionMethods"> multipart upload action methods </a> to specify which multipart upload.
		/// </remarks>
		public Task<string> StartMultipartUpload(string objectName) {
			return StartMultipartUpload(objectName, CancellationToken.None);
		}

		public async Task<string> StartMultipartUpload(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				return await obj.StartMultipartUploadAsync(objectName);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Updates the configured bucket's access control list.
		/// </summary>
		public Task UpdateBucketACL() {
			return UpdateBucketACL(CancellationToken.None);
		}

		public async Task UpdateBucketACL(CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				obj.UseCancellationToken(cancellationToken);
				await obj.SetBucketAclAsync();
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Updates the configured object's access control list.
		/// </summary>
		public Task UpdateObjectACL(string objectName) {
			return UpdateObjectACL(objectName, CancellationToken.None);
		}

		public async Task UpdateObjectACL(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				// UpdateObjectACL applies the same bucket and object-name path checks as
				// SendCustomRequest, with the same codes and order: 502 for a bad bucket when no
				// object is named, 406 for any "../" in the name, and 514 for names ending in
				// "/.." or equal to "..".
				if(((objectName == null || objectName == "")) && (CloudStorage2.OrdinalText.Contains(Bucket, "/../") || CloudStorage2.OrdinalText.Contains(Bucket, "/..") || CloudStorage2.OrdinalText.Contains(Bucket, "../") || Bucket == "..")) {
					throw new CloudStorage2.CodecException(502, @""+"DigitalOcean"+": "+xxx.Translate(147));
				}
				if(!((objectName == null || objectName == "")) && CloudStorage2.OrdinalText.Contains(objectName, "../")) {
					throw new CloudStorage2.CodecException(406, @""+"DigitalOcean"+": "+xxx.Translate(148));
				}
				if(!((objectName == null || objectName == "")) && (CloudStorage2.OrdinalText.Contains(objectName, "/../") || CloudStorage2.OrdinalText.Contains(objectName, "/..") || CloudStorage2.OrdinalText.Contains(objectName, "../") || objectName == "..")) {
					throw new CloudStorage2.CodecException(514, @""+"DigitalOcean"+": "+xxx.Translate(149));
				}
				obj.UseCancellationToken(cancellationToken);
				await obj.SetObjectAclAsync(objectName);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Uploads a part that is to be part of a multipart upload.
		/// </summary>
		/// <remarks>
		///   <p>UploadPart can be used to upload individual parts of an existing multipart upload that refer to byte-range subsets of the data of the object being uploaded in parts.</p>
		/// </remarks>
		public Task UploadPart(string objectName, int partNumber, string uploadId) {
			return UploadPart(objectName, partNumber, uploadId, CancellationToken.None);
		}

		public async Task UploadPart(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			try  {
				// Part numbers start at 1; zero or a negative value is rejected with code 612
				// before the token is attached. No upper bound is checked here.
				if(partNumber <= 0) {
					throw new CloudStorage2.CodecException(612, @""+"DigitalOcean"+": "+xxx.Translate(157));
				}
				obj.UseCancellationToken(cancellationToken);
				await obj.UploadPartAsync(objectName, partNumber, uploadId);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}

		/// <summary>
		///   Interrupts the current action.
		/// </summary>
		public async Task Interrupt(CancellationToken cancellationToken) {
			// Interrupt does not call RTKCheck and never attaches the given token, so it can run
			// while another action holds the inner object; it still clears the token in finally,
			// which also drops the token of any action still in progress.
			try  {
				await obj.InterruptListingAsync();
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				obj.UseCancellationToken(CancellationToken.None);
			}
		}
		#endregion
		#region Guarded Methods

		/// <summary>
		///    Aborts a multipart upload. Subsequent multipart upload action methods will fail if the UploadId is not associated with an existing multipart upload.
		/// </summary>
		public async Task AbortMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardTaken = false;
			try  {
				// The guard is taken only while the component is not disposed, and the finally
				// block releases it under the same test. If disposal happens between the wait and
				// the release, the release is skipped, so a waiter on the guard is never woken;
				// keep the two tests paired when changing disposal.
				if(!disposed) { await AbortMultipartUploadGuard.WaitAsync(cancellationToken); guardTaken = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.AbortMultipartUploadAsync(objectName, uploadId);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
				if(guardTaken && !disposed) AbortMultipartUploadGuard.Release();
			}
		}

		/// <summary>
		///    Adds a metadata header to the request. Include the metadata header in the Request before you call an action method.
		/// </summary>
		/// <remarks>
		///   You can specify any user-defined metadata you wish to attach to an object during a transfer with this method (or alternatively, specifying metadata via `xSettings` in the ObjectConfigs of a Bucket object)
		/// 
		/// When making a request, custom metadata header(s) must match the format <c>x-amz-meta-CustomName: Value</c> Such as <c>x-amz-meta-AppVersion: 3.5.1</c>  Where a user-defined field name is given a value for a user defined use.
		/// 
		/// Prefixing the fields with <c>x-amz-meta-</c> causes the metadata to be stored along with the file upon upload, and allows users to retrieve the set metadata when downloading the file.
		/// 
		/// When downloading an object with metadata headers set:
		/// 
		/// <c>
		/// Response.Status = 200<br />
		/// Response.StatusDescription = OK<br />
		/// Transfer.Metadata.Count = 1<br />
		/// Transfer.Metadata(0).Name = x-amz-meta-track-num<br />
		/// Transfer.Metadata(0).Value = 3<br />
		/// </c>
		/// 
		/// (also see DigitalOceanSettings.Metadata for XMLList format).
		/// </remarks>
		public async Task AddMetadata(string name, string value, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardTaken = false;
			try  {
				// Each guarded method has its own semaphore, so calls to the same method are
				// serialised, but different guarded methods and the unguarded action methods can
				// still run at the same time on the shared inner object.
				if(!disposed) { await AddMetadataGuard.WaitAsync(cancellationToken); guardTaken = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.AddMetadataAsync(name, value);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
				if(guardTaken && !disposed) AddMetadataGuard.Release();
			}
		}

		/// <summary>
		///    Adds a query parameter. Include the query parameter in the Request before you call an action method that doesn't have it as a parameter.
		/// </summary>
		public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardTaken = false;
			try  {
				if(!disposed) { await AddQueryParamGuard.WaitAsync(cancellationToken); guardTaken = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.AddQueryParamAsync(name, value);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
				if(guardTaken && !disposed) AddQueryParamGuard.Release();
			}
		}

		/// <summary>
		///    Checks whether a bucket exists.
		/// </summary>
		public async Task<bool> BucketExists(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardTaken = false;
			try  {
				if(!disposed) { await BucketExistsGuard.WaitAsync(cancellationToken); guardTaken = true; }
				obj.UseCancellationToken(cancellationToken);
				bool bRtmp = await obj.BucketExistsAsync();
				return bRtmp;
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
				if(guardTaken && !disposed) BucketExistsGuard.Release();
			}
		}

		/// <summary>
		///    Checks whether versioning is enabled for a bucket.
		/// </summary>
		public async Task<bool> CheckVersioningEnabled(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardTaken = false;
			try  {
				if(!disposed) { await CheckVersioningEnabledGuard.WaitAsync(cancellationToken); guardTaken = true; }
				obj.UseCancellationToken(cancellationToken);
				bool bRtmp = await obj.CheckVersioningEnabledAsync();
				return bRtmp;
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
				if(guardTaken && !disposed) CheckVersioningEnabledGuard.Release();
			}
		}

		/// <summary>
		///    Completes a multi-part upload.
		/// </summary>
		public async Task CompleteMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardTaken = false;
			try  {
				if(!disposed) { await CompleteMultipartUploadGuard.WaitAsync(cancellationToken); guardTaken = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.CompleteMultipartUploadAsync(objectName, uploadId);
			}
			catch(CloudStorage2.CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "DigitalOcean");
			}
			finally {
				if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
				if(guardTaken && !disposed) CompleteMultipartUploadGuard.Release();
			}
		}
		#endregion
	}
}
