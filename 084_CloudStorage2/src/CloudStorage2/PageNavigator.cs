/*
 * PageNavigator points the inherited client at a remote path and then runs one base operation for
 * each public method. Several methods first fill a ProtectionSettings object through FetchItem.
 * ReplaceWith and SetCookie then make that object the only entry of GetResourceItems before
 * downloading or updating.
 */
namespace CloudStorage2
{
    sealed class PageNavigator : OneDriveClient
	{
		CloudTransferClient transferClient;

        public PageNavigator(object owner, object settings, CloudTransferClient client)
               : base(owner, settings) {

            transferClient = client;
        }
		/// <summary>
		/// This hides the base method, so setting the path through this type also calls DeleteItem
		/// straight away.
		/// </summary>
		public new void SetRemotePath(string path)
		{
			base.SetRemotePath(path);
			DeleteItem();
		}

		public void ReplaceWith(string path)
		{
			ProtectionSettings item = new ProtectionSettings();
			FetchItem("", path, "", item);
			// Clearing before adding leaves the fetched item as the list's only entry when
			// DownloadItem runs.
			GetResourceItems().Clear();
			GetResourceItems().Add(item);
			base.SetRemotePath(path);
			DownloadItem();
		}

		public new bool SetPartMarker(string path)
		{
			bool _ret;
			ProtectionSettings item = new ProtectionSettings();
			// Only CryptoException is turned into false; any other exception from FetchItem
			// propagates.
			try
			{
				FetchItem("", path, "", item);
				_ret = true;
			}
			catch (CryptoException)
			{
				_ret = false;
			}

			return _ret;
		}

		public void DrainPending(string path)
		{

			base.SetRemotePath(path);
			// ListChildren runs at least once, then repeats while GetNextPageUrl returns a
			// non-empty string.
			do
			{
				ListChildren();
			} while (GetNextPageUrl().Length > 0);
		}
		public void OpenWithTarget(string path, string folderName)
		{
			base.SetRemotePath(path);
			CreateFolder(folderName);


		}

		public new void SetSslServerCaCerts(string path)
		{
			// This calls this class's SetRemotePath rather than the base one, so it also triggers
			// DeleteItem.
			SetRemotePath(path);
		}
		public void SetCookie(string path, string checksum)
		{
            ProtectionSettings item = new ProtectionSettings();
            FetchItem("", path, "", item);
            item.SetChecksum(checksum);
            GetResourceItems().Clear();
            GetResourceItems().Add(item);
            base.SetRemotePath(path);
            UpdateItem();
		}

		public void OpenWithFlag(string path, string fileName)
		{
			base.SetRemotePath(path);
			SetOverwrite(true);
			CreateFile(fileName);

		}

		public void WriteSplit(string path, string targetPath)
		{
			ProtectionSettings source = new ProtectionSettings();
			ProtectionSettings target = new ProtectionSettings();
			TextBuffer parentPath = new TextBuffer();
			TextBuffer leafName = new TextBuffer();
			IEngineOptions.SplitPathAt(targetPath, parentPath, leafName, true);
			FetchItem("", path, "", source);
			FetchItem("", parentPath.AsString(), "", target);

			base.SetRemotePath(path);

			// The source prefix is set as Head only around the copy, then reset to an empty
			// string.
			Head(source.GetPrefix());
			CopyItem(target.GetPrefix(), leafName.AsString());
			Head("");
		}
    }
}
