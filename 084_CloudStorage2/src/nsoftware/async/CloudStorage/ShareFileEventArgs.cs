/*
 * Supplies the license provider for the S3 component and the event-argument classes raised for
 * ShareFile events. Each argument class exposes read-only properties over internal fields that the
 * component fills before raising the event. Interrupt and Accept also have setters, so a handler
 * can send a choice back. Byte-array properties are turned into text on demand by
 * TextEncoding.DecodeText with the internal Charset.
 */
using System;
using System.ComponentModel;
using CloudStorage2;


namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// In runtime mode it first uses the key saved in the context, returning a license built from
    /// it and copying the key to the component's RuntimeLicense.
    /// </summary>
    internal sealed class S3ExtraValues : LicenseProvider {
      public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
        LicenseKey license = null;

        // With no context there is nothing to read or save, so no license is returned.
        if (context == null) return null;

        if (context.UsageMode == LicenseUsageMode.Runtime) {
          string savedKey = null;
          // A SecurityException is swallowed and treated as if no key were saved.
          try {
            savedKey = context.GetSavedLicenseKey(type, null);
          } catch (System.Security.SecurityException) {
          }

          if (savedKey != null) {
            // A NUL terminator is appended before encoding with Encoding.Default; a key "ab" in an
            // ASCII-compatible default gives the bytes 0x61 0x62 0x00.
            license = new LicenseKey(System.Text.Encoding.Default.GetBytes(savedKey + "\u0000"));

            // Assumes instance is an S3; any other type throws InvalidCastException here, outside
            // the try.
            S3 component = (S3)instance;
            component.RuntimeLicense = savedKey;
          }
          if (license != null) return license;
        }

        // Reached outside runtime mode or when no saved key was found; any exception from
        // LicenseHelper.F is discarded and leaves newKey null.
        if (license == null) {
          string newKey = null;
          int resultCode = 0;
          try {
            newKey = LicenseHelper.F(96, type, ref resultCode);
          } catch (System.Exception) {
          }
          // Only a non-null result is stored in the context for this type.
          if (newKey != null) context.SetSavedLicenseKey(type, newKey);
        }
      // On this path the returned LicenseKey is built from null, whether or not a key was just
      // saved.
      return new LicenseKey(null);
      }
    }

  public class ShareFileEndTransferEventArgs : EventArgs {


    /// <summary>
    /// Null by default; the component sets it before raising the event.
    /// </summary>
    internal string Charset = null;

    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;

    public ShareFileEndTransferEventArgs() {
    }
  }

  public class ShareFileFragmentCompleteEventArgs : EventArgs {


    internal string Charset = null;

    public int FragmentNumber { get { return _FragmentNumber; } }
    internal int _FragmentNumber = 0;

    public int FragmentCount { get { return _FragmentCount; } }
    internal int _FragmentCount = 0;

    /// <summary>
    /// Starts false; a handler may set it to true, and the component reads it back after the event.
    /// </summary>
    public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }
    internal bool _Interrupt = false;

    public ShareFileFragmentCompleteEventArgs() {
    }
  }

  public class ShareFileHeaderEventArgs : EventArgs {


    internal string Charset = null;

    public string Field { get { return _Field; } }
    internal string _Field = null;

    public string Value { get { return _Value; } }
    internal string _Value = null;

    public ShareFileHeaderEventArgs() {
    }
  }

  public class ShareFileProgressEventArgs : EventArgs {

    internal static int[] Steps;

    internal string Charset = null;

    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;

    public long BytesTransferred { get { return _BytesTransferred; } }
    internal long _BytesTransferred = 0L;

    public long TotalBytes { get { return _TotalBytes; } }
    internal long _TotalBytes = 0L;

    public int PercentDone { get { return _PercentDone; } }
    internal int _PercentDone = 0;

    public ShareFileProgressEventArgs() {
    }
  }

  public class ShareFileSSLServerAuthenticationEventArgs : EventArgs {


    internal string Charset = null;

    public byte[] CertEncodedB { get { return _CertEncodedB; } }
    internal byte[] _CertEncodedB = null;

    /// <summary>
    /// Decodes CertEncodedB with Charset on every get, so each access builds a new string.
    /// </summary>
    public string CertEncoded {
      get {
        return TextEncoding.DecodeText(CertEncodedB, Charset);
      }
    }

    public string CertSubject { get { return _CertSubject; } }
    internal string _CertSubject = null;

    public string CertIssuer { get { return _CertIssuer; } }
    internal string _CertIssuer = null;

    public string Status { get { return _Status; } }
    internal string _Status = null;

    /// <summary>
    /// Starts false, so the certificate is not accepted unless a handler sets it to true.
    /// </summary>
    public bool Accept { get { return _Accept; } set { _Accept = value; } }
    internal bool _Accept = false;

    public ShareFileSSLServerAuthenticationEventArgs() {
    }
  }

  public class ShareFileStartTransferEventArgs : EventArgs {


    internal string Charset = null;

    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;

    public ShareFileStartTransferEventArgs() {
    }
  }

  public class ShareFileTransferEventArgs : EventArgs {


    internal string Charset = null;

    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;

    public long BytesTransferred { get { return _BytesTransferred; } }
    internal long _BytesTransferred = 0L;

    public int PercentDone { get { return _PercentDone; } }
    internal int _PercentDone = 0;

    public byte[] TextB { get { return _TextB; } }
    internal byte[] _TextB = null;

    /// <summary>
    /// Decoded from TextB with Charset on each access, like CertEncoded.
    /// </summary>
    public string Text {
      get {
        return TextEncoding.DecodeText(TextB, Charset);
      }
    }

    public ShareFileTransferEventArgs() {
    }
  }


  public class ShareFileUserListEventArgs : EventArgs {


    internal string Charset = null;

    public string Id { get { return _Id; } }
    internal string _Id = null;

    public string FirstName { get { return _FirstName; } }
    internal string _FirstName = null;

    public string LastName { get { return _LastName; } }
    internal string _LastName = null;

    public string Company { get { return _Company; } }
    internal string _Company = null;

    public string Email { get { return _Email; } }
    internal string _Email = null;

    /// <summary>
    /// Held as the raw string the component supplies; it is not parsed into a date.
    /// </summary>
    public string CreationDate { get { return _CreationDate; } }
    internal string _CreationDate = null;

    public ShareFileUserListEventArgs() {
    }
  }

}
