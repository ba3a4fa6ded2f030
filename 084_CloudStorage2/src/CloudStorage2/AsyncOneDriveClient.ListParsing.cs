/*
 * Turns JSON list responses from a drive service into records and raises an event for each one.
 * Both list parsers walk the "/json/value" array by 1-based index, build a path string for each
 * element, and hand it to a per-item filler that probes sub-paths with ExistsPathAsync. The filled
 * object is then stored with AddItem or AddResource before the event fires, so handlers see an
 * entry that has already been added.
 */
#pragma warning disable 1591
namespace CloudStorage2 {
using System;

    internal partial class AsyncOneDriveClient : XmlQueryRunner, IDriveApi, IProgressEvents, ISslEvents {
        #region JSON response handlers

        /// <summary>
        /// Each element yields one RecordState2, stored with AddItem and then passed to
        /// RaiseDriveList with six of its fields.
        /// </summary>
        async System.Threading.Tasks.Task ParseDriveListAsync() {
            TextBuilder3 paths = new TextBuilder3();
            ReadTextAsync("/json/value");
            int count = GetLocalPath();
            // Indexes start at 1 and run up to and including count, matching the "[%d]" element
            // paths; a count of zero or less skips the loop.
            for (int index = 1; index <= count; ++index) {
                RecordState2 record = new RecordState2();
                paths.SetFormatted("/json/value/[%d]", index);
                // The path passed in is an element prefix such as "/json/value/[3]", and
                // AddItemAsync appends field suffixes to it.
                await AddItemAsync(paths.AsString(), record);
                AddItem(record);
                RaiseDriveList(record.GetAuthor(), record.GetSource(), record.GetTitle(), record.GetFlags(), record.GetComment(), record.GetTag());
            }
        }

        /// <summary>
        /// Works like ParseDriveListAsync, but fills a HashState per element through
        /// UpdateResourceAsync, stores it with AddResource and raises FireResourceList.
        /// </summary>
        async System.Threading.Tasks.Task ParseResourceListAsync() {
            TextBuilder3 paths = new TextBuilder3();
            ReadTextAsync("/json/value");
            int count = GetLocalPath();
            for (int index = 1; index <= count; ++index) {
                HashState item = new HashState();
                // When sharedWithMe is set, each entry's fields are read from its remoteItem object
                // rather than the entry itself, so the same parser serves both list shapes.
                paths.SetFormatted(sharedWithMe ? "/json/value/[%d]/remoteItem" : "/json/value/[%d]",
                        index);
                await UpdateResourceAsync(paths.AsString(), item);
                AddResource(item);
                FireResourceList(item.GetCreatedDate(), item.GetLanguage(), item.GetEmail(), item.GetSubject(), item.GetCount(), item.GetKeywords(), item.GetPublisher(),
                        item.GetLength(), item.GetProducer(), item.IsEnabled());
            }
        }

