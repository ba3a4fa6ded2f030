using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class Linode {
/// <summary>Checks wether the specified bucket exists</summary> 
public async Task<Boolean> BucketExists(CancellationToken cancellationToken){RTKCheck();Boolean rVal;bool guardHeld = false;try {if (!disposed)
                    { await BucketExistsGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.e(cancellationToken);
                    // Returning inside try still runs finally, so the token is reset and the guard
                    // released before the caller gets the result.
                    rVal=await obj.nO();
                    return rVal;
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.e(CancellationToken.None);
                    if (guardHeld && !disposed) BucketExistsGuard.Release();}}

/// <summary>Copy an object to a new bucket/object.</summary> 
public async Task CopyObject(string srcObjectName,string destBucket,string destObjectName, CancellationToken cancellationToken){RTKCheck();bool guardHeld = false;try {if (!disposed)
                    { await CopyObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
                    obj.e(cancellationToken);
                    await obj.S(srcObjectName,destBucket,destObjectName);
                    }catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}finally {if (guardHeld) obj.e(CancellationToken.None);
                    if (guardHeld && !disposed) CopyObjectGuard.Release();}}

  

// The same operation as the guarded ResetAsync in Linode.AsyncMethodsGToS.cs, which Reset now runs.
public async Task Reset(CancellationToken cancellationToken){try {RTKCheck();try {if (disposed)
                    return
;yb.HI.E(ref httpCtx);obj.h();}finally {this.obj.fe(cancellationToken);}}catch (CodecException __ex){CheckCancelException(__ex);throw new CloudStorageException(__ex,"Linode");}}

  }
}
