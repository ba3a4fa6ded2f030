/*
 * Copies share, item-detail and permission fields from query results into state objects. Each
 * method tests relative paths under a base path with ExistsPathAsync. Only where a path exists
 * does it read a value with a getter that takes no arguments and pass it to a setter on the
 * target, so absent fields leave the target unchanged. The checks are awaited one after another,
 * and each read comes straight after its own check. The permission loader also cuts a saved Id
 * string into two parts.
 */
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed partial class ApiClient : XmlQueryRunner, IClientHost, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// Fills sink from fields under shareId. The ShareType and ShareAccessLevel texts are
        /// converted with ParseHttpMethod and ParseAccessLevel before being set. Yes/no fields go
        /// through IsTrue and numeric fields through GetProgressStep.
        /// </summary>
        private async Task LoadShareFieldsAsync(string shareId, ProgressState sink)
        {
            // The getters take no path, so each read relies on the state left by the check just
            // before it; keep each check and its read together.
            if (await this.ExistsPathAsync(shareId, "Id"))
                sink.SetPublisher(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(shareId, "Uri"))
                sink.SetKeywords(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(shareId, "Title"))
                sink.SetSummary(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(shareId, "ShareType"))
                sink.SetWeight(this.ParseHttpMethod(this.GetEncryptionKey()));
            if (await this.ExistsPathAsync(shareId, "ShareAccessLevel"))
                sink.SetCount(this.ParseAccessLevel(this.GetEncryptionKey()));
            if (await this.ExistsPathAsync(shareId, "CreationDate"))
                sink.SetTitle(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(shareId, "ExpirationDate"))
                sink.SetAuthor(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(shareId, "IsViewOnly"))
                sink.SetActive(this.IsTrue());
            if (await this.ExistsPathAsync(shareId, "MaxDownloads"))
                sink.SetIndex(this.GetProgressStep());
            if (await this.ExistsPathAsync(shareId, "Settings/NotifyOnUse"))
                sink.SetPinned(this.IsTrue());
            if (await this.ExistsPathAsync(shareId, "TotalDownloads"))
                sink.SetRank(this.GetProgressStep());
        }

        /// <summary>
        /// Copies item fields found under name into itemInfo, converting odata.type with
        /// ParseItemType and reading FileSizeBytes through GetEncryptionIV.
        /// </summary>
        private async Task FetchDetailsAsync(string name, SessionState itemInfo)
        {
            if (await this.ExistsPathAsync(name, "CreatorFirstName"))
                itemInfo.SetDescription(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "CreatorLastName"))
                itemInfo.SetComment(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "CreationDate"))
                itemInfo.SetFirstName(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "Description"))
                itemInfo.SetLabel(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "ExpirationDate"))
                itemInfo.SetAddress(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "id"))
                itemInfo.SetPhone(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "Name"))
                itemInfo.SetEmail(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "path"))
                itemInfo.SetWebsite(this.GetEncryptionKey());
            if (await this.ExistsPathAsync(name, "odata.type"))
                itemInfo.SetLevel(this.ParseItemType(this.GetEncryptionKey()));
            if (await this.ExistsPathAsync(name, "FileSizeBytes"))
                itemInfo.SetStamp(this.GetEncryptionIV());
            // The parent lookup base is name with "Parent/" appended directly, with no separator
            // inserted, so Parent/Id is checked relative to that text.
            TextBuilder3 fieldSelection = new TextBuilder3();
            fieldSelection.SetTo(name);
            fieldSelection.Add("Parent/");

            if (await this.ExistsPathAsync(fieldSelection.AsString(), "Id"))
                itemInfo.SetNotes(this.GetEncryptionKey());
        }

        /// <summary>
        /// Copies eight yes/no permission fields. It then always reads the Id text, even when none
        /// of those fields exist, and sets sink's title and subtitle from two pieces of it.
        /// </summary>
        private async Task LoadPermissionFlagsAsync(string itemId, OptionsState sink)
        {
            TextBuilder3 idPath = new TextBuilder3();
            TextBuilder3 firstPath = new TextBuilder3();
            TextBuilder3 secondPath = new TextBuilder3();

            if (await this.ExistsPathAsync(itemId, "CanUpload"))
                sink.SetSelected(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "CanDownload"))
                sink.SetVisible(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "CanView"))
                sink.SetEditable(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "CanDelete"))
                sink.SetEnabled(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "CanManagePermissions"))
                sink.SetLocked(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "NotifyOnDownload"))
                sink.SetDeleted(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "NotifyOnUpload"))
                sink.SetPinned(this.IsTrue());
            if (await this.ExistsPathAsync(itemId, "IsOwner"))
                sink.SetArchived(this.IsTrue());

            // SaveTextAsync fills idPath with the Id text; both other builders start as copies of
            // it and are trimmed differently.
            await this.SaveTextAsync(itemId, "Id", idPath);

            firstPath.SetTo(idPath.AsString());
            secondPath.SetTo(idPath.AsString());

            // The subtitle comes from the text between the first '=' and the first ','.
            secondPath.KeepRange(idPath.IndexOfChar('=') + 1, idPath.IndexOfChar(','));
            // The title is whatever follows the last '='; for an Id of "a=1,b=2" the last '=' is
            // at index 5, so six characters are dropped, leaving "2".
            firstPath.DropStart(idPath.LastIndexOfChar('=') + 1);

            sink.SetTitle(firstPath.AsString());
            sink.SetSubtitle(secondPath.AsString());
        }
    }
}
