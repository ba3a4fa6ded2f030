/*
 * Exposes an S3 storage client as a designer-visible component whose properties and operations all
 * forward to one inner object, obj. Each property getter and setter calls a matching obj accessor
 * and rethrows a CloudStorage2.CodecException as a CloudStorageException tagged "S3". List and
 * certificate properties wrap what obj returns in fresh wrapper objects, and setters unwrap them
 * again. Each operation comes as a pair: the overload without a token passes
 * CancellationToken.None to one that runs the blocking obj call on the thread pool through
 * Task.Run and awaits it. Because everything goes through the same obj, property values set
 * beforehand and operations in flight all share its state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security;
using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage
{
	public partial class S3 : System.ComponentModel.Component, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents
	{
		
		/// <summary>
		/// Nothing is cached in this class: each get and each set makes exactly one obj call, so a
		/// read always reflects obj's current value and never a copy kept here.
		/// </summary>
		[Category("S3")]
		[DefaultValue(false)]
		[Description("This property determines if local files are overwritten.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Overwrite
		{
			get 
			{
				// Every accessor in this class has this shape. Only CloudStorage2.CodecException
				// is translated, into a CloudStorageException that carries the original exception
				// and the name "S3". Any other exception type leaves the accessor unchanged.
				try
				{
					return obj.GetOverwrite();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetOverwrite(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Read-only. Each get builds a new HeaderList around whatever obj.GetHeaders() returns, so
		/// two reads give two distinct wrapper instances; compare contents, not references.
		/// </summary>
		[Category("S3")]
		[Description("This property includes a collection of headers returned from the last request.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HeaderList ParsedHeaders
		{
			get 
			{
				try
				{
					// The second constructor argument is true here, as for Parts, while
					// QueryParams passes false to its list.
					return new HeaderList(obj.GetHeaders(), true);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// A plain string pass-through to obj. Together with the other markers and lists, its value
		/// lives in obj, so it persists between calls until it is set again.
		/// </summary>
		[Category("S3")]
		[Description("This property includes a marker indicating what page of parts to return next.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PartMarker
		{
			get 
			{
				try
				{
					return obj.GetPartMarker();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetPartMarker(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Get-only. As with ParsedHeaders, every read allocates a new S3PartList over
		/// obj.GetParts().
		/// </summary>
		[Category("S3")]
		[Description("This property includes a collection of multipart upload parts.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3PartList Parts
		{
			get 
			{
				try
				{
					return new S3PartList(obj.GetParts(), true);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}
		
		/// <summary>
		/// Null passes through in both directions. A null from obj.GetProxy() reads as null, and
		/// assigning null hands null to obj.SetProxy without calling Unwrap.
		/// </summary>
		[Category("S3")]
		[Description("A set of properties related to proxy access.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy
		{
			get 
			{
				try
				{
					// A non-null authenticator is wrapped in a new Proxy on every read.
					CloudStorage2.ProxyAuthenticator value = obj.GetProxy();
					return value == null ? null : new Proxy(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetProxy(value == null ? null : value.Unwrap());
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}
		
		/// <summary>
		/// Found by name by the designer's serialization, which looks for ShouldSerialize followed
		/// by the property name. Proxy is written into designer code only while the getter returns
		/// a non-null value. Because this calls the getter, a CloudStorageException from obj
		/// surfaces here as well.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			return Proxy != null;
		}

		/// <summary>
		/// Get-only, so callers change parameters through the returned list or AddQueryParam rather
		/// than by assignment. Each read creates a new S3QueryParamList with the flag false.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the additional query parameters to be included in the request.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public S3QueryParamList QueryParams
		{
			get 
			{
				try
				{
					return new S3QueryParamList(obj.GetQueryParams(), false);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Stored in obj as the string given; no format check is made here, so any text, including
		/// empty, reaches obj.SetRange.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the range of bytes to request.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Range
		{
			get 
			{
				try
				{
					return obj.GetRange();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetRange(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The designer compares the current value with the DefaultValue "us-east-1" to decide
		/// whether to write the property into generated code and what a reset restores.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the region the component will make requests against.")]
		[DefaultValue("us-east-1")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Region
		{
			get 
			{
				try
				{
					return obj.GetRegion();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetRegion(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Held only in obj; the getter returns obj's string as-is.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the secret key to use for authentication.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string SecretKey
		{
			get 
			{
				try
				{
					return obj.GetSecretKey();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetSecretKey(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The enum and obj's int are converted by plain casts. C# performs no range check, so an
		/// int with no matching S3ServiceProviders member comes back as an unnamed enum value
		/// rather than failing.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the S3 service provider to use.")]
		[DefaultValue(S3ServiceProviders.spAmazonS3)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public S3ServiceProviders ServiceProvider
		{
			get 
			{
				try
				{
					return (S3ServiceProviders) obj.GetServiceProvider();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetServiceProvider((int) value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Reads and writes go through obj's GetLocalCertificate and SetLocalCertificate pair. Null
		/// maps to null each way; a non-null value is wrapped in a new Certificate on read and
		/// unwrapped on write.
		/// </summary>
		[Category("S3")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLAcceptServerCert
		{
			get 
			{
				try
				{
					CloudStorage2.Certificate2 value = obj.GetLocalCertificate();
					return value == null ? null : new Certificate(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetLocalCertificate(value == null ? null : value.Unwrap());
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}
		
		/// <summary>
		/// Same designer rule as for Proxy: serialized only while a certificate is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			return SSLAcceptServerCert != null;
		}

		/// <summary>
		/// Backed by obj's signing-certificate accessors, with the same null and wrapping rules as
		/// SSLAcceptServerCert.
		/// </summary>
		[Category("S3")]
		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLCert
		{
			get 
			{
				try
				{
					CloudStorage2.Certificate2 value = obj.GetSigningCertificate();
					return value == null ? null : new Certificate(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetSigningCertificate(value == null ? null : value.Unwrap());
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			return SSLCert != null;
		}

		/// <summary>
		/// Converted by unchecked enum casts in both directions, as with ServiceProvider.
		/// </summary>
		[Category("S3")]
		[Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
		[DefaultValue(S3SSLProviders.sslpAutomatic)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3SSLProviders SSLProvider
		{
			get 
			{
				try
				{
					return (S3SSLProviders) obj.GetSslProvider();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetSslProvider((int) value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Get-only and marked ReadOnly for the property grid. It reads
		/// obj.GetCertificateOverride() and is null whenever obj has none.
		/// </summary>
		[Category("S3")]
		[Description("The server certificate for the last established connection.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public Certificate SSLServerCert
		{
			get 
			{
				try
				{
					CloudStorage2.Certificate2 value = obj.GetCertificateOverride();
					return value == null ? null : new Certificate(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			//hide non-customizable property SSLServerCert from Designer
			return false;
		}

		/// <summary>
		/// The getter reaches obj through a cast to CloudStorage2.TransferEngine, while the setter
		/// calls obj directly. If obj were not that type, the cast would throw
		/// InvalidCastException, which the CodecException handler does not catch.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the byte offset from which to resume the upload or download.")]
		[DefaultValue(0L)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long StartByte
		{
			get 
			{
				try
				{
					// The cast changes only which GetStartByte is bound; the value is returned
					// unchanged.
					return ((CloudStorage2.TransferEngine) obj).GetStartByte();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetStartByte(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// No range check is made here; the int is passed to obj as given, and its unit is whatever
		/// obj applies.
		/// </summary>
		[Category("S3")]
		[Description("The timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout
		{
			get 
			{
				try
				{
					// Read through the CloudStorage2.ITimeoutSettings interface, while the setter
					// calls obj.SetTimeout directly.
					return ((CloudStorage2.ITimeoutSettings) obj).GetTimeout();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetTimeout(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Pass-through to obj. Hidden from the designer, so it is never written into generated
		/// code.
		/// </summary>
		[Category("S3")]
		[Description("This method includes whether to use SSL/TLS when connecting.")]
		[DefaultValue(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseSSL
		{
			get 
			{
				try
				{
					return obj.GetUseSSL();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetUseSSL(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Same pass-through pattern as UseSSL, with a default of true.
		/// </summary>
		[Category("S3")]
		[Description("This property determines which URL style to use when making requests.")]
		[DefaultValue(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseVirtualHosting
		{
			get 
			{
				try
				{
					return obj.GetUseVirtualHosting();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetUseVirtualHosting(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// A plain string pass-through to obj; the empty string is the designer default.
		/// </summary>
		[Category("S3")]
		[Description("This property includes the object version to make requests against.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string VersionId
		{
			get 
			{
				try
				{
					return obj.GetVersionId();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetVersionId(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Like PartMarker, the value stays in obj until it is overwritten.
		/// </summary>
		[Category("S3")]
		[Description("This property includes a marker indicating what page of object versions to return next.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string VersionMarker
		{
			get 
			{
				try
				{
					return obj.GetVersionMarker();
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
			set 
			{
				try
				{
					obj.SetVersionMarker(value);
				}
				catch (CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Every operation below comes as a pair like this. The short overload forwards
		/// CancellationToken.None, so it cannot be cancelled, and it returns the inner task
		/// directly instead of awaiting it.
		/// </summary>
		public System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId)
		{
			return AbortMultipartUpload(objectName, uploadId, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken)
		{
			// Task.Run checks the token only before the delegate starts. A token already cancelled
			// makes the awaited task end as cancelled without obj ever being called, but once
			// obj.AbortMultipartUpload is running, cancelling does not stop it.
			var task = System.Threading.Tasks.Task.Run(() => obj.AbortMultipartUpload(objectName, uploadId), cancellationToken);
			// Exceptions from obj, including CodecException, reach the caller unchanged at this
			// await, because no try/catch wraps the operations.
			await task;
		}

		public System.Threading.Tasks.Task AddMetadata(string name, string value)
		{
			return AddMetadata(name, value, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task AddMetadata(string name, string value, System.Threading.CancellationToken cancellationToken)
		{
			// This runs on a pool thread, so metadata added here is ordered against other calls
			// only if the caller awaits this task before starting the request that should carry
			// it.
			var task = System.Threading.Tasks.Task.Run(() => obj.AddMetadata(name, value), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task AddQueryParam(string name, string value)
		{
			return AddQueryParam(name, value, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task AddQueryParam(string name, string value, System.Threading.CancellationToken cancellationToken)
		{
			// Await this before the request that needs the parameter; otherwise both tasks may
			// touch obj at the same time.
			var task = System.Threading.Tasks.Task.Run(() => obj.AddQueryParam(name, value), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task AppendObject(string objectName)
		{
			return AppendObject(objectName, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task AppendObject(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			// The object name is forwarded without checks; any source data or start offset comes
			// from state already set on obj, such as StartByte.
			var task = System.Threading.Tasks.Task.Run(() => obj.AppendObject(objectName), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task<bool> BucketExists()
		{
			return BucketExists(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task<bool> BucketExists(System.Threading.CancellationToken cancellationToken)
		{
			// The bool comes straight from obj.BucketExists(). If obj throws, the await rethrows
			// instead of yielding false.
			var task = System.Threading.Tasks.Task.Run(() => obj.BucketExists(), cancellationToken);
			return await task;
		}

		public System.Threading.Tasks.Task<bool> CheckVersioningEnabled()
		{
			return CheckVersioningEnabled(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task<bool> CheckVersioningEnabled(System.Threading.CancellationToken cancellationToken)
		{
			// Same shape as BucketExists: the Task<bool> is unwrapped by the await.
			var task = System.Threading.Tasks.Task.Run(() => obj.CheckVersioningEnabled(), cancellationToken);
			return await task;
		}

		public System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId)
		{
			return CompleteMultipartUpload(objectName, uploadId, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken)
		{
			// The uploadId is forwarded as given, so it must be the one obj uses for the upload
			// being completed.
			var task = System.Threading.Tasks.Task.Run(() => obj.CompleteMultipartUpload(objectName, uploadId), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task<string> Config(string configurationString)
		{
			return Config(configurationString, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task<string> Config(string configurationString, System.Threading.CancellationToken cancellationToken)
		{
			// Whatever string obj.Config returns for the given configuration string becomes the
			// task's result.
			var task = System.Threading.Tasks.Task.Run(() => obj.Config(configurationString), cancellationToken);
			return await task;
		}

		public System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName)
		{
			return CopyObject(srcObjectName, destBucket, destObjectName, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken)
		{
			// All three names are forwarded in order, with no validation in this wrapper.
			var task = System.Threading.Tasks.Task.Run(() => obj.CopyObject(srcObjectName, destBucket, destObjectName), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId)
		{
			return CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, System.Threading.CancellationToken cancellationToken)
		{
			// destPartNumber and destUploadId go to obj unchecked; a zero or negative part number
			// is not rejected here.
			var task = System.Threading.Tasks.Task.Run(() => obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task CreateBucket()
		{
			return CreateBucket(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task CreateBucket(System.Threading.CancellationToken cancellationToken)
		{
			// Unlike its neighbours, this delegate calls obj.CreateBucketAsync(). If that returns
			// a Task, the Task.Run overload that takes a Func<Task> unwraps it, so this await also
			// waits for that inner task.
			var task = System.Threading.Tasks.Task.Run(() => obj.CreateBucketAsync(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task CreateObject(string objectName)
		{
			return CreateObject(objectName, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task CreateObject(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			// Runs the blocking obj call on the pool; the token can only prevent it from starting.
			var task = System.Threading.Tasks.Task.Run(() => obj.CreateObject(objectName), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task DeleteBucket()
		{
			return DeleteBucket(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task DeleteBucket(System.Threading.CancellationToken cancellationToken)
		{
			// Like CreateObject, the call runs on a pool thread and the token only stops it before
			// it starts.
			var task = System.Threading.Tasks.Task.Run(() => obj.DeleteBucket(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task DeleteObject(string objectName)
		{
			return DeleteObject(objectName, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task DeleteObject(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			// The object name goes to obj unchanged; empty or null values are not filtered here.
			var task = System.Threading.Tasks.Task.Run(() => obj.DeleteObject(objectName), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task DisableVersioning()
		{
			return DisableVersioning(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task DisableVersioning(System.Threading.CancellationToken cancellationToken)
		{
			// Versioning state is changed only through obj; CheckVersioningEnabled reads it back.
			var task = System.Threading.Tasks.Task.Run(() => obj.DisableVersioning(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task DoEvents()
		{
			return DoEvents(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task DoEvents(System.Threading.CancellationToken cancellationToken)
		{
			// The only operation that does not call obj. It runs this class's own doEvents() on a
			// pool thread.
			var task = System.Threading.Tasks.Task.Run(() => doEvents(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task EnableVersioning()
		{
			return EnableVersioning(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task EnableVersioning(System.Threading.CancellationToken cancellationToken)
		{
			// Same pattern as DisableVersioning: the call runs on a pool thread and the token only
			// stops it before it starts.
			var task = System.Threading.Tasks.Task.Run(() => obj.EnableVersioning(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task<string> GetBucketLocation()
		{
			return GetBucketLocation(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task<string> GetBucketLocation(System.Threading.CancellationToken cancellationToken)
		{
			// The location string is returned exactly as obj reports it.
			var task = System.Threading.Tasks.Task.Run(() => obj.GetBucketLocation(), cancellationToken);
			return await task;
		}

		public System.Threading.Tasks.Task<string> GetLink(string objectName, int expires)
		{
			return GetLink(objectName, expires, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task<string> GetLink(string objectName, int expires, System.Threading.CancellationToken cancellationToken)
		{
			// expires is an int passed through as-is; the returned string is the task's result.
			var task = System.Threading.Tasks.Task.Run(() => obj.GetLink(objectName, expires), cancellationToken);
			return await task;
		}

		public System.Threading.Tasks.Task GetObject(string objectName)
		{
			return GetObject(objectName, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task GetObject(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			// Where the data goes is governed by state on obj, such as Overwrite, Range and
			// StartByte, so set those before this call.
			var task = System.Threading.Tasks.Task.Run(() => obj.GetObject(objectName), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task GetObjectInfo(string objectName)
		{
			return GetObjectInfo(objectName, System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task GetObjectInfo(string objectName, System.Threading.CancellationToken cancellationToken)
		{
			// Completes with no result; whatever obj learns about the object is left in obj's
			// state, such as ParsedHeaders.
			var task = System.Threading.Tasks.Task.Run(() => obj.GetObjectInfo(objectName), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task Interrupt()
		{
			return Interrupt(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task Interrupt(System.Threading.CancellationToken cancellationToken)
		{
			// Also queued through Task.Run, so it executes on its own pool thread, separate from
			// any operation task already running against the same obj.
			var task = System.Threading.Tasks.Task.Run(() => obj.Interrupt(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task ListBuckets()
		{
			return ListBuckets(System.Threading.CancellationToken.None);
		}
		public async System.Threading.Tasks.Task ListBuckets(System.Threading.CancellationToken cancellationToken)
		{
			// The results go to obj's state or events, not to the task, which has no value.
			var task = System.Threading.Tasks.Task.Run(() => obj.ListBuckets(), cancellationToken);
			await task;
		}

		public System.Threading.Tasks.Task ListMultipartUploads()
		{
			// Forwards CancellationToken.None to the token-taking overload, like every short
			// overload above.
			return ListMultipartUploads(System.Threading.CancellationToken.None);
		}
	}
}
