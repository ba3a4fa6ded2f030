using System;
namespace CloudStorage2 {
	internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents {
		/// <summary>
		/// Copies each metadata field present under the given JSON path into the record; absent
		/// fields leave the record's current value unchanged.
		/// </summary>
		private async System.Threading.Tasks.Task ConfigPreOperation(string key, Document resource) {
			// The record's published flag is the inverse of copyRequiresWriterPermission.
			if (await ExistsPathAsync(key, "/copyRequiresWriterPermission"))
				resource.IsPublished(!IsTrue());

			if (await ExistsPathAsync(key, "/createdTime"))
				resource.Title(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/description"))
				resource.Author(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/fullFileExtension"))
				resource.Editor(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/iconLink"))
				resource.Category(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/id"))
				resource.Keywords(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/md5Checksum"))
				resource.Summary(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/mimeType")) {
				resource.Body(GetEncryptionKey());
				// Version is 1 only for the folder MIME type (exact ordinal match), 0 for every
				// other type.
				resource.Version(CompareOrdinal(resource.Body(), "application/vnd.google-apps.folder") != 0 ? 0 : 1);
			}

			if (await ExistsPathAsync(key, "/modifiedTime"))
				resource.Footer(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/name"))
				resource.Header(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/originalFilename"))
				resource.Language(GetEncryptionKey());

			// Owner paths use 1-based indexes, so [1] is the first owner; later owners are
			// ignored.
			if (await ExistsPathAsync(key, "/owners/[1]/displayName"))
				resource.Encoding(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/owners/[1]/emailAddress"))
				resource.Source(GetEncryptionKey());

			// Parent ids are read with 1-based indexes and stored as one comma-joined string, e.g.
			// two parents give "a,b".
			if (await ExistsPathAsync(key, "/parents")) {
				var batch = new TextBuilder3();
				batch.Set(key);
				batch.Append("/parents");
				StringList parentIds = new StringList();
				// Zero parents gives an empty list and the loop does not run.
				int cnt = GetLocalPath();
				for (int i = 1; i <= cnt; i++) {
					AppendIndex(batch.Value(), i);
					parentIds.Add(GetEncryptionKey());
				}
				JoinValues(parentIds, ",", batch);
				resource.Destination(batch.Value());
				batch = null;
				parentIds = null;
			}

			if (await ExistsPathAsync(key, "/driveId"))
				resource.Owner(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/resourceKey"))
				resource.Reference(GetEncryptionKey());

			if (await ExistsPathAsync(key, "/size"))
				resource.Size(GetEncryptionIV());

			if (await ExistsPathAsync(key, "/starred"))
				resource.IsLocked(IsTrue());

			if (await ExistsPathAsync(key, "/trashed"))
				resource.IsArchived(IsTrue());

			if (await ExistsPathAsync(key, "/viewedByMe"))
				resource.IsShared(IsTrue());

			if (await ExistsPathAsync(key, "/webViewLink"))
				resource.Comment(GetEncryptionKey());
		}
	}
}
