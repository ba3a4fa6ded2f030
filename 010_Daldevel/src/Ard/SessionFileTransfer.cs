using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Daldevel.Ard.Native;
using Daldevel.Vnc.Native;

using Buffer = Daldevel.Ard.Native.Buffer;

namespace Daldevel.Ard
{
    /// <summary>
    /// Handle file transfers, to cast off this responsibility from <see cref="Session"/>
    /// </summary>
    public class SessionFileTransfer : IDisposable
    {
        private class Transfer
        {
            public readonly string Filename;

            public readonly int Id;
            public readonly string Path;

            private static int lastId;

            public Transfer(string path, object itemData = null)
            {
                Filename = System.IO.Path.GetFileName(path);
                // The counter is static, so ids are unique across all transfers in the process,
                // not just within this instance.
                Id = Interlocked.Increment(ref lastId);
                ItemData = itemData;
                Path = path;
            }

            public object ItemData { get; private set; }
            public ulong Size { get; internal set; }

            public ulong Transferred { get; internal set; }

            /// <summary>
            /// Hash and equality use only Path, so the HashSet holds one Transfer per path. Equals
            /// casts without a type check and assumes the other object is a Transfer.
            /// </summary>
            public override int GetHashCode()
            {
                return Path.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return Path.Equals(((Transfer)obj).Path);
            }
        }

        private readonly Unattended.ArdEvent eventTransferSpeed;
        private readonly Unattended.ArdEvent eventCurrentItemBytesTransferred;
        private readonly Unattended.ArdEvent eventCurrentItemTotalBytes;
        private readonly Unattended.ArdEvent eventTotalBytes;
        private readonly Unattended.ArdEvent eventTotalBytesTransferred;
        private readonly Unattended.ArdEvent eventCurrentItemName;
        private readonly Unattended.ArdEvent eventErrorType;
        private readonly Unattended.ArdEvent eventErrorCode;
        private readonly Unattended.ArdEvent eventDuplicatedFileName;

        private enum Events
        {
            Initialize,
            Start,
            Cancel,
            Finish,
            Error
        }

        private delegate int FileTransferAppendItem(string path);

        private delegate int FileTransferClose();

        private delegate int FileTransferGetStatus();

        private delegate int FileTransferInit(FileTransferConfig config);

        private delegate int FileTransferStart();

        /// <summary>
        /// The state of this transfer
        /// </summary>
        public enum FileTransferState
        {
            /// <summary>
            /// Initial state
            /// </summary>
            Created,

            /// <summary>
            /// This has been initialized
            /// </summary>
            Intitialized,

            /// <summary>
            /// A transfer has been started
            /// </summary>
            Started,

            /// <summary>
            /// After transfer is closed, internal use only
            /// </summary>
            Closed,

            /// <summary>
            /// Transfer complete
            /// </summary>
            Finished,

            /// <summary>
            /// Transfer encountered an error
            /// </summary>
            Error
        }

        /// <summary>
        /// The type of a transfer
        /// </summary>
        public enum FileTransferType
        {
            /// <summary>
            /// Upload files
            /// </summary>
            Send,

            /// <summary>
            /// Download files
            /// </summary>
            Receive
        }

        /// <summary>
        /// What to do in case one or more filenames in the transfer already exist
        /// </summary>
        public enum ReplaceResult : byte
        {
            /// <summary>
            /// Replace existing
            /// </summary>
            Force = 1,

            /// <summary>
            /// Rename received file
            /// </summary>
            RenameExisting,

            /// <summary>
            /// Keep existing, rename new
            /// </summary>
            RenameNew,

            /// <summary>
            /// Keep by date
            /// </summary>
            IfOlder
        }

        /// <summary>
        /// Invoked when this transfer encounters a state change
        /// </summary>
        /// <param name="sender">The invoking <see cref="SessionFileTransfer"/></param>
        /// <param name="state">The new state</param>
        public delegate void OnStateChangedEventHandler(object sender, FileTransferState state);

        /// <summary>
        /// Invoked when an existing file or folder is encountered in the transfer
        /// </summary>
        /// <param name="name">The name of the existing item</param>
        /// <returns>How to handle this change</returns>
        public delegate ReplaceResult OnExistingEventHandler(string name);

        /// <summary>
        /// Invoked when the total number of bytes of this transfer has changed
        /// </summary>
        /// <param name="sender">The invoking <see cref="SessionFileTransfer"/></param>
        /// <param name="speed">The current transfer speed in bytes/second</param>
        /// <param name="currentId">The id of the currently transferring path</param>
        /// <param name="bytesTransferred">In bytes</param>
        /// <param name="totalBytes">In bytes</param>
        public delegate void OnProgressChangedEventHandler(object sender, ulong speed, int currentId, ulong bytesTransferred, ulong totalBytes);

