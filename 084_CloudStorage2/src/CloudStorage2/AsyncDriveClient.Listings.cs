/*
 * Wraps Drive v3 REST calls: each method builds a request path under /drive/v3 and sets query
 * values such as supportsAllDrives, fields or pageToken on shared client state. It then sends the
 * request with SendFileAsync, reads JSON paths from the response into fields or result objects,
 * and raises events. Header and field settings are made before each send, and response reads
 * follow it. Methods that clear a result collection before adding leave it holding only that
 * call's results. ListChanges calls GetStartPageToken first when neither token buffer holds text.
 */
using System;
using System.ComponentModel;
using nsoftware.CloudStorage;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents
    {
    /// <summary>
    /// Asynchronously retrieves a permission of a file, folder, or shared drive.
    /// </summary>
		public async Task GetPermission(string fileId, string permissionId)
    {
	// Both ids are checked first, before the path or any header is set.
	ValidateValue(fileId, "Must specify a file, folder, or shared drive Id when calling this method.", true);
	ValidateValue(permissionId, "Must specify a permission Id when calling this method.", true);
	TextBuilder3 urlBuilder = new TextBuilder3();
	    Ballot permissionList = new Ballot();
	urlBuilder.SetTo("/drive/v3/files");
	urlBuilder.AppendCharacter('/');
	// Ids are URL-encoded so a character such as '/' cannot split the path; file A and permission
	// B give /drive/v3/files/A/permissions/B.
	urlBuilder.AddUrlEncoded(fileId);
	urlBuilder.Add("/permissions/");
	urlBuilder.AddUrlEncoded(permissionId);
	AddCustomHeader("supportsAllDrives", "true");
	// The fields list limits the response to these six properties.
	SelectFields("allowFileDiscovery,domain,emailAddress,id,role,type");
	AddHeaderIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
	await SendFileAsync(urlBuilder.AsString(), 1, "");
	await ReadPermissionAsync("/json", permissionList);
	// The collection is cleared before the one parsed permission is added, so it then holds only
	// this result, whose values are passed one by one to the event.
	etd.Clear();
	J("");
	etd.Add(permissionList);
	FirePermissionList(permissionList.Region(), permissionList.Quota(), permissionList.Threshold(), permissionList.Voter(), permissionList.Candidate(), permissionList.IsSealed());
	}

    /// <summary>
    /// Asynchronously empties the trash.
    /// </summary>
		public async Task EmptyTrash()
    {
	TextBuilder3 path = new TextBuilder3();
	path.SetTo("/drive/v3/files");
	path.Add("/trash");
	// No query values or fields are set, and no response is read.
	await SendFileAsync(path.AsString(), 6, "");
    }

    /// <summary>
    /// Asynchronously lists the fields of the About resource.
    /// </summary>
		public async Task LoadAboutInfo()
    {
	// Nested groups in parentheses select sub-properties; each /json path tested below is named
	// here.
	SelectFields("canCreateDrives,storageQuota(usageInDrive,limit,usage,usageInDriveTrash),user(emailAddress,displayName,permissionId)");
	await SendFileAsync("/drive/v3/about", 1, "");
	// Each property is copied only when PatchAsync reports its path, so the target is reset first
	// to keep an absent property from keeping a value from an earlier call.
	eta.Reset();
	if (await PatchAsync("/json/canCreateDrives"))
	eta.IsComplete(IsTrue());
	if (await PatchAsync("/json/storageQuota/usageInDrive"))
	eta.BytesSent(GetEncryptionIV());
	if (await PatchAsync("/json/user/emailAddress"))
	eta.Sender(GetEncryptionKey());
	if (await PatchAsync("/json/user/displayName"))
	eta.Recipient(GetEncryptionKey());
	if (await PatchAsync("/json/user/permissionId"))
	eta.Subject(GetEncryptionKey());
	if (await PatchAsync("/json/storageQuota/limit"))
	eta.BytesReceived(GetEncryptionIV());
	if (await PatchAsync("/json/storageQuota/usage"))
	eta.Offset(GetEncryptionIV());
	if (await PatchAsync("/json/storageQuota/usageInDriveTrash"))
	eta.Deadline(GetEncryptionIV());
    }

    /// <summary>
    /// Asynchronously retrieves the start page token of the changes resource.
    /// </summary>
		public async Task GetStartPageToken()
    {
	TextBuilder3 urlBuilder = new TextBuilder3();
	urlBuilder.SetTo("/drive/v3/changes");
	urlBuilder.Add("/startPageToken");
	AddCustomHeader("supportsAllDrives", "true");
	AddHeader("driveId", ety.AsString());
	await SendFileAsync(urlBuilder.AsString(), 1, "");
	ReadTextAsync("/json/startPageToken");
	E(GetEncryptionKey());
    }

    /// <summary>
    /// Asynchronously retrieves changes made to the object.
    /// </summary>
		public async Task ListChanges()
    {
	// A token in either buffer lets paging continue; only when both are empty is a fresh start
	// token fetched first.
	if (etg.CharCount() == 0 && pathBuffer.CharCount() == 0)
	await GetStartPageToken();
	// etg takes precedence over pathBuffer; with etg empty and pathBuffer holding a token, that
	// token is sent.
	AddCustomHeader("pageToken", etg.CharCount() > 0 ? etg.AsString() : pathBuffer.AsString());
	AddCustomHeader("supportsAllDrives", "true");
	if (includeItemsFromAllDrives)
	{
	AddCustomHeader("includeItemsFromAllDrives", "true");
	AddHeader("driveId", ety.AsString());
	}
	// A value of -1 leaves pageSize off the request.
	AddIntHeaderIf(!(etr == -1), "pageSize", etr);
	await SendFileAsync("/drive/v3/changes", 1, "");
	// Earlier results are kept only when AccumulatePages is set and etg holds text; otherwise the
	// collection is cleared before this page is read.
	if (!AccumulatePages || etg.CharCount() == 0)
	etb.Clear();
	await FetchChangesPageAsync();
	// A nextPageToken means more pages remain; otherwise newStartPageToken ends the list, and the
	// two are stored through different calls.
	if (await PatchAsync("/json/nextPageToken"))
	{
	a(GetEncryptionKey());
	}
	else if (await PatchAsync("/json/newStartPageToken"))
	E(GetEncryptionKey());
    }

    /// <summary>
    /// Asynchronously retrieves a shared drive.
    /// </summary>
		public async Task ListSharedDrives(string driveId)
    {
	ValidateValue(driveId, "Must specify a shared drive Id when calling this method.", true);
	TextBuilder3 urlBuilder = new TextBuilder3();
	    Badge2 driveItem = new Badge2();
	urlBuilder.SetTo("/drive/v3/drives");
	urlBuilder.AppendCharacter('/');
	urlBuilder.AddUrlEncoded(driveId);
	SelectFields("capabilities,createdTime,hidden,id,name,restrictions");
	AddHeaderIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
	await SendFileAsync(urlBuilder.AsString(), 1, "");
	await ModifyPermissionAsync("/json", driveItem);
	// As with permissions, the collection ends up holding just this drive.
	pendingFields.Clear();
	aa("");
	pendingFields.Add(driveItem);
	FireSharedDriveList(driveItem.Description(), driveItem.Tag(), driveItem.Title(), driveItem.IsEnabled(), driveItem.Count(), driveItem.Level());
    }


			public async Task ListFolderChildren(string folderIds)
		{
			StringList folderIdList = new StringList();
			
			// Create a query string with all the folders to search in.
			ReadHeaderValues(folderIds, ",", folderIdList);
			// If splitting yields no ids, the call fails with code 604 before any header is set.
			if (folderIdList.Size() == 0) 
			throw new CodecException(604, "Must supply at least one folder Id when calling this method.");
			
			TextBuilder3 queryBuilder = new TextBuilder3();
			// For "A,B" the query becomes 'A' in parents or 'B' in parents, so files under any
			// listed folder match.
			for (int index = 0; index < folderIdList.Size(); index++)
			{
				if (index > 0)
				{
					queryBuilder.Add(" or ");
				}
				queryBuilder.AppendCharacter('\'');
				queryBuilder.Add(folderIdList.ItemAt(index));
				queryBuilder.Add("' in parents");
			}
			
			// The query is stored in CustomHeaders as q, and ListFilesPageAsync then sends the
			// listing.
			SetHeader(CustomHeaders, "q", queryBuilder.AsString(), true);
			await ListFilesPageAsync(true);
		}
	
		public async Task GetFilesInfo(string fileIds)
		{
			TextBuilder3 fieldsBuilder;
			StringList folderIdList = new StringList();
			// Whether eue holds text picks the short or the long default field list.
			bool minimalFields = eue.CharCount() > 0;
			ReadHeaderValues(fileIds, ",", folderIdList);
			try
			{
				ObjectList2 results = new ObjectList2();
				for (int folderIndex = 0; folderIndex < folderIdList.Size(); folderIndex++)
				{
					Document fileItem = new Document();
					fieldsBuilder = new TextBuilder3();
					// A setting equal to "default" in any letter case selects the built-in list;
					// any other value is sent as the field list.
					if (s.EqualsNoCase("default"))
					{
					fieldsBuilder.SetTo(minimalFields ? "id,mimeType,modifiedTime,originalFilename,md5Checksum,size" : "copyRequiresWriterPermission,createdTime,description,fullFileExtension,iconLink,id,md5Checksum,mimeType,modifiedTime,name,originalFilename,owners(displayName,emailAddress),parents,driveId,resourceKey,size,starred,trashed,viewedByMe,webViewLink");
					} else
					{
					fieldsBuilder.SetTo(s.AsString());
					}
					// Ids are fetched one at a time in list order; a failure stops the loop before
					// any event fires, since events are raised only after every fetch.
					await ReadMetadataAsync(folderIdList.ItemAt(folderIndex), fieldsBuilder.AsString(), fileItem);
					results.Add(fileItem);
				}
				// Both branches clear the collection; they differ only in the call after it.
				if (minimalFields)
				{
					ete.Clear();
					b("");
				} else
				{
					ete.Clear();
					o("");
				}
				// Results are added and announced in the order the ids were supplied.
				for (int resultIndex = 0; resultIndex < results.Count; resultIndex++)
				{
					Document resultItem = (Document)results[resultIndex];
					ete.Add(resultItem);
	FireResourceList(resultItem.Keywords(), resultItem.Header(), resultItem.Editor(), resultItem.Author(), resultItem.Version(), resultItem.Owner(), resultItem.Title(), resultItem.Footer(), resultItem.Size(), resultItem.IsArchived());
				}
			} finally
			{
				// Response state is reset on success and on failure.
				ResetResponseState();
			}
		}
	
		public async Task QueryUploadStatus()
		{
			RequireValue(etw.AsString(), "ResumeURL must be set before calling this method.");
			// The follow-redirects mode and extra headers are borrowed for this probe and restored in the finally
			// block, so later uploads are unaffected.
			int savedFollowRedirects = GetFollowRedirects();
			TextBuilder3 uploadUrlBuilder = new TextBuilder3();
			TextBuilder3 headerBuilder = new TextBuilder3();
			// The current extra headers are saved here so finally can restore them.
			uploadUrlBuilder.SetTo(GetExtraHeaders());
			headerBuilder.Add("Content-Length: 0\r\n");
			headerBuilder.Add("Content-Range: bytes */*\r\n");
			// Redirects are turned off so the status reply is seen directly rather than followed.
			SetFollowRedirects(0);
			SetExtraHeaders(headerBuilder.AsString());
			try
			{
				useBaseUrl = true;
				await SendFileAsync(etw.AsString(), 5, "");
			}
			catch (CodecException uploadException)
			{
				// The exception is swallowed when CheckUploadRange returns zero or less and
				// rethrown otherwise.
				if (CheckUploadRange() > 0)
				{
					throw;
				}
			}
			finally
			{
				SetFollowRedirects(savedFollowRedirects);
				SetExtraHeaders(uploadUrlBuilder.AsString());
				useBaseUrl = false;
			}
		}

		public async Task ProcessResourceParents(string resourceId)
		{
			ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);
			Document fileItem = new Document();
			try
			{
				// Logging stays on while the parents are read and their files listed, and finally
				// turns it off even if either call fails.
				LogTransfers = true;
				ClearTraceBuffers();
				await ReadMetadataAsync(resourceId, "parents", fileItem);
				// The parents field read into fileItem supplies the location passed to
				// ListFilesInAsync.
				await ListFilesInAsync(fileItem.Destination());
			}
			finally
			{
				LogTransfers = false;
			}
		}
	}
}
