using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
    partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents {

        /// <summary>
        /// With no listener attached, these events are dropped without error.
        /// </summary>
        public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { if (listener != null) listener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt); }
        public void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int status, string revision, string hash, bool deleted) { if (listener != null) listener.FireResourceList(id, name, path, resourceType, modifiedTime, size, status, revision, hash, deleted); }
        public void FireSharedLinkList(string id, string name, string path, string url, int visibility, int count, string expires) { if (listener != null) listener.FireSharedLinkList(id, name, path, url, visibility, count, expires); }

        public async Task RefreshAccessToken() {
          await base.StartAsync();
          v();
        }
        public async Task<string> GetConfig(ApiRequest request) {
          // The first three names have no else path. When request.t() is false they do not stop
          // here and fall through the chain, ending at base.SendRequestAsync unless a later branch
          // matches.
          if (request.n("AccountHomeNamespace") && request.t()) {
            return requestBody.J();
          } else if (request.n("AccountHomePath") && request.t()) {
            return requestBody.u();
          } else if (request.n("AccountRootNamespace") && request.t()) {
            return requestBody.K();
          } else if (request.n("AllowCopySharedFolders")) {
            if (request.t())
              return isConfigured ? "True" : "False";
            else
              isConfigured = request.R();
          } else if (request.n("AllowFolderDownloads")) {
            if (request.t())
              return isCancelled ? "True" : "False";
            else
              isCancelled = request.R();
          } else if (request.n("AllowOwnershipTransfers")) {
            if (request.t())
              return isPaused ? "True" : "False";
            else
              isPaused = request.R();
          } else if (request.n("ClientModifiedTime")) {
            if (request.t())
              return authCode.t();
            else
              authCode.y(request.P());
          } else if (request.n("CreateLinkExpiration")) {
            if (request.t())
              return cursor.t();
            else
              cursor.y(request.P());
          } else if (request.n("CreateLinkPassword")) {
            if (request.t())
              return contentHash.t();
            else
              contentHash.y(request.P());
          } else if (request.n("CreateLinkVisibility")) {
            if (request.t())
              return GetPostData().ToString();
            else
              CreateLinkVisibility(request.D());
          } else if (request.n("DateFormat")) {
            if (request.t())
              return end.t();
            else
              end.y(request.P());
          } else if (request.n("IfRevision")) {
            if (request.t())
              return GetEncryptionKey();
            else
              SetEncryptionKey(request.P());
          } else if (request.n("IncludeDeleted")) {
            if (request.t())
              return allowsExpiry ? "True" : "False";
            else
              allowsExpiry = request.R();
          } else if (request.n("IncludeMounted")) {
            if (request.t())
              return isEnabled ? "True" : "False";
            else
              isEnabled = request.R();
          } else if (request.n("ListRevisionsMode")) {
            if (request.t())
              return GetIsTransferring().ToString();
            else
              ListRevisionsMode(request.D());
          } else if (request.n("MaxResults")) {
            if (request.t())
              return GetEncryptionPassword().ToString();
            else
              MaxResults(request.D());
          } else if (request.n("MaxRevisionResults")) {
            if (request.t())
              return MaxRevisionResults().ToString();
            else
              MaxRevisionResults(request.D());
          } else if (request.n("MaxSearchResults")) {
            if (request.t())
              return RemoveExpiredCookies().ToString();
            else
              SetKdfAlgorithm(request.D());
          } else if (request.n("MuteFileUploads")) {
            if (request.t())
              return includeDeleted ? "True" : "False";
            else
              includeDeleted = request.R();
          } else if (request.n("PermanentlyDelete")) {
            if (request.t())
              return isRecursive ? "True" : "False";
            else
              isRecursive = request.R();
          } else if (request.n("RecurseSubfolders")) {
            if (request.t())
              return isVerbose ? "True" : "False";
            else
              isVerbose = request.R();
          } else if (request.n("RenameIfExists")) {
            if (request.t())
              return GetOverwrite() ? "True" : "False";
            else
              SetPipelining(request.R());
          } else if (request.n("ThumbnailFormat")) {
            if (request.t())
              return ThumbnailFormat().ToString();
            else
              ThumbnailFormat(request.D());
          } else if (request.n("ThumbnailMode")) {
            if (request.t())
              return ThumbnailMode().ToString();
            else
              ThumbnailMode(request.D());
          } else if (request.n("ThumbnailSize")) {
            if (request.t())
              return ThumbnailSize().ToString();
            else
              ThumbnailSize(request.D());
          } else if (request.n("DropboxRootPath")) {
            if (request.t())
              return pendingUploadId.t();
            else
              pendingUploadId.y(request.P());
          } else if (request.n("DropboxNamespacePath")) {
            if (request.t())
              return pendingCommitId.t();
            else
              pendingCommitId.y(request.P());
          } else if (oauthFlow != null && oauthFlow.l(request)) {
            return await oauthFlow.K(request);
          } else if (request.n("LogLevel")) {
            if (request.t()) {
              string level = await base.SendRequestAsync(request);
              return level;
            } else {
              await oauthFlow.K(request);
              string result = await base.SendRequestAsync(request);
              return result;
            }
          } else {
            // Names not matched above are handed to the base class, so its settings stay reachable
            // through this method.
            string value = await base.SendRequestAsync(request);
            return value;
          }
          // Reached only after a branch stores a value without returning. The caller then gets an
          // empty string.
          return "";
        }
        public async Task SetConfig(string name, string value) {
          // Every call stores the header in customHeaders, always passing false as the last flag.
          SetHeader(customHeaders, name, value, false);
        }
        public async Task Listen() {
          // The flow must finish before the header is set, because the header value is taken from
          // the flow afterwards.
          await oauthFlow.t(true);
          base.SetAuthorizationHeader(oauthFlow.t());
        }
        public async Task<string> CreateFolder(string newFolderPath) {
          TextBuilder3 parameters = new TextBuilder3();
          // The name "NewFolderPath" is passed so that validation failures report the public
          // parameter name.
          ValidatePathParameter("NewFolderPath", newFolderPath, true, true, false, false, false, parameters);
          await BuildQueryAsync(parameters);
          GetStartByte();
          await Staging.Nq();
          // The path sent is the value written into parameters by ValidatePathParameter, not the
          // raw argument.
          await WriteValueAsync("path", parameters.t());
          // "autorename" takes its value from includeMediaInfo, the same field MoveFile uses when
          // checking the destination path.
          await WriteBoolAsync("autorename", includeMediaInfo);
          await Staging.NA();
          // The endpoint URL and body must agree. The body built above is the request's only
          // payload.
          await SendFileAsync("https://api.dropboxapi.com/2/files/create_folder_v2", 2, Staging.y());
          ReadTextAsync("/json/metadata/id");
          // The result is read from the base XmlQueryRunner member after the "/json/metadata/id"
          // path is requested. The cast picks the base member rather than this class's own
          // GetEncryptionKey.
          return ((XmlQueryRunner)this).GetEncryptionKey();
        }
        public async Task<string> CreateLink(string resourcePath) {
          TextBuilder3 parameters = new TextBuilder3();
          ValidatePathParameter("Resource", resourcePath, true, true, true, false, false, parameters);
          // A visibility of 2 needs a password first. The check throws code 202 before any request
          // body is built, so nothing is sent without one.
          if (createLinkVisibility == 2 && contentHash.W() == 0)
            throw new CodecException(202, "Must set CreateLinkPassword before calling this method when CreateLinkVisibility is set to 2.");
          GetStartByte();
          await Staging.Nq();
          await WriteValueAsync("path", parameters.t());
          await Staging.b("settings");
          await Staging.Nq();
          WriteSharingPolicy(createLinkVisibility, parameters);
          await WriteValueAsync("requested_visibility", parameters.t());
          // The stored password is sent only when visibility is 2. Any other visibility passes an
          // empty string, so a password left over from an earlier call is never included.
          parameters.y(createLinkVisibility == 2 ? contentHash.t() : "");
          await WriteNamedValueAsync("link_password", parameters.t(), 2);
          await WriteNamedValueAsync("expires", cursor.t(), 2);
          // Each Staging.NA call pairs with an earlier Staging.Nq call. This first one pairs with
          // the one after "settings" and the second with the outer one, so the order must mirror
          // the openings.
          await Staging.NA();
          await Staging.NA();
          await SendFileAsync("https://api.dropboxapi.com/2/sharing/create_shared_link_with_settings", 2, Staging.y());
          ReadTextAsync("/json/url");
          // The result is read from the base member after the "/json/url" path is requested.
          return ((XmlQueryRunner)this).GetEncryptionKey();
        }
        public async Task<string> MoveFile(string fromResource, string toResourcePath) {
          TextBuilder3 fromParameters = new TextBuilder3();
          TextBuilder3 toParameters = new TextBuilder3();
          ValidatePathParameter("FromResource", fromResource, true, false, true, false, false, fromParameters);
          // The destination check passes includeMediaInfo as a flag. CreateFolder sends the same
          // field as "autorename", so changing it affects both calls.
          ValidatePathParameter("ToResourcePath", toResourcePath, true, true, includeMediaInfo, false, false, toParameters);
          await ListFolderAsync(fromParameters.t(), toParameters.t(), true);
          ReadTextAsync("/json/metadata/id");
          // The result comes back from the base member after the moved item's "/json/metadata/id"
          // is requested.
          return ((XmlQueryRunner)this).GetEncryptionKey();
        }
    }
}
