/*
 * Exposes the ShareFile component's asynchronous operations as thin wrappers around the inner
 * object `obj`, all following one pattern: run RTKCheck, wait on that operation's own guard, give
 * the caller's token to `obj`, await the matching call, then reset the token and release the guard
 * in `finally`. A `CloudStorage2.CodecException` is first passed to CheckCancelException and then
 * rethrown wrapped in a CloudStorageException tagged "ShareFile". A license provider returns a
 * license key built from a saved runtime key if one exists, and otherwise may save a trial key
 * before returning a key built from null. An event-args class exposes a read-only Direction.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
namespace nsoftware.@async.CloudStorage{
    public partial class ShareFile : Component,CloudStorage2.IClientHost,CloudStorage2.IProgressEvents,CloudStorage2.ISslEvents
     {
        #region Public Methods
        /// <summary>
        /// Upload a file to ShareFile.
        /// </summary>
        public async Task<string> UploadFileAsync(string fileName, string parentId, CancellationToken cancellationToken = default(CancellationToken))
        {
          // RTKCheck runs before the `try`, so if it throws, no guard has been taken and the
          // `finally` block never runs.
          RTKCheck();
          // Stays false when the component is already disposed; the call then goes ahead without
          // the guard, and `finally` neither resets the token nor releases anything.
          bool acquired = false;
          try {
            if (!disposed) {
              // The guard is awaited only while not disposed, and the finally block releases it
              // only if it was taken and the component is still not disposed, so waits and releases
              // stay paired. Each operation has its own guard, so only one call of a given operation
              // runs at a time.
              await UploadFileGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            // The token is stored on the shared inner object instead of being passed to the call,
            // so it must be set before the call starts; `finally` puts back
            // CancellationToken.None.
            obj.UseCancellationToken(cancellationToken);
            // The string the inner upload produces is returned to the caller unchanged.
            return await obj.UploadFileAsync(fileName, parentId);
            } catch (CloudStorage2.CodecException ex) {
              // CheckCancelException sees the codec exception before it is wrapped, so the caller
              // gets a CloudStorageException only if that check returns normally.
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              // The token is reset before the guard is released, so the next caller holding this
              // guard starts from CancellationToken.None unless it sets its own.
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) UploadFileGuard.Release();
            }
        }


        /// <summary>
        /// Resets the component.
        /// </summary>
        public async Task ResetAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await ResetGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // Reset goes through the same guard-and-token steps as every other operation here,
            // with a guard of its own.
            await obj.ResetAsync();
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) ResetGuard.Release();
            }
        }


        /// <summary>
        /// Submit a query to ShareFile.
        /// </summary>
        public async Task SearchAsync(string query, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await SearchGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // The query string is passed through unchanged; this wrapper returns no result.
            await obj.SearchAsync(query);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) SearchGuard.Release();
            }
        }


        /// <summary>
        /// Send a custom request to ShareFile.
        /// </summary>
        public async Task SendCustomRequestAsync(string httpMethod, string requestPath, string requestBody, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await SendCustomRequestGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // The method, path and body are forwarded unchanged to the inner object.
            await obj.SendCustomRequestAsync(httpMethod, requestPath, requestBody);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) SendCustomRequestGuard.Release();
            }
        }


        /// <summary>
        /// Set the download stream.
        /// </summary>
        public async Task SetDownloadStreamAsync(System.IO.Stream downloadStream, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await SetDownloadStreamGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // The stream is explicitly converted to the inner ContentStream type and given to the
            // inner input-stream setter, so "download" on this class maps to "input" on the inner
            // object.
            await obj.SetInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) SetDownloadStreamGuard.Release();
            }
        }


        /// <summary>
        /// Sets the upload stream.
        /// </summary>
        public async Task SetUploadStreamAsync(System.IO.Stream uploadStream, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await SetUploadStreamGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // The upload stream is explicitly converted the same way and goes to the inner
            // output-stream setter, the reverse of the download mapping.
            await obj.SetOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) SetUploadStreamGuard.Release();
            }
        }


        /// <summary>
        /// Updates user account information.
        /// </summary>
        public async Task UpdateClientAsync(string userId, string firstName, string lastName, string email, string company, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await UpdateClientGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // The five account fields are forwarded in the same order as they are declared here.
            await obj.UpdateClientAsync(userId, firstName, lastName, email, company);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) UpdateClientGuard.Release();
            }
        }


        /// <summary>
        /// Update info/properties of an item(file/folder).
        /// </summary>
        public async Task UpdateItemInfoAsync(string itemId, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await UpdateItemInfoGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // Only the item id is passed on.
            await obj.UpdateItemInfoAsync(itemId);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) UpdateItemInfoGuard.Release();
            }
        }


        /// <summary>
        /// Update info/properties of a link.
        /// </summary>
        public async Task UpdateLinkAsync(string linkId, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await UpdateLinkGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // Only the link id is passed on.
            await obj.UpdateLinkAsync(linkId);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) UpdateLinkGuard.Release();
            }
        }


        /// <summary>
        /// Update permissions of an item(file/folder).
        /// </summary>
        public async Task UpdatePermissionAsync(int index, bool recursive, CancellationToken cancellationToken = default(CancellationToken))
        {
          RTKCheck();
          bool acquired = false;
          try {
            if (!disposed) {
              await UpdatePermissionGuard.WaitAsync(cancellationToken);
              acquired = true;
            }
            obj.UseCancellationToken(cancellationToken);
            // The index and recursive flag are forwarded unchanged; no range check on index
            // happens in this wrapper.
            await obj.UpdatePermissionAsync(index, recursive);
            } catch (CloudStorage2.CodecException ex) {
              CheckCancelException(ex);
              throw new CloudStorageException(ex, "ShareFile");
            } finally {
              if (acquired) obj.UseCancellationToken(System.Threading.CancellationToken.None);
              if (acquired && !disposed) UpdatePermissionGuard.Release();
            }
        }
        #endregion
    }

    /// <summary>
    /// Chooses the license for a ShareFile instance: a saved key found at runtime wins; otherwise
    /// the trial path runs and a key built from null is returned.
    /// </summary>
    internal sealed class ShareFileExtraValues : LicenseProvider {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            #region LicenseKey Object Initialization
            CloudStorage2.LicenseKey lice = null;
            #endregion

            // A null context returns null, so no key object is produced and no trial key is saved.
            if (context == null) return null;
            // A saved key is looked up only in runtime usage mode; in design mode control goes
            // straight to the trial path.
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string res = null;
                // A SecurityException from the lookup is swallowed, which leaves res null and
                // sends control to the trial path.
                try {
                    //see if there is a stored license
                    res = context.GetSavedLicenseKey(type, null);
                } catch (System.Security.SecurityException) {
                }
                if (res != null) {
                    // The saved string is given a trailing NUL and encoded with the system default
                    // encoding before it becomes the key bytes.
                    lice = new CloudStorage2.LicenseKey(System.Text.Encoding.Default.GetBytes(res + "\0"));
                    // Casting instance to ShareFile means this provider expects only ShareFile
                    // instances; the raw saved string is also copied to RuntimeLicense.
                    ShareFile comp = (ShareFile)instance;
                    comp.RuntimeLicense = res;
                }
                // In runtime mode with a saved key this returns at once, so the trial path below
                // runs only when no key was found or in design mode.
                if (lice != null) return lice;
            }

            // Every path that reaches here has lice still null, because a non-null key has already
            // been returned above.
            if (lice == null) {
                string trial = null;
                int val = 0;
                try {
                    // Any exception from the helper is swallowed, leaving trial null so nothing is
                    // saved.
                    trial = CloudStorage2.LicenseHelper.F(81, type, ref val);
                } catch (Exception) {
                }
                // A non-null trial key is saved through the context, where a later runtime
                // GetSavedLicenseKey call for the same type can find it.
                if (trial != null) context.SetSavedLicenseKey(type, trial);
            }
            //always accept a free license
            return new CloudStorage2.LicenseKey(null);
        }
    }

    /// <summary>
    /// Event data with a read-only Direction; instances carry only what internal code assigns to
    /// the backing field.
    /// </summary>
    public class SharePointEndTransferEventArgs : EventArgs {
        #region Fields

        /// <summary>
        /// Static and shared by every instance; nothing in this class assigns it, so it stays null
        /// unless internal code sets it.
        /// </summary>
        internal static System.Char[] Separators;

        /// <summary>
        /// Starts as null and has no public accessor; only internal code can read or set it.
        /// </summary>
        internal string Charset = null;

        #endregion

        #region Event Data Properties
        
        /// <summary>
        /// Returns the internal field as is; the class does not check or convert the value.
        /// </summary>
        public int Direction {
            get {
                return _Direction;
            }
        }
        /// <summary>
        /// Defaults to 0 until internal code sets it, so a handler sees 0 if it was never assigned.
        /// </summary>
        internal int _Direction = 0;
        #endregion
    }
}
