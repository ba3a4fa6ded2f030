namespace nsoftware.@async.CloudStorage
{
    using CloudStorage2;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using nsoftware.@async.CloudStorage;
    
    #pragma warning disable 1591
    public partial class BackblazeB2 : Component, CloudStorage2.IApiEvents, CloudStorage2.IProgressEvents, ISslEvents
    {
        
        /// <summary>
        /// Sends a generic API request.
        /// </summary>
        public async System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string operation, string requestBody, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            // Each kind of call has its own semaphore, so a second SendCustomRequestAsync waits
            // here until the first one releases. Other kinds of call are not held back by it. The
            // wait is skipped once the component is disposed, so the request then runs without any
            // gate.
            if (!disposed) await SendCustomRequestGuard.WaitAsync(cancellationToken);
            try
            {
                // The token is handed to obj before the request starts, so cancellation can reach
                // the operation while it runs.
                obj.UseCancellationToken(cancellationToken);
                await obj.SendCustomRequestAsync(httpMethod, operation, requestBody);
            }
            catch(CodecException ex)
            {
                // Runs before wrapping so that a cancellation surfaces through
                // CheckCancelException rather than as a CloudStorageException. Any other
                // CodecException is wrapped with the component name.
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                // Resets to CancellationToken.None on every exit path, so a token that was already
                // cancelled cannot affect the next call that shares obj.
                obj.UseCancellationToken(CancellationToken.None);
                // The release is skipped after disposal, just as the wait is. If the component is
                // disposed while a call is running, that call exits without releasing its
                // semaphore.
                if (!disposed) SendCustomRequestGuard.Release();
            }
        }
        
        /// <summary>
        /// Sets a Stream to write output from an API request to.
        /// </summary>
        public async System.Threading.Tasks.Task SetDownloadStreamAsync(System.IO.Stream downloadStream, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            if (!disposed) await SetDownloadStreamGuard.WaitAsync(cancellationToken);
            try
            {
                obj.UseCancellationToken(cancellationToken);
                // The explicit cast requires the argument to be a ContentStream. Any other Stream
                // throws InvalidCastException, which is not a CodecException, so it leaves
                // unwrapped and the finally block still releases the guard. A null argument passes
                // the cast unchanged.
                await obj.UseDownloadStreamAsync((ContentStream)downloadStream);
            }
            catch(CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                obj.UseCancellationToken(CancellationToken.None);
                if (!disposed) SetDownloadStreamGuard.Release();
            }
        }
        
        /// <summary>
        /// Sets a Stream to use as the source for upload API requests.
        /// </summary>
        public async System.Threading.Tasks.Task SetUploadStreamAsync(System.IO.Stream uploadStream, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            if (!disposed) await SetUploadStreamGuard.WaitAsync(cancellationToken);
            try
            {
                obj.UseCancellationToken(cancellationToken);
                // The same cast rule applies here. The upload source must be a ContentStream or
                // null.
                await obj.UseUploadStreamAsync((ContentStream)uploadStream);
            }
            catch(CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                obj.UseCancellationToken(CancellationToken.None);
                if (!disposed) SetUploadStreamGuard.Release();
            }
        }
        
        /// <summary>
        /// Starts a multi-part upload.
        /// </summary>
        public async System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string bucketId, string fileName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            if (!disposed) await StartMultipartUploadGuard.WaitAsync(cancellationToken);
            try
            {
                obj.UseCancellationToken(cancellationToken);
                // The string from obj is passed straight back as the result, and the guard is
                // released only after the await completes.
                return await obj.StartMultipartUploadAsync(bucketId, fileName);
            }
            catch(CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                obj.UseCancellationToken(CancellationToken.None);
                if (!disposed) StartMultipartUploadGuard.Release();
            }
        }
        
        /// <summary>
        /// Updates the kind of a B2 bucket.
        /// </summary>
        public async System.Threading.Tasks.Task UpdateBucketAsync(string bucketId, string newKind, bool newMetadata, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            if (!disposed) await UpdateBucketGuard.WaitAsync(cancellationToken);
            try
            {
                obj.UseCancellationToken(cancellationToken);
                await obj.UpdateBucketAsync(bucketId, newKind, newMetadata);
            }
            catch(CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                obj.UseCancellationToken(CancellationToken.None);
                if (!disposed) UpdateBucketGuard.Release();
            }
        }
        
        /// <summary>
        /// Uploads content of an entire file to B2.
        /// </summary>
        public async System.Threading.Tasks.Task<string> UploadFileAsync(string bucketId, string fileName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            if (!disposed) await UploadFileGuard.WaitAsync(cancellationToken);
            try
            {
                obj.UseCancellationToken(cancellationToken);
                // This has the same shape as StartMultipartUploadAsync, with its own guard. A file
                // upload and a multipart start can therefore run at the same time.
                return await obj.UploadFileAsync(bucketId, fileName);
            }
            catch(CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                obj.UseCancellationToken(CancellationToken.None);
                if (!disposed) UploadFileGuard.Release();
            }
        }
        
        /// <summary>
        /// Uploads a part of a B2 file.
        /// </summary>
        public async System.Threading.Tasks.Task UploadPartAsync(string multipartFileId, int partNumber, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            RTKCheck();
            if (!disposed) await UploadPartGuard.WaitAsync(cancellationToken);
            try
            {
                obj.UseCancellationToken(cancellationToken);
                // The part number is passed through unchecked, so any range rules for it are
                // enforced by obj.
                await obj.UploadPartAsync(multipartFileId, partNumber);
            }
            catch(CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "BackblazeB2");
            }
            finally
            {
                obj.UseCancellationToken(CancellationToken.None);
                if (!disposed) UploadPartGuard.Release();
            }
        }
    }

    /// <exclude/>
    [ComVisible(false)]
    internal sealed class BackblazeB2ExtraValues : LicenseProvider 
    {
        /// <exclude/>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            // l stays null unless a saved runtime key is found.
            LicenseKey l = null;
            
            // Without a license context there is nothing to read or save, so no license is
            // returned at all.
            if (context == null)
                return null;
            // Only at runtime is a key that was saved earlier read back. In any other usage mode,
            // this block is skipped and a key is fetched instead.
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string savedKey = null;
                
                // A SecurityException from a restricted caller is swallowed, so the key counts as
                // not found and the code falls through to the fetch path.
                try {
                    savedKey = context.GetSavedLicenseKey(type, null);
                }
                catch (SecurityException){}
                if (savedKey != null) {
                    // The saved key is encoded with the system default code page, and a trailing
                    // "\0" terminator is added before it becomes a LicenseKey.
                    l = new LicenseKey(System.Text.Encoding.Default.GetBytes(savedKey + "\0"));
                    // The cast assumes the licensed instance is a BackblazeB2. Any other instance
                    // type throws InvalidCastException here.
                    BackblazeB2 p = (BackblazeB2)instance;
                    // The saved key is also copied onto the component itself, so it carries the
                    // runtime license for later use.
                    p.RuntimeLicense = savedKey;
                }

                if (l != null)
                    return l;
            }
            if (l == null) {
                string key = null;
                int error = 0;
                
                // Any exception while fetching the key is swallowed, which leaves key null so that
                // nothing gets saved.
                try {
                    key = LicenseHelper.F(71, type, ref error);
                }
                catch (Exception){}
                // A fetched key is saved into the context so that later runtime use can find it
                // through GetSavedLicenseKey.
                if (key != null)
                    context.SetSavedLicenseKey(type, key);
            }
            // This path always returns a LicenseKey built from null, whether or not a key was
            // fetched and saved.
            return new LicenseKey(null);
        }
    }

    /// <summary>
    /// Fired each time there is data added to the transfer.
    /// </summary>
    /// <remarks>
    /// This event is used both for progress meters and for aborting
    /// extremely slow transfers.
    /// </remarks>
    public class BoxProgressEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// Whether a download or an upload is progressing.
        /// </summary>
        /// <remarks>
        /// One of the following:
        /// <ul>
        ///   <li>0 (cpTransferDown) - Downloading</li>
        ///   <li>1 (cpTransferUp) - Uploading</li>
        ///   <li>2 (cpHttp) - Reserved for future use</li>
        /// </ul>
        /// </remarks>
        public int Direction {
            // The value is read-only for handlers. It is 0 for a download and 1 for an upload, as
            // listed above.
            get { return _Direction; }
        }
        internal int _Direction;
        
        /// <summary>
        /// The total number of bytes transferred thus far.
        /// </summary>
        public long BytesTransferred {
            get { return _BytesTransferred; }
        }
        internal long _BytesTransferred;
        
        /// <summary>
        /// The total number of bytes to transfer (-1 if unknown).
        /// </summary>
        public long TotalBytes {
            get { return _TotalBytes; }
        }
        /// <summary>
        /// A value of -1 means the total size is unknown. In that case PercentDone is also -1.
        /// </summary>
        internal long _TotalBytes;
        
        /// <summary>
        /// The percentage of the data transferred.
        /// </summary>
        /// <remarks>-1 if unknown.</remarks>
        public int PercentDone {
            get { return _PercentDone; }
        }
        internal int _PercentDone;
        /// <summary>
        /// Charset is set internally and is never exposed to handlers.
        /// </summary>
        internal string Charset;
    }

    /// <summary>
    /// Fired when a download or upload fragment has completed.
    /// </summary>
    /// <remarks>
    /// BoxFragmentComplete is fired when a single fragment of a download or upload has completed.
    /// </remarks>
    public class BoxFragmentCompleteEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// The fragment number of the completed fragment.
        /// </summary>
        public int FragmentNumber {
            get { return _FragmentNumber; }
        }
        internal int _FragmentNumber;
        
        /// <summary>
        /// The number of fragments which were or will be transferred.
        /// </summary>
        public int FragmentCount {
            get { return _FragmentCount; }
        }
        internal int _FragmentCount;
        
        /// <summary>
        /// Indicates whether or not to interrupt the transfer.
        /// </summary>
        /// <remarks>
        /// If the property is set to True, no more fragments will be transferred.
        /// </remarks>
        public bool Interrupt {
            get { return _Interrupt; }
            // Handlers may set this. A true value stops any further fragments from being
            // transferred after this one.
            set { _Interrupt = value; }
        }
        internal bool _Interrupt;
        internal string Charset;
    }

    /// <summary>
    /// Fired when the component receives an HTTP header.
    /// </summary>
    public class BoxHeaderEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// The header field.
        /// </summary>
        public string Field {
            get { return _Field; }
        }
        internal string _Field;
        
        /// <summary>
        /// The header value.
        /// </summary>
        public string Value {
            get { return _Value; }
        }
        internal string _Value;
        internal string Charset;
    }

    /// <summary>
    /// Fired before a download or upload transfer begins.
    /// </summary>
    public class BoxStartTransferEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// Whether a download or an upload is starting.
        /// </summary>
        /// <remarks>
        /// One of the following:
        /// <ul>
        ///   <li>0 (cpTransferDown) - Downloading</li>
        ///   <li>1 (cpTransferUp) - Uploading</li>
        ///   <li>2 (cpHttp) - Reserved for future use</li>
        /// </ul>
        /// </remarks>
        public int Direction {
            get { return _Direction; }
        }
        internal int _Direction;
        internal string Charset;
    }

    /// <summary>
    /// Fired when the download or upload transfer completes.
    /// </summary>
    public class BoxEndTransferEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// Whether a download or an upload has completed.
        /// </summary>
        /// <remarks>
        /// One of the following:
        /// <ul>
        ///   <li>0 (cpTransferDown) - Downloading</li>
        ///   <li>1 (cpTransferUp) - Uploading</li>
        ///   <li>2 (cpHttp) - Reserved for future use</li>
        /// </ul>
        /// </remarks>
        public int Direction {
            get { return _Direction; }
        }
        internal int _Direction;
        internal string Charset;
    }

    /// <summary>
    /// Fired after each chunk or part of a multipart directive's data is transferred.
    /// </summary>
    /// <remarks>
    /// This event is used both for progress meters and for aborting
    /// extremely slow transfers.
    /// </remarks>
    public class BoxTransferEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// Whether a download or an upload is progressing.
        /// </summary>
        /// <remarks>
        /// One of the following:
        /// <ul>
        ///   <li>0 (cpTransferDown) - Downloading</li>
        ///   <li>1 (cpTransferUp) - Uploading</li>
        ///   <li>2 (cpHttp) - Reserved for future use</li>
        /// </ul>
        /// </remarks>
        public int Direction {
            get { return _Direction; }
        }
        internal int _Direction;
        
        /// <summary>
        /// The total number of bytes transferred thus far.
        /// </summary>
        public long BytesTransferred {
            get { return _BytesTransferred; }
        }
        internal long _BytesTransferred;
        
        /// <summary>
        /// The percentage of the data transferred.
        /// </summary>
        /// <remarks>-1 if unknown. 0 indicates no data transferred.</remarks>
        public int PercentDone {
            get { return _PercentDone; }
        }
        internal int _PercentDone;
        
        /// <summary>
        /// Raw buffer version of Text
        /// </summary>
        public byte[] TextB {
            get { return _TextB; }
        }
        internal byte[] _TextB;
        
        /// <summary>
        /// The last part of a multipart upload submitted to the server or the last part of a multipart download received from the server.
        /// </summary>
        public string Text {
            // The text is decoded from TextB on every read, using Charset, so the property holds
            // no cached string.
            get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); }
        }
        internal string Charset;
    }

    /// <summary>
    /// Fires when the server submits its SSL certificate.
    /// </summary>
    /// <remarks>
    /// This event provides the means to accept or reject server authentication requests. 
    /// The server certificate's fields are parsed and provided in the argument list
    /// for easy access. To accept a certificate, set the Accept property to true.
    /// </remarks>
    public class BoxSSLServerAuthenticationEventArgs : System.EventArgs
    {
        
        /// <summary>
        /// The encoded certificate (PEM/Base64 encoded).
        /// </summary>
        public byte[] CertEncodedB {
            get { return _CertEncodedB; }
        }
        internal byte[] _CertEncodedB;
        
        /// <summary>
        /// The encoded certificate (PEM/Base64 encoded).
        /// </summary>
        public string CertEncoded {
            // This is decoded from CertEncodedB with Charset on each access, in the same way as
            // Text.
            get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); }
        }
        
        /// <summary>
        /// The certificate's subject.
        /// </summary>
        public string CertSubject {
            get { return _CertSubject; }
        }
        internal string _CertSubject;
        
        /// <summary>
        /// The name of the certificate authority that issued the server's certificate.
        /// </summary>
        public string CertIssuer {
            get { return _CertIssuer; }
        }
        internal string _CertIssuer;
        
        /// <summary>
        /// The status of the certificate.
        /// </summary>
        public string Status {
            get { return _Status; }
        }
        internal string _Status;
        
        /// <summary>
        /// Whether to accept or reject the certificate.
        /// </summary>
        /// <remarks>
        /// To accept the server's SSL certificate, set this parameter to true.
        /// To reject the certificate, set it to false.
        /// </remarks>
        public bool Accept {
            get { return _Accept; }
            // This is the one value a handler writes back. Whatever it holds when the handler
            // returns decides whether the certificate is accepted.
            set { _Accept = value; }
        }
        internal bool _Accept;
        internal string Charset;
    }
}
