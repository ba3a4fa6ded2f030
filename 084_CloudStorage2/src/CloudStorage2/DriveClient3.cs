using CloudStorage2;

namespace CloudStorage2{
	internal partial class DriveClient3 : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents {
		private bool stateFlag1;
		private bool stateFlag2;
		private int listResourcesMode;
		private int listResourcesScope;
		private int maxPermissionResults;
		private int maxResults;
		private int fieldSelection;
		private int maxSharedDriveResults;
		private bool stateFlag3;
		private bool stateFlag4;
		private bool stateFlag5;
		private OAuthSession oauth;
		private bool stateFlag6;
		private bool stateFlag7;
		private Transfer transferInfo = new Transfer();
		private ObjectList2 pendingItems = new ObjectList2();
		private ObjectList2 changedItems = new ObjectList2();
		private ObjectList2 resultItems = new ObjectList2();
		private ObjectList2 trashedItems = new ObjectList2();
		private ObjectList2 permissions = new ObjectList2();
		private ObjectList2 removedItems = new ObjectList2();
		private TextBuilder3 accessToken = new TextBuilder3();
		private TextBuilder3 parentId = new TextBuilder3();
		private TextBuilder3 pageToken = new TextBuilder3();
		private TextBuilder3 documentExportFormat = new TextBuilder3();
		private TextBuilder3 drawingExportFormat = new TextBuilder3();
		private TextBuilder3 spreadsheetExportFormat = new TextBuilder3();
		private TextBuilder3 presentationExportFormat = new TextBuilder3();
		private TextBuilder3 folderPath = new TextBuilder3();
		private TextBuilder3 searchQuery = new TextBuilder3();
		private ByteBuffer4 uploadBuffer = new ByteBuffer4();
		private TextBuilder3 userEmail = new TextBuilder3();
		private TextBuilder3 domainName = new TextBuilder3();
		private TextBuilder3 mimeType = new TextBuilder3();
		private TextBuilder3 sharedDriveId = new TextBuilder3();
		private TextBuilder3 ownerName = new TextBuilder3();
		private TextBuilder3 fieldsSetting = new TextBuilder3();
		private TextBuilder3 extraText1 = new TextBuilder3();
		private TextBuilder3 extraText2 = new TextBuilder3();
		private TextBuilder3 extraText3 = new TextBuilder3();
		private ICloudStorage parentComponent = null;
		private TextBuilder3 apiBaseUrl = new TextBuilder3();
		/// <summary>
		/// oauth is created before Reset() is called because Reset() may reconfigure it. The owner
		/// is kept as parentComponent only when it implements ICloudStorage; otherwise that field
		/// stays null.
		/// </summary>
		public DriveClient3(object owner, object context) : base(owner, context) { if(owner is ICloudStorage) parentComponent = (ICloudStorage) owner; oauth = new OAuthSession(null, context, this); oauth.ConfigureCredentials("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/drive"); oauth.GrantPhase().SetAccessType(1); Reset(); }
		/// <summary>
		/// Restores every setting to its default. The result-count limits return to -1, which is
		/// the only value below 1 that their setters accept. The OAuth endpoints are reapplied only
		/// when iic is set.
		/// </summary>
		private void Reset(){ stateFlag6 = false; stateFlag1 = false; stateFlag2 = true; listResourcesMode = 0; listResourcesScope = 0; maxPermissionResults = -1; maxResults = -1; maxSharedDriveResults = -1; stateFlag3 = false; stateFlag7 = false; stateFlag4 = false; stateFlag5 = false; fieldSelection = -1; oA("application/json"); transferInfo.Reset(); pendingItems.Clear(); changedItems.Clear(); parentId.K(); pageToken.K(); documentExportFormat.y("docx"); drawingExportFormat.y("png"); spreadsheetExportFormat.y("xlsx"); presentationExportFormat.y("pptx"); apiBaseUrl.y("https://www.googleapis.com"); folderPath.K(); resultItems.Clear(); searchQuery.K(); trashedItems.Clear(); permissions.Clear(); uploadBuffer.Empty(); userEmail.K(); fieldsSetting.y("default"); mimeType.K(); sharedDriveId.K(); removedItems.Clear(); ownerName.K(); extraText1.K(); extraText2.K(); domainName.K(); extraText3.K(); accessToken.K(); if(iic) { oauth.ConfigureCredentials("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/drive"); } }
		public Transfer GetAbout() { return transferInfo; }
		public override void SetAccessToken(string value) { accessToken.y(value); base.SetAccessToken(value); }
		public override string GetAccessToken() { return accessToken.t(); }
		public string GetParentId() { return parentId.t(); }
		/// <summary>
		/// The parent ID and the folder path are mutually exclusive targets. A non-empty ID clears
		/// an existing folder path. Clearing with "" cannot loop
		/// back, because SetFolderPath only calls SetParentId for a non-empty value.
		/// </summary>
		public void SetParentId(string value) { if (GetCharCount(value) > 0 && GetCharCount(GetFolderPath()) > 0) { SetFolderPath(""); }  parentId.y(value); }
		public string GetPageToken() { return pageToken.t(); }
		public void SetPageToken(string value) { pageToken.y(value); }
		public ObjectList2 GetPendingItems() { return pendingItems; }
		public ObjectList2 GetChangedItems() { return changedItems; }
		public int GetListResourcesMode() { return listResourcesMode; }
		/// <summary>
		/// Only 0, 1 and 2 are accepted; any other value throws without changing the current mode.
		/// </summary>
		public void SetListResourcesMode(int value) { if(value < 0 || value > 2) { throw new CodecException(202, "ListResourcesMode must be set to 0, 1, or 2."); }  listResourcesMode = value; }
		public int GetListResourcesScope() { return listResourcesScope; }
		/// <summary>
		/// Only 0 through 3 are accepted, which matches the cases WriteScopeName handles.
		/// </summary>
		public void SetListResourcesScope(int value) { if(value < 0 || value > 3) { throw new CodecException(202, "ListResourcesScope must be set to 0, 1, 2, or 3."); }  listResourcesScope = value; }
		public int GetMaxPermissionResults() { return maxPermissionResults; }
		/// <summary>
		/// 0 is rejected, so -1 is the only value below 1 that is allowed. For example, 100 passes
		/// but 101 throws.
		/// </summary>
		public void SetMaxPermissionResults(int value) { if(!(value == -1 || value >= 1) || value > 100) { throw new CodecException(202, "Valid values for MaxPermissionResults are -1 or 1-100 (inclusive)."); }  maxPermissionResults = value; }
		public int GetMaxResults() { return maxResults; }
		/// <summary>
		/// This follows the same rule as the other limits, with a higher cap: -1 or 1 to 1000.
		/// </summary>
		public void SetMaxResults(int value) { if(!(value == -1 || value >= 1) || value > 1000) { throw new CodecException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive)."); }  maxResults = value; }
		public void SetDomainName(string value) { domainName.y(value); }
		public int GetMaxSharedDriveResults() { return maxSharedDriveResults; }
		public void SetMaxSharedDriveResults(int value) { if(!(value == -1 || value >= 1) || value > 100) { throw new CodecException(202, "Valid values for MaxSharedDriveResults are -1 or 1-100 (inclusive)."); }  maxSharedDriveResults = value; }
		public string GetFolderPath() { return folderPath.t(); }
		/// <summary>
		/// This mirrors SetParentId: a non-empty path clears an existing parent ID, and the
		/// empty-value guard keeps the two setters from recursing.
		/// </summary>
		public void SetFolderPath(string value) { if (GetCharCount(value) > 0 && GetCharCount(this.GetParentId()) > 0) { SetParentId(""); }  folderPath.y(value); }
		public string GetSearchQuery() { return searchQuery.t(); }
		public void SetSearchQuery(string value) { searchQuery.y(value); }
		public ObjectList2 RunBaseAsync() { return resultItems; }
		public ObjectList2 GetTrashedItems() { return trashedItems; }
		public byte[] GetUploadBuffer() { return uploadBuffer.ToBytes(); }
		public void SetUploadBuffer(byte[] value) { uploadBuffer.SetContent(value); }
		public string GetUserEmail() { return userEmail.t(); }
		public void SetUserEmail(string value) { userEmail.y(value); }
		public ObjectList2 GetPermissions() { return permissions; }
		public string GetMimeType() { return mimeType.t(); }
		public void SetMimeType(string value) { mimeType.y(value); }
		public string GetSharedDriveId() { return sharedDriveId.t(); }
		public void SetSharedDriveId(string value) { sharedDriveId.y(value); }
		public string GetOwnerName() { return ownerName.t(); }
		public void SetOwnerName(string value) { ownerName.y(value); }
		public ObjectList2 GetRemovedItems() { return removedItems; }
		public AuthorizationRequest2 GetAuthFlow() { return oauth.GrantPhase(); }
		/// <summary>
		/// When fieldsSetting is "default", the fields passed by the caller are sent. Any other
		/// setting replaces them entirely.
		/// </summary>
		private void ApplyFields(string fields) { if (fieldsSetting.u("default")) { AddCustomHeader("fields", fields); } else { AddHeader("fields", fieldsSetting.t()); } }
		/// <summary>
		/// This is a linear ordinal search that returns the first permission whose Keywords()
		/// matches, or null when none matches.
		/// </summary>
		protected internal Document FindPermission(string id) { for (int index = 0; index < permissions.Count; index++) { Document candidate = (Document) permissions[index]; if (CompareOrdinal(id, candidate.Keywords()) == 0) return candidate; }  return null; }
		/// <summary>
		/// Only an exact, case-sensitive "drive" gives 1; every other value, including null, gives
		/// 0.
		/// </summary>
		private int ParseScopeKind(string value) { int kind; if (CompareOrdinal(value, "drive") != 0) kind = 0; else kind = 1; return kind; }
		/// <summary>
		/// Scope 0 and any value outside 1 to 3 are written as "user".
		/// </summary>
		private void WriteScopeName(int scope, TextBuilder3 output) { switch (scope) { case 3: output.y("allDrives"); break; case 2: output.y("drive"); break; case 1: output.y("domain"); break; default: output.y("user"); break; } }
		/// <summary>
		/// The name is taken from Header() and the source MIME type from Body(). Both must be
		/// non-empty before an export MIME type is resolved. Normalization with n() runs on copies,
		/// so name and exportMime keep their original form until exportMime is added through W.
		/// </summary>
		private void ApplyExportExtension(Document file, TextBuilder3 name) { TextBuilder3 sourceMime = new TextBuilder3(); TextBuilder3 exportMime = new TextBuilder3(); name.y(file.Header()); sourceMime.y(file.Body()); if(name.W() > 0 && sourceMime.W() > 0) { ResolveExportMimeType(sourceMime, exportMime); if(sourceMime.W() > 0 && exportMime.W() > 0) { TextBuilder3 nameCopy = new TextBuilder3(); TextBuilder3 exportCopy = new TextBuilder3(); nameCopy.Vt(name); exportCopy.Vt(exportMime); nameCopy.n(); exportCopy.n(); if(!nameCopy.P(exportCopy.t())) { name.W(exportMime.t()); } } } }
		/// <summary>
		/// Unknown or null roles map to 0, which WriteRoleName writes back as "reader". An
		/// unrecognized role therefore becomes "reader" after a round trip.
		/// </summary>
		private int ParseRole(string value) { if (CompareOrdinal(value, "organizer") == 0) { return 5; } else if (CompareOrdinal(value, "fileOrganizer") == 0) { return 4; } else if (CompareOrdinal(value, "owner") == 0) { return 3; } else if (CompareOrdinal(value, "writer") == 0) { return 2; } else if (CompareOrdinal(value, "commenter") == 0) { return 1; } return 0; }
		private void WriteRoleName(int role, TextBuilder3 output) { switch (role) { case 5: output.y("organizer"); break; case 4: output.y("fileOrganizer"); break; case 3: output.y("owner"); break; case 2: output.y("writer"); break; case 1: output.y("commenter"); break; default: output.y("reader"); break; } }
		/// <summary>
		/// Unknown grantee types map to 0 and are written back as "user".
		/// </summary>
		private int ParseGranteeType(string value) { if (CompareOrdinal(value, "anyone") == 0) { return 3; } else if (CompareOrdinal(value, "domain") == 0) { return 2; } else if (CompareOrdinal(value, "group") == 0) { return 1; } return 0; }
		private void WriteGranteeType(int granteeType, TextBuilder3 output) { switch (granteeType) { case 3: output.y("anyone"); break; case 2: output.y("domain"); break; case 1: output.y("group"); break; default: output.y("user"); break; } }
	}
}
