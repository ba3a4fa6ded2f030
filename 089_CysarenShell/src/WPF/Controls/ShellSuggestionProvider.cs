using System;
using System.Collections;
using Cysaren.Shell;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Supplies shell items for the suggestion list. Text without a backslash lists top-level
    /// items, and text with one lists the contents of the folder it names.
    /// </summary>
    internal class ShellSuggestionProvider : ISuggestionProvider
    {
        private ShellAutoCompleteOptions options;

        /// <summary>
        /// Leaves options at zero, so no flags apply: non-file-system items are allowed and nothing
        /// is filtered out.
        /// </summary>
        public ShellSuggestionProvider()
        {
        }

        public ShellSuggestionProvider(ShellAutoCompleteOptions pOptions)
        {
            options = pOptions;
        }

        /// <summary>
        /// Desktop items come first, then Drives items. Both are matched by prefix, so "Do" becomes
        /// the filter "Do*".
        /// </summary>
        private IEnumerable ListTopLevelItems(String filter)
        {
            // return topmost items (Desktop content and CSIDL_DRIVES) as suggestion
            CysarenItemIdListCollection coll = new CysarenItemIdListCollection(false);
            using (ShellBrowserBase br = new ShellBrowserBase())
            {
                br.SpecialFolder = ShellFolder.DesktopFolder;
                br.Filter = filter + "*";
                while (br.Next()) coll.Add(br.AbsoluteItemIdList);
            }
            using (ShellBrowserBase br = new ShellBrowserBase())
            {
                br.SpecialFolder = ShellFolder.DrivesFolder;
                br.Filter = filter + "*";
                while (br.Next()) coll.Add(br.AbsoluteItemIdList);
            }
            return coll;
        }

        public IEnumerable GetSuggestions(String pTypedText)
        {
            // Empty input returns null rather than an empty collection, so callers must handle
            // null.
            if (String.IsNullOrEmpty(pTypedText)) return null;

            bool fsOnly = (options & ShellAutoCompleteOptions.FileSystemOnly) == ShellAutoCompleteOptions.FileSystemOnly;

            if (fsOnly)
            {
                // file system mode requires a drive-qualified path
                if (pTypedText.Length < 3 || pTypedText[1] != ':') return null;
            }

            // A typed name without any backslash is matched only against the top-level items.
            if (pTypedText.IndexOf("\\") == -1)
            {
                // no path in text, so use parse name only
                return ListTopLevelItems(pTypedText);
            }


            // if string ends with a "\"" monitor all existing items at this path (also incl. Shell namespace content)
            String path = pTypedText;
            String filter = null;
            if (!pTypedText.EndsWith("\\"))
            {
                // otherwise only return items that match given filter
                int pos = pTypedText.LastIndexOf("\\");
                // Splits at the last backslash. "C:\Win" gives the path "C:\" and the filter
                // "Win*". Text ending in a backslash keeps filter null, which lists every item in
                // the folder.
                path = pTypedText.Substring(0, pos + 1);
                filter = pTypedText.Substring(pos + 1) + "*";
            }

            ItemIdList folder = ItemIdList.Parse(path);
            if (folder == null || folder.IsInvalid)
            {
                // path could not be resolved, invalid ItemIdList for some reason
                return null;
            }

            try
            {
                // Each item is passed through filterShellItems, so the options flags apply here
                // and not to the top-level listing.
                return new CysarenItemIdListCollection(folder, filter, fsOnly, (br) => filterShellItems(br));
            }
            catch (UnauthorizedAccessException)
            {
                // An access-denied folder yields an empty collection instead of failing.
                return new CysarenItemIdListCollection(true);
            }
        }

        private bool filterShellItems(ShellBrowserBase br)
        {
            if (((int)options & 2) == 2 && !br.IsFolder)
                return false;

            // With NoFolders set, only non-folders pass.
            if ((options & ShellAutoCompleteOptions.NoFolders) == ShellAutoCompleteOptions.NoFolders)
                return !br.IsFolder;

            return true;
        }
    }

}
