/*
 * Configures and drives a file-storage web API client. The constructor sets up an OAuth session
 * against the service's authorize and token endpoints, and ResetState returns every option field,
 * list and buffer to its default. GetConfig reads or writes named settings by mapping each known
 * name to a private field, passes int values through small range-checked setters, and hands other
 * names to the OAuth session or the base runner. CreateFolder, CreateLink and MoveFile first
 * normalize their resource arguments with ValidatePathParameter, then write a JSON body through
 * Staging and send it to an endpoint. Events are relayed to the owner only when the owner
 * implements IFileClient.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
    partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents {
        /// <summary>
        /// Holds the "AllowCopySharedFolders" setting that GetConfig reads and writes.
        /// </summary>
        private bool isConfigured;
        /// <summary>
        /// Holds the "AllowFolderDownloads" setting used by GetConfig.
        /// </summary>
        private bool isCancelled;
        /// <summary>
        /// Holds the "AllowOwnershipTransfers" setting used by GetConfig.
        /// </summary>
        private bool isPaused;
        /// <summary>
        /// Holds 0, 1 or 2, as checked by CreateLinkVisibility. CreateLink turns it into the
        /// requested visibility text, and the value 2 requires a password.
        /// </summary>
        private int createLinkVisibility;
        /// <summary>
        /// Holds the "IncludeDeleted" setting used by GetConfig.
        /// </summary>
        private bool allowsExpiry;
        /// <summary>
        /// Holds the "IncludeMounted" setting, which is true after a reset.
        /// </summary>
        private bool isEnabled;
        /// <summary>
        /// Is 0 after a reset, but WriteListRevisionsMode throws 508 on 0. It must therefore be set
        /// to 1 or 2 before it is written out.
        /// </summary>
        private int listRevisionsMode;
        private int maxResults;
        private int maxRevisionResults;
        private int maxSearchResults;
        /// <summary>
        /// Holds the "MuteFileUploads" setting used by GetConfig.
        /// </summary>
        private bool includeDeleted;
        /// <summary>
        /// Holds the "PermanentlyDelete" setting used by GetConfig.
        /// </summary>
        private bool isRecursive;
        /// <summary>
        /// Holds the "RecurseSubfolders" setting used by GetConfig.
        /// </summary>
        private bool isVerbose;
        /// <summary>
        /// Holds the RenameIfExists setting. CreateFolder sends it as "autorename", and MoveFile
        /// accepts a bare id as the destination only while it is true.
        /// </summary>
        private bool includeMediaInfo;
        private int searchMode;
        private bool allowOverwrite;
        private int thumbnailFormat;
        private int thumbnailMode;
        /// <summary>
        /// Kept in the range 0-8 by ThumbnailSize, and set to 1 on reset.
        /// </summary>
        private int thumbnailSize;
        private bool isLongPoll;
        private bool wasCancelled;
        private int activeOperationId;
        /// <summary>
        /// Created in the constructor before ResetState runs, because ResetState may reconfigure
        /// it.
        /// </summary>
        private OAuthSession oauthFlow;
        /// <summary>
        /// Set only when the owner implements IFileClient. While it is null, the Fire methods drop
        /// their events.
        /// </summary>
        private IFileClient listener = null;
        /// <summary>
        /// Holds the name/value pairs stored by SetConfig. BuildRequestUrl adds them as request
        /// parameters before the pairs it parses from the URL's own query.
        /// </summary>
        private ObjectList2 customHeaders = new ObjectList2();
        private ObjectList2 fileEntries = new ObjectList2();
        private ObjectList2 extraItems = new ObjectList2();
        private TextBuilder3 accessToken = new TextBuilder3();
        private TextBuilder3 path = new TextBuilder3();
        /// <summary>
        /// Holds the "CreateLinkExpiration" setting, which CreateLink sends as "expires".
        /// </summary>
        private TextBuilder3 cursor = new TextBuilder3();
        /// <summary>
        /// Holds the "CreateLinkPassword" setting, which CreateLink sends only when the visibility
        /// is 2.
        /// </summary>
        private TextBuilder3 contentHash = new TextBuilder3();
        /// <summary>
        /// Holds the "DateFormat" setting used by GetConfig.
        /// </summary>
        private TextBuilder3 end = new TextBuilder3();
        /// <summary>
        /// Holds the "IfRevision" setting used by GetConfig.
        /// </summary>
        private TextBuilder3 revisionId = new TextBuilder3();
        private TextBuilder3 fileId = new TextBuilder3();
        private ByteBuffer4 fileContent = new ByteBuffer4();
        private TextBuilder3 fileName = new TextBuilder3();
        private TextBuilder3 destinationPath = new TextBuilder3();
        private TextBuilder3 sourcePath = new TextBuilder3();
        private TextBuilder3 searchQuery = new TextBuilder3();
        private TextBuilder3 linkCursor = new TextBuilder3();
        /// <summary>
        /// Holds the "ClientModifiedTime" setting used by GetConfig.
        /// </summary>
        private TextBuilder3 authCode = new TextBuilder3();
        private TextBuilder3 redirectUri = new TextBuilder3();
        /// <summary>
        /// Holds the "DropboxRootPath" setting used by GetConfig.
        /// </summary>
        private TextBuilder3 pendingUploadId = new TextBuilder3();
        /// <summary>
        /// Holds the "DropboxNamespacePath" setting used by GetConfig.
        /// </summary>
        private TextBuilder3 pendingCommitId = new TextBuilder3();
        /// <summary>
        /// Supplies the AccountHomeNamespace, AccountHomePath and AccountRootNamespace values read
        /// in GetConfig, and is reset in ResetState.
        /// </summary>
        private Profile2 requestBody = new Profile2();

        /// <summary>
        /// Events reach the owner only when it implements IFileClient. Offline access type 0 is
        /// set once here.
        /// </summary>
        public DropboxClient(object owner, object context) : base(owner, context) {
          // The owner is kept here so that the Fire methods can forward events to it.
          if (owner is IFileClient) listener = (IFileClient)owner;
          oauthFlow = new OAuthSession(null, context, this);
          oauthFlow.ConfigureCredentials("https://www.dropbox.com/oauth2/authorize", "https://api.dropboxapi.com/oauth2/token", "");
          oauthFlow.GrantPhase().SetAccessType(0);
          // ResetState must run after oauthFlow exists, because it calls
          // oauthFlow.ConfigureCredentials when OAuthResetData is true.
          ResetState();
        }

        /// <summary>
        /// Restores every setting to its default: mounted folders are listed, no result limits,
        /// thumbnail size 1, JSON content type, and every marker, list and buffer emptied.
        /// </summary>
        private void ResetState() {
          isConfigured = false;
          isCancelled = false;
          isPaused = false;
          createLinkVisibility = 0;
          isLongPoll = false;
          wasCancelled = false;
          includeDeleted = false;
          allowsExpiry = false;
          isEnabled = true;
          activeOperationId = -1;
          listRevisionsMode = 0;
          maxResults = -1;
          maxRevisionResults = -1;
          maxSearchResults = -1;
          isRecursive = false;
          isVerbose = false;
          includeMediaInfo = false;
          searchMode = 0;
          allowOverwrite = false;
          thumbnailFormat = 0;
          thumbnailMode = 0;
          thumbnailSize = 1;
          SetRequestContentType("application/json");
          requestBody.Reset();
          path.Reset();
          cursor.Reset();
          contentHash.Reset();
          end.Reset();
          revisionId.Reset();
          fileId.Reset();
          customHeaders.Clear();
          fileEntries.Clear();
          fileContent.Empty();
          fileName.Reset();
          destinationPath.Reset();
          sourcePath.Reset();
          searchQuery.Reset();
          extraItems.Clear();
          linkCursor.Reset();
          authCode.Reset();
          redirectUri.Reset();
          accessToken.Reset();
          // Credentials are rewritten only when OAuthResetData is true; otherwise the session
          // keeps its current configuration.
          if (OAuthResetData) oauthFlow.ConfigureCredentials("https://www.dropbox.com/oauth2/authorize", "https://api.dropboxapi.com/oauth2/token", "");
        }

        private void CreateLinkVisibility(int value) {
          // Any value outside 0-2 throws 202, and the stored value stays unchanged.
          if (value < 0 || value > 2) throw new CodecException(202, "CreateLinkVisibility must be set to 0, 1, or 2.");
          createLinkVisibility = value;
        }
        private void ListRevisionsMode(int value) {
          if (value < 0 || value > 2) throw new CodecException(202, "ListRevisionsMode must be set to 0, 1, or 2.");
          listRevisionsMode = value;
        }
        private void MaxResults(int value) {
          // Zero and anything below -1 fail the first test, and 2001 fails the second. Every
          // failure throws 202 before the field is stored.
          if ((value != -1 && value < 1) || value > 2000) throw new CodecException(202, "Valid values for MaxResults are -1 or 1-2000 (inclusive).");
          maxResults = value;
        }
        private int MaxRevisionResults() { return maxRevisionResults; }
        private void MaxRevisionResults(int value) {
          // Follows the same rule as MaxResults with a ceiling of 100: for example, 100 passes and
          // 101 throws.
          if ((value != -1 && value < 1) || value > 100) throw new CodecException(202, "Valid values for MaxRevisionResults are -1 or 1-100 (inclusive).");
          maxRevisionResults = value;
        }
        private void MaxSearchResults(int value) {
          // Follows the same rule with a ceiling of 1000.
          if ((value != -1 && value < 1) || value > 1000) throw new CodecException(202, "Valid values for MaxSearchResults are -1 or 1-1000 (inclusive).");
          maxSearchResults = value;
        }
        /// <summary>
        /// Writes into includeMediaInfo, the field that GetConfig reports for RenameIfExists.
        /// </summary>
        private void SetRenameIfExists(bool value) { includeMediaInfo = value; }
        private int ThumbnailFormat() { return thumbnailFormat; }
        private void ThumbnailFormat(int value) {
          if (value < 0 || value > 1) throw new CodecException(202, "ThumbnailFormat must be set to 0 or 1");
          thumbnailFormat = value;
        }
        private int ThumbnailMode() { return thumbnailMode; }
        private void ThumbnailMode(int value) {
          if (value < 0 || value > 2) throw new CodecException(202, "ThumbnailMode must be set to 0, 1, or 2.");
          thumbnailMode = value;
        }
        private int ThumbnailSize() { return thumbnailSize; }
        private void ThumbnailSize(int value) {
          // Accepts 0 through 8 inclusive; for example, 9 throws 202.
          if (value < 0 || value > 8) throw new CodecException(202, "ThumbnailSize must be set to a value in the range 0-8 (inclusive).");
          thumbnailSize = value;
        }

        /// <summary>
        /// Puts a resource parameter into the form the service takes. One trailing slash is
        /// dropped. Values already in that form (empty root, "id:" path, bare "id:" or "rev:") pass
        /// unchanged when allowed; any other value is a path and gets a leading slash. A value that
        /// fits none of the allowed forms throws 604 naming the parameter.
        /// </summary>
        private void ValidatePathParameter(string parameterName, string value, bool allowPath, bool allowIdPath, bool allowId, bool allowRevision, bool allowEmpty, TextBuilder3 result) {
          // A null value is treated as empty, so it passes only when allowEmpty is true.
          string text = value ?? "";
          // Only one trailing slash is removed: "a//" becomes "a/", and a lone "/" becomes empty.
          if (text.Length > 0 && text[text.Length - 1] == '/') text = text.Substring(0, text.Length - 1);
          // The forms are tested in order, and the first allowed match keeps the text as given.
          // For example, "id:ab/c" passes with allowIdPath, and "rev:x" passes with allowRevision.
          bool useAsIs = (allowEmpty && text.Length == 0) || (allowIdPath && IsIdPath(text)) || (allowId && IsFileId(text)) || (allowRevision && IsRevision(text));
          if (useAsIs) {
            result.SetTo(text);
            return;
          }
          // Empty text cannot take this branch, so an empty value with allowEmpty false goes
          // straight to the throw.
          if (allowPath && text.Length > 0) {
            // A slash is prefixed only when one is missing: "docs" becomes "/docs", while "/docs"
            // stays as it is.
            result.SetTo(text[0] == '/' ? "" : "/");
            result.Add(text);
            // "id:abc/d" given with allowIdPath false becomes "/id:abc/d" here, which contains
            // "id:" and so fails this check.
            if (IsValidPath(result.AsString())) return;
            // The caller's builder is cleared, so a rejected value leaves no partial text in it.
            result.Reset();
          }
          TextBuilder3 message = new TextBuilder3();
          // The message quotes the value as passed in, before the trailing slash is trimmed.
          message.SetFormat("Invalid value \"%s\" provided for the '%s' parameter.", new object[] { value, parameterName });
          throw new CodecException(604, message.AsString());
        }
        /// <summary>A path starts with "/", is longer than one character and holds no "id:"; empty also passes.</summary>
        private bool IsValidPath(string path) {
          int length = GetCharCount(path);
          return length == 0 || (length > 1 && path[0] == '/' && !path.Contains("id:"));
        }
        /// <summary>"id:" followed by at least one character and then a slash, as in "id:x/y".</summary>
        private bool IsIdPath(string path) {
          // IndexOf('/', 4) returns -1 when no slash follows index 3, and that fails the test. So
          // "id:ab/c" passes, but "id:/abc" and "id:abcd" fail.
          return GetCharCount(path) > 6 && path.StartsWith("id:", StringComparison.Ordinal) && !(path.IndexOf('/', 4) < 4);
        }
        /// <summary>A bare id such as "id:abc" with no slash.</summary>
        private bool IsFileId(string path) {
          // "id:" alone is too short, and any slash rejects the value, so id paths are handled by
          // IsIdPath instead.
          return GetCharCount(path) > 3 && path.StartsWith("id:", StringComparison.Ordinal) && path.IndexOf('/') == -1;
        }
        private bool IsRevision(string value) {
          // "rev:" alone fails, while "rev:a" passes.
          return GetCharCount(value) > 4 && value.StartsWith("rev:", StringComparison.Ordinal);
        }

        /// <summary>
        /// Any other text, including empty text, maps to 2.
        /// </summary>
        private int ParseAccessLevel(string value) {
          if (CompareOrdinal(value, "basic") == 0) return 0;
          else if (CompareOrdinal(value, "pro") == 0) return 1;
          else return 2;
        }
        /// <summary>
        /// Unrecognized text maps to 4, the same code that WriteSharingPolicy writes as
        /// "shared_folder_only".
        /// </summary>
        private int ParseSharingPolicy(string value) {
          if (CompareOrdinal(value, "public") == 0) return 0;
          else if (CompareOrdinal(value, "team_only") == 0) return 1;
          else if (CompareOrdinal(value, "password") == 0) return 2;
          else if (CompareOrdinal(value, "team_and_password") == 0) return 3;
          else return 4;
        }
        private void WriteSharingPolicy(int visibility, TextBuilder3 result) {
          // 0 and any value outside 1-4 produce "public".
          switch (visibility) {
            case 1: result.SetTo("team_only"); break;
            case 2: result.SetTo("password"); break;
            case 3: result.SetTo("team_and_password"); break;
            case 4: result.SetTo("shared_folder_only"); break;
            default: result.SetTo("public"); break;
          }
        }
        private void WriteListRevisionsMode(int mode, TextBuilder3 result) {
          // Only 1 and 2 have text; 0 and every other value throw 508.
          if (mode == 1) result.SetTo("path");
          else if (mode == 2) result.SetTo("id");
          else throw new CodecException(508, "Invalid list revisions mode.");
        }
        private void WriteFileStatus(int mode, TextBuilder3 result) {
          // Every mode other than 1, including negative values, produces "active".
          if (mode == 1) result.SetTo("deleted");
          else result.SetTo("active");
        }

        /// <summary>
        /// Rewrites a date from one format to another (as UTC). An empty value or format leaves the
        /// value as it is.
        /// </summary>
        private string BuildUrl(string value, string fromFormat, string toFormat) {
          // Conversion is attempted only when the value and both formats are non-empty.
          if (GetCharCount(value) == 0 || GetCharCount(fromFormat) == 0 || GetCharCount(toFormat) == 0) return value;
          return new FlexibleDateTime(value, fromFormat).FormatUtc(toFormat);
        }

        /// <summary>
        /// Builds the request URL: the stored parameters and any query already in the URL become
        /// request parameters (a pair such as "=x" with no name is dropped), and the whole list is
        /// then appended encoded.
        /// </summary>
        private void BuildRequestUrl(string url, TextBuilder3 result) {
          result.SetTo(url);
          // Surrounding whitespace is removed before the parameters are appended to the end.
          result.Trim();
          // Pairs stored by SetConfig are added before any pairs parsed from the URL's query.
          for (int parameterIndex = 0; parameterIndex < customHeaders.Count; parameterIndex++) {
            StringPair2 parameter = (StringPair2)customHeaders[parameterIndex];
            AddCustomHeader(parameter.GetFirst(), parameter.GetSecond());
          }
          int index = result.IndexOfChar('?');
          if (index > -1) {
            StringList pairs = new StringList();
            ReadHeaderValues(result.TextFrom(index + 1), "&", pairs);
            // The query is cut off here and rebuilt from the parameter list below, so it does not
            // appear twice.
            result.KeepRange(0, index);
            TextBuilder3 name = new TextBuilder3();
            TextBuilder3 value = new TextBuilder3();
            for (int pairIndex = 0; pairIndex < pairs.Size(); pairIndex++) {
              name.SetTo(pairs.ItemAt(pairIndex));
              int separator = name.IndexOfChar('=');
              // Worked cases: "a=b" gives name "a" and value "b". "a=b=c" splits at the first '='
              // and gives value "b=c". "=x" has its separator at 0 and is skipped.
              if (separator >= 0 && separator < name.CharCount() - 1) {
                if (separator > 0) {
                  value.SetTo(name.TextFrom(separator + 1));
                  name.KeepRange(0, separator);
                } else continue;
              } else {
                value.Reset();
                if (separator > 0) name.KeepRange(0, separator);
              }
              AddCustomHeader(name.AsString(), value.AsString());
            }
          }
          // This loop reads CustomHeaders, not the customHeaders field. Both sides of each pair
          // are URL-encoded, and the first pair is preceded by '?' and the rest by '&'.
          for (int queryIndex = 0; queryIndex < CustomHeaders.Count; queryIndex++) {
            StringPair2 parameter = (StringPair2)CustomHeaders[queryIndex];
            result.AppendCharacter(queryIndex > 0 ? '&' : '?');
            result.AddUrlEncoded(parameter.GetFirst());
            result.AppendCharacter('=');
            result.AddUrlEncoded(parameter.GetSecond());
          }
        }

        /// <summary>
        /// The interrupt array is passed on as the same object, so anything the owner writes into
        /// it is seen by the caller.
        /// </summary>
        public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { if (listener != null) listener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt); }
        public void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int status, string revision, string hash, bool deleted) { if (listener != null) listener.FireResourceList(id, name, path, resourceType, modifiedTime, size, status, revision, hash, deleted); }
        public void FireSharedLinkList(string id, string name, string path, string url, int visibility, int count, string expires) { if (listener != null) listener.FireSharedLinkList(id, name, path, url, visibility, count, expires); }

        public async Task ResetClientAsync() {
          // The base start is awaited before the fields are reset.
          await base.StartAsync();
          ResetState();
        }
        public async Task<string> GetConfig(ApiRequest request) {
          // The first three names have no else path. When request.AsksForValue() is false they do not stop
          // here and fall through the chain, ending at base.SendRequestAsync unless a later branch
          // matches.
          if (request.NameEquals("AccountHomeNamespace") && request.AsksForValue()) {
            return requestBody.Comment();
          } else if (request.NameEquals("AccountHomePath") && request.AsksForValue()) {
            return requestBody.Path();
          } else if (request.NameEquals("AccountRootNamespace") && request.AsksForValue()) {
            return requestBody.Code();
          } else if (request.NameEquals("AllowCopySharedFolders")) {
            // Boolean settings return "True" or "False". A write stores ValueAsBool and then
            // leaves the chain, reaching the empty return at the end.
            if (request.AsksForValue())
              return isConfigured ? "True" : "False";
            else
              isConfigured = request.ValueAsBool();
          } else if (request.NameEquals("AllowFolderDownloads")) {
            if (request.AsksForValue())
              return isCancelled ? "True" : "False";
            else
              isCancelled = request.ValueAsBool();
          } else if (request.NameEquals("AllowOwnershipTransfers")) {
            if (request.AsksForValue())
              return isPaused ? "True" : "False";
            else
              isPaused = request.ValueAsBool();
          } else if (request.NameEquals("ClientModifiedTime")) {
            if (request.AsksForValue())
              return authCode.AsString();
            else
              authCode.SetTo(request.ValueText());
          } else if (request.NameEquals("CreateLinkExpiration")) {
            if (request.AsksForValue())
              return cursor.AsString();
            else
              cursor.SetTo(request.ValueText());
          } else if (request.NameEquals("CreateLinkPassword")) {
            if (request.AsksForValue())
              return contentHash.AsString();
            else
              contentHash.SetTo(request.ValueText());
          } else if (request.NameEquals("CreateLinkVisibility")) {
            // A bad int write throws 202 from the setter before the field changes.
            if (request.AsksForValue())
              return createLinkVisibility.ToString();
            else
              CreateLinkVisibility(request.ValueAsInt());
          } else if (request.NameEquals("DateFormat")) {
            if (request.AsksForValue())
              return end.AsString();
            else
              end.SetTo(request.ValueText());
          } else if (request.NameEquals("IfRevision")) {
            if (request.AsksForValue())
              return revisionId.AsString();
            else
              revisionId.SetTo(request.ValueText());
          } else if (request.NameEquals("IncludeDeleted")) {
            if (request.AsksForValue())
              return allowsExpiry ? "True" : "False";
            else
              allowsExpiry = request.ValueAsBool();
          } else if (request.NameEquals("IncludeMounted")) {
            if (request.AsksForValue())
              return isEnabled ? "True" : "False";
            else
              isEnabled = request.ValueAsBool();
          } else if (request.NameEquals("ListRevisionsMode")) {
            if (request.AsksForValue())
              return listRevisionsMode.ToString();
            else
              ListRevisionsMode(request.ValueAsInt());
          } else if (request.NameEquals("MaxResults")) {
            if (request.AsksForValue())
              return maxResults.ToString();
            else
              MaxResults(request.ValueAsInt());
          } else if (request.NameEquals("MaxRevisionResults")) {
            if (request.AsksForValue())
              return MaxRevisionResults().ToString();
            else
              MaxRevisionResults(request.ValueAsInt());
          } else if (request.NameEquals("MaxSearchResults")) {
            if (request.AsksForValue())
              return maxSearchResults.ToString();
            else
              MaxSearchResults(request.ValueAsInt());
          } else if (request.NameEquals("MuteFileUploads")) {
            if (request.AsksForValue())
              return includeDeleted ? "True" : "False";
            else
              includeDeleted = request.ValueAsBool();
          } else if (request.NameEquals("PermanentlyDelete")) {
            if (request.AsksForValue())
              return isRecursive ? "True" : "False";
            else
              isRecursive = request.ValueAsBool();
          } else if (request.NameEquals("RecurseSubfolders")) {
            if (request.AsksForValue())
              return isVerbose ? "True" : "False";
            else
              isVerbose = request.ValueAsBool();
          } else if (request.NameEquals("RenameIfExists")) {
            if (request.AsksForValue())
              return includeMediaInfo ? "True" : "False";
            else
              SetRenameIfExists(request.ValueAsBool());
          } else if (request.NameEquals("ThumbnailFormat")) {
            if (request.AsksForValue())
              return ThumbnailFormat().ToString();
            else
              ThumbnailFormat(request.ValueAsInt());
          } else if (request.NameEquals("ThumbnailMode")) {
            if (request.AsksForValue())
              return ThumbnailMode().ToString();
            else
              ThumbnailMode(request.ValueAsInt());
          } else if (request.NameEquals("ThumbnailSize")) {
            if (request.AsksForValue())
              return ThumbnailSize().ToString();
            else
              ThumbnailSize(request.ValueAsInt());
          } else if (request.NameEquals("DropboxRootPath")) {
            if (request.AsksForValue())
              return pendingUploadId.AsString();
            else
              pendingUploadId.SetTo(request.ValueText());
          } else if (request.NameEquals("DropboxNamespacePath")) {
            if (request.AsksForValue())
              return pendingCommitId.AsString();
            else
              pendingCommitId.SetTo(request.ValueText());
          } else if (oauthFlow != null && oauthFlow.ShouldForwardProperty(request)) {
            return await oauthFlow.GetPropertyAsync(request);
          } else if (request.NameEquals("LogLevel")) {
            // A read goes only to the base runner. A write is passed to the OAuth session first
            // and then to the base runner.
            if (request.AsksForValue()) {
              string level = await base.SendRequestAsync(request);
              return level;
            } else {
              await oauthFlow.GetPropertyAsync(request);
              string result = await base.SendRequestAsync(request);
              return result;
            }
          } else {
            // Names matched nowhere above are sent to the base runner, and its answer is returned.
            string value = await base.SendRequestAsync(request);
            return value;
          }
          // Reached after any local write, so setters return an empty string.
          return "";
        }
        public async Task SetConfig(string name, string value) {
          // The pair is kept in customHeaders for BuildRequestUrl to add as a request parameter
          // later.
          SetHeader(customHeaders, name, value, false);
        }
        public async Task AuthorizeAsync() {
          // The authorization header is set only after the token request finishes, from
          // oauthFlow.GrantType().
          await oauthFlow.ObtainTokenAsync2(true);
          base.SetAuthorizationHeader(oauthFlow.GrantType());
        }
        public async Task<string> CreateFolder(string newFolderPath) {
          TextBuilder3 parameters = new TextBuilder3();
          // Accepts a path or an id path. A bare id, a revision, or an empty or root value throws
          // 604.
          ValidatePathParameter("NewFolderPath", newFolderPath, true, true, false, false, false, parameters);
          // The normalized value goes through ResolveIdPathAsync before it is written into the
          // body.
          await ResolveIdPathAsync(parameters);
          GetStartByte();
          await Staging.Nq();
          await WriteValueAsync("path", parameters.AsString());
          // The "autorename" value comes from includeMediaInfo, the RenameIfExists setting.
          await WriteBoolAsync("autorename", includeMediaInfo);
          await Staging.NA();
          await SendFileAsync("https://api.dropboxapi.com/2/files/create_folder_v2", 2, Staging.y());
          // The new folder's id is read from "/json/metadata/id" in the response.
          ReadTextAsync("/json/metadata/id");
          return ((XmlQueryRunner)this).GetEncryptionKey();
        }
        public async Task<string> CreateLink(string resourcePath) {
          TextBuilder3 parameters = new TextBuilder3();
          // Accepts a path, an id path or a bare id.
          ValidatePathParameter("Resource", resourcePath, true, true, true, false, false, parameters);
          // The check runs before any body is written, so a missing password fails with 202 before
          // anything is sent.
          if (createLinkVisibility == 2 && contentHash.CharCount() == 0)
            throw new CodecException(202, "Must set CreateLinkPassword before calling this method when CreateLinkVisibility is set to 2.");
          GetStartByte();
          await Staging.Nq();
          await WriteValueAsync("path", parameters.AsString());
          await Staging.WritePropertyNameAsync("settings");
          await Staging.Nq();
          // The parameters builder is reused here: after the path is written, it is overwritten
          // with the visibility text, so 1 gives "team_only".
          WriteSharingPolicy(createLinkVisibility, parameters);
          await WriteValueAsync("requested_visibility", parameters.AsString());
          // The password is sent only for visibility 2; other visibilities send an empty string.
          parameters.SetTo(createLinkVisibility == 2 ? contentHash.AsString() : "");
          await WriteNamedValueAsync("link_password", parameters.AsString(), 2);
          // The expiration is sent exactly as stored in CreateLinkExpiration.
          await WriteNamedValueAsync("expires", cursor.AsString(), 2);
          await Staging.NA();
          await Staging.NA();
          await SendFileAsync("https://api.dropboxapi.com/2/sharing/create_shared_link_with_settings", 2, Staging.y());
          ReadTextAsync("/json/url");
          return ((XmlQueryRunner)this).GetEncryptionKey();
        }
        public async Task<string> MoveFile(string fromResource, string toResourcePath) {
          TextBuilder3 fromParameters = new TextBuilder3();
          TextBuilder3 toParameters = new TextBuilder3();
          // The source may be a path or a bare id, but not an id path.
          ValidatePathParameter("FromResource", fromResource, true, false, true, false, false, fromParameters);
          // The destination may be a bare id only while includeMediaInfo, the RenameIfExists
          // setting, is true.
          ValidatePathParameter("ToResourcePath", toResourcePath, true, true, includeMediaInfo, false, false, toParameters);
          // Both normalized values go to MoveOrCopyAsync, and the moved item's id is then read
          // from "/json/metadata/id".
          await MoveOrCopyAsync(fromParameters.AsString(), toParameters.AsString(), true);
          ReadTextAsync("/json/metadata/id");
          return ((XmlQueryRunner)this).GetEncryptionKey();
        }
    }
}
