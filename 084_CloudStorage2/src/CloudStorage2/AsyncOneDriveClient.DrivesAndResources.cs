/*
 * Async drive and resource operations of the OneDrive client. Each public method checks the
 * selected resource or a required URL, builds a request path, and sends it through SendFileAsync
 * or SendDataAsync. JSON results are read into item records, shared fields or raised events.
 * Several listing calls delegate to ListResourcesAsync with a mode number (0 for changes, 1 or 3
 * for children, 2 for search) and a query string. Flags such as skipApiPrefix, skipEncoding and
 * normalizeQuery are set just before sending a URL taken from a stored link or already starting
 * with baseUrl.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
  internal partial class AsyncOneDriveClient : XmlQueryRunner, IDriveApi, IProgressEvents, ISslEvents {
    
    public async Task DownloadResourceAsync() {
			ValidateResourceSelection();
			HashState item = new HashState();
			// The item is looked up by remote id or path relative to parentPath and filled into a
			// fresh HashState, whose length is then passed to DownloadFromAsync.
			await GetItemInfoAsync(GetRemoteId(), GetRemotePath(), parentPath.AsString(), item);
			if (item.GetCount() == 0) { // item is not a folder
				await DownloadFromAsync(item.GetLength());
			} else {
				throw new CodecException(607, "The currently selected resource is a folder and cannot be downloaded.");
			}
    }

    public async Task ListLatestAsync() {
			// Seeds the changes link with the literal "latest" so ListDeltaAsync starts from that
			// link rather than from a stored one.
			SetChangesNextLink("latest");
			await ListDeltaAsync();
    }

    public async Task GetDriveInfoAsync() {
			TextBuilder3 url = new TextBuilder3();
			RecordState2 drive = new RecordState2();
			AppendDriveRoot(url);
			await SendFileAsync(url.AsString(), 1, "");
			await AddItemAsync("/json", drive);
			// The parsed drive replaces the whole item list, so afterwards the list holds exactly
			// this one drive, which is also raised as a drive event.
			ClearItems();
			AddItem(drive);
			RaiseDriveList(drive.GetAuthor(), drive.GetSource(), drive.GetTitle(), drive.GetFlags(), drive.GetComment(), drive.GetTag());
    }

    public async Task ListChangesAsync() {
			// Mode 0 with an empty query is the changes listing.
			await ListResourcesAsync(0, "");
    }

    public async Task GetResourceInfoAsync() {
			ValidateResourceSelection();
			HashState item = new HashState();
			await GetItemInfoAsync(GetRemoteId(), GetRemotePath(), parentPath.AsString(), item);
			// The resource list is cleared so it holds only this item, matching the single
			// resource event raised below.
			ClearResources();
			AddResource(item);
			FireResourceList(item.GetCreatedDate(), item.GetLanguage(), item.GetEmail(), item.GetSubject(), item.GetCount(), item.GetKeywords(), item.GetPublisher(), item.GetLength(), item.GetProducer(), item.IsEnabled());
    }

    public async Task LoadDrivesAsync() {
			TextBuilder3 url = new TextBuilder3();
			// A non-empty drivesNextLink is used as the whole request URL, so scope, ids and the
			// $top header are ignored on that path.
			if (drivesNextLink.CharCount() > 0) {
				skipApiPrefix = skipQueryParams = true;
				url.SetTo(drivesNextLink.AsString());
			} else {
				// Scope 1 targets group drives, 2 site drives and any other value user drives;
				// without an id each falls back to /drives, /sites/root/drives or /me/drives.
				switch (listDrivesScope) {
				case 1:
					if (groupId.CharCount() > 0) {
						url.SetTo("/groups/");
						url.AddUrlEncoded(groupId.AsString());
						url.Add("/drives");
					} else {
						url.SetTo("/drives");
					}
					break;
				case 2:
					if (siteId.CharCount() > 0) {
						url.SetTo("/sites/");
						url.AddUrlEncoded(siteId.AsString());
						url.Add("/drives");
					} else {
						url.SetTo("/sites/root/drives");
					}
					break;
				default:
					if (userId.CharCount() > 0) {
						url.SetFormatted("/users/%s/drives", userId.AsString());
					} else {
						url.SetTo("/me/drives");
					}
					break;
				}
				
				// The $top header is sent only for a positive maxResults; zero or a negative value
				// sends no page size.
				if (maxResults > 0) {
					AddCustomIntHeader("$top", maxResults);
				}
			}
			await SendFileAsync(url.AsString(), 1, "");
			// Items are kept across calls only when AccumulatePages is set and a drivesNextLink
			// is present; every other call starts with an empty list.
			if (AccumulatePages == false || drivesNextLink.CharCount() == 0) {
				ClearItems();
			}
			await ReadDriveListAsync();
			// A present @odata.nextLink is stored for the next call; when it is absent the link is
			// cleared, so the following call starts again from the scope-based URL.
			bool hasNextLink = await ((XmlQueryRunner)this).PatchAsync("/json/@odata.nextLink");
			SetDrivesNextLink(hasNextLink ? ((XmlQueryRunner)this).GetEncryptionKey() : "");
    }

		public async Task ListChildrenAsync() {
			// Mode 3 replaces mode 1 when sharedWithMe is set.
			await ListResourcesAsync(this.sharedWithMe ? 3 : 1, "");
		}

    public async Task CopyResourceAsync(String parentId) {
			ValidateResourceSelection();
			ValidateValue(parentId, "ParentId must be specified when calling this method.", true);
			await CopyOrMoveItemAsync(parentId, "", false);
    }

    public async Task CheckCopyStatusAsync() {
			RequireValue(copyStatusUrl.AsString(), "CopyStatusURL must be set before calling this method.");
			skipApiPrefix = skipEncoding = normalizeQuery = true;
			await SendFileAsync(copyStatusUrl.AsString(), 1, "");
			
			// The percentage is read from percentageComplete, then from percentComplete, and falls
			// back to "0.0" when neither field exists.
			bool missingPercent = !await ReadIntoAsync("/json/percentageComplete", copyPercentDone);
			if (missingPercent) {
				missingPercent = !await ReadIntoAsync("/json/percentComplete", copyPercentDone);
			}
			
			if (missingPercent) {
				copyPercentDone.SetTo("0.0");
			}
			bool hasStatus = await ReadIntoAsync("/json/status", copyStatus);
			if (hasStatus == false) {
				copyStatus.Reset();
			}
			bool hasResourceId = await ReadIntoAsync("/json/resourceId", copyResourceId);
			if (hasResourceId == false) {
				copyResourceId.Reset();
			}
			// A non-empty resourceId forces the status to completed, and a completed status forces
			// 100.0; for example, a response with a resourceId and 40 percent ends as completed at
			// 100.0.
			if (copyResourceId.CharCount() > 0) {
				copyStatus.SetTo("completed");
			}
			if (copyStatus.EqualsNoCase("completed")) {
				copyPercentDone.SetTo("100.0");
			}
    }

    public async Task ResumeUploadAsync() {			
			RequireValue(uploadSessionUrl.AsString(), "ResumeURL must be set before calling this method.");	
			skipApiPrefix = skipEncoding = normalizeQuery = true;
			await SendFileAsync(uploadSessionUrl.AsString(), 1, "");
			ParseUploadResponse();
    }

    public async Task SendCustomRequestAsync(String httpMethod, String requestPath, String payload) {
			int method = ParseHttpAction(httpMethod, 1);
			// Only action codes 1, 2, 3, 5, 6 and 7 pass; any other parsed value is rejected with
			// error 202 before a request is built.
			if (method != 1 && method != 3 && method != 2 && method != 5 && method != 7 && method != 6) throw new CodecException(202, "HttpMethod must be GET, HEAD, POST, PUT, PATCH, or DELETE.");
			if (GetCharCount(requestPath) == 0) throw new CodecException(202, "RequestPath must not be empty.");
			
			TextBuilder3 requestURL = new TextBuilder3();
			// A path starting with baseUrl (ignoring case) is sent whole with the API prefix
			// skipped; any other path gets a leading slash if it lacks one, so "me/drive" becomes
			// "/me/drive".
			if (GetCharCount(requestPath) >= baseUrl.CharCount() && ComparePrefixIgnoreCase(baseUrl.AsString(), requestPath, baseUrl.CharCount()) == 0)
			{
				requestURL.SetTo(requestPath);
				skipApiPrefix = normalizeQuery = true;
			}
			else
			{
				if (requestPath[0] != '/') requestURL.AppendCharacter('/');
				requestURL.Add(requestPath);
			}
			
			StartTransfer(false, -1L, false);
			await SendDataAsync(requestURL.AsString(), method, payload, false);
			await ProcessDataAsync(fileContent, false);
			// The response body is passed to FinishRequest only when GetOverwrite returns true.
			if (((XmlQueryRunner)this).GetOverwrite()) {
				TextBuilder3 xmlDoc = new TextBuilder3();
				ReadResponseBody(xmlDoc);
				await FinishRequest(xmlDoc);
				xmlDoc = null;
			}
    }

    public async Task SearchAsync(String query) {			
			await ListResourcesAsync(2, query);
    }

    public async Task ExportResourceAsync() {
			ValidateResourceSelection();
			// The resource must already be in the Resources collection, matched by remoteId or
			// remotePath; the error names "id" when remoteId is non-empty and "path" otherwise.
			HashState resource = FindResource(remoteId.AsString(), remotePath.AsString());
			if (object.ReferenceEquals(resource, null)) {
				TextBuilder3 message = new TextBuilder3();
				message.SetTo("Could not find an item in the Resource");
				message.Add("s collection property");
				message.AddFormatted(" with the specified resource %s.", remoteId.CharCount() > 0 ? "id" : "path");
				throw new CodecException(604, message.AsString());
			}
			await PatchItemAsync(resource);
			// Folders are still patched but skip the update and upload step.
			if (resource.GetCount() == 0) { // item is not a folder
				HashState jsonResult = new HashState();
				await UpdateResourceAsync("/json", jsonResult);
				await UploadItemAsync(jsonResult, false);
			}
    }
  }
}
