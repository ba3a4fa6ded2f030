/*
 * Builds a JSON request for one of four Dropbox listing calls chosen by mode (0 and 1 list a
 * folder, 2 lists revisions, 3 searches), posts it, loads the returned entries and stores the next
 * cursor. Staging collects the body: the outer object is opened before the branches and closed
 * after them. Cursors saved in path, fileId, fileName and searchQuery make the next call use a
 * continue endpoint. activeOperationId records the mode so the next call can tell whether it
 * continues the same listing.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class DropboxClient: XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents
	{
		async Task ListFilesAsync(int mode, string resourcePath, string query)
		{
			TextBuilder3 url = new TextBuilder3(); TextBuilder3 reqp = new TextBuilder3();
			// measured is true only when a stored cursor is being continued; later it decides,
			// with AccumulatePages, whether earlier entries are kept.
			Boolean measured = false;

			GetStartByte();

			await Staging.BeginObjectAsync().ConfigureAwait(false);

			int type = mode;
			// Mode 1 takes its cursor from fileName; mode 0 prefers path and falls back to fileId,
			// but leaves measured false for a fileId cursor.
			if ((type == 0) || (type == 1)){
				TextBuilder3 pars = new TextBuilder3();
				if (type == 1){
					measured = fileName.GetLength() > 0;
					pars.CopyFrom(fileName.GetText());
				}else{
					measured = path.GetLength() > 0;
					if (measured){
						pars.CopyFrom(path.GetText());
					}else{
						pars.CopyFrom(fileId.GetText());
					}
				}
				url.Set("https://api.dropboxapi.com/2/files/list_folder");
				// Any non-empty cursor switches to list_folder/continue, whose body holds only the
				// cursor; otherwise the full listing options are sent.
				if (pars.GetLength() > 0){
					url.Append("/continue");
					await WriteValueAsync("cursor", pars.GetText()).ConfigureAwait(false);
				}else{
					await WriteValueAsync("path", resourcePath).ConfigureAwait(false);
					await WriteBoolAsync("recursive", isVerbose).ConfigureAwait(false);
					await WriteBoolAsync("include_deleted", allowsExpiry).ConfigureAwait(false);
					await WriteBoolAsync("include_mounted_folders", isEnabled).ConfigureAwait(false);
					if (maxResults > 0){
						await WriteIntAsync("limit", maxResults).ConfigureAwait(false);
					}
				}
			}

			if (type == 2){
				int fileOrRev = listRevisionsMode;
				// A listRevisionsMode of 0 picks the mode from resourcePath: 2 if IsFileId accepts
				// it, else 1.
				if (fileOrRev == 0){
					if (IsFileId(resourcePath))
					{
						fileOrRev = 2;
					}
					else
					{
						fileOrRev = 1;
					}
				}
				url.Set("https://api.dropboxapi.com/2/files/list_revisions");

				WriteListRevisionsMode(fileOrRev, reqp);
		
				await WriteValueAsync("path", resourcePath).ConfigureAwait(false);

				await WriteValueAsync("mode", reqp.GetText()).ConfigureAwait(false);

				if (maxRevisionResults > 0){
					await WriteIntAsync("limit", maxRevisionResults).ConfigureAwait(false);
				}
			}
			if (type == 3){
				// A non-empty searchQuery holds the cursor saved from the previous search page.
				if (searchQuery.GetLength() > 0){
					measured = true;
					url.Set("https://api.dropboxapi.com/2/files/search/continue_v2");
					await WriteValueAsync("cursor", searchQuery.GetText()).ConfigureAwait(false);
				}else{
					StringList extensions = new StringList();
					url.Set("https://api.dropboxapi.com/2/files/search_v2");

					await WriteValueAsync("query", query).ConfigureAwait(false);

					await Staging.WriteNameAsync("options").ConfigureAwait(false);

					//start the options object
					await Staging.BeginObjectAsync().ConfigureAwait(false);
					await WriteNamedValueAsync("path", resourcePath, 2).ConfigureAwait(false);		
					WriteFileStatus(searchMode, reqp);
					await WriteValueAsync("file_status", reqp.GetText()).ConfigureAwait(false);

					await WriteBoolAsync("filename_only", allowOverwrite).ConfigureAwait(false);

					// destinationPath and sourcePath supply comma-separated text for the
					// file_categories and file_extensions arrays.
					ReadHeaderValues(destinationPath.GetText(), ",", extensions);
					await WriteNodeArrayAsync("file_categories", extensions, 2).ConfigureAwait(false);

					ReadHeaderValues(sourcePath.GetText(), ",", extensions);
					await WriteNodeArrayAsync("file_extensions", extensions, 2).ConfigureAwait(false);
					if (maxSearchResults > 0){
						await WriteIntAsync("max_results", maxSearchResults).ConfigureAwait(false);
					}
					//close the options object
					await Staging.EndObjectAsync().ConfigureAwait(false);
					extensions = null;
				}
			}
		
			await Staging.EndObjectAsync().ConfigureAwait(false);
		
			await SendFileAsync(url.GetText(), 2, Staging.GetJson()).ConfigureAwait(false);

			// Example: mode 3 called again with AccumulatePages, a saved cursor and
			// activeOperationId 3 appends the new page; a different previous mode clears the list
			// first.
			if (!((AccumulatePages && (activeOperationId == mode)) && measured)){
				fileEntries.Clear();
			}
            await ListResourcesAsync().ConfigureAwait(false);
		
			if (mode != 2){
				bool found2 = await PatchAsync("/json/has_more").ConfigureAwait(false);
				bool hasMore = found2 && IsTrue();
				// For mode 0, a page with more results saves its cursor in path and empties
				// fileId; the last page empties path and saves the cursor in fileId.
				if (type == 0){
					Boolean result2 = hasMore;
					if (result2){
						found2 = await PatchAsync("/json/cursor").ConfigureAwait(false);
						result2 = found2;
					}path.SetTo(result2 ? GetEncryptionKey() : "");
					Boolean result1 = !hasMore;
					if (result1){
						found2 = await PatchAsync("/json/cursor").ConfigureAwait(false);
						result1 = found2;
					}fileId.SetTo(result1 ? GetEncryptionKey() : "");
				}else if (type == 1){
					// Mode 1 keeps a cursor only while has_more is true, so the next call starts a
					// fresh listing after the last page.
					fileName.SetTo((found2 = (hasMore ? (await PatchAsync("/json/cursor").ConfigureAwait(false)) : false)) ? GetEncryptionKey() : "" );
				}else if (type == 3){
					found2 = hasMore ? await PatchAsync("/json/cursor").ConfigureAwait(false) : false;
					searchQuery.SetTo(found2 ? GetEncryptionKey() : "");
				}
			}
			// Set last so the next call compares against the mode that produced the current
			// entries.
			activeOperationId = mode;
	    }
	}
}
