/*
 * Adapts a WebHDFS client to a generic cloud-storage surface: each public method forwards to an
 * inherited operation, some through renamed or chained wrappers, such as OptionsAsync reaching
 * DeleteAsync via SetDelegationToken. Status lookups fill a fresh TrackRecord, and CopyFile always
 * throws.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	sealed partial class HadoopDfsFileSystem : AsyncWebHdfsClient
	{
		private CloudStorageClient webRequestHelper;
		private DateFormatter dateTimeConverter = new DateFormatter();
		private TextBuilder3 thumbprintBuilder = new TextBuilder3();

		public HadoopDfsFileSystem(object owner, object provider, CloudStorageClient webRequestHelper) : base(owner, provider)
		{
			this.webRequestHelper = webRequestHelper;
		}

		public string FormatTimestamp(long epoch)
		{
			// The builder field is reused on every call, so it is cleared first to drop earlier
			// output.
			thumbprintBuilder.clear();

			try
			{
				dateTimeConverter.SetFromTicks(epoch);
				dateTimeConverter.Format(thumbprintBuilder, "yyyy-MM-ddTHH:mm:ss.xxx'Z'");
			}
			catch (Exception)
			{
				// Any formatting failure falls back to the raw number as text.
				thumbprintBuilder.append(epoch);
			}

			return thumbprintBuilder.toString();
		}

		public async Task OptionsAsync(string directoryPath)
		{
			await this.SetDelegationToken(directoryPath);
		}

		public async Task SetDelegationToken(string filePath)
		{
			await this.DeleteAsync(filePath);
		}

		public async Task GetAsync(string path)
		{
			TrackRecord fileStatus = new TrackRecord();
			await this.GetFileStatusAsync(path, fileStatus);
			// Replaces the status collection's contents so it holds only this path's record.
			this.GetStatusKind().Clear();
			this.GetStatusKind().Add(fileStatus);

			await this.DownloadFileAsync(path);
		}

		public async Task<bool> PostAsync(string dir)
		{
			bool ret = false;

			TrackRecord dfsMessage = new TrackRecord();
			
			try
			{
				// Only a CodecException maps to false; any other exception propagates.
				await this.GetFileStatusAsync(dir, dfsMessage);
				ret = true;
			}
			catch (CodecException) { }

			return ret;
		}

		public async Task HeadAsync(string file)
		{
			await this.ReadTextAsync(file);
		}

		public async Task PatchAsync(string file)
		{
			await base.OptionsAsync(file);
		}

		public async Task PutAsync(string directoryPath)
		{
			await base.PutAsync(directoryPath);
		}

		public async Task LogMessage(string srcFile, string destDir)
		{
			TextBuilder3 pathBuilder = new TextBuilder3();

			pathBuilder.assign(srcFile);
			// Cuts at the position after the last '/'; with no '/', lastIndexOf gives -1, so the
			// cut is at 0.
			pathBuilder.setPos(0, pathBuilder.lastIndexOf('/') + 1);
			pathBuilder.append(destDir);

			await this.AppendPath(srcFile, pathBuilder.toString());
		}

		public void CopyFile(string srcFile, string destDir)
		{
			throw new CodecException(601, "CopyFile is not supported for HadoopDFS.");
		}
	}
}
