using System.Threading.Tasks;

namespace CloudStorage2
{
	// The names under which the request files of AsyncDriveClient read the fields and call the members
	// that AsyncDriveClient.cs declares. The fields line up with DriveClient's (the older generation of
	// the same client) statement by statement in Reset: stateFlag1..7 are includeFolderProperties,
	// includeItemsFromAllDrives, searchIncomplete, transferOwnership, useDomainAdminAccess,
	// useAbsoluteUrl and keepRequestOpen; the lists are the changes, child resources, permissions,
	// query filters, resources and shared drives; the texts the page tokens, resume URL, client
	// times and revision id.
	internal partial class AsyncDriveClient
	{
		private bool includeFolderProperties { get { return stateFlag1; } set { stateFlag1 = value; } }
		private bool includeItemsFromAllDrives { get { return stateFlag2; } set { stateFlag2 = value; } }
		private bool searchIncomplete { get { return stateFlag3; } set { stateFlag3 = value; } }
		private bool transferOwnership { get { return stateFlag4; } set { stateFlag4 = value; } }
		private bool useDomainAdminAccess { get { return stateFlag5; } set { stateFlag5 = value; } }
		private bool useBaseUrl { get { return stateFlag6; } set { stateFlag6 = value; } }
		private bool isClosed { get { return stateFlag7; } set { stateFlag7 = value; } }
		private bool iic { get { return OAuthResetData; } }
		private int eto { get { return listResourcesMode; } }
		private int etp { get { return listResourcesScope; } }
		private int etr { get { return maxResults; } }
		private OAuthSession eug { get { return oauth; } }
		private Transfer eta { get { return transferInfo; } }
		private ObjectList2 etb { get { return pendingItems; } }
		private ObjectList2 etc { get { return changedItems; } }
		private ObjectList2 sharedResources { get { return changedItems; } }
		private ObjectList2 etd { get { return resultItems; } }
		private ObjectList2 queryFilters { get { return trashedItems; } }
		private ObjectList2 ete { get { return permissions; } }
		private ObjectList2 resources { get { return permissions; } }
		private ObjectList2 pendingFields { get { return removedItems; } }
		private TextBuilder3 authorization { get { return accessToken; } }
		private TextBuilder3 etg { get { return parentId; } }
		private TextBuilder3 eth { get { return pageToken; } }
		private TextBuilder3 baseUrl { get { return apiBaseUrl; } }
		private TextBuilder3 pathBuffer { get { return folderPath; } }
		private TextBuilder3 docsExportFormat { get { return documentExportFormat; } }
		private TextBuilder3 drawingsExportFormat { get { return drawingExportFormat; } }
		private TextBuilder3 sheetsExportFormat { get { return spreadsheetExportFormat; } }
		private TextBuilder3 slidesExportFormat { get { return presentationExportFormat; } }
		private TextBuilder3 bodyBuffer { get { return userEmail; } }
		private ByteBuffer4 etu { get { return uploadBuffer; } }
		private ByteBuffer4 uploadData { get { return uploadBuffer; } }
		private TextBuilder3 etw { get { return mimeType; } }
		private TextBuilder3 resumeUrl { get { return mimeType; } }
		private TextBuilder3 ety { get { return sharedDriveId; } }
		private TextBuilder3 s { get { return fieldsSetting; } }
		private TextBuilder3 euc { get { return extraText1; } }
		private TextBuilder3 eud { get { return extraText2; } }
		private TextBuilder3 eue { get { return extraText3; } }
		private TextBuilder3 revisionId { get { return extraText3; } }
		private ICloudStorage changeListener { get { return parentComponent; } }

		// Page-token setters.
		private void a(string value) { SetParentId(value); }
		private void E(string value) { SetFolderPath(value); }
		private void Q(string value) { SetPageToken(value); }
		private void o(string value) { SetUserEmail(value); }
		private void b(string value) { SetDomainName(value); }
		private void J(string value) { SetSearchQuery(value); }
		private void aa(string value) { SetOwnerName(value); }

