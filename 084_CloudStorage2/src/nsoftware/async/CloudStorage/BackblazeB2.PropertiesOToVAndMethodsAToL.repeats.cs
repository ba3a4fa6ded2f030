using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class BackblazeB2 {
		/// <summary>
		/// CancellationToken.None cannot be cancelled, so this overload never registers a cancel
		/// callback.
		/// </summary>
		public Task AbortMultipartUpload(string multipartFileId) {
			return AbortMultipartUpload(multipartFileId, CancellationToken.None);
		}


		public Task AddMetadata(string name, string value) {
			return AddMetadata(name, value, CancellationToken.None);
		}


		public Task AddQueryParam(string name, string value) {
			return AddQueryParam(name, value, CancellationToken.None);
		}


		public Task Authorize() {
			return Authorize(CancellationToken.None);
		}


		public Task CompleteMultipartUpload(string multipartFileId) {
			return CompleteMultipartUpload(multipartFileId, CancellationToken.None);
		}


		public Task<string> Config(string configurationString) {
			return Config(configurationString, CancellationToken.None);
		}

		public async Task<string> Config(string configurationString, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				// The engine's result is passed back unchanged; only failures are translated.
				string returnValue = await this.obj.ConfigAsync(@configurationString);
				// The value is returned from inside the try, so the finally block disposes the
				// registration only after the awaited call has finished.
				return returnValue;
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}


		public Task<string> CopyFile(string srcFileId, string destBucketId, string destFileName) {
			return CopyFile(srcFileId, destBucketId, destFileName, CancellationToken.None);
		}


		public Task CopyPart(string srcFileId, string multipartFileId, int partNumber) {
			return CopyPart(srcFileId, multipartFileId, partNumber, CancellationToken.None);
		}

  }
}
