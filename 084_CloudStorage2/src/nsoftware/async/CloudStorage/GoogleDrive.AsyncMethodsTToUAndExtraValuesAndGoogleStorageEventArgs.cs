using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Text;
using CloudStorage2;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
  public partial class GoogleDrive : System.ComponentModel.Component, CloudStorage2.ICloudStorage, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {

    // Async methods

    /// <summary>Uploads a file.</summary>
    /// <param name="fileName">The name of the file to upload.</param>
    /// <param name="mimeType">The MIME type of the file being uploaded.</param>
    /// <param name="cancellationToken">For cancelling this operation.</param>
    /// <returns>The created file's Id.</returns>
    /// <remarks>
    /// More serious errors are thrown as exceptions.
    /// <para>For cancelling this operation, pass a cancellation token from a <code>CancellationTokenSource</code>.</para>
    /// </remarks>
    public async Task<string> UploadFileAsync(string fileName, string mimeType, System.Threading.CancellationToken cancellationToken) {
      CloudStorage2.CodecException ex;
      // This check runs before the guard is taken, so if it throws, no slot is held.
      RTKCheck();

      try {
        // Each operation has its own guard, so only one UploadFileAsync call runs at a time per
        // component, while other operations can still run alongside it. After disposal the wait is
        // skipped. If the token is cancelled while waiting, WaitAsync throws before the inner try
        // block, so the finally block never runs and the guard is not released for a slot that was
        // never taken.
        if (!disposed) await UploadFileGuard.WaitAsync(cancellationToken);
        try {
          // The caller's token is handed over only once the guard is held, so a cancellation
          // applies to this call alone.
          obj.UseCancellationToken(cancellationToken);
          return await obj.CreateFolderNamed(fileName, mimeType);
      } catch (CloudStorage2.CodecException e) {
        ex = e;
        // This runs before wrapping, so an error caused by cancellation can surface as a
        // cancellation rather than as a CloudStorageException.
        CheckCancelException(ex);
        // Any other CodecException is rethrown as a CloudStorageException tagged with the
        // component name.
        throw new CloudStorageException(ex, "GoogleDrive");
      } finally {
          // The token is set back to CancellationToken.None on every exit path, so a later call
          // cannot be cancelled by a token left over from this one.
          obj.UseCancellationToken(System.Threading.CancellationToken.None);
          // The release uses the same disposed check as the wait, so a slot is released only when
          // one was taken.
          if (!disposed) UploadFileGuard.Release();
        }
      } catch (System.Exception) {
          // Everything else, including exceptions from WaitAsync and RTKCheck, is rethrown
          // unchanged with its original stack trace.
          throw;
      }
    }

    /// <summary>Updates the display name and restrictions of a shared drive.</summary>
    /// <param name="sharedDriveId">The Id of the desired share drive.</param>
    /// <param name="newName">The new display name for the shared drive.</param>
    /// <param name="setRestrictions">New restrictions to apply to the shared drive.</param>
    /// <param name="unsetRestrictions">Restrictions to clear from the shared drive.</param>
    /// <param name="cancellationToken">For cancelling this operation.</param>
    /// <remarks>
    /// More serious errors are thrown as exceptions.
    /// <para>For cancelling this operation, pass a cancellation token from a <code>CancellationTokenSource</code>.</para>
    /// </remarks>
    public async Task UpdateSharedDriveAsync(string sharedDriveId, string newName, int setRestrictions, int unsetRestrictions, System.Threading.CancellationToken cancellationToken) {
      CloudStorage2.CodecException ex;
      RTKCheck();

      try {
        // Uses the same guard and token pattern as UploadFileAsync, with its own guard, so calls
        // to this operation run one at a time.
        if (!disposed) await UpdateSharedDriveGuard.WaitAsync(cancellationToken);
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.ChangeSharedDrive(sharedDriveId, newName, setRestrictions, unsetRestrictions);
      } catch (CloudStorage2.CodecException e) {
        ex = e;
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleDrive");
      } finally {
          obj.UseCancellationToken(System.Threading.CancellationToken.None);
          if (!disposed) UpdateSharedDriveGuard.Release();
        }
      } catch (System.Exception) {
          throw;
      }
    }

    /// <summary>Updates the permission for the specified member of a shared drive.</summary>
    /// <param name="sharedDriveId">The Id of the shared drive.</param>
    /// <param name="permissionId">The Id of the permission to modify.</param>
    /// <param name="role">The new role for the specified member.</param>
    /// <param name="cancellationToken">For cancelling this operation.</param>
    /// <remarks>
    /// More serious errors are thrown as exceptions.
    /// <para>For cancelling this operation, pass a cancellation token from a <code>CancellationTokenSource</code>.</para>
    /// </remarks>
    public async Task UpdateSharedDriveMemberAsync(string sharedDriveId, string permissionId, int role, System.Threading.CancellationToken cancellationToken) {
      CloudStorage2.CodecException ex;
      RTKCheck();

      try {
        // Uses the same guard and token pattern as UploadFileAsync, with its own guard, so calls
        // to this operation run one at a time.
        if (!disposed) await UpdateSharedDriveMemberGuard.WaitAsync(cancellationToken);
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.ChangeSharedDriveMember(sharedDriveId, permissionId, role);
      } catch (CloudStorage2.CodecException e) {
        ex = e;
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleDrive");
      } finally {
          obj.UseCancellationToken(System.Threading.CancellationToken.None);
          if (!disposed) UpdateSharedDriveMemberGuard.Release();
        }
      } catch (System.Exception) {
          throw;
      }
    }

    /// <summary>Moves a resource to the trash.</summary>
    /// <param name="resourceId">The Id of the resource.</param>
    /// <param name="cancellationToken">For cancelling this operation.</param>
    /// <remarks>
    /// More serious errors are thrown as exceptions.
    /// <para>For cancelling this operation, pass a cancellation token from a <code>CancellationTokenSource</code>.</para>
    /// </remarks>
    public async Task TrashResourceAsync(string resourceId, System.Threading.CancellationToken cancellationToken) {
      CloudStorage2.CodecException ex;
      RTKCheck();

      try {
        // Uses the same guard and token pattern as UploadFileAsync, with its own guard, so calls
        // to this operation run one at a time.
        if (!disposed) await TrashResourceGuard.WaitAsync(cancellationToken);
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.TrashResource(resourceId);
      } catch (CloudStorage2.CodecException e) {
        ex = e;
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleDrive");
      } finally {
          obj.UseCancellationToken(System.Threading.CancellationToken.None);
          if (!disposed) TrashResourceGuard.Release();
        }
      } catch (System.Exception) {
          throw;
      }
    }

    /// <summary>Updates the permissions of a resource.</summary>
    /// <param name="resourceId">The Id of the resource.</param>
    /// <param name="cancellationToken">For cancelling this operation.</param>
    /// <remarks>
    /// More serious errors are thrown as exceptions.
    /// <para>For cancelling this operation, pass a cancellation token from a <code>CancellationTokenSource</code>.</para>
    /// </remarks>
    public async Task UpdatePermissionsAsync(string resourceId, System.Threading.CancellationToken cancellationToken) {
      CloudStorage2.CodecException ex;
      RTKCheck();

      try {
        // Uses the same guard and token pattern as UploadFileAsync, with its own guard, so calls
        // to this operation run one at a time.
        if (!disposed) await UpdatePermissionsGuard.WaitAsync(cancellationToken);
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.UpdatePermissions(resourceId);
      } catch (CloudStorage2.CodecException e) {
        ex = e;
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleDrive");
      } finally {
          obj.UseCancellationToken(System.Threading.CancellationToken.None);
          if (!disposed) UpdatePermissionsGuard.Release();
        }
      } catch (System.Exception) {
          throw;
      }
    }

    /// <summary>Updates the properties of a resource.</summary>
    /// <param name="resourceId">The Id of the resource.</param>
    /// <param name="cancellationToken">For cancelling this operation.</param>
    /// <remarks>
    /// More serious errors are thrown as exceptions.
    /// <para>For cancelling this operation, pass a cancellation token from a <code>CancellationTokenSource</code>.</para>
    /// </remarks>
    public async Task UpdateResourceAsync(string resourceId, System.Threading.CancellationToken cancellationToken) {
      CloudStorage2.CodecException ex;
      RTKCheck();

      try {
        // Uses the same guard and token pattern as UploadFileAsync, with its own guard, so calls
        // to this operation run one at a time.
        if (!disposed) await UpdateResourceGuard.WaitAsync(cancellationToken);
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.UpdateResource(resourceId);
      } catch (CloudStorage2.CodecException e) {
        ex = e;
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleDrive");
      } finally {
          obj.UseCancellationToken(System.Threading.CancellationToken.None);
          if (!disposed) UpdateResourceGuard.Release();
        }
      } catch (System.Exception) {
          throw;
      }
    }
  }

  /// <summary>
  /// Supplies license keys for GoogleDrive through the standard LicenseProvider mechanism.
  /// </summary>
  internal sealed class GoogleDriveExtraValues : System.ComponentModel.LicenseProvider {
    public override System.ComponentModel.License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions) {
      CloudStorage2.LicenseKey retStr = null;
      // With no license context there is nothing to read or save, so null is returned and no
      // LicenseKey is built.
      if (context == null) return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string savedKey = null;
        try {
          // A SecurityException from reading the saved key is swallowed, so savedKey stays null
          // and the method goes on to the lookup path below instead of failing.
          savedKey = context.GetSavedLicenseKey(type, null);
        } catch (System.Security.SecurityException e) {}
        if (savedKey != null) {
          // The saved key is turned into bytes with the system's default ANSI code page, and a
          // trailing "\0" is appended so the byte form ends in a zero terminator.
          retStr = new CloudStorage2.LicenseKey(System.Text.Encoding.Default.GetBytes(savedKey + "\0"));
          // The saved key is also copied onto the instance as RuntimeLicense, so the component
          // keeps the same key that the license context returned.
          GoogleDrive temp = (GoogleDrive) instance;
          temp.RuntimeLicense = savedKey;
        }
        // At runtime a saved key ends the lookup here; the lookup below runs only when no key was
        // saved or it could not be read.
        if (retStr != null) return retStr;
      }
      if (retStr == null) {
        string key = null;
        int t = 0;
        try {
          // Any exception from the lookup is swallowed, leaving key null, so nothing is saved to
          // the context.
          key = CloudStorage2.LicenseHelper.F(42, type, ref t);
        } catch (System.Exception) {}
        // A found key is stored in the context so that a later runtime call can pick it up through
        // GetSavedLicenseKey.
        if (key != null) context.SetSavedLicenseKey(type, key);
      }
      // This path always returns a LicenseKey built from null, whether or not a key was found and
      // saved.
      return new CloudStorage2.LicenseKey(null);
    }
  }

  public class GoogleStorageBucketListEventArgs : System.EventArgs {
		/// <summary>
		/// Charset is used only by the properties that decode a byte array into text; in this class
		/// nothing reads it.
		/// </summary>
		internal string Charset = null;

		internal string _BucketName = null;

		public string BucketName {
			get {return _BucketName;}
		}


		internal string _CreationDate = null;

		public string CreationDate {
			get {return _CreationDate;}
		}


		internal string _OwnerId = null;

		public string OwnerId {
			get {return _OwnerId;}
		}


		internal string _OwnerName = null;

		public string OwnerName {
			get {return _OwnerName;}
		}


		public GoogleStorageBucketListEventArgs() { }
  }

  public class GoogleStorageEndTransferEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;

		public int Direction {
			get {return _Direction;}
		}


		public GoogleStorageEndTransferEventArgs() { }
  }

  public class GoogleStorageFragmentCompleteEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _FragmentNumber = 0;

		public int FragmentNumber {
			get {return _FragmentNumber;}
		}


		internal int _FragmentCount = 0;

		public int FragmentCount {
			get {return _FragmentCount;}
		}


		internal bool _Interrupt = false;

		/// <summary>
		/// A handler can set this to true to ask that the transfer stop after this fragment; it
		/// starts out false.
		/// </summary>
		public bool Interrupt {
			get {return _Interrupt;}
		set {_Interrupt = value;}
		}


		public GoogleStorageFragmentCompleteEventArgs() { }
  }

  public class GoogleStorageHeaderEventArgs : System.EventArgs {
		internal string Charset = null;

		internal string _Field = null;

		public string Field {
			get {return _Field;}
		}


		internal string _Value = null;

		public string Value {
			get {return _Value;}
		}


		public GoogleStorageHeaderEventArgs() { }
  }

  public class GoogleStorageObjectListEventArgs : System.EventArgs {
		internal string Charset = null;

		internal string _BucketName = null;

		public string BucketName {
			get {return _BucketName;}
		}


		internal string _ObjectName = null;

		public string ObjectName {
			get {return _ObjectName;}
		}


		internal string _LastModified = null;

		public string LastModified {
			get {return _LastModified;}
		}


		/// <summary>
		/// Size is a long, so object sizes above 2 GB fit without overflow.
		/// </summary>
		internal long _Size = 0;

		public long Size {
			get {return _Size;}
		}


		internal string _ETag = null;

		public string ETag {
			get {return _ETag;}
		}


		internal string _OwnerId = null;

		public string OwnerId {
			get {return _OwnerId;}
		}


		internal string _OwnerName = null;

		public string OwnerName {
			get {return _OwnerName;}
		}


		internal string _UploadId = null;

		public string UploadId {
			get {return _UploadId;}
		}


		internal string _VersionId = null;

		public string VersionId {
			get {return _VersionId;}
		}


		internal bool _LatestVersion = false;

		public bool LatestVersion {
			get {return _LatestVersion;}
		}


		internal bool _Deleted = false;

		public bool Deleted {
			get {return _Deleted;}
		}


		public GoogleStorageObjectListEventArgs() { }
  }

  public class GoogleStoragePartListEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _PartNumber = 0;

		public int PartNumber {
			get {return _PartNumber;}
		}


		internal string _ObjectName = null;

		public string ObjectName {
			get {return _ObjectName;}
		}


		internal string _LastModified = null;

		public string LastModified {
			get {return _LastModified;}
		}


		internal long _Size = 0;

		public long Size {
			get {return _Size;}
		}


		internal string _ETag = null;

		public string ETag {
			get {return _ETag;}
		}


		internal string _OwnerId = null;

		public string OwnerId {
			get {return _OwnerId;}
		}


		internal string _OwnerName = null;

		public string OwnerName {
			get {return _OwnerName;}
		}


		public GoogleStoragePartListEventArgs() { }
  }

  public class GoogleStoragePrefixListEventArgs : System.EventArgs {
		internal string Charset = null;

		internal string _BucketName = null;

		public string BucketName {
			get {return _BucketName;}
		}


		internal string _Prefix = null;

		public string Prefix {
			get {return _Prefix;}
		}


		public GoogleStoragePrefixListEventArgs() { }
  }

  public class GoogleStorageProgressEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;

		public int Direction {
			get {return _Direction;}
		}


		internal long _BytesTransferred = 0;

		public long BytesTransferred {
			get {return _BytesTransferred;}
		}


		internal long _TotalBytes = 0;

		public long TotalBytes {
			get {return _TotalBytes;}
		}


		/// <summary>
		/// PercentDone is stored separately from BytesTransferred and TotalBytes and is not derived
		/// from them in this class.
		/// </summary>
		internal int _PercentDone = 0;

		public int PercentDone {
			get {return _PercentDone;}
		}


		public GoogleStorageProgressEventArgs() { }
  }

  public class GoogleStorageSSLServerAuthenticationEventArgs : System.EventArgs {
		internal string Charset = null;

		internal byte[] _CertEncodedB = null;

		public byte[] CertEncodedB {
			get {return _CertEncodedB;}
		}

		/// <summary>
		/// The certificate bytes are decoded with Charset each time this property is read, so a
		/// null CertEncodedB goes straight to the decoder.
		/// </summary>
		public string CertEncoded {
			get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); }
		}

		internal string _CertSubject = null;

		public string CertSubject {
			get {return _CertSubject;}
		}


		internal string _CertIssuer = null;

		public string CertIssuer {
			get {return _CertIssuer;}
		}


		internal string _Status = null;

		public string Status {
			get {return _Status;}
		}


		internal bool _Accept = false;

		/// <summary>
		/// This is the one value a handler writes back; it starts out false, so the certificate is
		/// not accepted unless a handler sets it to true.
		/// </summary>
		public bool Accept {
			get {return _Accept;}
		set {_Accept = value;}
		}


		public GoogleStorageSSLServerAuthenticationEventArgs() { }
  }

  public class GoogleStorageStartTransferEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;

		public int Direction {
			get {return _Direction;}
		}


		public GoogleStorageStartTransferEventArgs() { }
  }

  public class GoogleStorageTransferEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;

		public int Direction {
			get {return _Direction;}
		}


		internal long _BytesTransferred = 0;

		public long BytesTransferred {
			get {return _BytesTransferred;}
		}


		internal int _PercentDone = 0;

		public int PercentDone {
			get {return _PercentDone;}
		}


		internal byte[] _TextB = null;

		public byte[] TextB {
			get {return _TextB;}
		}

		/// <summary>
		/// The text is decoded from TextB with Charset on every read, so when the raw bytes are
		/// needed, reading TextB avoids a second conversion.
		/// </summary>
		public string Text {
			get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); }
		}

		public GoogleStorageTransferEventArgs() { }
  }
}
