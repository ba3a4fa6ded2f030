/*
 * Lists or creates remote directories by reading ServiceProvider and routing the request to one
 * handler per mode. Modes 0, 7 and 8 share one container-based flow. The path is split into a
 * container and a prefix or folder, and handler state (container, delimiter, prefix, paging) is
 * set before the call. Listing state is reset afterwards. The other modes receive the whole path,
 * or a parent and name pair, and do their own work. Both methods start from RemotePath, so it must
 * be set before either is called.
 */
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents {
		/// <summary>
		/// Lists RemotePath with the handler chosen by ServiceProvider; RecursiveDirList is passed
		/// to or acted on by only some modes.
		/// </summary>
		internal async Task ListDirectoryAsync() {
			TextBuilder3 request = new TextBuilder3();
			// Transfers is emptied before any handler runs, so it is already empty even if the
			// listing call then throws.
			Transfers.Clear();
			request.Append(RemotePath.GetText());
			int mode = ServiceProvider;
			switch (mode) {
			case 0: {
					TextBuilder3 container = new TextBuilder3();
					TextBuilder3 prefix = new TextBuilder3();
					// Splits the path with true, as every container-based mode does, into a
					// container part and a prefix part below it.
					TransferEngine.SplitPath(request.GetText(), container, prefix, true);
					// With no container part there is nothing to list objects in, so the
					// containers themselves are listed and the switch is left before any handler
					// state is set.
					if (container.Length() == 0) {
						await SettingsHandler.ListContainersAsync();
						break;
					}
					SettingsHandler.SetContainer(container.GetText());
					// The "/" delimiter limits the listing to the current level; when RecursiveDirList
					// is set no delimiter is set, so objects under every subfolder are returned
					// too.
					if (!RecursiveDirList)
						SettingsHandler.SetDelimiter("/");
					// A prefix part such as "photos" becomes "photos/", while "photos/" stays as
					// it is. Paging is turned on only when a prefix exists.
					if (prefix.Length() > 0) {
						if (!prefix.EndsWith("/"))
							prefix.Append("/");
						SettingsHandler.SetPrefix(prefix.GetText());
						SettingsHandler.SetPaging(true);
					}
					try {
						// Runs at least once and requests further pages for as long as the handler
						// reports a non-empty next marker.
						do {
							await SettingsHandler.ListObjectsAsync();
						} while (GetCharCount(SettingsHandler.GetNextMarker()) > 0);
					} finally {
						// Prefix, paging and delimiter are reset even when a page request throws,
						// so the next call on this handler does not inherit them. The container is
						// not reset.
						SettingsHandler.SetPrefix("");
						SettingsHandler.SetPaging(false);
						SettingsHandler.SetDelimiter("");
					}
					break;
				}
			// These modes get the unsplit path; modes 6, 9, 12, 13 and 14 also get
			// RecursiveDirList.
			case 6:
				await RetrieveHandler.ListDirectoryAsync(request.GetText(), RecursiveDirList);
				break;
			case 11:
				await ListHandler.ListDirectoryAsync(request.GetText());
				break;
			case 12:
				await UploadHandler.ListDirectoryAsync(request.GetText(), RecursiveDirList);
				break;
			case 1:
				await DownloadHandler.ListDirectoryAsync(request.GetText());
				break;
			// Same container, prefix and paging flow as mode 0, applied to RecursiveListHandler.
			case 8: {
					TextBuilder3 container = new TextBuilder3();
					TextBuilder3 prefix = new TextBuilder3();
					TransferEngine.SplitPath(request.GetText(), container, prefix, true);
					if (container.Length() == 0) {
						await RecursiveListHandler.ListContainersAsync();
						break;
					}
					RecursiveListHandler.SetContainer(container.GetText());
					if (!RecursiveDirList)
						RecursiveListHandler.SetDelimiter("/");
					if (prefix.Length() > 0) {
						if (!prefix.EndsWith("/"))
							prefix.Append("/");
						RecursiveListHandler.SetPrefix(prefix.GetText());
						RecursiveListHandler.SetPaging(true);
					}
					try {
						do {
							await RecursiveListHandler.ListObjectsAsync();
						} while (GetCharCount(RecursiveListHandler.GetNextMarker()) > 0);
					} finally {
						RecursiveListHandler.SetPrefix("");
						RecursiveListHandler.SetPaging(false);
						RecursiveListHandler.SetDelimiter("");
					}
					break;
				}
			case 2:
				await DeleteHandler.ListDirectoryAsync(request.GetText());
				break;
			case 3:
				await RenameHandler.ListDirectoryAsync(request.GetText());
				break;
			case 9:
				await AllowEventHandler.ListDirectoryAsync(request.GetText(), RecursiveDirList);
				break;
			case 10:
				await MkdirHandler.ListDirectoryAsync(request.GetText());
				break;
			case 13:
				await ProviderKindHandler.ListDirectoryAsync(request.GetText(), RecursiveDirList);
				break;
			case 14:
				await ProviderStatusHandler.ListDirectoryAsync(request.GetText(), RecursiveDirList);
				break;
			case 4:
				await AppendHandler.ListDirectoryAsync(request.GetText());
				break;
			// Same flow as mode 0 for ProviderTrashHandler. Its SetPrefix is called through the
			// ListingState<TextRecord2, StorageObject, BlockEntry> type, both here and in the
			// reset.
			case 7: {
					TextBuilder3 container = new TextBuilder3();
					TextBuilder3 prefix = new TextBuilder3();
					TransferEngine.SplitPath(request.GetText(), container, prefix, true);
					if (container.Length() == 0) {
						await ProviderTrashHandler.ListContainersAsync();
						break;
					}
					ProviderTrashHandler.SetContainer(container.GetText());
					if (!RecursiveDirList)
						ProviderTrashHandler.SetDelimiter("/");
					if (prefix.Length() > 0) {
						if (!prefix.EndsWith("/"))
							prefix.Append("/");
						((ListingState<TextRecord2, StorageObject, BlockEntry>)ProviderTrashHandler).SetPrefix(prefix.GetText());
						ProviderTrashHandler.SetPaging(true);
					}
					try {
						do {
							await ProviderTrashHandler.ListObjectsAsync();
						} while (GetCharCount(ProviderTrashHandler.GetNextMarker()) > 0);
					} finally {
						((ListingState<TextRecord2, StorageObject, BlockEntry>)ProviderTrashHandler).SetPrefix("");
						ProviderTrashHandler.SetPaging(false);
						ProviderTrashHandler.SetDelimiter("");
					}
					break;
				}
			}
		}

		/// <summary>
		/// Creates rootName resolved against RemotePath; on return RemoteFile holds the resolved
		/// path for every provider, set only if the create call did not throw.
		/// </summary>
		internal async Task MakeDirectoryAsync(string rootName) {
			TextBuilder3 pathBuilder = new TextBuilder3();
			// Resolves rootName against RemotePath into pathBuilder. That result is what every
			// mode creates and what RemoteFile receives at the end.
			NormalizePath(rootName, RemotePath.GetText(), pathBuilder);
			int mode = ServiceProvider;
			switch (mode) {
			case 0: {
					TextBuilder3 container = new TextBuilder3();
					TextBuilder3 folder = new TextBuilder3();
					TransferEngine.SplitPath(pathBuilder.GetText(), container, folder, true);
					SettingsHandler.SetContainer(container.GetText());
					// A path that has only a container part creates the container. Otherwise a
					// folder is created inside the container already set.
					if (folder.Length() == 0) {
						await SettingsHandler.CreateContainerAsync();
					} else {
						// A folder such as "docs" is sent as "docs/", and "docs/" is sent
						// unchanged.
						if (!folder.EndsWith("/"))
							folder.Append("/");
						await SettingsHandler.CreateFolderAsync(folder.GetText());
					}
					break;
				}
			case 6:
				await RetrieveHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 11:
				await ListHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 12:
				await UploadHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			// Modes 1, 3 and 4 split with false into a parent and a final name and pass both to
			// the handler.
			case 1: {
					TextBuilder3 parent = new TextBuilder3();
					TextBuilder3 name = new TextBuilder3();
					TransferEngine.SplitPath(pathBuilder.GetText(), parent, name, false);
					await DownloadHandler.CreateDirectoryAsync(parent.GetText(), name.GetText());
					break;
				}
			case 8: {
					TextBuilder3 container = new TextBuilder3();
					TextBuilder3 folder = new TextBuilder3();
					TransferEngine.SplitPath(pathBuilder.GetText(), container, folder, true);
					RecursiveListHandler.SetContainer(container.GetText());
					if (folder.Length() == 0) {
						await RecursiveListHandler.CreateContainerAsync();
					} else {
						if (!folder.EndsWith("/"))
							folder.Append("/");
						await RecursiveListHandler.CreateFolderAsync(folder.GetText());
					}
					break;
				}
			case 2:
				await DeleteHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 3: {
					TextBuilder3 parent = new TextBuilder3();
					TextBuilder3 name = new TextBuilder3();
					TransferEngine.SplitPath(pathBuilder.GetText(), parent, name, false);
					await RenameHandler.CreateDirectoryAsync(parent.GetText(), name.GetText());
					break;
				}
			case 9:
				await AllowEventHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 10:
				await MkdirHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 13:
				await ProviderKindHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 14:
				await ProviderStatusHandler.CreateDirectoryAsync(pathBuilder.GetText());
				break;
			case 4: {
					TextBuilder3 parent = new TextBuilder3();
					TextBuilder3 name = new TextBuilder3();
					TransferEngine.SplitPath(pathBuilder.GetText(), parent, name, false);
					await AppendHandler.CreateDirectoryAsync(parent.GetText(), name.GetText());
					break;
				}
			case 7: {
					TextBuilder3 container = new TextBuilder3();
					TextBuilder3 folder = new TextBuilder3();
					TransferEngine.SplitPath(pathBuilder.GetText(), container, folder, true);
					ProviderTrashHandler.SetContainer(container.GetText());
					if (folder.Length() == 0) {
						await ProviderTrashHandler.CreateContainerAsync();
					} else {
						if (!folder.EndsWith("/"))
							folder.Append("/");
						await ProviderTrashHandler.CreateFolderAsync(folder.GetText());
					}
					break;
				}
			}
			// Set after the switch, so RemoteFile changes only when the awaited create completed.
			RemoteFile.SetText(pathBuilder.GetText());
		}
	}
}
