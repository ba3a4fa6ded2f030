/*
 * Copies values from a parsed JSON response into account and file-entry objects by querying one
 * JSON path at a time. Each PatchAsync call selects a path and reports whether it was found, and
 * the getter that follows (GetEncryptionKey for text, GetEncryptionIV for numbers) reads that
 * selected value, so the two calls must stay paired and in order. Account details and space usage
 * fill a Profile2. Listed resources become Track objects, which are added to fileEntries and
 * announced through FireResourceList.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// Each field is independent: if a path is absent, its setter is skipped and the account
        /// keeps whatever value it already had. Only the account-type tag is converted, through
        /// ParseAccessLevel, before it is stored.
        /// </summary>
        private async Task LoadAccountInfoAsync(Profile2 account)
        {
            if (await PatchAsync("/json/country"))
            {
                account.Title(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/name/display_name"))
            {
                account.Artist(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/email"))
            {
                account.Album(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/name/given_name"))
            {
                account.Genre(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/root_info/home_path"))
            {
                account.Path(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/root_info/home_namespace_id"))
            {
                account.Comment(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/account_id"))
            {
                account.Url(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/name/surname"))
            {
                account.Label(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/root_info/root_namespace_id"))
            {
                account.Code(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/team/id"))
            {
                account.Tag(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/team_member_id"))
            {
                account.Owner(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/team/name"))
            {
                account.Note(((XmlQueryRunner)this).GetEncryptionKey());
            }

            if (await PatchAsync("/json/account_type/.tag"))
            {
                account.RetryCount(ParseAccessLevel(((XmlQueryRunner)this).GetEncryptionKey()));
            }
        }

        private async Task LoadSpaceUsageAsync(Profile2 account)
        {
            if (await PatchAsync("/json/used"))
            {
                account.LastModified(((XmlQueryRunner)this).GetEncryptionIV());
            }

            // Selects the allocation tag so that the following GetEncryptionKey call compares its
            // text with "individual".
            ReadTextAsync("/json/allocation/.tag");

            // An individual allocation has only an allocated size, which becomes TotalSize before
            // an early return. Every other tag takes the team branch below.
            if (((CryptoProviderBase)this).CompareOrdinal("individual", ((XmlQueryRunner)this).GetEncryptionKey()) == 0)
            {
                if (await PatchAsync("/json/allocation/allocated"))
                {
                    account.TotalSize(((XmlQueryRunner)this).GetEncryptionIV());
                }

                return;
            }

            if (await PatchAsync("/json/allocation/allocated"))
            {
                account.StartOffset(((XmlQueryRunner)this).GetEncryptionIV());
            }

            if (await PatchAsync("/json/allocation/used"))
            {
                account.EndOffset(((XmlQueryRunner)this).GetEncryptionIV());
            }

            if (await PatchAsync("/json/allocation/user_within_team_space_allocated"))
            {
                account.TotalSize(((XmlQueryRunner)this).GetEncryptionIV());
            }

            // Falls back to the team's allocated size when no per-user figure was stored; for
            // example, allocated 1000 with no user_within_team_space_allocated value leaves
            // TotalSize at 0, so it becomes 1000.
            if (account.TotalSize() == 0L)
            {
                account.TotalSize(account.StartOffset());
            }
        }

        /// <summary>
        /// Reads entries from a "matches" array when one is present, and from "entries" otherwise.
        /// </summary>
        private async Task ListResourcesAsync()
        {
            TextBuilder3 pathBuilder = new TextBuilder3();

            // The && short-circuits, so IsTrue is read only when is_deleted exists; the resulting
            // flag is applied to every entry in the loop.
            bool isDeleted = await PatchAsync("/json/is_deleted") && ((XmlQueryRunner)this).IsTrue();

            bool matches = await PatchAsync("/json/matches");

            if (!matches)
            {
                ReadTextAsync("/json/entries");
            }

            // The loop bound is read straight after the chosen array path is selected.
            int count = GetLocalPath();

            // Array indices in these paths are 1-based, so a count of 3 visits [1], [2] and [3].
            for (int index = 1; index <= count; index++)
            {
                Track entry = new Track();

                // For index 2 without matches, this builds "/json/entries/[2]".
                pathBuilder.SetFormatted(matches ? "/json/matches/[%d]/metadata/metadata" : "/json/entries/[%d]", new object[]
                { index });

                await FindOrFetchEntryAsync(pathBuilder.AsString(), entry);

                if (isDeleted)
                {
                    entry.Flagged(true);
                }

                // Each entry is stored before the event fires, so handlers already find it in
                // fileEntries.
                fileEntries.Add(entry);

                FireResourceList(entry.Genre(), entry.Composer(), entry.Lyrics(), entry.SampleRate(), entry.Comment(),
                  entry.DurationTicks(), entry.Number(), entry.Credits(), entry.Album(), entry.Flagged());
            }
        }
    }
}
