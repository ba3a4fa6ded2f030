/*
 * Builds an observable collection of folder items rooted at c:\windows, then sets which entries a
 * shell combo box shows.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Cysaren.Shell.WPF.Controls
{
    internal class FolderBrowser
    {
        private ObservableCollection<ICysarenItemIdList> shellItems;

        ShellComboBox cb = new ShellComboBox();

        internal void LoadFolders()
        {
            ItemIdList pidl = new ItemIdList(@"c:\windows");

            // The predicate keeps only items whose IsFolder is true, so files are left out of the
            // collection.
            shellItems = new ObservableCollection<ICysarenItemIdList>(new CysarenItemIdListCollection(pidl, null, false,
                delegate(ShellBrowserBase item) { return item.IsFolder; }));

            cb.ShowOptions ^= ShellComboBox.ShowOption.RecycleBin;
            cb.ShowOptions = ShellComboBox.ShowOption.Drives | ShellComboBox.ShowOption.Documents;
        }
    }
}
