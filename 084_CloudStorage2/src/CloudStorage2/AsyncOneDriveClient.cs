/*
 * Holds the request state for a drive client that talks to a Graph-style REST endpoint: item
 * selectors, paging links, copy and upload progress, and the item and resource lists gathered from
 * responses. Setters check and store values in text builders. Private helpers turn the selectors
 * into a resource path (drive root, then item id, item path, special folder or root, then a suffix
 * and an action), and then into a full URL with a query string. Event calls go to the owner when
 * it implements IDriveApi. ResetState3 runs in the constructor and again at the start of
 * StartAsync, so values set before StartAsync are put back to their defaults.
 */
using System;

using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class AsyncOneDriveClient : XmlQueryRunner, IDriveApi, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// Only 0, 1 or 2 are allowed, as enforced by SetListDrivesScope; ResetState3 restores 0.
        /// </summary>
        private int listDrivesScope;
        private bool sharedWithMe;
        /// <summary>
        /// Either -1 (the default from ResetState3) or 1 to 1000, as enforced by SetMaxResults.
        /// </summary>
        private int maxResults;
        private bool renameOnConflict;
        /// <summary>
        /// Created once in the constructor; ResetState3 reconfigures its endpoints only when
        /// OAuthResetData is true.
        /// </summary>
        private OAuthSession oauthClient;
        /// <summary>
        /// These four per-request flags are read by BuildRequestUrl and cleared by both ResetState3
        /// and ResetResponseState.
        /// </summary>
        private bool normalizeQuery;
        private bool skipEncoding;
        private bool skipApiPrefix;
        private bool skipQueryParams;
        private int retryCount;
        /// <summary>
        /// Filled through AddItem with RecordState2 entries and emptied by ClearItems and
        /// ResetState3.
        /// </summary>
        private ObjectList2 items = new ObjectList2();
        /// <summary>
        /// Pairs here are copied into CustomHeaders each time BuildRequestUrl runs; ResetState3
        /// does not clear this list.
        /// </summary>
        private ObjectList2 queryParams = new ObjectList2();
        /// <summary>
        /// Holds HashState entries; GetResource casts on read, so only HashState objects may be
        /// added.
        /// </summary>
        private ObjectList2 resources = new ObjectList2();
        /// <summary>
        /// Mirrors the value given to SetAuthorizationHeader, so GetAuthorization returns the text
        /// the caller set.
        /// </summary>
        private TextBuilder3 accessToken = new TextBuilder3();
        /// <summary>
        /// Holds either this link or changesDeltaLink but not both, because each setter clears the
        /// other.
        /// </summary>
        private TextBuilder3 changesNextLink = new TextBuilder3();
        private TextBuilder3 copyResourceId = new TextBuilder3();
        /// <summary>
        /// Kept as text and reset to "0.0" rather than emptied.
        /// </summary>
        private TextBuilder3 copyPercentDone = new TextBuilder3();
        private TextBuilder3 copyStatus = new TextBuilder3();
        private TextBuilder3 copyStatusUrl = new TextBuilder3();
        private TextBuilder3 copyTargetDriveId = new TextBuilder3();
        private TextBuilder3 linkScope = new TextBuilder3();
        private TextBuilder3 driveId = new TextBuilder3();
        private TextBuilder3 drivesNextLink = new TextBuilder3();
        private TextBuilder3 baseUrl = new TextBuilder3();
        private TextBuilder3 groupId = new TextBuilder3();
        private TextBuilder3 changesDeltaLink = new TextBuilder3();
        private TextBuilder3 parentPath = new TextBuilder3();
        private TextBuilder3 remoteId = new TextBuilder3();
        private TextBuilder3 remotePath = new TextBuilder3();
        private ByteBuffer4 fileContent = new ByteBuffer4();
        private TextBuilder3 childrenNextLink = new TextBuilder3();
        private TextBuilder3 uploadSessionUrl = new TextBuilder3();
        private TextBuilder3 searchNextLink = new TextBuilder3();
        private TextBuilder3 siteId = new TextBuilder3();
        private TextBuilder3 createdDateTime = new TextBuilder3();
        private TextBuilder3 lastModifiedDateTime = new TextBuilder3();
        private TextBuilder3 expirationDateTime = new TextBuilder3();
        private TextBuilder3 userId = new TextBuilder3();
        private TextBuilder3 specialFolder = new TextBuilder3();
        /// <summary>
        /// Stays null unless the owner implements IDriveApi; each Fire method is then a no-op.
        /// </summary>
        private IDriveApi eventSink = null;
        private TextBuilder3 conflictBehavior = new TextBuilder3();
        public AsyncOneDriveClient(object owner, object context) : base(owner, context)
        {
            // The owner doubles as the event sink, so events raised here reach it through the Fire
            // methods below.
            if (owner is IDriveApi) eventSink = (IDriveApi)owner;
            oauthClient = new OAuthSession(null, context, this);
            // The authorize and token endpoints are the Microsoft identity platform "common" v2.0
            // endpoints.
            oauthClient.ConfigureCredentials("https://login.microsoftonline.com/common/oauth2/v2.0/authorize", "https://login.microsoftonline.com/common/oauth2/v2.0/token", "");
            // Called here so that defaults such as the base URL and link scope hold before
            // StartAsync is ever called.
            this.ResetState3();
        }
        /// <summary>
        /// Sets every stored value back to its default; queryParams, userId and specialFolder are
        /// not touched here.
        /// </summary>
        private void ResetState3()
        {
            normalizeQuery = false;
            skipEncoding = false;
            skipApiPrefix = false;
            skipQueryParams = false;
            retryCount = -1;
            listDrivesScope = 0;
            sharedWithMe = false;
            maxResults = -1;
            renameOnConflict = false;
            // Request bodies default to JSON, and redirect following is switched on with the value
            // 1.
            SetRequestContentType("application/json");
            SetFollowRedirects(1);
            changesNextLink.Reset();
            this.conflictBehavior.Reset();
            copyResourceId.Reset();
            copyPercentDone.SetTo("0.0");
            copyStatus.Reset();
            copyStatusUrl.Reset();
            copyTargetDriveId.Reset();
            this.linkScope.SetTo("anonymous");
            driveId.Reset();
            items.Clear();
            drivesNextLink.Reset();
            baseUrl.SetTo("https://graph.microsoft.com");
            groupId.Reset();
            // CustomHeaders doubles as the query-pair list in BuildRequestUrl, so clearing it
            // drops pairs left over from an earlier run.
            CustomHeaders.Clear();
            changesDeltaLink.Reset();
            parentPath.Reset();
            remoteId.Reset();
            remotePath.Reset();
            resources.Clear();
            fileContent.Empty();
            childrenNextLink.Reset();
            uploadSessionUrl.Reset();
            searchNextLink.Reset();
            siteId.Reset();
            createdDateTime.Reset();
            lastModifiedDateTime.Reset();
            expirationDateTime.Reset();
            accessToken.Reset();
            // Endpoint settings are reapplied only when OAuthResetData is true.
            if (OAuthResetData) oauthClient.ConfigureCredentials("https://login.microsoftonline.com/common/oauth2/v2.0/authorize", "https://login.microsoftonline.com/common/oauth2/v2.0/token", "");
        }
        /// <summary>
        /// Keeps a local copy before passing the value on, which is what GetAuthorization returns.
        /// </summary>
        public override void SetAuthorizationHeader(string value)
        {
            accessToken.SetTo(value);
            base.SetAuthorizationHeader(value);
        }
        public override string GetAuthorization()
        {
            return accessToken.AsString();
        }
        public string GetChangesNextLink()
        {
            return changesNextLink.AsString();
        }
        /// <summary>
        /// The changes next link and the changes delta link are mutually exclusive. Setting a
        /// non-empty next link clears a stored delta link, and SetChangesDeltaLink does the reverse.
        /// Clearing with "" does not recurse, because the empty value fails the length check.
        /// </summary>
        public void SetChangesNextLink(string value)
        {
            if (GetCharCount(value) > 0 && GetCharCount(GetChangesDeltaLink()) > 0)
            {
                this.SetChangesDeltaLink("");
            }
            changesNextLink.SetTo(value);
        }
        public string GetCopyResourceId()
        {
            return copyResourceId.AsString();
        }
        public string GetCopyPercentDone()
        {
            return copyPercentDone.AsString();
        }
        public string GetCopyStatus()
        {
            return copyStatus.AsString();
        }
        public string GetLinkScope()
        {
            return this.linkScope.AsString();
        }
        /// <summary>
        /// Only "anonymous" and "organization" are accepted, and the value is checked after TrimSpaces()
        /// is applied. Anything else raises error 202 and leaves the current scope unchanged.
        /// </summary>
        public void SetLinkScope(string value)
        {
            TextBuilder3 scope = new TextBuilder3();
            scope.SetTo(value);
            scope.TrimSpaces();
            // Example: " Organization " trims to "Organization", passes the check, and is stored
            // with the caller's casing.
            if (!scope.EqualsNoCase("anonymous") && !scope.EqualsNoCase("organization")) throw new CodecException(202, "CreateLinkScope must be set to \"anonymous\" or \"organization\".");
            this.linkScope.SetTo(scope.AsString());
        }
        public string GetDriveId()
        {
            return driveId.AsString();
        }
        public void SetDriveId(string value)
        {
            driveId.SetTo(value);
        }
        public virtual ObjectList2 GetItems()
        {
            return items;
        }
        public string GetDrivesNextLink()
        {
            return drivesNextLink.AsString();
        }
        public void SetDrivesNextLink(string value)
        {
            drivesNextLink.SetTo(value);
        }
        public string GetBaseUrl()
        {
            return baseUrl.AsString();
        }
        /// <summary>
        /// Surrounding text is removed by TrimWhiteSpace() and one trailing '/' is dropped, so "/v1.0" can be
        /// appended directly. An empty value falls back to the default Graph host.
        /// </summary>
        public void SetBaseUrl(string value)
        {
            baseUrl.SetTo(value);
            baseUrl.TrimWhiteSpace();
            if (baseUrl.CharCount() == 0)
            {
                baseUrl.SetTo("https://graph.microsoft.com");
            }
            else if (baseUrl.HasSuffix("/"))
            {
                baseUrl.KeepRange(0, baseUrl.CharCount() - 1);
            }
        }
        public int GetListDrivesScope()
        {
            return listDrivesScope;
        }
        public void SetListDrivesScope(int value)
        {
            if (value < 0 || value > 2) throw new CodecException(202, "ListDrivesScope must be set to 0, 1, or 2.");
            listDrivesScope = value;
        }
        public int GetMaxResults()
        {
            return maxResults;
        }
        public void SetMaxResults(int value)
        {
            // Traced: -1 and 1000 pass; 0 and -5 fail the first test; 1001 fails the upper bound.
            if (!(value == -1 || value >= 1) || value > 1000) throw new CodecException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
            maxResults = value;
        }
        public string GetChangesDeltaLink()
        {
            return changesDeltaLink.AsString();
        }
        /// <summary>
        /// Mirrors SetChangesNextLink: a non-empty delta link clears a stored next link, and the
        /// cleared value is an empty string, so the calls never loop.
        /// </summary>
        public void SetChangesDeltaLink(string value)
        {
            if (GetCharCount(value) > 0 && GetCharCount(this.GetChangesNextLink()) > 0)
            {
                SetChangesNextLink("");
            }
            changesDeltaLink.SetTo(value);
        }
        public ObjectList2 GetQueryParams()
        {
            return queryParams;
        }
        public string GetRangeText()
        {
            // Reads and writes the base class Range builder as plain text.
            return base.Range.AsString();
        }
        public void SetRangeText(string value)
        {
            base.Range.SetTo(value);
        }
        public string GetRemoteId()
        {
            return remoteId.AsString();
        }
        public void SetRemoteId(string value)
        {
            remoteId.SetTo(value);
        }
        public string GetRemotePath()
        {
            return remotePath.AsString();
        }
        public void SetRemotePath(string value)
        {
            remotePath.SetTo(value);
        }
        public bool GetRenameOnConflict()
        {
            return renameOnConflict;
        }
        public void SetRenameOnConflict(bool value)
        {
            renameOnConflict = value;
        }
        public byte[] GetFileContent()
        {
            return fileContent.ToBytes();
        }
        public void SetFileContent(byte[] value)
        {
            fileContent.SetContent(value);
        }
        public string GetChildrenNextLink()
        {
            return childrenNextLink.AsString();
        }
        public void SetChildrenNextLink(string value)
        {
            childrenNextLink.SetTo(value);
        }
        public virtual ObjectList2 GetResources()
        {
            return resources;
        }
        public string GetUploadSessionUrl()
        {
            return uploadSessionUrl.AsString();
        }
        public void SetUploadSessionUrl(string value)
        {
            uploadSessionUrl.SetTo(value);
        }
        public string GetSearchNextLink()
        {
            return searchNextLink.AsString();
        }
        public void SetSearchNextLink(string value)
        {
            searchNextLink.SetTo(value);
        }
        public string GetSiteId()
        {
            return siteId.AsString();
        }
        public void SetSiteId(string value)
        {
            siteId.SetTo(value);
        }
        public AuthorizationRequest2 GetAuthSession()
        {
            return oauthClient.GrantPhase();
        }
        public override async Task StartAsync()
        {
            // Resets first, so any properties set before this call are overwritten by defaults
            // before the base operation runs.
            this.ResetState3();
            await base.StartAsync();
        }
        protected internal virtual void AddItem(RecordState2 item)
        {
            items.Add(item);
        }
        protected internal virtual void ClearItems()
        {
            items.Clear();
        }
        protected internal virtual void AddResource(HashState resource)
        {
            resources.Add(resource);
        }
        protected internal virtual void ClearResources()
        {
            resources.Clear();
        }
        protected internal virtual int GetResourceCount()
        {
            return resources.Count;
        }
        protected internal virtual HashState GetResource(int index)
        {
            return (HashState)resources[index];
        }
        /// <summary>
        /// Forwards straight to FireDriveList, which reaches the owner only if it is an IDriveApi.
        /// </summary>
        protected internal virtual void RaiseDriveList(string id, string name, string description, int driveType, string ownerName, string ownerId)
        {
            FireDriveList(id, name, description, driveType, ownerName, ownerId);
        }
        /// <summary>
        /// Adds one path-addressed segment to path. The first segment opens it with ':', and the
        /// helper keeps exactly one '/' between path and segment. An empty segment adds nothing.
        /// </summary>
        private void AppendPathSegment(string segment, TextBuilder3 path)
        {
            if (GetCharCount(segment) == 0) return;
            TextBuilder3 normalized = new TextBuilder3();
            normalized.SetTo(segment);
            normalized.TrimWhiteSpace();
            // Double backslashes are replaced first, so a pair becomes one '/' rather than two.
            normalized.ReplaceAll("\\\\", "/");
            normalized.ReplaceAll("\\", "/");
            // The ':' marks where path addressing starts; later segments see it already present
            // and do not add another.
            if (!path.ContainsIgnoreCase(":"))
            {
                path.AppendCharacter(':');
            }
            // Example: path "/x:/" with segment "/a" drops the leading '/', and path "/x:" with
            // "a" gets a '/' added; "/x:" with "/a" needs no change.
            if (path.HasSuffix("/") && normalized.StartsWithIgnoreCase("/"))
            {
                normalized.DropStart(1);
            }
            else if (!path.HasSuffix("/") && !normalized.StartsWithIgnoreCase("/"))
            {
                path.AppendCharacter('/');
            }
            path.AddUrlEncoded(normalized.AsString());
        }
        /// <summary>
        /// Chooses the drive root by priority: driveId, then groupId, then siteId, then userId,
        /// else "/me/drive".
        /// </summary>
        private void AppendDriveRoot(TextBuilder3 path)
        {
            if (driveId.CharCount() > 0)
            {
                // SetTo replaces the whole builder, so a drive root always starts a fresh path and any
                // earlier content in path is discarded.
                path.SetTo("/drives/");
                path.AddUrlEncoded(driveId.AsString());
            }
            else if (groupId.CharCount() > 0)
            {
                path.SetTo("/groups/");
                path.AddUrlEncoded(groupId.AsString());
                path.Add("/drive");
            }
            else if (siteId.CharCount() > 0)
            {
                path.SetTo("/sites/");
                path.AddUrlEncoded(siteId.AsString());
                path.Add("/drive");
            }
            else if (userId.CharCount() > 0)
            {
                // userId is inserted through formatting without URL encoding, unlike the other
                // three identifiers.
                path.SetFormatted("/users/%s/drive", new object[] { userId.AsString() });
            }
            else
            {
                path.SetTo("/me/drive");
            }
        }
        /// <summary>
        /// Builds a path for the currently selected item from RemoteId or RemotePath, with
        /// parentPath as the sub-path under an id.
        /// </summary>
        private void AppendResourcePath(string action, string suffix, TextBuilder3 path)
        {
            BuildResourcePath(action, GetRemoteId(), GetRemotePath(), parentPath.AsString(), suffix, path);
        }
        /// <summary>
        /// Builds a path for an explicit id or item path with no sub-path or suffix.
        /// </summary>
        private void AppendPath(string action, string id, string itemPath, TextBuilder3 path)
        {
            BuildResourcePath(action, id, itemPath, "", "", path);
        }
        /// <summary>
        /// Drive root first, then the item selector, then the suffix, then the action. Example: id
        /// "ABC" and action "children" give "/me/drive/items/ABC/children". Item path "docs/x" with
        /// action "content" gives "/me/drive/root:" plus the encoded path, then ":/content".
        /// </summary>
        private void BuildResourcePath(string action, string id, string itemPath, string subPath, string suffix, TextBuilder3 path)
        {
            this.AppendDriveRoot(path);
            // An id takes precedence over itemPath; subPath is used only under an id.
            if (GetCharCount(id) > 0)
            {
                path.Add("/items/");
                path.AddUrlEncoded(id);
                this.AppendPathSegment(subPath, path);
            }
            else if (GetCharCount(itemPath) > 0)
            {
                path.Add("/root");
                this.AppendPathSegment(itemPath, path);
            }
            else if (specialFolder.CharCount() > 0)
            {
                path.AddFormatted("/special/%s", new object[] { specialFolder.AsString() });
                this.AppendPathSegment(itemPath, path);
            }
            else
            {
                path.Add("/root");
            }
            // The suffix may open path addressing with ':' if nothing earlier did.
            this.AppendPathSegment(suffix, path);
            if (GetCharCount(action) > 0)
            {
                // A path that went through path addressing must be closed with ':' before the
                // action, and any trailing '/' is removed first so the result ends in ":/action".
                if (path.ContainsIgnoreCase(":"))
                {
                    if (path.HasSuffix("/"))
                    {
                        path.KeepRange(0, path.CharCount() - 1);
                    }
                    path.AppendCharacter(':');
                }
                if (!path.HasSuffix("/"))
                {
                    path.AppendCharacter('/');
                }
                path.Add(action);
            }
        }
        /// <summary>
        /// Exact ordinal match: "normal" maps to 0, "nearing" to 1, "critical" to 2, and anything
        /// else, including different casing, to 3.
        /// </summary>
        private int ParseQuotaState(string state)
        {
            if (CompareOrdinal(state, "normal") == 0) return 0;
            else if (CompareOrdinal(state, "nearing") == 0) return 1;
            else if (CompareOrdinal(state, "critical") == 0) return 2;
            else return 3;
        }
        /// <summary>
        /// "personal" maps to 0, "business" to 1, and any other value to 2.
        /// </summary>
        private int ParseSharingType(string type)
        {
            if (CompareOrdinal(type, "personal") == 0) return 0;
            else if (CompareOrdinal(type, "business") == 0) return 1;
            else return 2;
        }
        /// <summary>
        /// Returns the first resource in list order whose GetCreatedDate equals key (tested only
        /// when key is non-empty) or whose GetEmail equals name. Returns null when nothing matches.
        /// </summary>
        private HashState FindResource(string key, string name)
        {
            bool hasKey = GetCharCount(key) > 0;
            for (int count = this.GetResourceCount(), i = 0; i < count; i++)
            {
                HashState resource = GetResource(i);
                if (hasKey && CompareOrdinal(key, resource.GetCreatedDate()) == 0) return resource;
                if (CompareOrdinal(name, resource.GetEmail()) == 0) return resource;
            }
            return null;
        }
        private void ParseUploadResponse()
        {
            TextBuilder3 range = new TextBuilder3();
            // Each Current.J call moves the reader to a JSON path, and Current.Ni then returns the
            // value found there.
            Current.J("/json/expirationDateTime");
            expirationDateTime.SetTo(Current.Ni());
            // Reads the range entry that the "[1]" selector picks from nextExpectedRanges.
            Current.J("/json/nextExpectedRanges/[1]");
            range.SetTo(Current.Ni());
            int dash = range.IndexOfChar('-');
            // Example: "26-" has its dash at index 2, keeps "26" and sets StartByte to 26. A value
            // with no dash, or one starting with '-', raises error 600.
            if (dash > 0)
            {
                range.KeepRange(0, dash);
                StartByte = range.ParseLong();
            }
            else throw new CodecException(600, "Could not parse upload response.");
        }
        private void SetConflictBehavior()
        {
            // renameOnConflict wins over Overwrite: rename true gives "rename", otherwise
            // Overwrite true gives "replace", otherwise "fail".
            this.conflictBehavior.SetTo(renameOnConflict ? "rename" : Overwrite ? "replace" : "fail");
        }
        private void ValidateResourceSelection()
        {
            // Either selector is enough; error 604 is raised only when both RemoteId and
            // RemotePath are empty.
            if (remoteId.CharCount() == 0 && remotePath.CharCount() == 0) throw new CodecException(604, "A resource must be selected using RemoteId or RemotePath before attempting this operation.");
        }
        /// <summary>
        /// Example: first 0, last 9, total 100 produce "Content-Range: bytes 0-9/100" followed by
        /// CRLF.
        /// </summary>
        private void SetContentRange(long first, long last, long total)
        {
            TextBuilder3 header = new TextBuilder3();
            header.Add("Content-Range: bytes ");
            header.AppendLongValue(first);
            header.AppendCharacter('-');
            header.AppendLongValue(last);
            header.AppendCharacter('/');
            header.AppendLongValue(total);
            header.Add("\r\n");
            SetExtraHeaders(header.AsString());
        }
        /// <summary>
        /// Builds the full request URL. Unless skipApiPrefix is set, the base URL and "/v1.0" come
        /// before the resource. Stored pairs from queryParams are added first, then query parameters
        /// already in resource are split off and re-added, and finally every pair is written back
        /// as the query string.
        /// </summary>
        private void BuildRequestUrl(string resource, TextBuilder3 url)
        {
            // When skipApiPrefix is set, url is not reset, so resource is appended to whatever url
            // already holds.
            if (!skipApiPrefix)
            {
                url.SetTo(baseUrl.AsString());
                url.Add("/v1.0");
            }
            url.Add(resource);
            url.TrimText();
            // With skipQueryParams set, the URL keeps any query text already in resource
            // unchanged, and stored pairs are not added.
            if (skipQueryParams) return;
            int queryIndex;
            for (int i = 0; i < queryParams.Count; i++)
            {
                StringPair2 header = (StringPair2)queryParams[i];
                // Stored pairs go into CustomHeaders first, so they come before pairs parsed from
                // resource in the final query string.
                AddCustomHeader(header.GetFirst(), header.GetSecond());
            }
            queryIndex = url.IndexOfChar('?');
            if (queryIndex > -1)
            {
                StringList parts = new StringList();
                this.ReadHeaderValues(url.TextFrom(queryIndex + 1), "&", parts);
                url.KeepRange(0, queryIndex);
                TextBuilder3 name = new TextBuilder3();
                TextBuilder3 value = new TextBuilder3();
                for (int i = 0; i < parts.Size(); i++)
                {
                    name.SetTo(parts.ItemAt(i));
                    int separator = name.IndexOfChar('=');
                    // Traced cases: "a" and "a=" keep name "a" with an empty value, "a=b" splits
                    // into "a" and "b", "=b" is skipped, and "=" alone keeps "=" as the name with
                    // an empty value.
                    if (separator < 0 || !(separator < name.CharCount() - 1))
                    {
                        value.Reset();
                        if (separator > 0) name.KeepRange(0, separator);
                    }
                    else if (separator > 0)
                    {
                        value.SetTo(name.TextFrom(separator + 1));
                        name.KeepRange(0, separator);
                    }
                    else
                    {
                        continue;
                    }
                    if (normalizeQuery)
                    {
                        name.Strip();
                        value.Strip();
                        // When StringUtil.tP accepts the value's bytes, they are re-read as UTF-8
                        // text.
                        if (StringUtil.tP(value.ToByteArray()))
                        {
                            value.SetToUtf8(value.ToByteArray());
                        }
                    }
                    AddCustomHeader(name.AsString(), value.AsString());
                }
            }
            for (int i = 0; i < CustomHeaders.Count; i++)
            {
                StringPair2 parameter = (StringPair2)CustomHeaders[i];
                // The first pair opens with '?' and later ones with '&'; names and values are both
                // URL-encoded, and an empty value still writes "name=".
                url.AppendCharacter(i > 0 ? '&' : '?');
                url.AddUrlEncoded(parameter.GetFirst());
                url.AppendCharacter('=');
                url.AddUrlEncoded(parameter.GetSecond());
            }
        }
        /// <summary>
        /// Clears the four per-request URL flags so they do not carry into the next request, then
        /// lets the base class reset its own state.
        /// </summary>
        protected internal override void ResetResponseState()
        {
            skipQueryParams = false;
            skipApiPrefix = false;
            skipEncoding = false;
            normalizeQuery = false;
            base.ResetResponseState();
        }
        public void FireDriveList(string id, string name, string description, int driveType, string ownerName, string ownerId)
        {
            if (eventSink != null)
            {
                eventSink.FireDriveList(id, name, description, driveType, ownerName, ownerId);
            }
        }
        /// <summary>
        /// The cancel array is passed through as is, so the sink can set its element to signal
        /// cancellation back to the caller.
        /// </summary>
        public override void FireFragmentComplete(int fragment, int fragmentCount, bool[] cancel)
        {
            if (eventSink != null)
            {
                eventSink.FireFragmentComplete(fragment, fragmentCount, cancel);
            }
        }
        /// <summary>
        /// Forwards each listed resource to the owner; without a sink the entry is dropped
        /// silently.
        /// </summary>
        public virtual void FireResourceList(string id, string name, string parentId, string parentPath, int type, string createdDate, string modifiedDate, long size, string eTag, bool deleted)
        {
            if (eventSink != null)
            {
                eventSink.FireResourceList(id, name, parentId, parentPath, type, createdDate, modifiedDate, size, eTag, deleted);
            }
        }
    }
}
