/*
 * Builds and sends the item, listing, search and version requests, then copies fields from the
 * response into item records and user profiles. ListAsync keeps its paging state between calls in
 * currentPageIndex, folderId, continuationToken and scope, and a later call continues a page only
 * when it uses the same mode as the call before. Parsed listing entries go into the shared
 * collaborations list. LoadUserInfoAsync reads the profile fields one path at a time.
 */
using System;
using System.Threading.Tasks;
namespace CloudStorage2
{
    internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents
    {
        private async Task GetItemInfoAsync(string itemId, ItemRecord item)
        {
            TextBuilder3 url = new TextBuilder3();
            this.BuildResourceUrl("", itemId, url);
            // Only adds the fields header when the caller has not already set one, so a field list
            // the caller supplies is kept.
            if (!this.ContainsHeader(this.CustomHeaders, "fields"))
            {
                base.AddCustomHeader("fields", this.itemFieldList.AsString());
            }
            try
            {
                // The flag stays true only while the sends run. The finally block clears it again,
                // even when the retry throws.
                this.disposed = true;
                await this.SendFileAsync(url.AsString(), 1, "");
            }
            catch (CodecException ex)
            {
                // Only a CodecException with code 702 leads to a second request, sent to the same
                // URL with /trash added. Any other code is rethrown unchanged.
                if (ex.GetCode() != 702)
                {
                    throw;
                }
                url.Add("/trash");
                await this.SendFileAsync(url.AsString(), 1, "");
            }
            finally
            {
                this.disposed = false;
                base.ResetResponseState();
            }
            // Runs after the response state has been reset, and fills the given record from the
            // /json root.
            await this.UpdateCollaborationAsync("/json", item);
        }
        private async Task ListAsync(int mode, string resourceId)
        {
            TextBuilder3 url = new TextBuilder3();
            bool hasOffset = false;
            switch (mode)
            {
                case 0:
                case 2:
                    this.BuildResourceUrl("/items", resourceId, url);
                    if (this.maxResults > 0)
                    {
                        base.AddCustomIntHeader("limit", this.maxResults);
                    }
                    if (mode == 0)
                    {
                        base.AddCustomHeader("usemarker", "true");
                    }
                    // Continues only when the previous call used the same mode and left a
                    // non-empty folderId. For example, if a mode 0 call stored marker "abc", the
                    // next mode 0 call sends marker=abc, but a mode 2 call starts from the first
                    // page.
                    hasOffset = this.currentPageIndex == mode && this.folderId.CharCount() > 0;
                    if (hasOffset)
                    {
                        base.AddCustomHeader(mode == 0 ? "marker" : "offset", this.folderId.AsString());
                    }
                    break;
                case 1:
                    url.SetTo("https://api.box.com/2.0/search");
                    base.AddCustomHeader("query", resourceId);
                    if (this.maxSearchResults > 0)
                    {
                        base.AddCustomIntHeader("limit", this.maxSearchResults);
                    }
                    hasOffset = this.continuationToken.CharCount() > 0;
                    if (hasOffset)
                    {
                        base.AddCustomHeader("offset", this.continuationToken.AsString());
                    }
                    // Strips every "d:" from an existing ancestor_folder_ids header in place, so
                    // "d:12,d:34" is sent as "12,34".
                    int index = this.IndexOfHeader(this.headerList, "ancestor_folder_ids");
                    if (index > -1)
                    {
                        StringPair2 header = (StringPair2)this.headerList[index];
                        TextBuilder3 value = new TextBuilder3();
                        value.SetTo(header.GetSecond());
                        value.ReplaceAll("d:", "");
                        header.SetSecond(value.AsString());
                    }
                    break;
                case 3:
                    this.BuildResourceUrl("/versions", resourceId, url);
                    if (this.maxResults > 0)
                    {
                        base.AddCustomIntHeader("limit", this.maxResults);
                    }
                    hasOffset = this.scope.CharCount() > 0;
                    if (hasOffset)
                    {
                        base.AddCustomHeader("offset", this.scope.AsString());
                    }
                    break;
            }
            // Version listings (mode 3) are the only requests sent without the item field list.
            if (mode != 3)
            {
                base.AddCustomHeader("fields", this.itemFieldList.AsString());
            }
            this.isLoading = true;
            await this.SendFileAsync(url.AsString(), 1, "");
            // Earlier results are kept only when AccumulatePages is set, the mode matches the
            // previous call and a continuation value was sent. Any other case starts
            // collaborations empty.
            if (!(this.AccumulatePages && this.currentPageIndex == mode) || !hasOffset)
            {
                this.collaborations.Clear();
            }
            await this.DeleteMetadataAsync(mode == 3 ? resourceId : "");
            switch (mode)
            {
                case 0:
                    bool found = await this.PatchAsync("/json/next_marker");
                    // Stores the next marker only when it is present and GetStatusKind is false.
                    // Otherwise folderId is emptied, so the next call for mode 0 cannot continue.
                    this.SetFolderId(found && !base.GetStatusKind() ? base.GetEncryptionKey() : "");
                    break;
                case 1:
                    await this.SendRequestAsync(this.continuationToken);
                    break;
                case 2:
                    await this.SendRequestAsync(this.folderId);
                    break;
                case 3:
                    await this.SendRequestAsync(this.scope);
                    break;
            }
            // Recorded last, so the next call can tell whether it continues this same listing.
            this.currentPageIndex = mode;
        }
        public async Task LoadUserInfoAsync(DocumentProfile info)
        {
            // Each profile field is set only when its path is found, so a missing path leaves the
            // profile's earlier value as it was.
            if (await this.PatchAsync("/json/address"))
            {
                info.SetTitle(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/created_at"))
            {
                info.SetAuthor(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/login"))
            {
                info.SetSource(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/enterprise/id"))
            {
                info.SetTarget(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/id"))
            {
                info.SetOwner(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/max_upload_size"))
            {
                // The size values max_upload_size, space_amount and space_used are read through
                // GetEncryptionIV rather than GetEncryptionKey.
                info.SetStartTicks(base.GetEncryptionIV());
            }
            if (await this.PatchAsync("/json/modified_at"))
            {
                info.SetVersion(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/name"))
            {
                info.SetCategory(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/phone"))
            {
                info.SetTag(base.GetEncryptionKey());
            }
            if (await this.PatchAsync("/json/role"))
            {
                info.SetRetryCount(this.GetUserRole(base.GetEncryptionKey()));
            }
            if (await this.PatchAsync("/json/status"))
            {
                info.SetFlags(this.GetItemRestriction(base.GetEncryptionKey()));
            }
            if (await this.PatchAsync("/json/my_tags"))
            {
                // Joins the tag values with commas, so tags "a" and "b" become the note "a,b". The
                // shared ContentBuffer is overwritten to do this.
                StringList tags = new StringList();
                base.FillList(tags);
                this.JoinValues(tags, ",", this.ContentBuffer);
                info.SetNote(this.ContentBuffer.AsString());
            }
            if (await this.PatchAsync("/json/space_amount"))
            {
                info.SetOffsetTicks(base.GetEncryptionIV());
            }
            if (await this.PatchAsync("/json/space_used"))
            {
                info.SetLastTicks(base.GetEncryptionIV());
            }
        }
        private async Task LoadEntriesAsync(string itemName)
        {
            TextBuilder3 path = new TextBuilder3();
            base.ReadTextAsync("/json/entries");
            // The entry paths are indexed from 1, so the loop runs from 1 to count inclusive. A
            // count of zero adds nothing.
            int count = base.GetLocalPath();
            for (int i = 1; i <= count; i++)
            {
                path.SetFormatted("/json/entries/[%d]", new object[]
                {
                    i
                });
                base.AppendPath(path.AsString(), "/type");
                // Entries whose type is web_link are skipped. Every other entry becomes a record.
                if (base.CompareOrdinal("web_link", base.GetEncryptionKey()) != 0)
                {
                    ItemRecord item = new ItemRecord();
                    // Each record starts with the caller's itemName as its keyword, before it is
                    // filled from the entry at this path.
                    item.SetKeyword(itemName);
                    await this.UpdateCollaborationAsync(path.AsString(), item);
                    // Each record is added to collaborations before the event fires, so the list
                    // already holds the reported item.
                    this.collaborations.Add(item);
                    this.FireResourceList(item.GetKeyword(), item.GetLanguage(), item.GetOrigin(), item.GetRevision(), item.GetAuthor(), item.GetRegion(), item.GetTimestamp(), item.GetUrl(), item.GetChannel(), item.GetLabel(), item.IsLocked(), item.GetCaption());
                }
            }
        }
    }
}
