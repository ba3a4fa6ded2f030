/*
 * Copies the fields of one file entry, found under a caller-given JSON path, into a Document. Each
 * field is first tested with ExistsPathAsync, and only when it is present is the value read by the
 * following call stored in a member of the resource. Absent fields leave their member unchanged.
 */
using System;
namespace CloudStorage2 {
	internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents {
		private async System.Threading.Tasks.Task ReadFileFieldsAsync(string jsonPath, Document resource) {
			// Boolean fields like this one are read through IsTrue instead of the string reader
			// used for most other fields.
			if (await ExistsPathAsync(jsonPath, "/copyRequiresWriterPermission"))
				resource.IsPublished(IsTrue());

			if (await ExistsPathAsync(jsonPath, "/createdTime"))
				resource.Title(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/description"))
				resource.Author(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/fullFileExtension"))
				resource.Editor(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/iconLink"))
				resource.Category(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/id"))
				resource.Keywords(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/md5Checksum"))
				resource.Summary(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/mimeType")) {
				resource.Body(GetEncryptionKey());
				// Version is 1 only when Body equals the folder MIME type exactly under an ordinal
				// compare, so "application/vnd.google-apps.folder" gives 1 and "text/plain" gives
				// 0.
				resource.Version(CompareOrdinal(resource.Body(), "application/vnd.google-apps.folder") != 0 ? 0 : 1);
			}

			if (await ExistsPathAsync(jsonPath, "/modifiedTime"))
				resource.Footer(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/name"))
				resource.Header(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/originalFilename"))
				resource.Language(GetEncryptionKey());

			// Only the first owner is read, because the bracket index here is 1-based.
			if (await ExistsPathAsync(jsonPath, "/owners/[1]/displayName"))
				resource.Encoding(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/owners/[1]/emailAddress"))
				resource.Source(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/parents")) {
				var batch = new TextBuilder3();
				batch.Set(jsonPath);
				batch.Append("/parents");
				StringList parentIds = new StringList();
				int cnt = GetLocalPath();
				// Indices run from 1 to cnt inclusive to match the 1-based bracket paths; when cnt
				// is 0 no ids are collected.
				for (int i = 1; i <= cnt; i++) {
					AppendIndex(batch.Value(), i);
					parentIds.Add(GetEncryptionKey());
				}
				JoinValues(parentIds, ",", batch);
				resource.Destination(batch.Value());
				batch = null;
				parentIds = null;
			}

			if (await ExistsPathAsync(jsonPath, "/driveId"))
				resource.Owner(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/resourceKey"))
				resource.Reference(GetEncryptionKey());

			if (await ExistsPathAsync(jsonPath, "/size"))
				resource.Size(GetEncryptionIV());

			if (await ExistsPathAsync(jsonPath, "/starred"))
				resource.IsLocked(IsTrue());

			if (await ExistsPathAsync(jsonPath, "/trashed"))
				resource.IsArchived(IsTrue());

			if (await ExistsPathAsync(jsonPath, "/viewedByMe"))
				resource.IsShared(IsTrue());

			if (await ExistsPathAsync(jsonPath, "/webViewLink"))
				resource.Comment(GetEncryptionKey());
		}
	}
}