		private void oA(string contentType) { SetRequestContentType(contentType); }
		private void SelectFields(string fields) { ApplyFields(fields); }
		private int ParseType(string value) { return ParseGranteeType(value); }
		private void AppendRoleName(int role, TextBuilder3 output) { WriteRoleName(role, output); }
		private void AppendGranteeType(int granteeType, TextBuilder3 output) { WriteGranteeType(granteeType, output); }
		private void AppendScopeName(int scope, TextBuilder3 output) { WriteScopeName(scope, output); }
		private Task ReadMetadataAsync(string fileId, string fields, Document options) { return GetFileMetadataAsync(fileId, fields, options); }
		private Task GetResourceAsync(string path, Document revision) { return ReadRevisionAsync(path, revision); }
		private Task UpdateResourceAsync(string path, Document file) { return ReadFileFieldsAsync(path, file); }
		private Task FetchChangesPageAsync() { return ReadChangeListAsync(); }
		private Task ListFilesPageAsync(bool childListing) { return ListFilesAsync(childListing); }
		private Task ListFilesInAsync(string folderIds) { return GetFilesInfo(folderIds); }
		private Task AddDrivePermissionAsync(string driveId, Ballot permission) { return AddSharedDrivePermission(driveId, permission); }
		private Task ExportAsync(string fileId, string mimeType) { return ExportFileAsync(fileId, mimeType); }
		private Task FetchMediaAsync(string fileId, long size) { return DownloadMediaAsync(fileId, size); }
		private Task PrepareUploadAsync(string name, string mimeType, Document options, bool parentsOnly) { return CreateFile(name, mimeType, options, parentsOnly); }

		// The names under which the async GoogleDrive component calls the operations.
		public Task GetPermissionInfo(string resourceId, string permissionId) { return GetPermission(resourceId, permissionId); }
		public Task GetResourceInfo(string resourceIds) { return GetFilesInfo(resourceIds); }
		public Task GetSharedDriveInfo(string sharedDriveId) { return ListSharedDrives(sharedDriveId); }
		public Task GetUploadStatus() { return QueryUploadStatus(); }
		public Task ListChildren(string folderIds) { return ListFolderChildren(folderIds); }
		public Task ListParents(string resourceId) { return ProcessResourceParents(resourceId); }
		public Task ListResources() { return ListFilesAsync(false); }
		public Task ChangeSharedDrive(string sharedDriveId, string newName, int setRestrictions, int unsetRestrictions) { return UpdateSharedDrive(sharedDriveId, newName, setRestrictions, unsetRestrictions); }
		public Task ChangeSharedDriveMember(string sharedDriveId, string permissionId, int role) { return SetDrivePermission(sharedDriveId, permissionId, role); }
		public Task TrashResource(string resourceId) { return SetTrashedAsync(resourceId, true); }
		public Task UntrashResource(string resourceId) { return SetTrashedAsync(resourceId, false); }

		public Task Interrupt() { return InterruptAsync(); }
		public Task SetUploadStream(ContentStream stream) { return SetInputStreamAsync(stream); }
		public Task SetDownloadStream(ContentStream stream) { return SetOutputStreamAsync(stream); }

		// The component's Reset: the base session state and then this client's settings.
		public async Task ResetClientAsync()
		{
			await base.StartAsync();
			Reset();
		}

		public Task<string> CreateFolderNamed(string fileName, string mimeType) { return CreateFolder(fileName, mimeType); }

		public async Task ListPermissions(string resourceId)
		{
			ValidateValue(resourceId, "Must specify a file, folder, or shared drive Id when calling this method.", true);
			TextBuilder3 url = new TextBuilder3();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AddUrlEncoded(resourceId);
			url.Add("/permissions");
			AddCustomHeader("supportsAllDrives", "true");
			SelectFields("permissions(allowFileDiscovery,domain,emailAddress,id,role,type),nextPageToken");
			AddHeader("pageToken", searchQuery.AsString());
			AddIntHeaderIf(maxPermissionResults != -1, "pageSize", maxPermissionResults);
			AddHeaderIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			await SendFileAsync(url.AsString(), 1, "");
			if (!AccumulatePages || searchQuery.CharCount() == 0) etd.Clear();
			await ReadPermissionListAsync();
			J(await PatchAsync("/json/nextPageToken") ? GetEncryptionKey() : "");
		}

		public async Task ListRevisions(string resourceId)
		{
			ValidateValue(resourceId, "Must specify a file Id when calling this method.", true);
			TextBuilder3 url = new TextBuilder3();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AddUrlEncoded(resourceId);
			url.Add("/revisions");
			AddIntHeaderIf(fieldSelection != -1, "pageSize", fieldSelection);
			AddHeader("pageToken", domainName.AsString());
			SelectFields("revisions(id,mimeType,modifiedTime,originalFilename,md5Checksum,size),nextPageToken");
			await SendFileAsync(url.AsString(), 1, "");
			if (!AccumulatePages || domainName.CharCount() == 0) ete.Clear();
			await ReadRevisionListAsync();
			b(await PatchAsync("/json/nextPageToken") ? GetEncryptionKey() : "");
		}

