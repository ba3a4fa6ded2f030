/*
 * Exposes the Linode component's awaitable operations (multipart upload steps, metadata and query
 * parameters, ACL updates, header reset, custom requests, stream attachment and configuration) by
 * forwarding each to the inner object obj with a CancellationToken. Every guarded method runs the
 * same sequence: call RTKCheck, wait on that method's own guard unless the component is disposed,
 * hand the token to obj, await the matching obj call, then in finally clear the token and release
 * the guard. A CodecException from obj is first given to CheckCancelException and otherwise
 * rethrown as a CloudStorageException tagged "Linode". Overloads without a token pass
 * CancellationToken.None.
 */
using System;
using CloudStorage2;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System.ComponentModel;

namespace nsoftware.@async.CloudStorage {
    public partial class Linode : Component, IChunkSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
        /// <summary>
        /// Static, so a single slot is shared by every Linode instance; it starts as null.
        /// </summary>
        private static object httpCtx = null;
        /// <summary>
        /// Static and readonly, so every Linode instance shares one lock object.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        /// <summary>
        /// guardHeld becomes true only after WaitAsync completes, so if the wait is cancelled or
        /// throws, the finally block neither clears the token nor releases a guard this call never
        /// took. When disposed is already true the guard is skipped entirely and the call runs
        /// without serialization; Release is also skipped if disposal happened while the call was
        /// running.
        /// </summary>
        public async Task AbortMultipartUpload(string objectName,string uploadId, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await AbortMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    // The token is set only after the guard is taken, so a second caller of this
                    // same method, still waiting on the guard, cannot replace it mid-call.
                    obj.UseCancellationToken(cancellationToken);
                    await obj.AbortMultipartUploadAsync(objectName,uploadId);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    // Clearing the token back to CancellationToken.None keeps this call's token
                    // from reaching later calls on obj; this happens only when the guard was held.
                    if (guardHeld && !disposed) AbortMultipartUploadGuard.Release();}}

        /// <summary>
        /// Same guarded sequence; name and value reach obj unchanged, with no null or empty check
        /// at this level.
        /// </summary>
        public async Task AddMetadata(string name,string value, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await AddMetadataGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.AddMetadataAsync(name,value);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) AddMetadataGuard.Release();}}

        public async Task AddQueryParam(string name,string value, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await AddQueryParamGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.AddQueryParamAsync(name,value);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) AddQueryParamGuard.Release();}}



        /// <summary>
        /// The result is stored in rVal and returned from inside try; the finally block still runs
        /// before the returned task completes, so the guard is released first.
        /// </summary>
        public async Task<Boolean> CheckVersioningEnabled(CancellationToken cancellationToken){RTKCheck();Boolean rVal;bool guardHeld = false;try {if (!disposed)
                    { await CheckVersioningEnabledGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    rVal=await obj.CheckVersioningEnabledAsync();
                    return rVal;
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) CheckVersioningEnabledGuard.Release();}}

        /// <summary>
        /// Forwards objectName and uploadId in the same order, with nothing validated here.
        /// </summary>
        public async Task CompleteMultipartUpload(string objectName,string uploadId, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await CompleteMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.CompleteMultipartUploadAsync(objectName,uploadId);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) CompleteMultipartUploadGuard.Release();}}

        /// <summary>
        /// The switch matches case-sensitively, and the keys it answers directly return before
        /// RTKCheck, the guard and obj are reached.
        /// </summary>
        public async Task<string> Config(string configurationString, CancellationToken cancellationToken){switch (configurationString){
                    case "NodeID":return SystemInfo.NodeId();
                    case "BuildInfo":return "24.0.9046";
                    case "MajorVersion":return "24";
                    // Passes this.rtk and an empty string through to LicenseHelper.D and returns
                    // its result as is.
                    case "LicenseInfo":return LicenseHelper.D(80,typeof (Linode),this.rtk,"");
                    // Example: "  UseFIPSCompliantAPI=true" trims to a case-insensitive prefix
                    // match (current culture), and IndexOf('=') on the untrimmed string is above
                    // zero, so LicenseHelper.o runs; "UseFIPSCompliantAPI" alone gives -1 and is
                    // only forwarded. A null key skips this test. After break, the string still
                    // goes on to obj.
                    default:if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) == true && configurationString.IndexOf('=') > 0){LicenseHelper.o(this.rtk);
                    }break;
                    }RTKCheck();string rVal;bool guardHeld = false;try {if (!disposed)
                    { await ConfigGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    // Any key not answered above, including the FIPS setting and null, is sent to
                    // obj, and its reply string is returned to the caller.
                    rVal=await obj.SendConfigAsync(configurationString);
                    return rVal;
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) ConfigGuard.Release();}}



