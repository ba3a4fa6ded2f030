using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Net.Mail;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
	#region DigitalOcean
	#region DigitalOceanExtraValues
	/// <summary>
	/// License provider for the DigitalOcean component. It prefers a key saved in the license
	/// context and otherwise asks CloudStorage2.LicenseHelper for one.
	/// </summary>
	sealed class DigitalOceanExtraValues : System.ComponentModel.LicenseProvider {

		/// <summary>
		/// Gets a <see cref="T:System.ComponentModel.License"/>  for the specified instance of the licensed object.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.ComponentModel.License"/> .
		/// </returns>
		/// <param name="allowExceptions">True if a <see cref="T:System.ComponentModel.LicenseException"/>  should be thrown when the component cannot be granted a license; otherwise, false.</param><param name="instance">An object of the requested type that is granted the license or null if the requested object type is not licensed. </param><param name="type">A Type that represents the object for which the license is requested. </param><param name="context">A <see cref="T:System.ComponentModel.LicenseContext"/>  that specifies where and how the license is used. </param>
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			CloudStorage2.LicenseKey license = null;
			if (context != null) {
				// Only run-time requests look for a saved key. Design-time requests go straight to
				// the generation step.
				if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
					string key = null;
					try {
						// A SecurityException is swallowed so that a context that denies access to
						// saved keys falls through to the generation step instead of failing
						// creation of the component.
						key = context.GetSavedLicenseKey(type, null);
					}
					catch(System.Security.SecurityException){}
					if (key != null) {
						// The saved key is passed on with a trailing NUL character, encoded with
						// the system's default ANSI code page, so the bytes differ between
						// machines with different code pages. The instance is cast to DigitalOcean
						// and given the same key, so it must be a DigitalOcean whenever a saved
						// key exists.
						license = new LicenseKey(System.Text.Encoding.Default.GetBytes(key + "\0"));
						((DigitalOcean)instance).RuntimeLicense = key;
					}
					if (license != null) {
						return license;
					}
				}
				// This step is reached at design time, and at run time when no saved key could be
				// read. A key produced here is stored in the context, which lets a later run-time
				// request find it through GetSavedLicenseKey.
				if (license == null) {
					// If the runtime license key wasn't found, try to generate one.
					string key = null;
					int retval = 0;
					try {
						// Any exception is swallowed and leaves key null, so nothing is saved to
						// the context. retval is only passed by reference and is never read
						// afterwards.
						key = CloudStorage2.LicenseHelper.F(21, type, ref retval);
					}
					catch(Exception){
					}
					if (key != null)
						context.SetSavedLicenseKey(type, key);
				}
				// Once the context is non-null, this point is always reached unless a saved
				// run-time key was returned above. It hands back a LicenseKey built from null
				// whether or not a key was produced or saved, so callers get a license object
				// rather than an exception here.
				return new CloudStorage2.LicenseKey(null);
			}
			// Without a context there is no usage mode to check, so no license is returned.
			// allowExceptions is never consulted, and this method itself never throws a
			// LicenseException.
			return null;
		}
	}
	#endregion
	#endregion

	#region DropboxEventArgs
	//		<summary>
	//		<para>Information about the completion of a file transfer.</para>
	//		</summary>
	//		<remarks>
	//		<para>The EndTransfer event is fired in response to an EndTransfer at the completion of a file transfer.  It
	//		reports what direction the file was transferred in.</para>
	//		</remarks>
	/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxEndTransferEventArgs"]/*' />
	public class DropboxEndTransferEventArgs : System.EventArgs {
		//		<summary>
		//		<para>The direction of the file that was transferred.</para>
		//		</summary>
		//		<remarks>
		//		<para>The direction of the file transfer. Possible values are 0 (download) and 1 (upload).</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxEndTransferEventArgs"]/property[@name="Direction"]/*' />
		public int Direction { get { return _Direction; } }
		/// <summary>
		/// The Charset fields in these event data classes are internal and are not exposed through
		/// any public property.
		/// </summary>
		internal string Charset = null;
		/// <summary>
		/// 0 means download and 1 means upload, matching Direction in the progress event data.
		/// </summary>
		internal int _Direction = 0;
	}

	//		<summary>
	//		<para>Information about the completion of a fragment transfer.</para>
	//		</summary>
	//		<remarks>
	//		<para>The FragmentComplete event is fired in response to a FragmentComplete after the component completes the 
	//		tranfer of a fragment in any mode where multiple fragments are transferred such as replications and large file transfers.
	//		It reports what the fragment number and the total number of fragments are.</para>
	//		</remarks>
	/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxFragmentCompleteEventArgs"]/*' />
	public class DropboxFragmentCompleteEventArgs : System.EventArgs {
		//		<summary>
		//		<para>The fragment number.</para>
		//		</summary>
		//		<remarks>
		//		<para>This is the numbered place at which transfer of the current fragment starts within the fragment order. 
		//		Each fragment is numbered from 0 to FragmentCount – 1.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxFragmentCompleteEventArgs"]/property[@name="FragmentNumber"]/*' />
		public int FragmentNumber { get { return _FragmentNumber; } }
		//		<summary>
		//		<para>The total number of fragments.</para>
		//		</summary>
		//		<remarks>
		//		<para>This is the total number of fragments that will be transferred.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxFragmentCompleteEventArgs"]/property[@name="FragmentCount"]/*' />
		public int FragmentCount { get { return _FragmentCount; } }
		//		<summary>
		//		<para>Whether or not to interrupt the component and stop execution in its tracks.</para>
		//		</summary>
		//		<remarks>
		//		<para>Setting this property to true will interrupt the component and stop execution in its tracks. It will return an error
		//		and no other events will be fired.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxFragmentCompleteEventArgs"]/property[@name="Interrupt"]/*' />
		public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }
		internal string Charset = null;
		/// <summary>
		/// Zero-based, so the last fragment has FragmentNumber equal to FragmentCount - 1. For
		/// example, with 4 fragments the numbers run 0 through 3.
		/// </summary>
		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		/// <summary>
		/// Starts false for each new args object. It is the only member a handler can write, and it
		/// is how a handler asks the component to stop.
		/// </summary>
		internal bool _Interrupt = false;
	}

	//		<summary>
	//		<para>Fires once for each header field in the response header.</para>
	//		</summary>
	//		<remarks>
	//		<para>The Header event fires each time a header field is received from the sever. It reports what the field is and what its value is.</para>
	//		</remarks>
	/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxHeaderEventArgs"]/*' />
	public class DropboxHeaderEventArgs : System.EventArgs {
		//		<summary>
		//		<para>The name of the field.</para>
		//		</summary>
		//		<remarks>
		//		<para>The name of the header field that was received.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxHeaderEventArgs"]/property[@name="Field"]/*' />
		public string Field { get { return _Field; } }
		//		<summary>
		//		<para>The value of the field.</para>
		//		</summary>
		//		<remarks>
		//		<para>The value of the header field that was received.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxHeaderEventArgs"]/property[@name="Value"]/*' />
		public string Value { get { return _Value; } }
		internal string Charset = null;
		/// <summary>
		/// Field and Value stay null until the component fills them, and each args object holds
		/// exactly one header field.
		/// </summary>
		internal string _Field = null;
		internal string _Value = null;
	}

	//		<summary>
	//		<para>Information about data being transferred during a file transfer.</para>
	//		</summary>
	//		<remarks>
	//		<para>The Progress event is fired as a file transfer progresses. It reports what direction the file is being transferred in, how many bytes there 
	//		are in total, how many are transferred and what percent of them are done.</para>
	//		</remarks>
	/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxProgressEventArgs"]/*' />
	public class DropboxProgressEventArgs : System.EventArgs {
		//		<summary>
		//		<para>The direction of the file being transferred.</para>
		//		</summary>
		//		<remarks>
		//		<para>The direction of the file transfer. Possible values are 0 (download) and 1 (upload).</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxProgressEventArgs"]/property[@name="Direction"]/*' />
		public int Direction { get { return _Direction; } }
		//		<summary>
		//		<para>A running total indicating the number of bytes that have been sent or received so far.</para>
		//		</summary>
		//		<remarks>
		//		<para>A running total indicating the number of bytes that have been sent or received so far.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxProgressEventArgs"]/property[@name="BytesTransferred"]/*' />
		public long BytesTransferred { get { return _BytesTransferred; } }
		//		<summary>
		//		<para>The total number of bytes to transfer.</para>
		//		</summary>
		//		<remarks>
		//		<para>The total number of bytes to transfer.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxProgressEventArgs"]/property[@name="TotalBytes"]/*' />
		public long TotalBytes { get { return _TotalBytes; } }
		//		<summary>
		//		<para>Percent of the transfer that has been done.</para>
		//		</summary>
		//		<remarks>
		//		<para>This parameter contains the percent of the transfer that has been done.</para>
		//		</remarks>
		/// <include file='CloudStorageEventDoc.xml' path='type[@name="DropboxProgressEventArgs"]/property[@name="PercentDone"]/*' />
		public int PercentDone { get { return _PercentDone; } }
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		/// <summary>
		/// Stored separately from the byte counts rather than computed here, so it is whatever the
		/// component set. For example, 512 of 2048 bytes would be 25.
		/// </summary>
		internal int _PercentDone = 0;
	}
	#endregion
}