        /// <summary>
        /// The driveItemId argument is a path prefix, not an item id. Every setter guarded by
        /// ExistsPathAsync runs only when that sub-path exists, so absent fields keep the
        /// HashState's prior values.
        /// </summary>
        async System.Threading.Tasks.Task UpdateResourceAsync(string driveItemId, HashState item) {
            TextBuilder3 paths = new TextBuilder3();

            // folder:
            if (await ExistsPathAsync(driveItemId, "/folder/childCount"))
                item.SetWidth(GetProgressStep());

            // file:
            if (await ExistsPathAsync(driveItemId, "/fileSystemInfo/createdDateTime"))
                item.SetTitle(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/fileSystemInfo/lastModifiedDateTime"))
                item.SetAuthor(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/file/hashes/crc32Hash"))
                item.SetDescription(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/createdDateTime"))
                item.SetKeywords(GetEncryptionKey());
            // SetEnabled gets true when a "/deleted" entry is present, whatever its value.
            item.SetEnabled(await ExistsPathAsync(driveItemId, "/deleted"));

            if (await ExistsPathAsync(driveItemId, "/description"))
                item.SetSubject(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/parentReference/driveId"))
                item.SetCreator(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/eTag"))
                item.SetProducer(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/id"))
                item.SetCreatedDate(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/file/mimeType"))
                item.SetModifiedDate(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/lastModifiedDateTime"))
                item.SetPublisher(GetEncryptionKey());
            // The name is stored in Language here and must be read before the parentReference
            // block, which joins it onto the folder path.
            if (await ExistsPathAsync(driveItemId, "/name"))
                item.SetLanguage(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/parentReference/id"))
                item.SetCopyright(GetEncryptionKey());
            // Email is cleared first so an item without a parent path never keeps an older value.
            item.SetEmail("");
            if (await ExistsPathAsync(driveItemId, "/parentReference/path")) {
                paths.SetTo(GetEncryptionKey());
                // Website keeps the text after the first ':'; for example "/drive/root:/Docs"
                // gives "/Docs".
                item.SetWebsite(paths.TextFrom(paths.IndexOfChar(':') + 1));
                // The length check is made on the full parent path text held in paths. With
                // Website "/Docs" and Language "a.txt", Email becomes "/Docs/a.txt".
                if (paths.CharCount() > 0) {
                    paths.SetFormatted("%s/%s", item.GetWebsite(), item.GetLanguage());
                    item.SetEmail(paths.AsString());
                }
            }
            if (await ExistsPathAsync(driveItemId, "/file/hashes/quickXorHash"))
                item.SetPassword(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/file/hashes/sha1Hash"))
                item.SetTag(GetEncryptionKey());
            if (await ExistsPathAsync(driveItemId, "/size"))
                item.SetLength(GetEncryptionIV());
            // Count is 0 when a "/file" entry exists and 1 otherwise, such as for a folder.
            item.SetCount(await ExistsPathAsync(driveItemId, "/file") ? 0 : 1);
            if (await ExistsPathAsync(driveItemId, "/webUrl"))
                item.SetNotes(GetEncryptionKey());
            // Tries indexes 2, 1 and 0 and keeps the first whose selected text is non-empty. If
            // index 2 is empty and index 1 is not, it stays at 1; if all are empty, it ends at 0.
            for (int depth = 2; depth >= 0; --depth) {
                item.SetAlgorithmIndex(depth);
                if (GetCharCount(item.GetSelectedText()) > 0)
                    break;
            }
        }
        /// <summary>
        /// The itemId argument is an element path prefix, and each field is set only when its
        /// sub-path exists.
        /// </summary>
        async System.Threading.Tasks.Task AddItemAsync(string itemId, RecordState2 record) {
            if (await ExistsPathAsync(itemId, "/quota/deleted"))
                record.SetTicks(GetEncryptionIV());
            if (await ExistsPathAsync(itemId, "/description"))
                record.SetTitle(GetEncryptionKey());
            if (await ExistsPathAsync(itemId, "/id"))
                record.SetAuthor(GetEncryptionKey());
            if (await ExistsPathAsync(itemId, "/name"))
                record.SetSource(GetEncryptionKey());
            if (await ExistsPathAsync(itemId, "/owner/user/id"))
                record.SetComment(GetEncryptionKey());
            if (await ExistsPathAsync(itemId, "/owner/user/displayName"))
                record.SetTag(GetEncryptionKey());
            // The group checks come after the user checks, so when both owners are present the
            // group id and displayName overwrite Comment and Tag.
            if (await ExistsPathAsync(itemId, "/owner/group/id"))
                record.SetComment(GetEncryptionKey());
            if (await ExistsPathAsync(itemId, "/owner/group/displayName"))
                record.SetTag(GetEncryptionKey());
            if (await ExistsPathAsync(itemId, "/quota/remaining"))
                record.SetCheckpoint(GetEncryptionIV());
            // The quota state text is mapped through ParseQuotaState before it is stored as
            // Revision.
            if (await ExistsPathAsync(itemId, "/quota/state"))
                record.SetRevision(ParseQuotaState(GetEncryptionKey()));
            if (await ExistsPathAsync(itemId, "/quota/total"))
                record.SetLength(GetEncryptionIV());
            // The driveType text is mapped through ParseSharingType and stored as Flags.
            if (await ExistsPathAsync(itemId, "/driveType"))
                record.SetFlags(ParseSharingType(GetEncryptionKey()));
            if (await ExistsPathAsync(itemId, "/quota/used"))
                record.SetOffset(GetEncryptionIV());
        }
        #endregion
    }
}
#pragma warning restore 1591
