using System;
using System.IO;
using nsoftware.@async;
using nsoftware.@async.CloudStorage;
using CloudStorage2;
namespace nsoftware.@async.CloudStorage {
    using nsoftware.CloudStorage;
	#region DocTypes

	#endregion

	#region Events

	#endregion
	#region AmazonS3

	public partial class AmazonS3 {
		/// <summary>
		/// Static lock object shared by every instance of this class, so anything locked on it is
		/// serialized process-wide rather than per instance.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Static and starts null, so any value stored here is shared by all instances.
		/// </summary>
		private static object httpCtx = null;

		/// <summary>
        /// Gets information about the specified object without retrieving its content.
        /// </summary>
        /// <remarks>Calling GetObjectInfo is an alternative to calling DownloadFile. GetObjectInfo downloads the object's headers, the torrent file, or an error message. The file download is not performed. The type of data that is downloaded is controlled by the DownloadType property.
        ///
        ///The resource to retrieve is specified by ObjectName. After the method returns, you may retrieve information about the object using the Object property.
        ///
        ///This method will raise errors if any of the following conditions are met:
        ///
        ///* The Bucket or the object does not exist.
        ///* The user has insufficient access rights to access the bucket or object.
        ///* The Bucket or the object's LocalHost setting is configured incorrectly.
        ///</remarks>
		public System.Threading.Tasks.Task GetObjectInfo(String objectName) {
			// This overload passes CancellationToken.None, so the operation cannot be cancelled
			// through a token. It can still be stopped with Interrupt.
			return GetObjectInfo(objectName, System.Threading.CancellationToken.None);
		}

		/// <summary>
        /// Retrieves a torrent file for the object and saves it locally.
        /// </summary>
        /// <remarks>Using this method with objects stored in Amazon S3 is an alternative to downloading the object using DownloadFile. GetTorrent is faster, because the torrent file does not contain the actual object, but rather just contains the location of the file. A fee is charged when you retrieve a torrent file even if there is no charge for downloading objects.
        ///
        ///The torrent file is retrieved for the object specified by ObjectName, and is saved locally to the location specified to LocalFile.
        ///
        ///This method will raise errors if any of the following conditions are met:
        ///
        ///* The Bucket or the object does not exist.
        ///* The user has insufficient access rights to access the bucket or object.
        ///* The Bucket or the object's LocalHost setting is configured incorrectly.
        ///* The torrent file could not be written due to an invalid path or insufficient space or rights.
        ///* An error was encountered while attempting to write the torrent file to disk.
        ///</remarks>
		public System.Threading.Tasks.Task GetTorrent(String objectName) {
			// This overload uses CancellationToken.None, so the torrent download cannot be
			// cancelled through a token.
			return GetTorrent(objectName, System.Threading.CancellationToken.None);
		}

		/// <summary>
        /// Interrupts the current action.
        /// </summary>
        /// <remarks>Interrupt is used to stop the selected blocking operation before it completes, and not wait for the request to time out. This method is generally used when an operation is taking too long, and it is desirable to regain control of the application.
        ///</remarks>
		public System.Threading.Tasks.Task Interrupt() {
			// Called with CancellationToken.None. The interrupt request itself is then not
			// cancellable through a token.
			return Interrupt(System.Threading.CancellationToken.None);
		}

		/// <summary>
        /// Lists the buckets available to the owner of the secret key.
        /// </summary>
        /// <remarks>Calling this method causes an HTTP GET on the root for the service. The list of buckets returned is limited to the buckets owned by the owner associated with the key pair specified to Secret. After the method returns, the buckets that are returned may be retrieved using the Buckets property.
        ///The method will raise errors if the Secret or AWSAccessKey properties has not been set.</remarks>
		public System.Threading.Tasks.Task ListBuckets() {
			// Uses CancellationToken.None, so the listing runs until it completes or fails.
			return ListBuckets(System.Threading.CancellationToken.None);
		}

		/// <summary>
        /// Lists the multipart uploads that are in progress.
        /// </summary>
        /// <remarks>ListMultipartUploads is used to view information about the multipart uploads that are in progress.  After calling this method, the uploads may be listed by referring to the items in the MultipartUploads array.</remarks>
		public System.Threading.Tasks.Task ListMultipartUploads() {
			// Convenience overload with no cancellation.
			return ListMultipartUploads(System.Threading.CancellationToken.None);
		}