        /// <summary>
        /// Invoked when the progress of an item in this transfer has changed
        /// </summary>
        /// <param name="sender">The invoking <see cref="SessionFileTransfer"/></param>
        /// <param name="id">The id of the item</param>
        /// <param name="bytesTransferred">In bytes</param>
        /// <param name="totalBytes">In bytes</param>
        public delegate void OnTransferProgressChangedEventHandler(object sender, int id, ulong bytesTransferred, ulong totalBytes);

        private readonly FileTransferInit fnInit;

        private readonly FileTransferAppendItem fnAppendItem;

        private readonly FileTransferStart fnStart;

        private readonly FileTransferGetStatus fnGetStatus;

        private readonly FileTransferClose fnClose;

        private UnattendedEventHandler speedEventHandler;
        private UnattendedEventHandler curBytesTransferredEventHandler;
        private UnattendedEventHandler curTotalBytesEventHandler;
        private UnattendedEventHandler totalBytesEventHandler;
        private UnattendedEventHandler totalBytesTransferredEventHandler;
        private UnattendedEventHandler curNameEventHandler;
        private UnattendedEventHandler errorTypeEventHandler;
        private UnattendedEventHandler errorCodeEventHandler;
        private UnattendedEventHandler duplicateItemAskEventHandler;

        private Session session;

        private FileTransferConfig configuration;
        private bool fileTransferInitialized;
        private FileTransferConfig.PostCopyAction onPostCopy;
        private FileTransferState state;

        private Action[,] stateMachine;
        private HashSet<Transfer> transfers;

        /// <summary>
        /// Constructs a <see cref="SessionFileTransfer"/> instance
        /// </summary>
        /// <param name="session">The <see cref="Session"/> from which to create this transfer</param>
        /// <param name="type">Send or Receive transfer</param>
        /// <seealso cref="Session.FileTransferCreate"/>
        public SessionFileTransfer(Session session, FileTransferType type)
        {
            // Rows are indexed by the current FileTransferState and columns by Events, so row and
            // column order must match both enums exactly. A 6x5 table covers every state/event
            // pair, so TransitionToState can never index out of range. Example: state Started (2)
            // with event Finish (3) runs Finish.
            stateMachine = new Action[,]
            {
                {
                    Initialize, DoNothing, DoNothing, DoNothing, Error
                },
                {
                    DoNothing, Start, DoNothing, DoNothing, Error
                },
                {
                    DoNothing, DoNothing, Cancel, Finish, Error
                },
                {
                    Initialize, DoNothing, DoNothing, DoNothing, DoNothing
                },
                {
                    Initialize, DoNothing, DoNothing, DoNothing, DoNothing
                },
                {
                    Initialize, DoNothing, DoNothing, DoNothing, DoNothing
                }
            };
            this.session = session;
            Type = type;

            Configuration = new FileTransferConfig();

            // Each event and native function is picked once, according to the direction, so the
            // rest of the class works the same for send and receive.
            eventTransferSpeed = Sending ? Unattended.ArdEvent.SendSpeed : Unattended.ArdEvent.RecvSpeed;
            eventCurrentItemBytesTransferred = Sending ? Unattended.ArdEvent.SendCurrentBytesTransferred : Unattended.ArdEvent.RecvCurrentBytesTransferred;
            eventCurrentItemTotalBytes = Sending ? Unattended.ArdEvent.SendCurrentTotalBytes : Unattended.ArdEvent.RecvCurrentTotalBytes;
            eventTotalBytes = Sending ? Unattended.ArdEvent.SendTotalBytes : Unattended.ArdEvent.RecvTotalBytes;
            eventTotalBytesTransferred = Sending ? Unattended.ArdEvent.SendTotalBytesTransferred : Unattended.ArdEvent.RecvTotalBytesTransferred;
            eventCurrentItemName = Sending ? Unattended.ArdEvent.SendCurrentItemName : Unattended.ArdEvent.RecvCurrentItemName;
            eventErrorType = Sending ? Unattended.ArdEvent.SendErrorType : Unattended.ArdEvent.RecvErrorType;
            eventErrorCode = Sending ? Unattended.ArdEvent.SendErrorCode : Unattended.ArdEvent.RecvErrorCode;
            eventDuplicatedFileName = Sending ? Unattended.ArdEvent.SendDuplicatedItemAsk : Unattended.ArdEvent.RecvDuplicateItemAsk;

            fnInit = Sending ? unattended.FileSendInit : (FileTransferInit)unattended.FileRecvInit;
            fnAppendItem = Sending ? unattended.FileSendAppendItem : (FileTransferAppendItem)unattended.FileRecvAppendItem;
            fnStart = Sending ? unattended.FileSendStart : (FileTransferStart)unattended.FileRecvStart;
            fnGetStatus = Sending ? unattended.FileSendGetStatus : (FileTransferGetStatus)unattended.FileRecvGetStatus;
            fnClose = Sending ? unattended.FileSendClose : (FileTransferClose)unattended.FileRecvClose;

            RegisterEvents();

            // The field state starts at its default, Created (0), so this runs the Initialize
            // action from row 0. That moves the transfer to Intitialized and creates the transfers
            // set, which TryAddPath and Transfers rely on.
            TransitionToState(Events.Initialize);
        }

