using System;

namespace nsoftware.async.CloudStorage {
	/// <summary>
	///   The argument passed to the AzureBlob.OnFragmentComplete event.
	/// </summary>
	/// <remarks>
	///   <para>This event is fired after each fragment of a fragmented upload has uploaded successfully. It gives application code an opportunity to save progress on a long-running upload, in case the application should crash or be restarted for other reason.</para>
	/// </remarks>
	public class AzureBlobFragmentCompleteEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnFragmentComplete" />  event, indicates the fragment number that just completed.
		///</summary>
		public int FragmentNumber { get { return _FragmentNumber; } }
		/// <summary>
		/// Only the getter is public, so handlers cannot change the fragment number.
		/// </summary>
		internal int _FragmentNumber = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnFragmentComplete" />  event, indicates the total number of fragments that compose the complete file.
		///</summary>
		public int FragmentCount { get { return _FragmentCount; } }
		/// <summary>
		/// With FragmentNumber this gives the progress. For example, 3 of 10 means seven fragments
		/// remain.
		/// </summary>
		internal int _FragmentCount = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnFragmentComplete" />  event, may be set to true to interrupt the upload.
		///</summary>
		public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }
		/// <summary>
		/// This is the only writable member. A handler sets it to true to stop the upload after
		/// this fragment.
		/// </summary>
		internal bool _Interrupt = false;

		/// <summary>
		/// This is the charset for string conversion. It is internal and set by the component.
		/// </summary>
		internal string Charset = null;
		public AzureBlobFragmentCompleteEventArgs() {; }
	}
}