		/// <summary>
        /// Lists the objects in the container specified by Bucket.
        /// </summary>
        /// <remarks>Calling this method will cause an HTTP GET request to be performed against the container. After the method returns, the objects that are returned may be enumerated using the Objects property.
        ///Optional HTTP query string parameters may be set to control which objects are retrieved and whether the retrieval is recursive. These are set using either the SetQueryParam or AddQueryParam methods. The optional query parameters (their meanings and allowed values) are listed below:
        ///
        ///|Name|Type|Description|
        ///|----|----|-----------|
        ///|"prefix"|String|List only objects with a specified prefix (e.g. 'prefix_*').|
        ///|"max-keys"|Int|Max number of objects to list (e.g. 50).
        ///
        ///Once this method is called, information about the objects is accessed using the Objects property.</remarks>
		public System.Threading.Tasks.Task ListObjects() {
			// Overload with no cancellation support.
			return ListObjects(System.Threading.CancellationToken.None);
		}

		/// <summary>
        /// Lists the parts that have been uploaded for a specific multipart upload.
        /// </summary>
        /// <remarks>ListParts is used to view information about the parts that have been uploaded thus far for a specific multipart upload. Refer to the MultipartUpload Internet-standard for more information on multipart uploads.  After calling this method, the parts may be listed by referring to the items in the Parts array.
        ///The object name and upload id  (returned by the StartMultipartUpload method) for the multipart upload of interest must be supplied to this method.</remarks>
		public System.Threading.Tasks.Task ListParts(String objectName, String uploadId) {
			// Convenience overload. Both objectName and uploadId are required; the upload id comes
			// from StartMultipartUpload.
			return ListParts(objectName, uploadId, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Lists the parts that have been uploaded for a specific multipart upload.
        /// </summary>
        /// <remarks>ListParts is used to view information about the parts that have been uploaded thus far for a specific multipart upload. Refer to the MultipartUpload Internet-standard for more information on multipart uploads.  After calling this method, the parts may be listed by referring to the items in the Parts array.
        ///The object name and upload id  (returned by the StartMultipartUpload method) for the multipart upload of interest must be supplied to this method.</remarks>
		public System.Threading.Tasks.Task ListParts(String objectName, String uploadId, System.Threading.CancellationToken cancellationToken) {
			return ListPartsAsyncInternal(objectName, uploadId, cancellationToken);
		}
		/// <summary>
        /// Lists all versions of the objects in a versioning-enabled Amazon container.
        /// </summary>
        /// <remarks>Calling ListVersions will cause an HTTP GET request to be made to the versions resource of the specified container. This method will cause an error in containers where versioning has not been set to enabled. The results of the listing operation will be returned to the application as version objects, which can be accessed by the VersionCount and Versions properties after the call completes. A continued ListVersions call can be made by using the NextVersionIDMarker of the previous call.
        ///HTTP request/query string parameters may be controlled by the caller using either the SetQueryParam or AddQueryParam methods. The optional parameters that are supported by Amazon S3 are:
        ///
        ///|Parameter Name|Type|Description|
        ///|--------------|----|-----------|
        ///|"delimiter"|String|A delimiter for grouping keys into summary entries. The most common delimiter is the slash (/). The delimiter parameter is generally used when creating a hierarchical file system. If this parameter has a non-empty value, object versions that contain the value after the prefix up to the delimiter will be aggregated into a single summary entry.|
        ///|"key-marker"|String|The start of a ListVersions continuation (see above for a description of the method of usage). key-marker limits versions returned to those with keys lexically greater than or equal to the value of key-marker|
        ///|"max-keys"|Integer|Limits the response to max-keys. This will be the maximum number of version entries returned. If more than are available are requested, the remainder will be truncated. The maximum possible value is 1000.|
        ///|"prefix"|String|Restricts the response to those objects an prefix set to the value of "prefix". A good example usage of this would be to specify "prefix=/". This would list versions of all toplevel objects.|
        ///|"version-id-marker"|String|The start of a ListVersions continuation (see above for a description of the method of usage). version-id-marker limits versions returned to those with version ids greater than or equal to the value of version-id-marker. version-id-marker may only be specified in conjunction with key-marker.|</remarks>
		public System.Threading.Tasks.Task ListVersions() {
			// Convenience overload with no cancellation.
			return ListVersions(System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Lists all versions of the objects in a versioning-enabled Amazon container.
        /// </summary>
        /// <remarks>Calling ListVersions will cause an HTTP GET request to be made to the versions resource of the specified container. This method will cause an error in containers where versioning has not been set to enabled. The results of the listing operation will be returned to the application as version objects, which can be accessed by the VersionCount and Versions properties after the call completes. A continued ListVersions call can be made by using the NextVersionIDMarker of the previous call.
        ///HTTP request/query string parameters may be controlled by the caller using either the SetQueryParam or AddQueryParam methods. The optional parameters that are supported by Amazon S3 are:
        ///
        ///|Parameter Name|Type|Description|
        ///|--------------|----|-----------|
        ///|"delimiter"|String|A delimiter for grouping keys into summary entries. The most common delimiter is the slash (/). The delimiter parameter is generally used when creating a hierarchical file system. If this parameter has a non-empty value, object versions that contain the value after the prefix up to the delimiter will be aggregated into a single summary entry.|
        ///|"key-marker"|String|The start of a ListVersions continuation (see above for a description of the method of usage). key-marker limits versions returned to those with keys lexically greater than or equal to the value of key-marker|
        ///|"max-keys"|Integer|Limits the response to max-keys. This will be the maximum number of version entries returned. If more than are available are requested, the remainder will be truncated. The maximum possible value is 1000.|
        ///|"prefix"|String|Restricts the response to those objects an prefix set to the value of "prefix". A good example usage of this would be to specify "prefix=/". This would list versions of all toplevel objects.|
        ///|"version-id-marker"|String|The start of a ListVersions continuation (see above for a description of the method of usage). version-id-marker limits versions returned to those with version ids greater than or equal to the value of version-id-marker. version-id-marker may only be specified in conjunction with key-marker.|</remarks>
		public System.Threading.Tasks.Task ListVersions(System.Threading.CancellationToken cancellationToken) {
			return ListVersionsAsyncInternal(cancellationToken);
		}
		/// <summary>
        /// Resets the class to its initial state.
        /// </summary>
        /// <remarks>Calling Reset clears all the class properties and resets them to their default values.</remarks>
		public System.Threading.Tasks.Task Reset() {
			// Overload with no cancellation support.
			return Reset(System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Resets the class to its initial state.
        /// </summary>
        /// <remarks>Calling Reset clears all the class properties and resets them to their default values.</remarks>
		public System.Threading.Tasks.Task Reset(System.Threading.CancellationToken cancellationToken) {
			return ResetAsyncInternal(cancellationToken);
		}
		/// <summary>
        /// Resets the Headers collection to its initial settings.
        /// </summary>
        /// <remarks>The Headers collection will be cleared and all properties will be reset to their default values.</remarks>
		public System.Threading.Tasks.Task ResetHeaders() {
			// Overload with no cancellation.
			return ResetHeaders(System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Resets the Headers collection to its initial settings.
        /// </summary>
        /// <remarks>The Headers collection will be cleared and all properties will be reset to their default values.</remarks>
		public System.Threading.Tasks.Task ResetHeaders(System.Threading.CancellationToken cancellationToken) {
			return ResetHeadersAsyncInternal(cancellationToken);
		}
		/// <summary>
        /// Performs a custom request against a specific object.
        /// </summary>
        /// <remarks>SendCustomRequest will cause a custom HTTP request to be performed against the resource specified by ObjectName, using the HTTP method specified in HttpMethod. In addition to specifying the HTTP method, query string parameters may be optionally included. Refer to the ExtraParams property for a list of the query string parameter. Optionally, a request body may be specified by setting RequestBody.
        ///After this method has returned, information and headers from the response may be accessed by referring to the Response property. The response body may be obtained from either the ResponseBody property or from the response stream.</remarks>
		public System.Threading.Tasks.Task SendCustomRequest(String httpMethod, String objectName, String requestBody) {
			// Overload with no cancellation. The three strings are forwarded in the same order.
			return SendCustomRequest(httpMethod, objectName, requestBody, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Performs a custom request against a specific object.
        /// </summary>
        /// <remarks>SendCustomRequest will cause a custom HTTP request to be performed against the resource specified by ObjectName, using the HTTP method specified in HttpMethod. In addition to specifying the HTTP method, query string parameters may be optionally included. Refer to the ExtraParams property for a list of the query string parameter. Optionally, a request body may be specified by setting RequestBody.
        ///After this method has returned, information and headers from the response may be accessed by referring to the Response property. The response body may be obtained from either the ResponseBody property or from the response stream.</remarks>
		public System.Threading.Tasks.Task SendCustomRequest(String httpMethod, String objectName, String requestBody, System.Threading.CancellationToken cancellationToken) {
			return SendCustomRequestAsyncInternal(httpMethod, objectName, requestBody, cancellationToken);
		}
		/// <summary>
        /// Sets the stream that the object is downloaded to when DownloadFile is called.
        /// </summary>
        /// <remarks>If SetDownloadStream is called with a non-nil Stream, the Objects's data will be downloaded to the Stream. This method must be called prior to performing the download.</remarks>
		public System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream) {
			// Overload with no cancellation.
			return SetDownloadStream(downloadStream, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Sets the stream that the object is downloaded to when DownloadFile is called.
        /// </summary>
        /// <remarks>If SetDownloadStream is called with a non-nil Stream, the Objects's data will be downloaded to the Stream. This method must be called prior to performing the download.</remarks>
		public System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream, System.Threading.CancellationToken cancellationToken) {
			return SetDownloadStreamAsyncInternal(downloadStream, cancellationToken);
		}
		/// <summary>
        /// Sets the stream that the object is uploaded from when UploadFile is called.
        /// </summary>
        /// <remarks>If SetUploadStream is called with a non-nil Stream, the Objects's data will be uploaded from the Stream. The Stream must support seeking if resumable uploads are desirable. This method must be called prior to performing the upload.</remarks>
		public System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream) {
			// Overload with no cancellation.
			return SetUploadStream(uploadStream, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Sets the stream that the object is uploaded from when UploadFile is called.
        /// </summary>
        /// <remarks>If SetUploadStream is called with a non-nil Stream, the Objects's data will be uploaded from the Stream. The Stream must support seeking if resumable uploads are desirable. This method must be called prior to performing the upload.</remarks>
		public System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream, System.Threading.CancellationToken cancellationToken) {
			return SetUploadStreamAsyncInternal(uploadStream, cancellationToken);
		}
		/// <summary>
        /// Starts a multipart upload for the specified object.
        /// </summary>
        /// <remarks>StartMultipartUpload is a method that allows a file to be uploaded in parts, rather then all at once.  This can be helpful when the uploads need to be paused/resumed, the file is larger than the memory of the host machine, or when the upload is over an unreliable connection.
        ///The method will return an upload ID that must be supplied to subsequent multipart upload methods, such as UploadPart and CompleteMultipartUpload.  The typical sequence of events for a multipart upload is: 1. StartMultipartUpload, 2. Call UploadPart for each part of the file, or UploadFile with a specified PartNumber and UploadID, 3. Call CompleteMultipartUpload to inform S3 that the upload is done and the service should assemble the file.
        ///Simply call StartMultipartUpload once for each part to start uploading multiple parts concurrently using multiple threads.  Each individual part may also be uploaded using the UploadFile method by setting its UploadID and PartNumber properties.
        ///</remarks>
		public System.Threading.Tasks.Task<String> StartMultipartUpload(String objectName) {
			// Overload with no cancellation. The returned upload id must be passed to UploadPart,
			// ListParts and AbortMultipartUpload.
			return StartMultipartUpload(objectName, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Starts a multipart upload for the specified object.
        /// </summary>
        /// <remarks>StartMultipartUpload is a method that allows a file to be uploaded in parts, rather then all at once.  This can be helpful when the uploads need to be paused/resumed, the file is larger than the memory of the host machine, or when the upload is over an unreliable connection.
        ///The method will return an upload ID that must be supplied to subsequent multipart upload methods, such as UploadPart and CompleteMultipartUpload.  The typical sequence of events for a multipart upload is: 1. StartMultipartUpload, 2. Call UploadPart for each part of the file, or UploadFile with a specified PartNumber and UploadID, 3. Call CompleteMultipartUpload to inform S3 that the upload is done and the service should assemble the file.
        ///Simply call StartMultipartUpload once for each part to start uploading multiple parts concurrently using multiple threads.  Each individual part may also be uploaded using the UploadFile method by setting its UploadID and PartNumber properties.
        ///</remarks>
		public System.Threading.Tasks.Task<String> StartMultipartUpload(String objectName, System.Threading.CancellationToken cancellationToken) {
			return StartMultipartUploadAsyncInternal(objectName, cancellationToken);
		}
		/// <summary>
        /// Sets the access control list for the container.
        /// </summary>
        /// <remarks>UpdateBucketACL sets the ACL (Access Control List) settings for the container. An ACL is specified as a document that is contained in the Data property. Before calling this method, set the Data property to the string containing the ACL document data, and set the DataType to either 'text/xml' or 'application/xml'.</remarks>
		public System.Threading.Tasks.Task UpdateBucketACL() {
			// Overload with no cancellation.
			return UpdateBucketACL(System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Sets the access control list for the container.
        /// </summary>
        /// <remarks>UpdateBucketACL sets the ACL (Access Control List) settings for the container. An ACL is specified as a document that is contained in the Data property. Before calling this method, set the Data property to the string containing the ACL document data, and set the DataType to either 'text/xml' or 'application/xml'.</remarks>
		public System.Threading.Tasks.Task UpdateBucketACL(System.Threading.CancellationToken cancellationToken) {
			return UpdateBucketACLAsyncInternal(cancellationToken);
		}
		/// <summary>
        /// Sets the access control list for the specified object.
        /// </summary>
        /// <remarks>UpdateObjectACL sets the ACL (Access Control List) settings for the object named by the ObjectName property. An ACL is specified as a document that is contained in the Data property. Before calling this method, set the Data property to the string containing the ACL document data, and set the DataType to either 'text/xml' or 'application/xml'.</remarks>
		public System.Threading.Tasks.Task UpdateObjectACL(String objectName) {
			// Overload with no cancellation.
			return UpdateObjectACL(objectName, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Sets the access control list for the specified object.
        /// </summary>
        /// <remarks>UpdateObjectACL sets the ACL (Access Control List) settings for the object named by the ObjectName property. An ACL is specified as a document that is contained in the Data property. Before calling this method, set the Data property to the string containing the ACL document data, and set the DataType to either 'text/xml' or 'application/xml'.</remarks>
		public System.Threading.Tasks.Task UpdateObjectACL(String objectName, System.Threading.CancellationToken cancellationToken) {
			return UpdateObjectACLAsyncInternal(objectName, cancellationToken);
		}
		/// <summary>
        /// Uploads a single part to a multipart upload.
        /// </summary>
        /// <remarks>UploadPart performs the actual upload of data for a given multipart upload.  The part's data is supplied by setting either UploadFile or LocalFile before calling the method. The method will fire the Transfer event to track the progress of the upload, however note that AvgBytesPerSec and TimeRemaining may be incorrect as they are calculated if the Transfer object has done the entire upload.
        ///Before calling UploadPart, the objectName, partNumber, and uploadId properties must all be set.  The partNumber must be a value between 1 and 10000.  Note that each part to upload cannot be smaller than 5MB.
        ///After a multipart upload has been complete, calling CompleteMultipartUpload causes S3 to assemble the parts in the order of their part numbers. S3 treats the upload as a single object with a single object name.</remarks>
		public System.Threading.Tasks.Task UploadPart(String objectName, int partNumber, String uploadId) {
			// Overload with no cancellation. Per the remarks, partNumber must be between 1 and
			// 10000.
			return UploadPart(objectName, partNumber, uploadId, System.Threading.CancellationToken.None);
		}
		/// <summary>
        /// Uploads a single part to a multipart upload.
        /// </summary>
        /// <remarks>UploadPart performs the actual upload of data for a given multipart upload.  The part's data is supplied by setting either UploadFile or LocalFile before calling the method. The method will fire the Transfer event to track the progress of the upload, however note that AvgBytesPerSec and TimeRemaining may be incorrect as they are calculated if the Transfer object has done the entire upload.
        ///Before calling UploadPart, the objectName, partNumber, and uploadId properties must all be set.  The partNumber must be a value between 1 and 10000.  Note that each part to upload cannot be smaller than 5MB.
        ///After a multipart upload has been complete, calling CompleteMultipartUpload causes S3 to assemble the parts in the order of their part numbers. S3 treats the upload as a single object with a single object name.</remarks>
		public System.Threading.Tasks.Task UploadPart(String objectName, int partNumber, String uploadId, System.Threading.CancellationToken cancellationToken) {
			return UploadPartAsyncInternal(objectName, partNumber, uploadId, cancellationToken);
		}
	}
	#endregion
}