        /// <summary>
        /// Invoked when this transfer encounters a state change
        /// </summary>
        /// <see cref="FileTransferState"/>
        public event OnStateChangedEventHandler OnStateChanged;

        /// <summary>
        /// Invoked when an existing file or folder is encountered in the transfer. This must be set in order for a transfer to succeed if one or more items already exist
        /// </summary>
        public event OnExistingEventHandler OnExisting;

        /// <summary>
        /// Invoked when the progress of this transfer has changed
        /// </summary>
        public event OnProgressChangedEventHandler OnProgressChanged;

        /// <summary>
        /// Invoked when an item transfer has progressed
        /// </summary>
        public event OnTransferProgressChangedEventHandler OnTransferProgressChanged;

        /// <summary>
        /// Free all resources of this transfer
        /// </summary>
        public void Dispose()
        {
            // Unsubscribing first stops native callbacks from reaching this object while it is
            // being torn down.
            UnregisterEvents();

            if (fileTransferInitialized)
            {
                fnClose();
                fileTransferInitialized = false;
            }

            Configuration = null;
        }

        private Unattended unattended => session.unattended;

        private FileTransferConfig Configuration
        {
            get => configuration;
            set
            {
                // Replacing the configuration disposes the old one. Setting it to null in Dispose
                // releases it, and after that the configuration setters would fail on a null
                // reference.
                if (configuration != null)
                {
                    configuration.Dispose();
                    configuration = null;
                }

                configuration = value;
            }
        }

        private bool Sending => Type == FileTransferType.Send;

        private Transfer CurrentTransfer { get; set; }

        /// <summary>
        /// Should the transfer ignore invalid certificates
        /// </summary>
        public bool AllowUntrustedCertificate
        {
            set
            {
                // All the configuration setters follow this rule: they silently ignore writes once
                // the transfer has started or ended. Changes take effect only before Begin,
                // because the configuration is passed to the init call in Start.
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.AllowUntrustedCertificate = value;
            }
        }

