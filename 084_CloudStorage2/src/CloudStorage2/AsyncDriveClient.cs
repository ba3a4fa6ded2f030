/*
 * Holds the settings and result lists of a Drive storage client built on XmlQueryRunner, and
 * exposes them through getters and setters, some of which check ranges. The constructor keeps the
 * owner as the parent component when it implements ICloudStorage, and sets up an OAuth session
 * with Google's authorization and token endpoints and the drive scope. It then calls Reset, which
 * puts every field back to its default. The private helpers turn role, grantee and scope codes
 * into their text names and back, append an export type to file names, and look up permissions by
 * ID.
 */
using CloudStorage2;

namespace CloudStorage2{
	internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents {
		/// <summary>
		/// Reset sets stateFlag2 to true and the other six flags to false, so a new client starts
		/// in that state.
		/// </summary>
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
		/// <summary>
		/// GetAbout hands out this same instance, and Reset clears it in place instead of replacing
		/// it.
		/// </summary>
		private Transfer transferInfo = new Transfer();
		/// <summary>
		/// Every list is created once and cleared by Reset, and its getter returns the live list,
		/// so a caller holding it sees later changes.
		/// </summary>
		private ObjectList2 pendingItems = new ObjectList2();
		private ObjectList2 changedItems = new ObjectList2();
		private ObjectList2 resultItems = new ObjectList2();
		private ObjectList2 trashedItems = new ObjectList2();
		private ObjectList2 permissions = new ObjectList2();
		private ObjectList2 removedItems = new ObjectList2();
		private TextBuilder3 accessToken = new TextBuilder3();
		private TextBuilder3 parentId = new TextBuilder3();
		private TextBuilder3 pageToken = new TextBuilder3();
		/// <summary>
		/// Reset gives the four export formats their defaults: docx for documents, png for
		/// drawings, xlsx for spreadsheets and pptx for presentations.
		/// </summary>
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
		/// <summary>
		/// Reset sets this to "default", which makes ApplyFields send the fields each caller
		/// supplies.
		/// </summary>
		private TextBuilder3 fieldsSetting = new TextBuilder3();
		private TextBuilder3 extraText1 = new TextBuilder3();
		private TextBuilder3 extraText2 = new TextBuilder3();
		private TextBuilder3 extraText3 = new TextBuilder3();
		/// <summary>
		/// Stays null when the owner does not implement ICloudStorage.
		/// </summary>
		private ICloudStorage parentComponent = null;
		private TextBuilder3 apiBaseUrl = new TextBuilder3();
		/// <summary>
		/// The OAuth endpoints and scope are set before Reset runs. Reset sets them again only
		/// under its own condition.
		/// </summary>
		public AsyncDriveClient(object owner, object context) : base(owner, context) { if(owner is ICloudStorage) parentComponent = (ICloudStorage) owner; oauth = new OAuthSession(null, context, this); oauth.ConfigureCredentials("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/drive"); oauth.GrantPhase().SetAccessType(1); Reset(); }
		/// <summary>
		/// The three result limits start at -1, the only value below 1 that their setters accept.
		/// The target, query, token and user strings start empty.
		/// </summary>
		private void Reset(){ stateFlag6 = false; stateFlag1 = false; stateFlag2 = true; listResourcesMode = 0; listResourcesScope = 0; maxPermissionResults = -1; maxResults = -1; maxSharedDriveResults = -1; stateFlag3 = false; stateFlag7 = false; stateFlag4 = false; stateFlag5 = false; fieldSelection = -1; oA("application/json"); transferInfo.Reset(); pendingItems.Clear(); changedItems.Clear(); parentId.Reset(); pageToken.Reset(); documentExportFormat.SetTo("docx"); drawingExportFormat.SetTo("png"); spreadsheetExportFormat.SetTo("xlsx"); presentationExportFormat.SetTo("pptx"); apiBaseUrl.SetTo("https://www.googleapis.com"); folderPath.Reset(); resultItems.Clear(); searchQuery.Reset(); trashedItems.Clear(); permissions.Clear(); uploadBuffer.Empty(); userEmail.Reset(); fieldsSetting.SetTo("default"); mimeType.Reset(); sharedDriveId.Reset(); removedItems.Clear(); ownerName.Reset(); extraText1.Reset(); extraText2.Reset(); domainName.Reset(); extraText3.Reset(); accessToken.Reset(); if(iic) { oauth.ConfigureCredentials("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/drive"); } }
		public Transfer GetAbout() { return transferInfo; }
		/// <summary>
		/// The token is kept in this client and also passed to the base class. GetAccessToken reads
		/// only the copy kept here.
		/// </summary>
		public override void SetAccessToken(string value) { accessToken.SetTo(value); base.SetAccessToken(value); }
		public override string GetAccessToken() { return accessToken.AsString(); }
		public string GetParentId() { return parentId.AsString(); }
		/// <summary>
		/// The parent ID and the folder path are mutually exclusive targets. A non-empty ID clears
		/// an existing folder path. Clearing with "" cannot loop
		/// back, because SetFolderPath only calls SetParentId for a non-empty value.
		/// </summary>
		public void SetParentId(string value) { if (GetCharCount(value) > 0 && GetCharCount(GetFolderPath()) > 0) { SetFolderPath(""); }  parentId.SetTo(value); }
		public string GetPageToken() { return pageToken.AsString(); }
		public void SetPageToken(string value) { pageToken.SetTo(value); }
		public ObjectList2 GetPendingItems() { return pendingItems; }
		public ObjectList2 GetChangedItems() { return changedItems; }
		public int GetListResourcesMode() { return listResourcesMode; }
		/// <summary>
		/// Only 0, 1 and 2 are allowed. Any other value throws, and the current mode stays
		/// unchanged.
		/// </summary>
		public void SetListResourcesMode(int value) { if(value < 0 || value > 2) { throw new CodecException(202, "ListResourcesMode must be set to 0, 1, or 2."); }  listResourcesMode = value; }
		public int GetListResourcesScope() { return listResourcesScope; }
		/// <summary>
		/// The range 0 to 3 matches the codes that WriteScopeName turns into user, domain, drive
		/// and allDrives.
		/// </summary>
		public void SetListResourcesScope(int value) { if(value < 0 || value > 3) { throw new CodecException(202, "ListResourcesScope must be set to 0, 1, 2, or 3."); }  listResourcesScope = value; }
		public int GetMaxPermissionResults() { return maxPermissionResults; }
		/// <summary>
		/// For example, -1, 1 and 100 pass; 0, -5 and 101 throw. A rejected value leaves the old
		/// limit in place.
		/// </summary>
		public void SetMaxPermissionResults(int value) { if(!(value == -1 || value >= 1) || value > 100) { throw new CodecException(202, "Valid values for MaxPermissionResults are -1 or 1-100 (inclusive)."); }  maxPermissionResults = value; }
		public int GetMaxResults() { return maxResults; }
		/// <summary>
		/// Same rule as the permission limit, but the upper bound is 1000.
		/// </summary>
		public void SetMaxResults(int value) { if(!(value == -1 || value >= 1) || value > 1000) { throw new CodecException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive)."); }  maxResults = value; }
		public void SetDomainName(string value) { domainName.SetTo(value); }
		public int GetMaxSharedDriveResults() { return maxSharedDriveResults; }
		public void SetMaxSharedDriveResults(int value) { if(!(value == -1 || value >= 1) || value > 100) { throw new CodecException(202, "Valid values for MaxSharedDriveResults are -1 or 1-100 (inclusive)."); }  maxSharedDriveResults = value; }
		public string GetFolderPath() { return folderPath.AsString(); }
		/// <summary>
		/// This mirrors SetParentId: a non-empty path clears the parent ID. Clearing with "" cannot
		/// loop, because SetParentId calls back here only with a non-empty value.
		/// </summary>
		public void SetFolderPath(string value) { if (GetCharCount(value) > 0 && GetCharCount(this.GetParentId()) > 0) { SetParentId(""); }  folderPath.SetTo(value); }
		public string GetSearchQuery() { return searchQuery.AsString(); }
		public void SetSearchQuery(string value) { searchQuery.SetTo(value); }
		public ObjectList2 GetResultItems() { return resultItems; }
		public ObjectList2 GetTrashedItems() { return trashedItems; }
		public byte[] GetUploadBuffer() { return uploadBuffer.ToBytes(); }
		public void SetUploadBuffer(byte[] value) { uploadBuffer.SetContent(value); }
		public string GetUserEmail() { return userEmail.AsString(); }
		public void SetUserEmail(string value) { userEmail.SetTo(value); }
		public ObjectList2 GetPermissions() { return permissions; }
		public string GetMimeType() { return mimeType.AsString(); }
		public void SetMimeType(string value) { mimeType.SetTo(value); }
		public string GetSharedDriveId() { return sharedDriveId.AsString(); }
		public void SetSharedDriveId(string value) { sharedDriveId.SetTo(value); }
		public string GetOwnerName() { return ownerName.AsString(); }
		public void SetOwnerName(string value) { ownerName.SetTo(value); }
		public ObjectList2 GetRemovedItems() { return removedItems; }
		/// <summary>
		/// Returns the grant phase of the session built in the constructor, whose access type was
		/// set to 1 there.
		/// </summary>
		public AuthorizationRequest2 GetAuthFlow() { return oauth.GrantPhase(); }
		/// <summary>
		/// When fieldsSetting is "default", the fields passed by the caller are sent. Any other
		/// setting replaces them entirely.
		/// </summary>
		private void ApplyFields(string fields) { if (fieldsSetting.EqualsNoCase("default")) { AddCustomHeader("fields", fields); } else { AddHeader("fields", fieldsSetting.AsString()); } }
		/// <summary>
		/// Scans the permissions in order and returns the first entry whose Keywords() compares
		/// equal to the ID. It returns null when nothing matches or the list is empty.
		/// </summary>
		protected internal Document FindPermission(string id) { for (int index = 0; index < permissions.Count; index++) { Document candidate = (Document) permissions[index]; if (CompareOrdinal(id, candidate.Keywords()) == 0) return candidate; }  return null; }
		/// <summary>
		/// Gives 1 only for the exact text "drive" and 0 for anything else. These codes differ from
		/// WriteScopeName's, where "drive" is 2.
		/// </summary>
		private int ParseScopeKind(string value) { int kind; if (CompareOrdinal(value, "drive") != 0) kind = 0; else kind = 1; return kind; }
		/// <summary>
		/// Any code outside 1 to 3 falls through to "user".
		/// </summary>
		private void WriteScopeName(int scope, TextBuilder3 output) { switch (scope) { case 3: output.SetTo("allDrives"); break; case 2: output.SetTo("drive"); break; case 1: output.SetTo("domain"); break; default: output.SetTo("user"); break; } }
		/// <summary>
		/// The name is taken from Header() and the source MIME type from Body(). Both must be
		/// non-empty before an export MIME type is resolved. Normalization with LowerCase() runs on copies,
		/// so name and exportMime keep their original form until exportMime is added through Add.
		/// </summary>
		private void ApplyExportExtension(Document file, TextBuilder3 name) { TextBuilder3 sourceMime = new TextBuilder3(); TextBuilder3 exportMime = new TextBuilder3(); name.SetTo(file.Header()); sourceMime.SetTo(file.Body()); if(name.CharCount() > 0 && sourceMime.CharCount() > 0) { ResolveExportMimeType(sourceMime, exportMime); if(sourceMime.CharCount() > 0 && exportMime.CharCount() > 0) { TextBuilder3 nameCopy = new TextBuilder3(); TextBuilder3 exportCopy = new TextBuilder3(); nameCopy.SetFrom(name); exportCopy.SetFrom(exportMime); nameCopy.LowerCase(); exportCopy.LowerCase(); if(!nameCopy.HasSuffix(exportCopy.AsString())) { name.Add(exportMime.AsString()); } } } }
		/// <summary>
		/// Unknown text, including "reader", maps to 0. WriteRoleName turns 0 back into "reader",
		/// so for example "writer" round-trips as 2, while "editor" comes back as "reader".
		/// </summary>
		private int ParseRole(string value) { if (CompareOrdinal(value, "organizer") == 0) { return 5; } else if (CompareOrdinal(value, "fileOrganizer") == 0) { return 4; } else if (CompareOrdinal(value, "owner") == 0) { return 3; } else if (CompareOrdinal(value, "writer") == 0) { return 2; } else if (CompareOrdinal(value, "commenter") == 0) { return 1; } return 0; }
		private void WriteRoleName(int role, TextBuilder3 output) { switch (role) { case 5: output.SetTo("organizer"); break; case 4: output.SetTo("fileOrganizer"); break; case 3: output.SetTo("owner"); break; case 2: output.SetTo("writer"); break; case 1: output.SetTo("commenter"); break; default: output.SetTo("reader"); break; } }
		/// <summary>
		/// Anything other than anyone, domain or group gives 0. WriteGranteeType writes 0 as
		/// "user", so unknown grantee types come back as "user".
		/// </summary>
		private int ParseGranteeType(string value) { if (CompareOrdinal(value, "anyone") == 0) { return 3; } else if (CompareOrdinal(value, "domain") == 0) { return 2; } else if (CompareOrdinal(value, "group") == 0) { return 1; } return 0; }
		private void WriteGranteeType(int granteeType, TextBuilder3 output) { switch (granteeType) { case 3: output.SetTo("anyone"); break; case 2: output.SetTo("domain"); break; case 1: output.SetTo("group"); break; default: output.SetTo("user"); break; } }
	}
}
