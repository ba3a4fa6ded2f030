/*
 * Serves a remote file through the macOS pasteboard on demand. Init creates an empty placeholder
 * file in a per-request temporary directory and registers this object with NSFileCoordinator as
 * that file's presenter. When a reader coordinates access, RelinquishPresentedItemToReader starts
 * the transfer and blocks until it ends. The transfer first requests the file size if it is
 * unknown, then requests successive chunks through the Request delegate. Each
 * OnFileContentsResponse writes one chunk at the running offset and asks for the next. All events
 * pass through a table-driven state machine, and finishing, cancelling or failing releases the
 * blocked reader.
 */
using AppKit;
using Foundation;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Daldevel.Rdp.Native
{
    internal class PasteboardFileContentsRequest : NSFilePresenter
    {
        /// <summary>
        /// The result is compared with ChannelError.Ok; any other value moves the request to Error.
        /// </summary>
        internal delegate uint DoSendFileContentsRequest(CLIPRDR_FILE_CONTENTS_REQUEST fileContentsRequest);

        internal DoSendFileContentsRequest Request { get; set; }
        /// <summary>
        /// Each instance takes the next value of a shared counter, incremented atomically. The
        /// value is sent as streamId in every request.
        /// </summary>
        internal int StreamId { get; private set; }
        public override NSOperationQueue PresentedItemOperationQueue => operationQueue;
        public override NSUrl PresentedItemURL => pasteboardFilePath;

        /// <summary>
        /// Upper bound on bytes asked for per range request (64 KiB).
        /// </summary>
        const uint CHUNK_SIZE = 65536;

        /// <summary>
        /// The numeric order of State and Events matters, because the values index the rows and
        /// columns of stateMachine.
        /// </summary>
        private enum State {
            Created,
            Intitialized,
            Started,
            Cancelled,
            Finished,
            Error
        }
        private enum Events
        {
            Initialize,
            Start,
            Cancel,
            Finish,
            Error
        }

        /// <summary>
        /// Rows are indexed by the current state and columns by the event. Only these cells act:
        /// Initialize from Created, Start from Initialized, Cancel or Finish from Started, and
        /// Error from any of those three states. Cancelled, Finished and Error ignore every event,
        /// so those states are final.
        /// </summary>
        private Action[,] stateMachine;

        private static int _StreamId;
        private static string TempDirectory;
        protected const string Tag = "Daldevel.Rdp.Cliprdr";

        private readonly string fileName;
        private readonly int listIndex;
        private readonly NSDate modificationDate;
        private readonly NSUrl pasteboardFilePath;
        /// <summary>
        /// A fresh GUID per instance gives each request its own subdirectory, so files with the
        /// same name from different requests do not collide.
        /// </summary>
        private readonly string tempDirectory = Guid.NewGuid().ToString();

        private bool addedToFileCoordinator;
        private ulong fileBytesReceived;
        /// <summary>
        /// Null means the size is unknown, so the transfer starts with a size request.
        /// </summary>
        private ulong? fileSize;
        private State state;
        private NSOperationQueue operationQueue = new NSOperationQueue();
        /// <summary>
        /// Created in Initialize and set by Cancel, Finish and Error to release the thread waiting
        /// in RelinquishPresentedItemToReader.
        /// </summary>
        private ManualResetEventSlim waitHandle;

        /// <summary>
        /// Creates the shared base temporary directory once per process.
        /// </summary>
        static PasteboardFileContentsRequest()
        {
            TempDirectory = Path.Combine(Path.GetTempPath(), "com.daldevel.rdp");
            Directory.CreateDirectory(TempDirectory);
        }

        public PasteboardFileContentsRequest(int listIndex, string fileName, NSDate modificationDate, ulong? fileSize)
        {
            stateMachine = new Action[,] {
                { Initialize, DoNothing, DoNothing, DoNothing, Error},
                { DoNothing, Start, DoNothing, DoNothing, Error},
                { DoNothing, DoNothing, Cancel, Finish, Error},
                { DoNothing, DoNothing, DoNothing, DoNothing, DoNothing},
                { DoNothing, DoNothing, DoNothing, DoNothing, DoNothing},
                { DoNothing, DoNothing, DoNothing, DoNothing, DoNothing }
            };

            // A failure sets Error directly rather than through the table, which leaves the
            // instance inert because every later event is ignored.
            try {
                Directory.CreateDirectory(Path.Combine(TempDirectory, tempDirectory));
            } catch (Exception e) {
                NativeRdp.WLog_DBG(Tag, $"Failed to create temporary directory {e}");
                state = State.Error;
            }

            this.listIndex = listIndex;
            this.fileName = fileName;
            this.fileSize = fileSize;
            this.modificationDate = modificationDate;

            var requestDirectory = Path.Combine(TempDirectory, this.tempDirectory);
            // Rejects names that resolve outside the request directory. For example, "../x"
            // resolves to its parent, and an absolute name such as "/etc/x" replaces the base in
            // Path.Combine; both fail the check.
            if (!IsInsideDirectory(requestDirectory, Path.Combine(requestDirectory, this.fileName))) {
                NativeRdp.WLog_DBG(Tag, $"File name {this.fileName} resolves outside of the temporary directory");
                state = State.Error;
            }

            pasteboardFilePath = NSUrl.CreateFileUrl(new string[] { TempDirectory, this.tempDirectory, this.fileName });
            StreamId = Interlocked.Increment(ref _StreamId);
        }
        
        /// <summary>
        /// Removes the presenter, then sends Cancel, which only acts while Started and releases any
        /// waiting reader. It then deletes the temporary directory recursively, logging a failure
        /// instead of throwing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemovePresenter();
                TransitionToState(Events.Cancel);
                var tempPath = Path.Combine(TempDirectory, tempDirectory);
                if (Directory.Exists(tempPath))
                {
                    try {
                        Directory.Delete(tempPath, true);
                    } catch (Exception e) {
                        NativeRdp.WLog_DBG(Tag, $"Failed to delete temporary directory {e}");
                    }
                }

                operationQueue?.Dispose();
                waitHandle?.Dispose();
                pasteboardFilePath?.Dispose();
                modificationDate?.Dispose();
            }

            base.Dispose(disposing);
        }

        internal void Init()
        {
            TransitionToState(Events.Initialize);
        }

        /// <summary>
        /// Responses are ignored unless the state is Started. Every path returns ChannelError.Ok,
        /// and problems are reported by moving to Error instead. A failure flag ends the transfer.
        /// The first response after an unknown size carries the size as an 8-byte integer.
        /// </summary>
        internal ChannelError OnFileContentsResponse(CLIPRDR_FILE_CONTENTS_RESPONSE fileContentsResponse)
        {
            if (state != State.Started) {
                return ChannelError.Ok;
            }

            if (fileContentsResponse.common.msgFlags == Constants.CB_RESPONSE_FAIL) {
                TransitionToState(Events.Error);
                return ChannelError.Ok;
            }

            if (!fileSize.HasValue) { // This is the file size response
                fileSize = (ulong)Marshal.ReadInt64(fileContentsResponse.requestedData);
            } else {
                // Four bytes (the size of a UInt32) are subtracted from dataLen to get the file
                // bytes. For example, a dataLen of 65540 writes 65536 bytes at the current offset.
                var dataLen = fileContentsResponse.common.dataLen - Marshal.SizeOf<UInt32>();
                using (var fileHandle = NSFileHandle.OpenWriteUrl(PresentedItemURL, out var error)) {
                    if (error != null) {
                        NativeRdp.WLog_DBG(Tag, $"Failed to get a write handle for ${PresentedItemURL}");
                        TransitionToState(Events.Error);
                        return ChannelError.Ok;
                    }
                    fileHandle.SeekToFileOffset(fileBytesReceived);
                    // With freeWhenDone false, NSData wraps the response buffer without copying it
                    // and does not free it.
                    using (var data = NSData.FromBytesNoCopy(fileContentsResponse.requestedData, (nuint)dataLen, false)) {
                        fileHandle.WriteData(data);
                        fileBytesReceived += (ulong)dataLen;
                    }
                }
            }

            // After either branch, the code finishes once the bytes received equal the size, or
            // otherwise requests the next chunk. For example, a 150000-byte file arrives as 65536,
            // 65536 and 18928 bytes; a size of 0 finishes right after the size response.
            if (fileSize.HasValue) {
                var bytesLeft = fileSize.Value - fileBytesReceived;
                if (bytesLeft == 0) {
                    TransitionToState(Events.Finish);
                    return ChannelError.Ok;
                } else {
                    if (SendFileChunkRequest() != (uint)ChannelError.Ok) {
                        TransitionToState(Events.Error);
                        return ChannelError.Ok;
                    }
                }
            }
            return ChannelError.Ok;
        }

        /// <summary>
        /// Requires Init to have created waitHandle. Start issues the first request, and the thread
        /// then blocks until the transfer ends before the reader is allowed to run. A later reader
        /// finds the handle already set and proceeds at once. The reacquire callback's Finish does
        /// nothing once the state is final.
        /// </summary>
        public override void RelinquishPresentedItemToReader(NSFilePresenterReacquirer readerAction)
        {
            TransitionToState(Events.Start);
            waitHandle.Wait();
            readerAction(() => {
                TransitionToState(Events.Finish);
            });
        }

        private void AddPresenter()
        {
            // The flag prevents registering twice, and RemovePresenter uses it to unregister only
            // once.
            if (!addedToFileCoordinator) {
                NSFileCoordinator.AddFilePresenter(this);
                addedToFileCoordinator = true;
            }
        }

        private void RemovePresenter()
        {
            if (addedToFileCoordinator) {
                NSFileCoordinator.RemoveFilePresenter(this);
                addedToFileCoordinator = false;
            }
        }

        private void DoNothing()
        {
        }

        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // A trailing separator is appended so that a sibling such as "/tmp/abc2" is not
            // treated as being inside "/tmp/abc".
            var root = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// Runs only from Created. It creates the empty placeholder and, if provided, applies the
        /// modification date, where a failure is only logged. waitHandle is created before the
        /// presenter is registered, because RelinquishPresentedItemToReader waits on it.
        /// </summary>
        private void Initialize()
        {
            if (state != State.Created)
                return;

            try {
                var path = Path.Combine(TempDirectory, this.tempDirectory, fileName);
                File.Create(path)?.Dispose();

                if (modificationDate != null) {
                    using (var attrs = NSDictionary.FromObjectAndKey(modificationDate, NSFileManager.ModificationDate)) {
                        if (!NSFileManager.DefaultManager.SetAttributes(attrs, path, out var error)) {
                            NativeRdp.WLog_DBG(Tag, $"Failed to set file modification date {error}");
                        }
                    }
                }
            } catch (Exception e) {
                NativeRdp.WLog_DBG(Tag, $"Failed to create temporary file {e}");
                TransitionToState(Events.Error);
                return;
            }

            waitHandle = new ManualResetEventSlim(false);
            AddPresenter();
            state = State.Intitialized;
        }

        /// <summary>
        /// The state is set before the first request is sent, so OnFileContentsResponse accepts the
        /// reply. A size supplied to the constructor skips the size request.
        /// </summary>
        private void Start()
        {
            state = State.Started;
            if (( fileSize == null ? SendFileSizeRequest() : SendFileChunkRequest() ) != (uint)ChannelError.Ok) {
                TransitionToState(Events.Error);
                return;
            }
        }

        /// <summary>
        /// Cancel, Finish and Error differ only in the final state they record; each unregisters
        /// the presenter and releases the waiting reader.
        /// </summary>
        private void Cancel()
        {
            state = State.Cancelled;
            RemovePresenter();
            waitHandle?.Set();
        }

        private void Finish()
        {
            state = State.Finished;
            RemovePresenter();
            waitHandle?.Set();
        }

        private void Error()
        {
            state = State.Error;
            RemovePresenter();
            waitHandle?.Set();
        }

        /// <summary>
        /// The table handler decides the new state itself; this method only looks the handler up
        /// and runs it.
        /// </summary>
        private void TransitionToState(Events ev)
        {
            stateMachine[(int)state, (int)ev]();
        }

        /// <summary>
        /// Fills the header, stream id and list index shared by all requests, then hands the
        /// request to Request, which must be assigned before Start.
        /// </summary>
        private uint SendRequest(CLIPRDR_FILE_CONTENTS_REQUEST request)
        {
            request.common.msgType = (short)CB_MSG_TYPE.CB_MSG_TYPE_FILECONTENTS_REQUEST;
            request.common.msgFlags = 0;
            request.streamId = (uint)StreamId;
            request.listIndex = (uint)listIndex;
            return Request(request);
        }

        private uint SendFileSizeRequest()
        {
            // Asks for 8 bytes, the size of the Int64 that OnFileContentsResponse reads as the
            // file size.
            var request = new CLIPRDR_FILE_CONTENTS_REQUEST {
                dwFlags = Constants.FILECONTENTS_SIZE,
                cbRequested = (UInt32)Marshal.SizeOf<Int64>(),
            };

            return SendRequest(request);
        }

        private uint SendFileChunkRequest()
        {
            // Requests the smaller of the remaining bytes and CHUNK_SIZE from the current offset.
            // For example, with 150000 bytes and 131072 already received, it asks for 18928.
            var request = new CLIPRDR_FILE_CONTENTS_REQUEST {
                dwFlags = Constants.FILECONTENTS_RANGE,
                cbRequested = (uint)Math.Min(fileSize.Value - fileBytesReceived, CHUNK_SIZE),
                nPositionHigh = Utilities.HighDWORD(fileBytesReceived),
                nPositionLow = Utilities.LowDWORD(fileBytesReceived)
            };

            return SendRequest(request);
        }
       
    }
}
