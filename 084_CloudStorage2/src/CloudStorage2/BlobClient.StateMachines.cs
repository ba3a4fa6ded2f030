/*
 * Runs the asynchronous blob and container operations of BlobClient as explicit IAsyncStateMachine
 * classes, one class per operation. Each MoveNext checks its inputs against the owning client and
 * builds the resource URL into a TextBuilder3. It then stages headers on the owner, awaits one of
 * the owner's send helpers and, where the operation needs it, reads response headers back into
 * owner fields. The owner's containerName, leaseId, ifMatch, snapshotId, copySourceUrl, metadata
 * and ContentBuffer are state that these machines share, so headers must be staged before the send
 * call that uses them. The state field marks a suspended await by its resume index (0 and up), is
 * set to -1 on resuming, and holds -2 once the task has finished.
 */
using nsoftware.CloudStorage;
using System;
using System.Runtime.CompilerServices;

namespace CloudStorage2
{
  internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents
  {
    private sealed partial class AppendBlockStateMachine : IAsyncStateMachine
    {
      /// <summary>
      /// Appends a block to the blob named by Url. If a copy source URL is set, the request goes
      /// out through SendFileAsync and the machine resumes in state 0; otherwise it goes out
      /// through SetFlagAsync with false and resumes in state 1. Both resume states share the same
      /// tail, so the saved number matters only for taking the awaiter back up.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.State;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState == 0 || currentState == 1)
          {
            // On resume, take the stored awaiter and clear the field so the finished task is no
            // longer referenced. The machine is marked running (-1) before GetResult can throw.
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.State = currentState = -1;
          }
          else
          {
            // On first entry, the container and Url are checked before the URL is built and any
            // header is staged.
            this.Owner.EnsureContainerSet();
            this.Owner.ValidateValue(this.Url, "AppendBlob must be specified when calling this method.", true);
            this.buffer = new TextBuilder3();
            this.Owner.BuildResourceUrl(this.Owner.containerName.GetText(), this.Url, this.buffer);
            this.Owner.AddCustomHeader("comp", "appendblock");
            // Lease and ETag conditions are read from owner fields, so they apply to whichever
            // blob this call targets.
            this.Owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.Owner.leaseId.GetText());
            this.Owner.AddHeaderIfNotEmpty("If-Match", this.Owner.ifMatch.GetText());
            int awaitState;
            if (this.Owner.copySourceUrl.GetLength() > 0)
            {
              this.Owner.AddHeader2("x-ms-copy-source", this.Owner.copySourceUrl.GetText());
              if (this.Owner.Range.GetLength() > 0)
              {
                // Range is wrapped in the byte-range form that x-ms-source-range takes: a Range of
                // "0-511" becomes "bytes=0-511". ContentBuffer is the owner's scratch buffer and
                // is overwritten here.
                this.Owner.ContentBuffer.SetText("bytes=");
                this.Owner.ContentBuffer.Append(this.Owner.Range.GetText());
                this.Owner.AddHeader2("x-ms-source-range", this.Owner.ContentBuffer.GetText());
              }
              // awaitState records which of the two awaits is pending, so that a resume takes the
              // awaiter back from the matching state.
              awaitState = 0;
              taskAwaiter = this.Owner.SendFileAsync(this.buffer.GetText(), 5, "").GetAwaiter();
            }
            else
            {
              awaitState = 1;
              taskAwaiter = this.Owner.SetFlagAsync(this.buffer.GetText(), false).GetAwaiter();
            }
            // The machine suspends only if the task has not finished yet. A task that has already
            // completed falls straight through to GetResult within this same call.
            if (!taskAwaiter.IsCompleted)
            {
              this.State = currentState = awaitState;
              this.awaiter = taskAwaiter;
              AppendBlockStateMachine stateMachine = this;
              // Registers this instance as the continuation. MoveNext runs again when the task
              // completes, with State holding awaitState.
              this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, AppendBlockStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          // Rethrows any failure of the awaited send, so the catch below faults the returned task.
          taskAwaiter.GetResult();
        }
        catch (Exception ex)
        {
          // Failure path: -2 marks the machine finished, and the URL buffer is released before the
          // builder receives the exception.
          this.State = -2;
          this.buffer = null;
          this.Builder.SetException(ex);
          return;
        }
        // Success path: the same cleanup as on failure, then the task completes without a value.
        this.State = -2;
        this.buffer = null;
        this.Builder.SetResult();
      }

      /// <summary>
      /// Nothing to do here. The machine is a class, so the builder already holds this same
      /// instance.
      /// </summary>
      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class ApplyStoredFlagStateMachine : IAsyncStateMachine
    {
      /// <summary>
      /// Holds 0 while the machine is suspended on the token task, -1 after resuming and -2 once
      /// finished; any other value starts a fresh run.
      /// </summary>
      public int state;
      public AsyncTaskMethodBuilder builder;
      public BlobClient owner;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Awaits ObtainTokenAsync2 on the owner's extension handler, then sets the owner's base
      /// authorization from the handler's GrantType. GetResult throws first if the token task
      /// failed, so the authorization is left unchanged on failure.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            taskAwaiter = this.owner.extensionHandler.ObtainTokenAsync2(true).GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              ApplyStoredFlagStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, ApplyStoredFlagStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
          // This runs only after the token task has completed successfully, on both the
          // synchronous path and the resumed path.
          this.owner.SetBaseAuthorization(this.owner.extensionHandler.GrantType());
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class PutPageClearStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public string blobName;
      /// <summary>
      /// Byte offset of the first page; it must be zero or a positive multiple of 512.
      /// </summary>
      public long offset;
      /// <summary>
      /// Number of 512-byte pages to clear; at least 1.
      /// </summary>
      public long pageCount;
      public BlobClient owner;
      private TextBuilder3 range;
      /// <summary>
      /// Last byte of the cleared range, inclusive.
      /// </summary>
      private long end;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Clears a run of pages in a page blob. It sends x-ms-page-write: clear with an x-ms-range
      /// that covers pageCount pages of 512 bytes, starting at offset.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            this.owner.EnsureContainerSet();
            this.owner.ValidateValue(this.blobName, "PageBlob must be specified when calling this method.", true);
            // Offsets of 0, 512 and 1024 pass, while 100 or -512 throw CodecException 202. The
            // check runs before any URL or header is staged.
            if (this.offset < 0L || this.offset % 512L != 0L)
              throw new CodecException(202, "ByteOffset must be greater than or equal to 0, and a multiple of 512.");
            if (this.pageCount < 1L)
              throw new CodecException(202, "PageCount must be greater than or equal to 1.");
            this.range = new TextBuilder3();
            // The end is inclusive, hence the -1. With offset 1024 and pageCount 2, end = 1024 +
            // 2·512 - 1 = 2047, which covers bytes 1024 to 2047.
            this.end = this.offset + this.pageCount * 512L - 1L;
            // The builder named range receives the resource URL, not the byte range; the byte
            // range is formatted into ContentBuffer below.
            this.owner.BuildResourceUrl(this.owner.containerName.GetText(), this.blobName, this.range);
            this.owner.AddCustomHeader("comp", "page");
            this.owner.AddHeader2("x-ms-page-write", "clear");
            // With the example above, this produces the header value bytes=1024-2047.
            this.owner.ContentBuffer.Format("bytes=%lld-%lld", new object[2]
            {
              this.offset,
              this.end
            });
            this.owner.AddHeader2("x-ms-range", this.owner.ContentBuffer.GetText());
            this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            taskAwaiter = this.owner.SendFileAsync(this.range.GetText(), 5, "").GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              PutPageClearStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, PutPageClearStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
        }
        catch (Exception ex)
        {
          this.state = -2;
          // The URL builder is dropped on both the error path and the success path, so the
          // finished machine holds no request text.
          this.range = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.range = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class CopyBlobStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder<string> builder;
      /// <summary>
      /// Source blob name in the current container; required only when no copy source URL is set.
      /// </summary>
      public string sourceBlob;
      public string destBlob;
      /// <summary>
      /// Optional destination container; if empty, the Container property is used.
      /// </summary>
      public string destContainer;
      public BlobClient owner;
      private TextBuilder3 request;
      /// <summary>
      /// The owner's fullUrlMode as it was before this call, put back once the source URL has been
      /// built.
      /// </summary>
      private bool savedSnapshotFlag;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Starts a copy to destBlob. The task's result is the copy id while the copy status is still
      /// "pending", and an empty string for any other status.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        string result;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            // Without a copy source URL, the source is a blob in the current container, so the
            // container and SrcBlob are required. With one, only some destination container is
            // required, taken from either the property or the argument.
            if (this.owner.copySourceUrl.GetLength() == 0)
            {
              this.owner.EnsureContainerSet();
              this.owner.ValidateValue(this.sourceBlob, "SrcBlob must be specified when calling this method.", true);
            }
            else if (this.owner.containerName.GetLength() == 0 && this.owner.GetCharCount(this.destContainer) == 0)
              throw new CodecException(202, "The destination container must be specified using the Container property or DestContainer when CopySourceURL is set.");
            this.owner.ValidateValue(this.destBlob, "DestBlob must be specified when calling this method.", true);
            this.request = new TextBuilder3();
            if (this.owner.copySourceUrl.GetLength() > 0)
            {
              this.owner.AddHeader2("x-ms-copy-source", this.owner.copySourceUrl.GetText());
            }
            else
            {
              // fullUrlMode is switched on only while the source URL is built. The finally puts
              // the previous value back, including when BuildResourceUrl throws.
              this.savedSnapshotFlag = this.owner.fullUrlMode;
              this.owner.fullUrlMode = true;
              try
              {
                this.owner.BuildResourceUrl(this.owner.containerName.GetText(), this.sourceBlob, this.request);
              }
              finally
              {
                if (currentState < 0)
                  this.owner.fullUrlMode = this.savedSnapshotFlag;
              }
              // A set snapshot id is appended as an escaped snapshot query parameter, so that the
              // snapshot, rather than the base blob, becomes the copy source.
              if (this.owner.snapshotId.GetLength() > 0)
              {
                this.request.Append("?snapshot=");
                this.request.AppendEscaped(this.owner.snapshotId.GetText());
              }
              // The source URL is captured as header text at this point, because request is passed
              // again below for the destination URL, and that later text is the target that
              // SendFileAsync receives.
              this.owner.AddHeader2("x-ms-copy-source", this.request.GetText());
            }
            // DestContainer wins over the Container property when it is non-empty. The chosen name
            // is normalized in ContentBuffer before the URL is built.
            this.owner.ContentBuffer.SetText(this.owner.GetCharCount(this.destContainer) > 0 ? this.destContainer : this.owner.containerName.GetText());
            this.owner.ContentBuffer.Normalize();
            this.owner.BuildResourceUrl(this.owner.ContentBuffer.GetText(), this.destBlob, this.request);
            this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            if (this.owner.sendMetadataOnCopy)
              this.owner.AddMetadataHeaders(this.owner.metadata);
            // Without Overwrite, If-None-Match: * makes the request conditional on the destination
            // not existing. With Overwrite, the optional If-Match ETag condition is used instead.
            if (!this.owner.Overwrite)
              this.owner.AddHeader2("If-None-Match", "*");
            else
              this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 5, "").GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              CopyBlobStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, CopyBlobStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
          // ReadCopyHeaders refreshes copyStatus and copyId from the response. A status of
          // "pending" returns copyId; a status such as "success" returns "".
          this.owner.ReadCopyHeaders();
          result = this.owner.copyStatus.Matches("pending") ? this.owner.copyId.GetText() : "";
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.builder.SetResult(result);
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class CreateBlobStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public string blobName;
      /// <summary>
      /// Accepted values are 0, 1 and 2. With a copy source URL only 0 is allowed, and 1 is the
      /// only type that sends x-ms-blob-content-length and requires a size aligned to 512.
      /// </summary>
      public int blobType;
      /// <summary>
      /// Size declared for blobType 1 and unused otherwise; for example 1048576 passes, while 1000
      /// throws.
      /// </summary>
      public long blobSize;
      public BlobClient owner;
      /// <summary>
      /// Length of the local upload data. It is non-zero only for blobType 0 without a copy source,
      /// and it is also passed to SetSizeAsync.
      /// </summary>
      private long size;
      private TextBuilder3 request;
      private TextBuilder3 message;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Creates a blob along one of five paths and saves the path in step, so that a resumed call
      /// knows whether a second await is due. The paths are: 0 resize only, 1 create from a copy
      /// source, 2 send then resize, 4 SetFlagAsync, and 5 for blob types 1 and 2. Only path 2
      /// awaits twice, and state 3 is the resume point of its second await.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          CreateBlobStateMachine stateMachine;
          int step;
          // States 0 to 5 are resume points. step takes the saved state, so the step == 2 check
          // below still works after a resume; after a resume in state 3, step is 3 and the method
          // finishes.
          if (currentState >= 0 && currentState <= 5)
          {
            step = currentState;
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          else
          {
            this.owner.EnsureContainerSet();
            this.owner.ValidateValue(this.blobName, "Blob must be specified when calling this method.", true);
            if (this.owner.copySourceUrl.GetLength() > 0 && this.blobType != 0)
              throw new CodecException(202, "When creating a blob from url, the blob type must be BlockBlob.");
            if (this.blobType < 0 || this.blobType > 2)
              throw new CodecException(202, "BlobType must be 0, 1, or 2.");
            if (this.blobType == 1 && (this.blobSize < 0L || this.blobSize % 512L != 0L))
              throw new CodecException(202, "When creating a page blob, PageBlobSize must be greater than or equal to 0, and a multiple of 512.");
            this.size = 0L;
            bool resizeOnly = false;
            if (this.blobType == 0 && this.owner.copySourceUrl.GetLength() == 0)
            {
              this.owner.ValidateReadableFile();
              this.size = this.owner.GetContentLength(this.owner.localData);
              // When maxSingleUploadSize is -1, a single upload is capped at 5368709120 bytes (5 ×
              // 1024³), the 5 GB named in the message. With any other setting, data larger than
              // the limit goes down path 2 instead.
              if (this.owner.maxSingleUploadSize == -1L && this.size > 5368709120L)
              {
                this.message = new TextBuilder3();
                this.message.SetText("When performing a direct upload,  upload data size cannot be greater than ");
                this.message.AppendNumber(5L);
                this.message.Append(" GB.");
                throw new CodecException(202, this.message.GetText());
              }
              // A positive StartByte turns the call into a resize only: no create request is built
              // and only SetSizeAsync runs.
              resizeOnly = this.owner.StartByte > 0L;
            }
            if (resizeOnly)
            {
              step = 0;
              taskAwaiter = this.owner.SetSizeAsync(this.blobName, this.size).GetAwaiter();
            }
            else
            {
              this.request = new TextBuilder3();
              this.owner.BuildResourceUrl(this.owner.containerName.GetText(), this.blobName, this.request);
              // WriteBlobType writes the type text into ContentBuffer, which is read straight back
              // as the x-ms-blob-type value.
              this.owner.WriteBlobType(this.blobType, this.owner.ContentBuffer);
              this.owner.AddHeader2("x-ms-blob-type", this.owner.ContentBuffer.GetText());
              this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
              if (this.blobType == 1)
                this.owner.AddLongHeader("x-ms-blob-content-length", this.blobSize);
              if (this.owner.sendMetadataOnCreate)
                this.owner.AddMetadataHeaders(this.owner.metadata);
              // The same overwrite rule as the copy operation: If-None-Match: * unless Overwrite
              // is set, otherwise the optional If-Match.
              if (!this.owner.Overwrite)
                this.owner.AddHeader2("If-None-Match", "*");
              else
                this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
              if (this.blobType != 0)
              {
                step = 5;
                taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 5, "").GetAwaiter();
              }
              else if (this.owner.copySourceUrl.GetLength() > 0)
              {
                this.owner.AddHeader2("x-ms-copy-source", this.owner.copySourceUrl.GetText());
                step = 1;
                taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 5, "").GetAwaiter();
              }
              else if (this.size > this.owner.maxSingleUploadSize && this.owner.maxSingleUploadSize != -1L)
              {
                step = 2;
                taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 5, "").GetAwaiter();
              }
              else
              {
                step = 4;
                taskAwaiter = this.owner.SetFlagAsync(this.request.GetText(), true).GetAwaiter();
              }
            }
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = step;
              this.awaiter = taskAwaiter;
              stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, CreateBlobStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          taskAwaiter.GetResult();
          // Path 2 follows its send with SetSizeAsync on the same blob and size. A resume from
          // state 3 skips this block because step is 3.
          if (step == 2)
          {
            taskAwaiter = this.owner.SetSizeAsync(this.blobName, this.size).GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 3;
              this.awaiter = taskAwaiter;
              stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, CreateBlobStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
            taskAwaiter.GetResult();
          }
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class CreateContainerStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public BlobClient owner;
      private TextBuilder3 request;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Creates the container named by the Container property. It builds the container URL with an
      /// empty blob name, adds restype=container and, if sendMetadataOnCreate is set, the metadata,
      /// then sends once.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            this.owner.EnsureContainerSet();
            this.request = new TextBuilder3();
            this.owner.BuildResourceUrl(this.owner.containerName.GetText(), "", this.request);
            this.owner.AddCustomHeader("restype", "container");
            if (this.owner.sendMetadataOnCreate)
              this.owner.AddMetadataHeaders(this.owner.metadata);
            taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 5, "").GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              CreateContainerStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, CreateContainerStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class SnapshotBlobStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder<string> builder;
      public string blobName;
      public BlobClient owner;
      private TextBuilder3 request;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Takes a snapshot of the blob, with optional lease, If-Match and metadata headers. The
      /// task's result is the value of the response's x-ms-snapshot header.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        string result;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            this.owner.EnsureContainerSet();
            this.owner.ValidateValue(this.blobName, "Blob must be specified when calling this method.", true);
            this.request = new TextBuilder3();
            this.owner.BuildResourceUrl(this.owner.containerName.GetText(), this.blobName, this.request);
            this.owner.AddCustomHeader("comp", "snapshot");
            this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            if (this.owner.sendMetadataOnSnapshot)
              this.owner.AddMetadataHeaders(this.owner.metadata);
            taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 5, "").GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              SnapshotBlobStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, SnapshotBlobStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
          // The header is read after GetResult, so it comes from this request's response; a failed
          // request never reaches this line.
          result = this.owner.FindHeaderValue("x-ms-snapshot");
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.builder.SetResult(result);
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class DeleteBlobStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public string blobName;
      /// <summary>
      /// 0 sends no x-ms-delete-snapshots header, 1 sends "only" and 2 sends "include". The value
      /// is neither checked nor used when a snapshot id is set.
      /// </summary>
      public int deleteAction;
      public BlobClient owner;
      private TextBuilder3 request;
      private TaskAwaiter awaiter;

      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            this.owner.EnsureContainerSet();
            this.owner.ValidateValue(this.blobName, "Blob must be specified when calling this method.", true);
            // The DeleteAction range check is skipped when a snapshot id is set, since that path
            // never reads deleteAction.
            if (this.owner.snapshotId.GetLength() == 0 && (this.deleteAction < 0 || this.deleteAction > 2))
              throw new CodecException(202, "DeleteAction must be 0, 1, or 2.");
            this.request = new TextBuilder3();
            this.owner.BuildResourceUrl(this.owner.containerName.GetText(), this.blobName, this.request);
            this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            // A set snapshot id targets that snapshot through the snapshot parameter in place of
            // any delete-snapshots header.
            if (this.owner.snapshotId.GetLength() > 0)
            {
              this.owner.AddCustomHeader("snapshot", this.owner.snapshotId.GetText());
            }
            else
            {
              if (this.deleteAction >= 1)
                this.owner.AddHeader2("x-ms-delete-snapshots", this.deleteAction == 1 ? "only" : "include");
            }
            // permanentDelete adds deletetype=permanent whichever branch above was taken.
            if (this.owner.permanentDelete)
              this.owner.AddCustomHeader("deletetype", "permanent");
            // Delete requests in this class pass 6 to SendFileAsync, where the other requests here
            // pass 5.
            taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 6, "").GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              DeleteBlobStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, DeleteBlobStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class DeleteContainerStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public BlobClient owner;
      private TextBuilder3 request;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Deletes the container named by the Container property. It builds the URL with
      /// restype=container and the optional lease and If-Match conditions, then sends once with 6,
      /// as the blob delete does.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            this.owner.EnsureContainerSet();
            this.request = new TextBuilder3();
            this.owner.BuildResourceUrl(this.owner.containerName.GetText(), "", this.request);
            this.owner.AddCustomHeader("restype", "container");
            this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            taskAwaiter = this.owner.SendFileAsync(this.request.GetText(), 6, "").GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              DeleteContainerStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, DeleteContainerStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class ReadBlobRangeStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public string blobName;
      public BlobClient owner;
      private TextBuilder3 request;
      private TextBuilder3 rangeRequest;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Downloads the blob, or the range that BuildRangeHeader produces, in two awaits.
      /// SendDataAsync fetches the response (resume state 0), then ProcessDataAsync handles it with
      /// localData (resume state 1).
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          // Request setup runs only on first entry; a resume in state 0 or 1 skips straight to its
          // await.
          if (currentState != 0 && currentState != 1)
          {
            this.owner.EnsureContainerSet();
            this.owner.ValidateValue(this.blobName, "Blob must be specified when calling this method.", true);
            this.request = new TextBuilder3();
            this.rangeRequest = new TextBuilder3();
            this.owner.BuildResourceUrl(this.owner.containerName.GetText(), this.blobName, this.request);
            this.owner.AddHeader("snapshot", this.owner.snapshotId.GetText());
            this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            this.owner.BuildRangeHeader(this.rangeRequest);
            this.owner.AddHeaderIfNotEmpty("x-ms-range", this.rangeRequest.GetText());
          }
          TaskAwaiter taskAwaiter;
          ReadBlobRangeStateMachine stateMachine;
          if (currentState != 1)
          {
            try
            {
              if (currentState != 0)
              {
                // Transfer bookkeeping begins before the send and is closed by RestartTransfer in
                // the finally below.
                this.owner.PrepareResume(true);
                this.owner.BeginTransfer(true);
                taskAwaiter = this.owner.SendDataAsync(this.request.GetText(), 1, "", false).GetAwaiter();
                if (!taskAwaiter.IsCompleted)
                {
                  this.state = currentState = 0;
                  this.awaiter = taskAwaiter;
                  stateMachine = this;
                  this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, ReadBlobRangeStateMachine>(ref taskAwaiter, ref stateMachine);
                  return;
                }
              }
              else
              {
                taskAwaiter = this.awaiter;
                this.awaiter = new TaskAwaiter();
                this.state = currentState = -1;
              }
              taskAwaiter.GetResult();
            }
            finally
            {
              // Suspending sets currentState to 0 before the early return, so this finally skips
              // RestartTransfer then. It runs only once the send has completed or thrown.
              if (currentState < 0)
                this.owner.RestartTransfer();
            }
            // Reached only after a successful send; a failed send skips processing and faults the
            // task through the outer catch.
            taskAwaiter = this.owner.ProcessDataAsync(this.owner.localData, true).GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 1;
              this.awaiter = taskAwaiter;
              stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, ReadBlobRangeStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.request = null;
          this.rangeRequest = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.request = null;
        this.rangeRequest = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }

    [CompilerGenerated]
    private sealed class CommitBlockListStateMachine : IAsyncStateMachine
    {
      public int state;
      public AsyncTaskMethodBuilder builder;
      public string blobName;
      public BlobClient owner;
      /// <summary>
      /// Receives the blob's properties from FetchBlobPropertiesAsync and then becomes the only
      /// entry of owner.blobs.
      /// </summary>
      private RequestContext listing;
      private BlobListing item;
      /// <summary>
      /// The loop counter lives on the machine, together with item.
      /// </summary>
      private int index;
      private TaskAwaiter awaiter;

      /// <summary>
      /// Fetches the properties of the blob, or of the snapshot given by snapshotId, and publishes
      /// them. It sets the committed block count, replaces the blobs list and metadata, fires
      /// BlobList, then fires one MetadataList event per metadata entry.
      /// </summary>
      void IAsyncStateMachine.MoveNext()
      {
        int currentState = this.state;
        try
        {
          TaskAwaiter taskAwaiter;
          if (currentState != 0)
          {
            this.owner.EnsureContainerSet();
            this.owner.ValidateValue(this.blobName, "Blob must be specified when calling this method.", true);
            this.owner.AddHeaderIfNotEmpty("If-Match", this.owner.ifMatch.GetText());
            // The lease header is sent only for the base blob, not when a snapshot is targeted.
            if (this.owner.snapshotId.GetLength() == 0)
              this.owner.AddHeaderIfNotEmpty("x-ms-lease-id", this.owner.leaseId.GetText());
            this.listing = new RequestContext();
            taskAwaiter = this.owner.FetchBlobPropertiesAsync(this.blobName, this.owner.snapshotId.GetText(), this.listing).GetAwaiter();
            if (!taskAwaiter.IsCompleted)
            {
              this.state = currentState = 0;
              this.awaiter = taskAwaiter;
              CommitBlockListStateMachine stateMachine = this;
              this.builder.AwaitUnsafeOnCompleted<TaskAwaiter, CommitBlockListStateMachine>(ref taskAwaiter, ref stateMachine);
              return;
            }
          }
          else
          {
            taskAwaiter = this.awaiter;
            this.awaiter = new TaskAwaiter();
            this.state = currentState = -1;
          }
          taskAwaiter.GetResult();
          this.owner.ReadCopyHeaders();
          // committedBlockCount is parsed from the x-ms-blob-committed-block-count response
          // header.
          this.owner.committedBlockCount = this.owner.ParseLong(this.owner.FindHeaderValue("x-ms-blob-committed-block-count"));
          // Clearing first leaves blobs with exactly this one listing.
          this.owner.blobs.Clear();
          this.owner.blobs.Add(this.listing);
          // Metadata is cleared before the response headers are read, so entries from an earlier
          // call do not remain.
          this.owner.metadata.Clear();
          this.owner.ReadMetadataHeaders(this.owner.metadata);
          // BlobList fires after blobs and metadata are updated, so handlers see the state from
          // this response.
          this.owner.FireBlobList(this.listing.GetQuery(), this.listing.GetProtocol(), this.listing.GetPriority(), this.listing.GetFragment(), this.listing.GetTimestamp(), this.listing.GetSession(), this.listing.GetRealm(), this.listing.GetScheme(), this.listing.GetOrigin(), this.listing.IsCompressed(), this.listing.IsSecure(), this.listing.GetRetryCount());
          this.item = null;
          // Each metadata entry is cast to BlobListing for its name and value. With no metadata in
          // the response, no MetadataList event fires.
          for (this.index = 0; this.index < this.owner.metadata.Count; this.index++)
          {
            this.item = (BlobListing) this.owner.metadata[this.index];
            this.owner.FireMetadataList(this.owner.containerName.GetText(), this.listing.GetQuery(), this.listing.GetFragment(), this.item.GetName(), this.item.GetValue());
          }
        }
        catch (Exception ex)
        {
          this.state = -2;
          this.listing = null;
          this.item = null;
          this.builder.SetException(ex);
          return;
        }
        this.state = -2;
        this.listing = null;
        this.item = null;
        this.builder.SetResult();
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
      {
      }
    }
  }
}
