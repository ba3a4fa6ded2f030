/*
 * Turns JSON response fields into permission (Ballot) and revision or file (Document) objects, and
 * collects the listed items into the client's shared resources and sharedResources lists. The list
 * readers build an indexed path for each element and hand it to a per-item reader. Each item is
 * added to a list and then reported through FireResourceList. The single-item readers test each
 * subpath with ExistsPathAsync and read the value with GetEncryptionKey or GetEncryptionIV right
 * after that test, so fields that are absent are left untouched.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace CloudStorage2{
  internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents{

      private async Task ReadPermissionAsync(string jsonPath, Ballot target) {
      
    
        // Votes(0) is set before any field is checked, so the Ballot carries it even when none of
        // the subpaths below exist.
        target.Votes(0);
        if (await ExistsPathAsync(jsonPath, "/allowFileDiscovery")) {
          target.IsSealed(IsTrue());
        }
        if (await ExistsPathAsync(jsonPath, "/domain")) {
          target.Candidate(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/emailAddress")) {
          target.Voter(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/id")) {
          target.Region(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/role")) {
          // The role and type text is passed through ParseRole and ParseType before it is stored,
          // rather than being kept as a raw string.
          target.Quota(ParseRole(GetEncryptionKey()));
        }
        if (await ExistsPathAsync(jsonPath, "/type")) {
          target.Threshold(ParseType(GetEncryptionKey()));
        }
      
    }



      private async Task ReadRevisionListAsync() {
      
    
        TextBuilder3 builder = new TextBuilder3();
        builder.Assign("/json/revisions");
        ReadTextAsync(builder.GetText());
        // The element count is read after ReadTextAsync runs on the list path. With a count of
        // zero the loop does not run, so nothing is added and no event fires.
        int count = GetLocalPath();
        for (int index = 0; index < count; index++) {
          Document resource = new Document();
          builder.Assign("/json/revisions");
          builder.Append("/[");
          // Element paths are 1-based, so index 0 builds "/json/revisions/[1]".
          builder.AppendInt(index + 1);
          builder.AppendChar(']');
          await GetResourceAsync(builder.GetText(), resource);
          resources.Add(resource);
          this.FireResourceList(resource.Keywords(), resource.Header(), resource.Editor(), resource.Author(), resource.Version(), resource.Owner(), resource.Title(), resource.Footer(), resource.Size(), resource.IsArchived());
          resource = null;
        }
      
    }



      private async Task ReadRevisionAsync(string jsonPath, Document resource) {
      
    
        // Version(2) is set before any field is read and does not depend on the JSON content.
        resource.Version(2);
        if (await ExistsPathAsync(jsonPath, "/id")) {
          resource.Keywords(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/mimeType")) {
          resource.Body(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/modifiedTime")) {
          resource.Footer(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/originalFilename")) {
          resource.Language(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/md5Checksum")) {
          resource.Summary(GetEncryptionKey());
        }
        if (await ExistsPathAsync(jsonPath, "/size")) {
          // Size is read with GetEncryptionIV, while every other field here uses GetEncryptionKey.
          resource.Size(GetEncryptionIV());
        }
      
    }



      private async Task ReadFileListAsync(bool isShared) {
      
        int count = 0;
        int index = 0;
        TextBuilder3 builder = new TextBuilder3();
        builder.Assign("/json/files");
        ReadTextAsync(builder.GetText());
        count = GetLocalPath();
        for (index = 0; index < count; index++) {
          Document resource = new Document();
          builder.Assign("/json/files");
          builder.Append("/[");
          builder.AppendInt(index + 1);
          builder.AppendChar(']');
          await UpdateResourceAsync(builder.GetText(), resource);
          // isShared only picks the destination list. FireResourceList fires for every item either
          // way.
          if (isShared == true) {
            sharedResources.Add(resource);
          }
          else {
            resources.Add(resource);
          }
          this.FireResourceList(resource.Keywords(), resource.Header(), resource.Editor(), resource.Author(), resource.Version(), resource.Owner(), resource.Title(), resource.Footer(), resource.Size(), resource.IsArchived());
          resource = null;
        }
      
    }
  }
}
