using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class AzureBlob {
        public async Task AbortCopy(string destBlob, string copyId, CancellationToken cancellationToken)
        {
            // The token is registered before the blocking call starts, so a cancellation that
            // arrives while the work is running can reach it. Task.Run itself is not given the
            // token, so this registration is the only route for cancellation.
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The synchronous call runs on a thread-pool thread so the calling thread, often the
              // UI thread, stays responsive. Exceptions from obj surface when the task is awaited.
              await Task.Run(() => obj.CW(destBlob, copyId));
            }
            finally
            {
              // Deregistering in finally keeps registration and deregistration paired, whether the
              // call completes, throws or is cancelled.
              DeregisterCancellationToken();
            }
        }

        public async Task AddBlock(string id, int blockListType, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.IO(id, blockListType));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task AddMetadata(string name, string value, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.Kd(name, value));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.Yt(name, value));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task AppendBlock(string appendBlob, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.Ue(appendBlob));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task Authorize(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.GA());
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task CalcAuthorization(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.Bc());
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task ClearPages(string pageBlob, long byteOffset, long pageCount, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.AH(pageBlob, byteOffset, pageCount));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task<string> Config(string configurationString, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The returned string is passed back unchanged from obj.U, and the call uses the
              // same register, run and deregister sequence as the methods without results.
              var retVal = await Task.Run(() => obj.U(configurationString));
              return retVal;
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task<string> CopyBlob(string srcBlob, string destBlob, string destContainer, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The string result of obj.Be is returned to the caller as is, and AbortCopy takes a
              // copyId string.
              var retVal = await Task.Run(() => obj.Be(srcBlob, destBlob, destContainer));
              return retVal;
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task CreateBlob(string blob, int blobType, long pageBlobSize, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.FH(blob, blobType, pageBlobSize));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task CreateContainer(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.HT());
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task<string> CreateSnapshot(string blob, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              var retVal = await Task.Run(() => obj.PU(blob));
              return retVal;
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task DeleteBlob(string blob, int deleteAction, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.Zi(blob, deleteAction));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task DeleteContainer(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.LT());
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public async Task GetBlob(string blob, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              await Task.Run(() => obj.XV(blob));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

  }
}
