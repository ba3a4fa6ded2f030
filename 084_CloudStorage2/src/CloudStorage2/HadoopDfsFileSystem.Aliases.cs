using System.Threading.Tasks;

namespace CloudStorage2
{
	// The names under which CloudStorageClient calls the operations of its HadoopDFS handler (its
	// own method names are shuffled: HeadAsync makes a folder, PutAsync lists one, OptionsAsync
	// deletes).
	sealed partial class HadoopDfsFileSystem
	{
		public Task ListDirectoryAsync(string path) { return PutAsync(path); }
		public Task CreateDirectoryAsync(string path) { return HeadAsync(path); }
		public Task b(string path) { return OptionsAsync(path); }
		public Task c(string path, string newName) { return LogMessage(path, newName); }
		public void Rename(string path, string destination) { CopyFile(path, destination); }
		public Task DownloadObjectAsync(string path) { return GetAsync(path); }
	}
}
