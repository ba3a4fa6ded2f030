/*
 * Defines the argument objects that a Google Drive component passes to its event handlers:
 * change-list entries, transfer start, progress and end, fragment completion, headers, permissions
 * and SSL server certificates. Each class exposes read-only public properties backed by internal
 * fields, so only code in the same assembly fills them in before raising the event. The Interrupt
 * and Accept properties also have setters, which let a handler write a value back into the same
 * instance. Each class carries an internal Charset that the byte-array properties use to produce
 * their string counterparts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection.Emit;
using System.Xml.Serialization;
using System.Text;

namespace nsoftware.@async.CloudStorage {
  
using CloudStorage2;


    /// <summary>
    ///   The arguments of the ChangeList event.
    /// </summary>
    public class GoogleDriveChangeListEventArgs : System.EventArgs
    {
		public string ResourceId {
			get { return _ResourceId; }
		}
		public string SharedDriveId {
			get { return _SharedDriveId; }
		}
		public bool Removed {
			get { return _Removed; }
		}
		/// <summary>
		/// The change time is kept as an unparsed string, and it stays null if the raising code
		/// never sets it.
		/// </summary>
		public string Time {
			get { return _Time; }
		}
		public int ChangeType {
			get { return _ChangeType; }
		}
		/// <summary>
		/// Charset is assigned internally, but nothing in this class reads it, because none of its
		/// properties decode bytes.
		/// </summary>
		internal String Charset = null;
		internal string _ResourceId = null;
		internal string _SharedDriveId = null;
		internal bool _Removed = false;
		internal string _Time = null;
		internal int _ChangeType = 0;
	}
    
    /// <summary>
    ///   The arguments of the EndTransfer event.
    /// </summary>
    public class GoogleDriveEndTransferEventArgs : System.EventArgs
    {
		public int Direction {
			get { return _Direction; }
		}
		internal String Charset = null;
		internal int _Direction = 0;
	}
    
    /// <summary>
    ///   The arguments of the FragmentComplete event.
    /// </summary>
    public class GoogleDriveFragmentCompleteEventArgs : System.EventArgs
    {
		public int FragmentNumber {
			get { return _FragmentNumber; }
		}
		public int FragmentCount {
			get { return _FragmentCount; }
		}
		/// <summary>
		/// Interrupt starts as false, and a handler can set it on the instance it receives.
		/// </summary>
		public bool Interrupt {
			get { return _Interrupt; }
			set { _Interrupt = value; }
		}
		internal String Charset = null;
		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		internal bool _Interrupt = false;
	}
    
    /// <summary>
    ///   The arguments of the Header event.
    /// </summary>
    public class GoogleDriveHeaderEventArgs : System.EventArgs
    {
		public string Field {
			get { return _Field; }
		}
		public string Value {
			get { return _Value; }
		}
		internal String Charset = null;
		internal string _Field = null;
		internal string _Value = null;
	}
    
    /// <summary>
    ///   The arguments of the PermissionList event.
    /// </summary>
    public class GoogleDrivePermissionListEventArgs : System.EventArgs
    {
		public string Id {
			get { return _Id; }
		}
		public int Role {
			get { return _Role; }
		}
		public int PermissionType {
			get { return _PermissionType; }
		}
		public string Email {
			get { return _Email; }
		}
		public string Domain {
			get { return _Domain; }
		}
		public bool AllowFileDiscovery {
			get { return _AllowFileDiscovery; }
		}
		internal String Charset = null;
		internal string _Id = null;
		internal int _Role = 0;
		internal int _PermissionType = 0;
		internal string _Email = null;
		internal string _Domain = null;
		internal bool _AllowFileDiscovery = false;
	}
    
    /// <summary>
    ///   The arguments of the Progress event.
    /// </summary>
    public class GoogleDriveProgressEventArgs : System.EventArgs
    {
		public int Direction {
			get { return _Direction; }
		}
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		public long TotalBytes {
			get { return _TotalBytes; }
		}
		/// <summary>
		/// PercentDone is stored as given, not worked out here from BytesTransferred and
		/// TotalBytes, so all three values come separately from whoever fills the object.
		/// </summary>
		public int PercentDone {
			get { return _PercentDone; }
		}
		internal String Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		internal int _PercentDone = 0;
	}
    
    /// <summary>
    ///   The arguments of the SSLServerAuthentication event.
    /// </summary>
    public class GoogleDriveSSLServerAuthenticationEventArgs : System.EventArgs
    {
		/// <summary>
		/// This returns the stored array reference itself, not a copy, so a handler that changes
		/// its bytes also changes what CertEncoded later decodes.
		/// </summary>
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}
		public string CertEncoded {
			// The text is decoded again from CertEncodedB with Charset on every read; nothing is
			// cached, so repeated reads repeat the work.
			get { return TextEncoding.DecodeText(CertEncodedB, Charset); }
		}
		public string CertSubject {
			get { return _CertSubject; }
		}
		public string CertIssuer {
			get { return _CertIssuer; }
		}
		public string Status {
			get { return _Status; }
		}
		/// <summary>
		/// Accept is false unless a handler sets it, so the value read back after the handlers run
		/// is whatever the last handler assigned.
		/// </summary>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}
		internal String Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;
	}
    
    /// <summary>
    ///   The arguments of the StartTransfer event.
    /// </summary>
    public class GoogleDriveStartTransferEventArgs : System.EventArgs
    {
		public int Direction {
			get { return _Direction; }
		}
		internal String Charset = null;
		internal int _Direction = 0;
	}
    
    /// <summary>
    ///   The arguments of the Transfer event.
    /// </summary>
    public class GoogleDriveTransferEventArgs : System.EventArgs
    {
		public int Direction {
			get { return _Direction; }
		}
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		public int PercentDone {
			get { return _PercentDone; }
		}
		public byte[] TextB {
			get { return _TextB; }
		}
		/// <summary>
		/// Text works like CertEncoded: it passes TextB and Charset to TextEncoding.DecodeText on
		/// each access, so it reflects the current contents of the shared byte array.
		/// </summary>
		public string Text {
			get { return TextEncoding.DecodeText(TextB, Charset); }
		}
		internal String Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal int _PercentDone = 0;
		internal byte[] _TextB = null;
	}
}