/// <summary>
/// Copies a Part of an Object into a Part of another Multipart Upload.
/// </summary>
public async Task CopyObjectPart(string srcObjectName,string destBucket,string destObjectName,int destPartNumber,string destUploadId, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await CopyObjectPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    // Forwards all five arguments in order; destPartNumber is not range-checked
                    // here.
                    obj.UseCancellationToken(cancellationToken);
                    await obj.CopyPartAsync(srcObjectName,destBucket,destObjectName,destPartNumber,destUploadId);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) CopyObjectPartGuard.Release();}}

/// <summary>
/// Unlike the other methods here, performs no RTKCheck or guard step itself and simply returns the
/// task from ResetAsync.
/// </summary>
public Task Reset(CancellationToken cancellationToken){return ResetAsync(cancellationToken);}

        /// <summary>
        /// With CancellationToken.None the wait on the guard and the obj call cannot be cancelled,
        /// so this overload waits until any earlier ResetHeaders call finishes.
        /// </summary>
        public Task ResetHeaders(){return ResetHeaders(CancellationToken.None);}

        public async Task ResetHeaders(CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await ResetHeadersGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.ResetHeadersAsync();
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) ResetHeadersGuard.Release();}}

        /// <summary>
        /// Delegates with CancellationToken.None; httpMethod, objectName and requestBody pass
        /// through unchanged.
        /// </summary>
        public Task SendCustomRequest(string httpMethod,string objectName,string requestBody){return SendCustomRequest(httpMethod,objectName,requestBody,CancellationToken.None);}

/// <summary>Construct and make a custom request to the Cloud Storage service.</summary> 
public async Task SendCustomRequest(string httpMethod,string objectName,string requestBody, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await SendCustomRequestGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.SendCustomRequestAsync(httpMethod,objectName,requestBody);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) SendCustomRequestGuard.Release();}}

        public Task SetDownloadStream(Stream downloadStream){return SetDownloadStream(downloadStream,CancellationToken.None);}

        /// <summary>
        /// The stream is cast to CloudStorage2.ContentStream inside try, but only CodecException is
        /// translated, so any other exception from the cast or the call reaches the caller
        /// unwrapped.
        /// </summary>
        public async Task SetDownloadStream(Stream downloadStream, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await SetDownloadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    // Any exception other than CodecException thrown here still runs finally, so
                    // the token is cleared and the guard released.
                    await obj.AttachInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) SetDownloadStreamGuard.Release();}}

        public Task SetUploadStream(Stream uploadStream){return SetUploadStream(uploadStream,CancellationToken.None);}

        /// <summary>
        /// The stream is handed to obj as is; this method neither disposes nor repositions it, so
        /// the caller keeps ownership.
        /// </summary>
        public async Task SetUploadStream(Stream uploadStream, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await SetUploadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) SetUploadStreamGuard.Release();}}

        public Task<string> StartMultipartUpload(string objectName){return StartMultipartUpload(objectName,CancellationToken.None);}

        /// <summary>
        /// Same guarded sequence; the string from StartMultipartUploadAsync is returned unchanged
        /// once finally has released the guard.
        /// </summary>
        public async Task<string> StartMultipartUpload(string objectName, CancellationToken cancellationToken){RTKCheck();string rVal;bool guardHeld = false;try {if (!disposed)
                    { await StartMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    rVal=await obj.StartMultipartUploadAsync(objectName);
                    return rVal;
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) StartMultipartUploadGuard.Release();}}

        public Task UpdateBucketACL(){return UpdateBucketACL(CancellationToken.None);}

        /// <summary>
        /// Forwards no arguments to SetBucketAclAsync; RTKCheck, guard and token handling are the
        /// same as in the other methods.
        /// </summary>
        public async Task UpdateBucketACL(CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await UpdateBucketACLGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.SetBucketAclAsync();
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) UpdateBucketACLGuard.Release();}}

        public Task UpdateObjectACL(string objectName){return UpdateObjectACL(objectName,CancellationToken.None);}

        /// <summary>
        /// objectName is forwarded to SetObjectAclAsync with no check at this level.
        /// </summary>
        public async Task UpdateObjectACL(string objectName, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await UpdateObjectACLGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.SetObjectAclAsync(objectName);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    if (guardHeld && !disposed) UpdateObjectACLGuard.Release();}}

        /// <summary>
        /// Without a token, a caller blocked behind another UploadPart call on the same guard
        /// cannot give up early.
        /// </summary>
        public Task UploadPart(string objectName,int partNumber,string uploadId){return UploadPart(objectName,partNumber,uploadId,CancellationToken.None);}

        /// <summary>
        /// Each call waits on UploadPartGuard, so concurrent UploadPart calls on one instance run
        /// one at a time; partNumber and uploadId pass through unchanged.
        /// </summary>
        public async Task UploadPart(string objectName,int partNumber,string uploadId, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await UploadPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.UseCancellationToken(cancellationToken);
                    await obj.UploadPartAsync(objectName,partNumber,uploadId);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
                    // As elsewhere, the release is skipped once disposed is true, even if this
                    // call held the guard.
                    if (guardHeld && !disposed) UploadPartGuard.Release();}}
    }
}