        /// <summary>
        /// Transfer speed limit in bytes/second
        /// </summary>
        public uint BandwidthLimit
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.BandwidthLimit = value;
            }
        }

        /// <summary>
        /// Should the transfer compress
        /// </summary>
        public bool Compress
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.Compress = value;
            }
        }

        /// <summary>
        /// The current transfer speed, as of last update, in bytes/second
        /// </summary>
        public ulong CurrentSpeed { get; private set; }

        /// <summary>
        /// A custom destination path, if <see cref="DestPathType"/> is CustomDestPath
        /// </summary>
        public string CustomDestPath
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.CustomDestPath = value;
            }
        }

        /// <summary>
        /// A custom group, if <see cref="DestFileOwnerType"/> is CustomUser
        /// </summary>
        public string CustomGroup
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.CustomGroup = value;
            }
        }

        /// <summary>
        /// A custom owner, if <see cref="DestFileOwnerType"/> is CustomUser
        /// </summary>
        public string CustomOwner
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.CustomOwner = value;
            }
        }

        /// <summary>
        /// The owner type of all uploaded files
        /// </summary>
        public FileTransferConfig.OwnerType DestFileOwnerType
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.DestFileOwnerType = value;
            }
        }

        /// <summary>
        /// Where to save uploaded files
        /// </summary>
        public FileTransferConfig.DestinationPathType DestPathType
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.DestPathType = value;
            }
        }

        /// <summary>
        /// Should the transfer encrypt
        /// </summary>
        public bool Encrypt
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.Encrypt = value;
            }
        }

        /// <summary>
        /// Last encountered error
        /// </summary>
        public byte LastErrorCode { get; private set; }

        /// <summary>
        /// Last encountered error type
        /// </summary>
        public ushort LastErrorType { get; private set; }

        /// <summary>
        /// What to do on successful transfer
        /// </summary>
        public FileTransferConfig.PostCopyAction OnPostCopy
        {
            get => onPostCopy;
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                onPostCopy = value;
                Configuration.OnPostCopy = value;
            }
        }

        /// <summary>
        /// What to do in case of duplicate filename, is only used if <see cref="OnExisting"/> is not set
        /// </summary>
        public FileTransferConfig.ReplaceRule OnReplace
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.OnReplace = value;
            }
        }

        /// <summary>
        /// The current state of this transfer
        /// </summary>
        public FileTransferState State
        {
            get => state;
            private set
            {
                if (state != value)
                {
                    state = value;
                    OnStateChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// Stores how to handle copy errors
        /// </summary>
        public bool StopCopyIfProblem
        {
            set
            {
                if (State > FileTransferState.Intitialized)
                {
                    return;
                }

                Configuration.StopCopyIfProblem = value;
            }
        }

        /// <summary>
        /// Returns a copy of the current list of transfers
        /// </summary>
        /// <seealso cref="TryGetPath"/>
        /// <seealso cref="TryGetItemData"/>
        public IEnumerable<int> Transfers
        {
            // The query is lazy and reads the live set at the time it is enumerated, so the result
            // reflects later changes and a later Init.
            get { return transfers.Select(x => x.Id); }
        }

        /// <summary>
        /// Total number of bytes in this transfer
        /// </summary>
        public ulong TotalBytes { get; private set; }

        /// <summary>
        /// Total number of bytes transferred in this transfer so far
        /// </summary>
        public ulong TotalBytesTransferred { get; private set; }

        /// <summary>
        /// The <see cref="FileTransferType"/> for this transfer
        /// </summary>
        public FileTransferType Type { get; private set; }

        private void RegisterEvents()
        {
            speedEventHandler = SpeedEventCallback;
            // The handler delegates are kept in fields so they stay alive while native code holds
            // them. A delegate that was only a local could be collected while still subscribed.
            unattended.SubscribeForEvent(eventTransferSpeed, speedEventHandler, unattended);

            curBytesTransferredEventHandler = CurrentBytesTransferredCallback;
            unattended.SubscribeForEvent(eventCurrentItemBytesTransferred, curBytesTransferredEventHandler, unattended);

            curTotalBytesEventHandler = CurrentTotalBytesCallback;
            unattended.SubscribeForEvent(eventCurrentItemTotalBytes, curTotalBytesEventHandler, unattended);

            totalBytesEventHandler = TotalBytesCallback;
            unattended.SubscribeForEvent(eventTotalBytes, totalBytesEventHandler, unattended);

            totalBytesTransferredEventHandler = TotalBytesTransferredCallback;
            unattended.SubscribeForEvent(eventTotalBytesTransferred, totalBytesTransferredEventHandler, unattended);

            curNameEventHandler = CurNameCallback;
            unattended.SubscribeForEvent(eventCurrentItemName, curNameEventHandler, unattended);

            errorTypeEventHandler = ErrorTypeCallback;
            unattended.SubscribeForEvent(eventErrorType, errorTypeEventHandler, unattended);

            errorCodeEventHandler = ErrorCodeCallback;
            unattended.SubscribeForEvent(eventErrorCode, errorCodeEventHandler, unattended);

            duplicateItemAskEventHandler = DuplicateItemAskCallback;
            unattended.SubscribeForEvent(eventDuplicatedFileName, duplicateItemAskEventHandler, unattended);
        }

        private void UnregisterEvents()
        {
            unattended.UnsubscribeFromEvent(eventTransferSpeed);
            unattended.UnsubscribeFromEvent(eventCurrentItemBytesTransferred);
            unattended.UnsubscribeFromEvent(eventCurrentItemTotalBytes);
            unattended.UnsubscribeFromEvent(eventTotalBytes);
            unattended.UnsubscribeFromEvent(eventTotalBytesTransferred);
            unattended.UnsubscribeFromEvent(eventCurrentItemName);
            unattended.UnsubscribeFromEvent(eventErrorType);
            unattended.UnsubscribeFromEvent(eventErrorCode);
            unattended.UnsubscribeFromEvent(eventDuplicatedFileName);
        }

        private bool TryGetTransfer(int id, out Transfer transfer)
        {
            transfer = transfers.FirstOrDefault(t => t.Id == id);
            return transfer != null;
        }

        /// <summary>
        /// Try to possibly add a path to a future transfer and return the id of this item
        /// </summary>
        /// <param name="path"></param>
        /// <param name="id"></param>
        /// <param name="itemData">Any user data to attach to this item, retrieve with <see cref="TryGetItemData"/></param>
        /// <returns><c>true</c> if operation successful</returns>
        public bool TryAddPath(string path, out int id, object itemData = null)
        {
            id = -1;
            if (State > FileTransferState.Intitialized)
            {
                return false;
            }

            var t = new Transfer(path, itemData);
            id = t.Id;
            // Adding the same path twice returns false, but id still holds the new Transfer's id,
            // which was never stored. The static counter has advanced anyway, so ids are never
            // reused.
            return transfers.Add(t);
        }

        /// <summary>
        /// Tries to get a path by its id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="path"></param>
        /// <returns><c>true</c> if operation successful</returns>
        /// <seealso cref="Transfers"/>
        public bool TryGetPath(int id, out string path)
        {
            path = null;
            if (TryGetTransfer(id, out Transfer t))
            {
                path = t.Path;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries to get associated item data by its matching Id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="itemData"></param>
        /// <returns><c>true</c> if operation successful</returns>
        /// <seealso cref="Transfers"/>
        public bool TryGetItemData(int id, out object itemData)
        {
            itemData = null;
            if (TryGetTransfer(id, out Transfer t))
            {
                itemData = t.ItemData;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes a path from the future transfer
        /// </summary>
        /// <param name="id"></param>
        /// <returns><c>true</c> if operation successful</returns>
        public bool RemovePath(int id)
        {
            if (State > FileTransferState.Intitialized)
            {
                return false;
            }

            return transfers.RemoveWhere(x => x.Id == id) > 0;
        }

        /// <summary>
        /// Reinitialize this transfer
        /// </summary>
        /// <returns><c>true</c> if the operation was successful</returns>
        public bool Init()
        {
            // Only the Closed, Finished and Error states can re-initialize. The Created,
            // Intitialized and Started states return false, and row 3 onward of the table allows
            // Initialize only from those end states.
            if (State < FileTransferState.Closed)
            {
                return false;
            }

            TransitionToState(Events.Initialize);
            return true;
        }

        /// <summary>
        /// Begin transferring
        /// </summary>
        /// <returns><c>true</c> if the operation was successful</returns>
        /// <see cref="TryAddPath"/>
        public bool Begin()
        {
            // Begin is only accepted in Created or Intitialized. The table maps Start to an action
            // only from Intitialized, so Begin returns true but does nothing if the state is still
            // Created.
            if (State > FileTransferState.Intitialized)
            {
                return false;
            }

            TransitionToState(Events.Start);
            return true;
        }

        #region helpers

        private void DoNothing()
        {
        }

        /// <summary>
        /// Resets all per-transfer data and drops every added path, because a fresh set replaces
        /// the old one. Ids handed out before this no longer resolve through TryGetPath or
        /// TryGetItemData.
        /// </summary>
        private void Initialize()
        {
            State = FileTransferState.Intitialized;
            transfers = new HashSet<Transfer>();
            CurrentSpeed = 0;
            CurrentTransfer = null;
            LastErrorCode = 0;
            LastErrorType = 0;
            TotalBytes = 0;
            TotalBytesTransferred = 0;

            // Closes any native transfer left open by an earlier Start, so calling Init again does
            // not leak the native path list. The flag is cleared so that Dispose does not close it
            // a second time.
            if (fileTransferInitialized)
            {
                fnClose();
                fileTransferInitialized = false;
            }
        }

        private void Start()
        {
            State = FileTransferState.Started;

            // A non-zero return from the init call is treated as failure and moves the state to
            // Error. Execution still continues below, so items are appended and start is attempted
            // even after a failed init.
            if (fnInit(configuration) != 0)
            {
                TransitionToState(Events.Error);
            }

            // This value is only used when calling 'FileRecvClose' or 'FileSendClose' (any time after call to 'FileRecvInit' or 'FileSendInit'
            // such as 'FileRecvClose' in the error case above), and _before_ 'FileRecvStart' or 'FileSendStart'. So when you are done sending
            // or receiving files, you may need to cleanup the path list as well, even if the transfer did never start.
            fileTransferInitialized = true;
            // Items can only be appended between the init call and the start call. Paths added
            // after Begin are rejected by TryAddPath, so this set is final here.
            foreach (Transfer t in transfers)
            {
                fnAppendItem(t.Path);
            }

            // This will start the transfer. If there are any errors once the transfer has started, it will raise an error event.
            if (fnStart() != 0)
            {
                TransitionToState(Events.Error);
            }
        }

        private void Cancel()
        {
        }

        private void Finish()
        {
            State = FileTransferState.Finished;
        }

        private void Error()
        {
            State = FileTransferState.Error;
        }

        private void TransitionToState(Events ev)
        {
            // Looks up the action for the current state and the incoming event and runs it.
            // Unlisted pairs map to DoNothing, so events arriving in the wrong state, such as a
            // Finish before Start, are ignored rather than thrown.
            stateMachine[(int)State, (int)ev]();
        }

        #endregion

        #region Callbacks

        private int SpeedEventCallback(IntPtr ctx, IntPtr data)
        {
            // The native value is read as a signed 64-bit integer and reinterpreted as unsigned,
            // so a negative value would show up as a very large count.
            CurrentSpeed = (ulong)System.Runtime.InteropServices.Marshal.ReadInt64(data);
            return 0;
        }

        private int CurrentBytesTransferredCallback(IntPtr ctx, IntPtr data)
        {
            // Per-item updates are dropped until a current-item name event has set
            // CurrentTransfer.
            if (CurrentTransfer != null)
            {
                CurrentTransfer.Transferred = (ulong)System.Runtime.InteropServices.Marshal.ReadInt64(data);
                OnTransferProgressChanged?.Invoke(this, CurrentTransfer.Id, CurrentTransfer.Transferred, CurrentTransfer.Size);
            }

            return 0;
        }

        private int CurrentTotalBytesCallback(IntPtr ctx, IntPtr data)
        {
            if (CurrentTransfer != null)
            {
                CurrentTransfer.Size = (ulong)System.Runtime.InteropServices.Marshal.ReadInt64(data);
                OnTransferProgressChanged?.Invoke(this, CurrentTransfer.Id, CurrentTransfer.Transferred, CurrentTransfer.Size);
            }

            return 0;
        }

        private int TotalBytesCallback(IntPtr ctx, IntPtr data)
        {
            TotalBytes = (ulong)System.Runtime.InteropServices.Marshal.ReadInt64(data);
            return 0;
        }

        private int TotalBytesTransferredCallback(IntPtr ctx, IntPtr data)
        {
            TotalBytesTransferred = (ulong)System.Runtime.InteropServices.Marshal.ReadInt64(data);
            // Overall progress is reported only on the transferred-bytes event. It uses the latest
            // speed and total received so far, and the id is -1 when no current item is known.
            OnProgressChanged?.Invoke(this, CurrentSpeed, CurrentTransfer?.Id ?? -1, TotalBytesTransferred, TotalBytes);
            return 0;
        }

        private int CurNameCallback(IntPtr ctx, IntPtr data)
        {
            string currentName = data.FromCString();
            // Matches the reported name against file names only, case-insensitively. Two added
            // paths with the same file name in different folders both match, and the first one
            // found in the set wins. If nothing matches, CurrentTransfer becomes null and per-item
            // progress stops being reported.
            CurrentTransfer = transfers.FirstOrDefault(x => x.Filename.Equals(currentName, StringComparison.OrdinalIgnoreCase));
            return 0;
        }

        private int ErrorTypeCallback(IntPtr ctx, IntPtr data)
        {
            var value = (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(data);
            LastErrorType = value;
            // The error-type event also carries the completion status. Finished and Failed drive
            // the state machine, and any other value is only recorded in LastErrorType.
            if (value == (ushort)FileTransferConfig.TransferStatus.Finished)
            {
                TransitionToState(Events.Finish);
            }
            else if (value == (ushort)FileTransferConfig.TransferStatus.Failed)
            {
                TransitionToState(Events.Error);
            }

            return 0;
        }

        private int ErrorCodeCallback(IntPtr ctx, IntPtr data)
        {
            LastErrorCode = System.Runtime.InteropServices.Marshal.ReadByte(data);
            return 0;
        }

        private int DuplicateItemAskCallback(IntPtr ctx, IntPtr data)
        {
            string name = data.FromCString();
            /* Return one of these values depending on what the user chose:
            * 0x01: UnattendedFileTransferAskFile_Force (force overwrite existing file)
            * 0x02: UnattendedFileTransferAskFile_RenameExisting (rename existing file and keep duplicated file)
            * 0x03: UnattendedFileTransferAskFile_RenameNew (create a new file using a different name)
            * 0x04: UnattendedFileTransferAskFile_IfOlder (if older, override existing file, otherwise keep the existing one)
            */
            if (OnExisting != null)
            {
                // The ReplaceResult values 1 to 4 match the codes listed above, so the enum's
                // numbering must not change.
                return (byte)OnExisting(name);
            }

            // With no OnExisting handler set, a duplicate always keeps the existing item and gives
            // the new one a different name.
            return (byte)ReplaceResult.RenameNew;
        }
        #endregion
    }

    /// <summary>
    /// Handles <see cref="UnixCommandTask"/> task handling, including dispatching and executing tasks
    /// </summary>
    internal class SessionTask : IDisposable
    {
        private Queue<UnixCommandTask> pending = new Queue<UnixCommandTask>();
        private ManualResetEventSlim stopEvent = new ManualResetEventSlim();
        private List<UnixCommandTask> running = new List<UnixCommandTask>();
        private bool departing;
        private bool delegateQueuedOrRunning;
        private DateTime? lastDispatch;
        private UnattendedEventHandler taskStatusEventHandler;
        private Unattended unattended;

        public SessionTask(Unattended unattended)
        {
            this.unattended = unattended;

            taskStatusEventHandler = TaskStatusEventCallback;
            this.unattended.SubscribeForEvent(Unattended.ArdEvent.TaskStatus, taskStatusEventHandler, this.unattended);
        }

        public void Dispose()
        {
            unattended.UnsubscribeFromEvent(Unattended.ArdEvent.TaskStatus);
            taskStatusEventHandler = null;

            bool shouldWait = false;
            lock (pending)
            {
                pending.Clear();
                departing = true;
                shouldWait = delegateQueuedOrRunning;
            }

            // wait for the pending tasks to be finished
            if (shouldWait)
            {
                stopEvent.Wait();
            }

            lock (running)
            {
                running.Clear();
            }
        }

        public event OnTaskCompleteEventHandler OnTaskComplete;

        public event OnTaskFailedEventHandler OnTaskFailed;

        /// <summary>
        /// Cancels the current unixCmd (if any) and all related output
        /// </summary>
        /// <returns><c>true</c> if successfully issued a stop</returns>
        public bool Cancel()
        {
            return unattended.UnixCmdStop() == 0;
        }

        /// <summary>
        /// Enqueues the task and starts processing immediately ASAP
        /// </summary>
        /// <param name="task"></param>
        public void Enqueue(UnixCommandTask task)
        {
            lock (pending)
            {
                pending.Enqueue(task);
                // At most one worker processes the queue at a time, which keeps commands in order
                // and keeps the one-second spacing.
                if (!delegateQueuedOrRunning)
                {
                    delegateQueuedOrRunning = true;
                    ThreadPool.QueueUserWorkItem(ProcessPendingItem);
                }
            }
        }

        // returns when finished dispatching
        private void ProcessPendingItem(object nothing)
        {
            UnixCommandTask task = null;
            lock (pending)
            {
                // Disposal sets departing under the same lock. The worker signals stopEvent here,
                // so Dispose waits only while a worker is still active.
                if (departing)
                {
                    stopEvent.Set();
                    return;
                }

                if (pending.Count == 0)
                {
                    // The flag is cleared under the lock, so an Enqueue that runs right after this
                    // always starts a new worker instead of leaving its task stranded.
                    delegateQueuedOrRunning = false;
                    return;
                }

                task = pending.Dequeue();
            }

            // the commands can be executed about one command per second at the maximum (if the delay are too small, the error could
            // happen about session busying)
            if (lastDispatch != null)
            {
                var dt = DateTime.Now - lastDispatch.Value;
                if (dt.TotalSeconds < 1)
                {
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1) - dt);
                }
            }

            var taskId = unattended.UnixCmdSend(task.CommandText, task.Username);
            // Only positive ids count as accepted. Zero or negative ids mark the task Failed at
            // once, and it is never tracked in running.
            if (taskId > 0)
            {
                task.TaskId = (uint)taskId;
                lastDispatch = DateTime.Now;
                lock (running)
                {
                    running.Add(task);
                }
            }
            else
            {
                task.CurrentState = UnixCommandTask.State.Failed;
                OnTaskFailed?.Invoke(this, task.Id);
            }

            // Recursion keeps draining the queue on the same worker until it is empty or disposal
            // begins. Each queued command adds one stack frame.
            ProcessPendingItem(null);
        }

        private int TaskStatusEventCallback(IntPtr ctx, IntPtr data)
        {
            TaskUpdatePacket packet = new TaskUpdatePacket(data);
            TaskUpdatePacket.TaskStatusFlag flag = packet.GetStatusFlag();
            uint taskId = packet.GetTaskId();

            UnixCommandTask task = null;
            lock (running)
            {
                task = running.FirstOrDefault(x => x.TaskId == taskId);
            }

            // Status updates for ids that are not in running are ignored. This includes failed
            // sends and tasks that have already succeeded.
            if (task == null)
            {
                return 0;
            }

            switch (flag)
            {
                case TaskUpdatePacket.TaskStatusFlag.UnixCmdAccepted:
                    task.CurrentState = UnixCommandTask.State.Accepted;
                    break;
                case TaskUpdatePacket.TaskStatusFlag.UnixCmdStarted:
                    task.CurrentState = UnixCommandTask.State.Started;
                    break;
                case TaskUpdatePacket.TaskStatusFlag.UnixCmdOutput:
                    task.OnOutput(packet.GetPayloadBuffer());
                    break;
                // Only success removes a task from running. Other status flags leave it in the
                // list until Dispose clears it.
                case TaskUpdatePacket.TaskStatusFlag.UnixCmdSucceeded:
                    task.CurrentState = UnixCommandTask.State.Succeeded;
                    lock (running)
                    {
                        running.Remove(task);
                    }

                    OnTaskComplete?.Invoke(this, task.Id);
                    break;
                default:
                    break;
            }

            return 0;
        }
    }

    /// <summary>
    /// A CMD task dispatched to a host, such as `echo hello world`. Once sent you'll get back the current <see cref="State"/> as well as the accompanying <see cref="Result(bool)"/>
    /// </summary>
    public class UnixCommandTask : IDisposable
    {
        public delegate void OnCommandOutputEventHandler(object sender, EventArgs e);

        public delegate void OnCommandStateChangedEventHandler(object sender, State state);

        /// <summary>
        /// Command State code
        /// </summary>
        public enum State
        {
            /// <summary>
            /// Initialized
            /// </summary>
            Created = 0,

            /// <summary>
            /// Task has been created, awaiting dispatch to host
            /// </summary>
            Accepted,

            /// <summary>
            /// Task has been sent to host and is executing
            /// </summary>
            Started,

            /// <summary>
            /// Task executed successfully
            /// </summary>
            Succeeded,

            /// <summary>
            /// Task failed to execute
            /// </summary>
            Failed
        }

        private static int lastId;
        private State currentState;

        public UnixCommandTask(string commandText, string username)
        {
            CommandText = commandText;
            Id = Interlocked.Increment(ref lastId);
            Username = username;
        }

        /// <summary>
        ///  OnCommandOutput not entirely guaruanteed if Close/Dispose has been called on a UnixCommandTask
        /// </summary>
        public event OnCommandOutputEventHandler OnCommandOutput;

        /// <summary>
        /// Called on command state change
        /// </summary>
        public event OnCommandStateChangedEventHandler OnCommandStateChanged;

        /// <summary>
        /// An autoincrementing id
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// The command to run
        /// </summary>
        public string CommandText { get; private set; }

        protected bool Closed { get; private set; }

        internal Buffer Payload
        {
            get
            {
                return payload;
            }

            set
            {
                if (payload != null)
                {
                    payload.Dispose();
                    payload = null;
                }

                if (value != null)
                {
                    // Stores a new Buffer built from the incoming one rather than keeping the
                    // caller's instance. The previous payload is disposed first.
                    payload = new Buffer(value);
                }
            }
        }

        internal uint TaskId { get; set; }

        private System.Threading.ReaderWriterLockSlim payloadLock = new System.Threading.ReaderWriterLockSlim();
        private Buffer payload;

        public virtual void Dispose()
        {
            Close();
            payloadLock.Dispose();
        }

        /// <summary>
        /// Closes (resets) the <see cref="Result(bool)"/> and potential future callbacks on <see cref="OnCommandOutput"/> are unguaranteed
        /// </summary>
        public virtual void Close()
        {
            // Checked before taking the lock, so repeated Close calls, and the Close inside
            // Dispose, return early.
            if (Closed)
            {
                return;
            }

            payloadLock.EnterWriteLock();
            try
            {
                Payload = null;
                Closed = true;
            }
            finally
            {
                payloadLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// This is an internval only internal function
        /// </summary>
        /// <param name="payload"></param>
        internal virtual void OnOutput(Buffer payload)
        {
            payloadLock.EnterWriteLock();
            try
            {
                // After Close, output is dropped and OnCommandOutput is not raised for it.
                if (Closed)
                {
                    return;
                }

                Payload = payload;
            }
            finally
            {
                payloadLock.ExitWriteLock();
            }

            // Raised outside the write lock, so a handler can call Result without deadlocking.
            OnCommandOutput?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the current result of this command, is a string that can be interpreted based on the current command configuration in your channel
        /// </summary>
        /// <param name="acquireLock">Set to <c>true</c> if you cannot externally guarantee mutual exclusive access</param>
        /// <returns>The string result</returns>
        public string Result(bool acquireLock = true)
        {
            // The read lock is always taken, whatever acquireLock is set to.
            payloadLock.EnterReadLock();
            try
            {
                if (Payload == null)
                {
                    return null;
                }

                ulong payloadLen = Payload.Data(out IntPtr data);
                // The length is narrowed to int, so a payload above int.MaxValue bytes would
                // overflow the cast.
                return data.FromCString((int)payloadLen);
            }
            finally
            {
                payloadLock.ExitReadLock();
            }
        }

        public State CurrentState
        {
            get
            {
                return currentState;
            }

            internal set
            {
                if (currentState != value)
                {
                    currentState = value;
                    OnCommandStateChanged?.Invoke(this, value);
                }
            }
        }

        public string Username { get; private set; }
    }
}
