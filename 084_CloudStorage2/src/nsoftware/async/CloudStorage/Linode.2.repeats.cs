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

  }
}
