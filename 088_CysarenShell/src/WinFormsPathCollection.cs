namespace Cysaren.Shell
{
	using Cysaren.Shell;

	using System;

	#region WinForms Extensions

	/// <summary>
	/// Path Collection class (.NET WinForms version).
	/// </summary>
	public class WinFormsPathCollection
		: PathCollection
	{

		#region Constructors

		/// <summary>
		/// Default class constructor.
		/// </summary>
		public WinFormsPathCollection()
			: base()
		{
		}

		/// <summary>
		/// Creates a collection holding the paths contained in a data object.
		/// </summary>
		public WinFormsPathCollection(System.Windows.Forms.IDataObject p_dataObject)
			: base()
		{
			// Modify AllowDuplicates?
			AllowDuplicates = true;
			// Access data object?
			string[] filesAndFoldersCombined = p_dataObject.GetData(System.Windows.Forms.DataFormats.FileDrop) as string[];
			// Explorer-style drops carry the FileDrop format; other sources are read through the
			// Unicode file-name list first, then the ANSI one.
			if(filesAndFoldersCombined == null)
			{
				filesAndFoldersCombined = ShellDragHelper.GetFileNamesUnicode(p_dataObject);
				if(filesAndFoldersCombined == null)
					filesAndFoldersCombined = ShellDragHelper.GetFileNames(p_dataObject);
			} // End of if
			// Copy paths into collection?
			if(filesAndFoldersCombined != null) Add(filesAndFoldersCombined);
		} // End of WinFormsPathCollection class constructor

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Runs on a pool thread, so the callback is invoked on that thread, not the UI thread.
		/// </summary>
		private static void GetFolderSizeCallback(Object state)
		{
			WinFormsPathCollection.FolderSizeRequest loState = (WinFormsPathCollection.FolderSizeRequest) state;
			int liFiles;
			int liFolders;
			long llSize = GetFolderSize(loState.Path, out liFiles, out liFolders);
			loState.Callback(loState.Path, llSize, liFiles, liFolders, loState.State);
		}

		/// <summary>
		/// Recursively get a folder's size (bytes) and file/subfolder count on the thread pool.
		/// </summary>
		/// <param name="p_Path">The folder's path.</param>
		/// <param name="p_Callback">A callback to be invoked when the computation has completed.</param>
		/// <param name="p_State">A user state object to pass though to the callback.</param>
		public static void GetFolderSize(
			string p_Path,
			WinFormsPathCollection.GetFolderSizeCallbackDelegate p_Callback,
			Object p_State)
		{
			// Queues with handle 0.
			GetFolderSize(p_Path, p_Callback, p_State, 0);
		}

		/// <summary>
		/// Recursively get a folder's size (bytes) and file/subfolder count on the thread pool.
		/// </summary>
		/// <param name="p_Path">The folder's path.</param>
		/// <param name="p_Callback">A callback to be invoked when the computation has completed.</param>
		/// <param name="p_State">A user state object to pass though to the callback.</param>
		/// <param name="handle">Identifier for the work-item.</param>
		public static void GetFolderSize(
			string p_Path,
			WinFormsPathCollection.GetFolderSizeCallbackDelegate p_Callback,
			Object p_State, int handle)
		{
			// The request object carries path, callback and user state to the pool thread
			// together.
			WorkerThreadPool.Instance.QueueUserWorkItem(GetFolderSizeCallback,
				new WinFormsPathCollection.FolderSizeRequest(p_Path, p_Callback, p_State),
				handle);
		}

		#endregion

		#region Private Helper Class

		/// <summary>
		/// Holds one queued folder-size request until the pool thread runs it.
		/// </summary>
		private class FolderSizeRequest
		{
			private string mPath;
			private WinFormsPathCollection.GetFolderSizeCallbackDelegate mCallback;
			private Object mState;

			public FolderSizeRequest(string path,
				WinFormsPathCollection.GetFolderSizeCallbackDelegate poGetFolderSizeCallback,
				Object state)
			{
				this.mPath = path;
				this.mCallback = poGetFolderSizeCallback;
				this.mState = state;
			}

			public string Path
			{
				get
				{
					return mPath;
				}
				set
				{
					mPath = value;
				}
			}

			public WinFormsPathCollection.GetFolderSizeCallbackDelegate Callback
			{
				get
				{
					return mCallback;
				}
				set
				{
					mCallback = value;
				}
			}

			public Object State
			{
				get
				{
					return mState;
				}
				set
				{
					mState = value;
				}
			}
		}

		#endregion

		#region Public Delegates

		/// <summary>
		/// A callback method for the GetFolderSize method.
		/// </summary>
		public delegate void GetFolderSizeCallbackDelegate(
			string path,
			Int64 size,
			int files,
			int folders,
			Object state);

		#endregion
	} // End of WinFormsPathCollection class

	#endregion

}