		// ListSharedDrives: one page of the shared drives.
		public async Task ListSharedDrivesPage()
		{
			SelectFields("drives(capabilities,createdTime,hidden,id,name,restrictions),nextPageToken");
			AddHeader("pageToken", ownerName.AsString());
			AddIntHeaderIf(maxSharedDriveResults != -1, "pageSize", maxSharedDriveResults);
			AddHeaderIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			await SendFileAsync("/drive/v3/drives", 1, "");
			if (!AccumulatePages || ownerName.CharCount() == 0) pendingFields.Clear();
			await SharedDriveList();
			aa(await PatchAsync("/json/nextPageToken") ? GetEncryptionKey() : "");
		}

		// MoveResource: the resource leaves all its current parents for the given folders.
		public async Task MoveResource(string resourceId, string folderIds)
		{
			ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);
			Document file = new Document();
			try
			{
				LogTransfers = true;
				ClearTraceBuffers();
				await ReadMetadataAsync(resourceId, "parents", file);
				await UpdateParentsAsync(resourceId, file.Destination(), folderIds);
			}
			finally
			{
				LogTransfers = false;
			}
		}

		// RemoveParents.
		public async Task RemoveParents(string resourceId, string folderIds)
		{
			ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);
			await UpdateParentsAsync(resourceId, folderIds, "");
		}

		// RemoveSharedDriveMember: operation 3 deletes the permission.
		public async Task RemoveSharedDriveMember(string sharedDriveId, string permissionId)
		{
			ValidateValue(sharedDriveId, "Must specify a shared drive Id when calling this method.", true);
			ValidateValue(permissionId, "Must specify a permission Id when calling this method.", true);
			Ballot permission = new Ballot();
			permission.Region(permissionId);
			permission.Votes(3);
			await AddSharedDrivePermission(sharedDriveId, permission);
		}

		// ToggleSharedDriveHidden.
		public async Task ToggleSharedDriveHidden(string sharedDriveId, bool hidden)
		{
			ValidateValue(sharedDriveId, "Must specify a shared drive Id when calling this method.", true);
			TextBuilder3 url = new TextBuilder3();
			url.SetTo("/drive/v3/drives");
			url.AppendCharacter('/');
			url.AddUrlEncoded(sharedDriveId);
			url.Add(hidden ? "/hide" : "/unhide");
			await SendFileAsync(url.AsString(), 2, "");
		}

		// UpdatePermissions: sends each pending change of the Permissions collection.
		public async Task UpdatePermissions(string resourceId)
		{
			ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);
			try
			{
				ClearTraceBuffers();
				LogTransfers = true;
				for (int i = 0; i < etd.Count; i++)
				{
					try
					{
						await AddSharedDrivePermission(resourceId, (Ballot)etd[i]);
					}
					catch (System.Exception ex)
					{
						throw new CodecException(ex, "The following error occurred while processing the Permission item at index " + i + ": " + ex.Message);
					}
				}
			}
			finally
			{
				LogTransfers = false;
			}
		}

		// UpdateResource: sends the metadata (and content, when set) of an item of the Resources collection.
		public async Task UpdateResource(string resourceId)
		{
			ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);
			Document file = null;
			for (int i = 0; i < ete.Count && file == null; i++)
			{
				if (CompareOrdinal(resourceId, ((Document)ete[i]).Keywords()) == 0) file = (Document)ete[i];
			}
			if (file == null) throw new CodecException(604, "Could not find an item in the Resources collection property with the specified resource Id.");
			await UploadFileAsync("", "", file, true);
		}

		// SendCustomRequest: a path under /drive/v3 with any of the six methods.
		public async Task SendCustomRequest(string httpMethod, string requestPath, string body)
		{
			int method = ParseHttpAction(httpMethod, 1);
			if (method != 1 && method != 3 && method != 2 && method != 5 && method != 7 && method != 6) throw new CodecException(202, "HttpMethod must be GET, HEAD, POST, PUT, PATCH, or DELETE.");
			if (GetCharCount(requestPath) == 0) throw new CodecException(202, "RequestPath must not be empty.");
			TextBuilder3 url = new TextBuilder3();
			url.SetTo("/drive/v3");
			if (requestPath[0] != '/') url.AppendCharacter('/');
			url.Add(requestPath);
			StartTransfer(false, -1L, false);
			await SendDataAsync(url.AsString(), method, body, false);
			await ProcessDataAsync(etu, false);
			if (((XmlQueryRunner)this).GetOverwrite())
			{
				TextBuilder3 response = new TextBuilder3();
				ReadResponseBody(response);
				await FinishRequest(response);
			}
		}

		// The names under which CloudFileSystem (the generic CloudStorage component's drive provider)
		// calls the operations.
		public Task LoadMetadataAsync(string fileId, string fields, Document options) { return GetFileMetadataAsync(fileId, fields, options); }
		public Task ListFilesPageAsync() { return ListFilesAsync(false); }
		public Task DeleteRevision(string resourceId) { return DeleteRevisionAsync(resourceId); }
		public Task DownloadFile(string resourceId, string exportMimeType) { return DownloadFileAsync(resourceId, exportMimeType); }
		public Task<string> CreateFolderUnderAsync(string name, string parentId) { return CreateFolderAsync(name, parentId); }
		public Task<string> CopyFile(string resourceId, string newName, string parentIds) { return CopyFileAsync(resourceId, newName, parentIds); }

		// AddQueryParam: a query filter clause, replaced by name.
		public Task AddQueryParam(string name, string value)
		{
			SetHeader(queryFilters, name, value, false);
			return Task.FromResult(0);
		}

		/// <summary>
		/// Reads a shared drive under the given JSON path: id, name, creation time, hidden, and the
		/// capabilities and restrictions as bit sets (the same bits as UpdateSharedDrive takes).
		/// </summary>
		private async Task ModifyPermissionAsync(string path, Badge2 drive)
		{
			if (await ExistsPathAsync(path, "/capabilities"))
			{
				string capabilities = path + "/capabilities";
				string[] names = { "/canAddChildren", "/canChangeCopyRequiresWriterPermissionRestriction", "/canChangeDomainUsersOnlyRestriction",
					"/canChangeDriveBackground", "/canChangeDriveMembersOnlyRestriction", "/canComment", "/canCopy", "/canDeleteChildren",
					"/canDeleteDrive", "/canDownload", "/canEdit", "/canListChildren", "/canManageMembers", "/canReadRevisions",
					"/canRename", "/canRenameDrive", "/canShare", "/canTrashChildren" };
				int flags = 0;
				for (int i = 0; i < names.Length; i++)
				{
					if (await ExistsPathAsync(capabilities, names[i]) && IsTrue()) flags |= 1 << i;
				}
				drive.Count(flags);
			}
			if (await ExistsPathAsync(path, "/createdTime")) drive.Title(GetEncryptionKey());
			if (await ExistsPathAsync(path, "/hidden")) drive.IsEnabled(IsTrue());
			if (await ExistsPathAsync(path, "/id")) drive.Description(GetEncryptionKey());
			if (await ExistsPathAsync(path, "/name")) drive.Tag(GetEncryptionKey());
			if (await ExistsPathAsync(path, "/restrictions"))
			{
				string restrictions = path + "/restrictions";
				string[] names = { "/adminManagedRestrictions", "/copyRequiresWriterPermission", "/domainUsersOnly", "/driveMembersOnly" };
				int flags = 0;
				for (int i = 0; i < names.Length; i++)
				{
					if (await ExistsPathAsync(restrictions, names[i]) && IsTrue()) flags |= 1 << i;
				}
				drive.Level(flags);
			}
		}

		/// <summary>
		/// Starts a resumable upload session (a new file, or a new version of resourceId) with the
		/// metadata in Staging; the session URL from the Location header is kept as the resume URL.
		/// </summary>
		private async Task UploadChunkAsync(long size, string contentType, string resourceId)
		{
			TextBuilder3 url = new TextBuilder3();
			TextBuilder3 headers = new TextBuilder3();
			TextBuilder3 savedHeaders = new TextBuilder3();
			savedHeaders.Assign(GetExtraHeaders());
			headers.Assign(GetExtraHeaders());
			if (headers.GetLength() > 0 && !headers.EndsWith("\r\n")) headers.Append("\r\n");
			if (isTransferring)
			{
				headers.Append("X-Upload-Content-Length: ");
				headers.AppendNumber(size);
				headers.Append("\r\n");
			}
			if (GetCharCount(contentType) != 0)
			{
				headers.Append("X-Upload-Content-Type: ");
				headers.Append(contentType);
				headers.Append("\r\n");
			}
			url.Assign("/upload/drive/v3/files");
			if (GetCharCount(resourceId) > 0)
			{
				url.AppendChar('/');
				url.AppendEncoded(resourceId);
			}
			AddCustomHeader("supportsAllDrives", "true");
			AddCustomHeader("uploadType", "resumable");
			SetExtraHeaders(headers.GetText());
			try
			{
				await SendDataAsync(url.GetText(), GetCharCount(resourceId) == 0 ? 2 : 7, Staging.GetOutput(), false);
			}
			finally
			{
				SetExtraHeaders(savedHeaders.GetText());
			}
			resumeUrl.Assign(FindHeaderValue("Location"));
			if (resumeUrl.GetLength() == 0) throw new CodecException(600, "Failed to create upload session.");
		}
	}
}
