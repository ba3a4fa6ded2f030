using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.async.CloudStorage {
  partial class Linode {
		/// <summary>
		///  Aborts a multipart upload to Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="uploadId">The identifier for the multipart upload being aborted.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public async Task AbortMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken)
		{
			try
			{
				// ConfigureAwait(false) lets the rest of the method run without returning to the
				// Windows Forms UI thread. The catch order matters. CodecException becomes
				// CloudStorageException tagged with the component name. OperationCanceledException
				// and TimeoutException leave unwrapped, so callers can still catch them by type.
				// Any other exception is wrapped without the name.
				await obj.BL(CodeContext.Async, objectName, uploadId).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		/// <summary>
		///  Adds a metadata entry to be sent with requests.		
		/// </summary>
		/// <param name="name">The name of the metadata entry.</param>
		/// <param name="value">The metadata entry's value.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public async Task AddMetadata(string name, string value, CancellationToken cancellationToken)
		{
			try
			{
				// Metadata is added through the inner object and awaited like a request, so it
				// gets the same exception mapping.
				await obj.iM(CodeContext.Async, name, value).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		/// <summary>
		///  Adds a query parameter to be included in the request.		
		/// </summary>
		/// <param name="name">The query parameter name.</param>
		/// <param name="value">The query parameter value.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken)
		{
			try
			{
				// The parameter is added to the set that QueryParams exposes, under the same
				// exception mapping.
				await obj.iQ(CodeContext.Async, name, value).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		/// <summary>
		///  Checks if versioning is enabled.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task whose result will be true if versioning is enabled, otherwise false.</returns>		
		public async Task<bool> CheckVersioningEnabled(CancellationToken cancellationToken)
		{
			try
			{
				CloudStorage2.E results = await obj.zT(CodeContext.Async).ConfigureAwait(false);
				// As above, slot 0 must hold a bool, or the cast failure is wrapped as
				// CloudStorageException.
				return (bool) results.l(0);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		/// <summary>
		///  Completes a multipart upload to Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="uploadId">The identifier for the multipart upload being completed.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public async Task CompleteMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken)
		{
			try
			{
				await obj.BM(CodeContext.Async, objectName, uploadId).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		/// <summary>
		///  Sets a configuration setting for the component.		
		/// </summary>
		/// <param name="configurationString">A newline separated list of config name and values.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task whose result is where configuration result</returns>		
		public async Task<string> Config(string configurationString, CancellationToken cancellationToken)
		{
			try
			{
				CloudStorage2.E results = await obj.iB(CodeContext.Async, configurationString).ConfigureAwait(false);
				// Slot 0 holds the configuration result as a string. A null there casts to a null
				// string without error.
				return (string) results.l(0);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

  

		// The same operations as the guarded versions in Linode.AsyncMethodsCToG.cs and Linode.AsyncMethodsGToS.cs, which the public methods now run.
		public async Task<bool> BucketExists(CancellationToken cancellationToken)
		{
			try
			{
				// The call with only the context checks existence. The same method name with a
				// bool argument, used by DisableVersioning and EnableVersioning, sets versioning,
				// so the overloads must not be swapped.
				CloudStorage2.E results = await obj.zS(CodeContext.Async).ConfigureAwait(false);
				// The first result slot is cast to bool. If it held another type, the
				// InvalidCastException would reach the last catch and be wrapped as
				// CloudStorageException.
				return (bool) results.l(0);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task CopyObject(string srcObjectName, string destBucket, string destObjectName, CancellationToken cancellationToken)
		{
			try
			{
				// The source bucket is not an argument here. Only the destination bucket is
				// passed.
				await obj.BN(CodeContext.Async, srcObjectName, destBucket, destObjectName).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, CancellationToken cancellationToken)
		{
			try
			{
				// The part number goes through as given, with no range check in this wrapper.
				await obj.AZ(CodeContext.Async, srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task CreateBucket(CancellationToken cancellationToken)
		{
			try
			{
				await obj.wE(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task CreateObject(string objectName, CancellationToken cancellationToken)
		{
			try
			{
				await obj.wN(CodeContext.Async, objectName).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task DeleteBucket(CancellationToken cancellationToken)
		{
			try
			{
				await obj.zJ(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task DeleteObject(string objectName, CancellationToken cancellationToken)
		{
			try
			{
				await obj.zX(CodeContext.Async, objectName).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task DisableVersioning(CancellationToken cancellationToken)
		{
			try
			{
				// The false argument turns versioning off. This is the bool overload, not the
				// existence check used by BucketExists.
				await obj.zS(CodeContext.Async, false).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task DoEvents(CancellationToken cancellationToken)
		{
			try
			{
				await obj.Qt(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task EnableVersioning(CancellationToken cancellationToken)
		{
			try
			{
				// The true argument turns versioning on, through the same overload as
				// DisableVersioning.
				await obj.zS(CodeContext.Async, true).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task<string> GetBucketLocation(CancellationToken cancellationToken)
		{
			try
			{
				CloudStorage2.E results = await obj.zV(CodeContext.Async).ConfigureAwait(false);
				// Slot 0 holds the location as a string.
				return (string) results.l(0);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task<string> GetLink(string objectName, int expires, CancellationToken cancellationToken)
		{
			try
			{
				// expires is the link lifespan in minutes, so 60 gives a link valid for one hour.
				// The value is passed on unchanged.
				CloudStorage2.E results = await obj.iA(CodeContext.Async, objectName, expires).ConfigureAwait(false);
				// Slot 0 holds the generated link as a string.
				return (string) results.l(0);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task GetObject(string objectName, CancellationToken cancellationToken)
		{
			try
			{
				await obj.xb(CodeContext.Async, objectName).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task GetObjectInfo(string objectName, CancellationToken cancellationToken)
		{
			try
			{
				await obj.xZ(CodeContext.Async, objectName).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task Interrupt(CancellationToken cancellationToken)
		{
			try
			{
				// Interrupt is awaited like any other call, and its failures map to the same
				// exception types.
				await obj.yB(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task ListBuckets(CancellationToken cancellationToken)
		{
			try
			{
				await obj.yM(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task ListMultipartUploads(CancellationToken cancellationToken)
		{
			try
			{
				await obj.CA(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task ListObjects(CancellationToken cancellationToken)
		{
			try
			{
				await obj.CC(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task ListParts(string objectName, string uploadId, CancellationToken cancellationToken)
		{
			try
			{
				await obj.CG(CodeContext.Async, objectName, uploadId).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

		public async Task ListVersions(CancellationToken cancellationToken)
		{
			try
			{
				await obj.CH(CodeContext.Async).ConfigureAwait(false);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} catch (System.OperationCanceledException ex) { throw ex;} catch (System.TimeoutException ex) { throw ex;
      } catch (System.Exception ex) { throw new CloudStorageException(ex);}
		}

  }
}
