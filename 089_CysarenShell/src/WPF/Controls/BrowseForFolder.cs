/*
 * Shows a shell folder-picker dialog through the IFolderDialog COM interface and exposes the
 * chosen folder both as an ItemIdList and as a path string. CommonDialog.ShowDialog calls
 * RunDialog, which runs the demo license check and then showDialog. showDialog seeds the dialog
 * from selectedFolderIdList and Title, and on success overwrites selectedFolderIdList with the
 * picked item. SelectedPath and SelectedFolderIdList share that one field, so setting either
 * before showing the dialog picks its starting folder.
 */
using System;
using System.IO;
using System.ComponentModel;
using Cysaren.Shell;
using Microsoft.Win32;
using System.Windows;

namespace Cysaren.Shell.WPF.Controls
{	
	[ToolboxItem(false)]	
	[Description("A dialog that can be used to select a folder.")]
    public class BrowseForFolder : CommonDialog 
	{
        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

		/// <summary>
		/// Reads through SelectedFolderIdList and gives an empty string when nothing is selected;
		/// setting it builds a new ItemIdList from the path, which replaces the start folder.
		/// </summary>
		public string SelectedPath 
        { 
            get
            {
                if (SelectedFolderIdList != null)
                    return SelectedFolderIdList.Path;
                else
                    return string.Empty;
            }
            set
            {
                this.SelectedFolderIdList = new ItemIdList(value);
            }
        }
        private ItemIdList selectedFolderIdList = null;
        /// <summary>
        /// Get or set the selected folder as an <see cref="ItemIdList"/>.
        /// </summary>
        public ItemIdList SelectedFolderIdList 
        {
            get { return selectedFolderIdList; }
            set { selectedFolderIdList = value; }
        }

        bool fileSystemOnly = false;
        public bool FileSystemOnly
        {
            get { return fileSystemOnly;  }
            set { fileSystemOnly = value; }
        }

        private bool? showDialog(IntPtr pOwner)
        {
            IFolderDialog dialog = (IFolderDialog)new FolderDialog();
            uint options;
            // The current options are read and ORed into, so flags the dialog already has stay
            // set.
            dialog.GetOptions(out options);
            // pick folders, no validation, no test file creation, don't add to recent items
            options |= 0x02010120u;
            // force file system
            if (fileSystemOnly) options |= 0x40u;
            dialog.SetOptions(options);

            // An invalid id list is skipped, so the dialog opens at its own default location.
            if (selectedFolderIdList != null && !selectedFolderIdList.IsInvalid)
            {
                dialog.SetFolder(selectedFolderIdList.PidlReference);
            }
            if (Title != null)
            {
                dialog.SetTitle(Title);
            }
            // A cancelled or failed Show returns false before the field is touched, so the
            // previous selection is kept.
            if (!Interop2.Succeeded(dialog.Show(pOwner))) return false;

            IShellItem dialogResult;
            if (!Interop2.Succeeded(dialog.GetResult(out dialogResult))) return false;

            // The previous selection is replaced even when the new id list is invalid; in that
            // case false is returned.
            selectedFolderIdList = new ItemIdList(dialogResult);


            // Status.
            return selectedFolderIdList.IsInvalid ? false : true;
        }

        /// <summary>
        /// Returns true only when showDialog returned true; the license check runs before any
        /// dialog is created.
        /// </summary>
        protected override bool RunDialog(IntPtr pOwner)
        {
            LicenseGuard<ShellLicenseChecker>.GetInstance().CheckDemoLicense();
            return showDialog(pOwner) == true;
        }
		
		public override void Reset() 
        {
		}
		
    }
    
}
