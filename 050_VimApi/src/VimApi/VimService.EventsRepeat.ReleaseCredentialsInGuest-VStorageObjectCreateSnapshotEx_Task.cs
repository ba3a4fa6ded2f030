#pragma warning disable 1591

namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscriptions live in agx as one immutable multicast delegate. The accessors never
        /// change that delegate in place; they replace the field with a new one. A thread that has
        /// already read agx can keep invoking its copy while another thread subscribes or
        /// unsubscribes.
        /// </summary>
        public event ReleaseCredentialsInGuestCompletedEventHandler ReleaseCredentialsInGuestCompleted {
            add {
                // Takes a first snapshot of the current list. It may be stale by the time the swap
                // runs, and the retry loop exists to handle that.
                ReleaseCredentialsInGuestCompletedEventHandler c = this.agx;
                ReleaseCredentialsInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Delegate.Combine builds a new delegate whose invocation list is d's list
                    // followed by value's. When d is null the result is value alone. When value is
                    // null the result is d, and the exchange then rewrites the same reference and
                    // still succeeds.
                    ReleaseCredentialsInGuestCompletedEventHandler b = ((ReleaseCredentialsInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // CompareExchange stores b into agx only if agx still references d. In every
                    // case it returns the value it found there, so c tells the loop whether this
                    // pass won.
                    c = System.Threading.Interlocked.CompareExchange(ref this.agx, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                ReleaseCredentialsInGuestCompletedEventHandler c = this.agx;
                ReleaseCredentialsInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Delegate.Remove drops the last occurrence of value from d; for example,
                    // removing h1 from the list h1, h2, h1 leaves h1, h2. If value is not
                    // subscribed, the result is d itself. Removing the only handler yields null,
                    // which returns the field to its empty state.
                    ReleaseCredentialsInGuestCompletedEventHandler b = ((ReleaseCredentialsInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.agx, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Uses the same pattern on field agy. Each event has its own field, so threads subscribing
        /// to different events never force one another to retry.
        /// </summary>
        public event MakeDirectoryInGuestCompletedEventHandler MakeDirectoryInGuestCompleted {
            add {
                MakeDirectoryInGuestCompletedEventHandler c = this.agy;
                MakeDirectoryInGuestCompletedEventHandler d;
                // The loop exits only when ReferenceEquals(c, d) holds, meaning the exchange found
                // exactly the snapshot this pass combined against. Reference identity is needed
                // because == on delegates compares invocation lists. An equal but different
                // instance written by another thread would otherwise pass the test even though the
                // exchange wrote nothing.
                do {
                    d = c;
                    MakeDirectoryInGuestCompletedEventHandler b = ((MakeDirectoryInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // Example: threads A and B both read agy as null. A's exchange succeeds, so
                    // agy becomes hA. B's exchange finds hA instead of null, returns hA and writes
                    // nothing. B loops with d = hA, combines to hA, hB and succeeds, so neither
                    // subscription is lost.
                    c = System.Threading.Interlocked.CompareExchange(ref this.agy, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                MakeDirectoryInGuestCompletedEventHandler c = this.agy;
                MakeDirectoryInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Without the retry, a removal racing with an add could write back a list
                    // computed from an old snapshot and silently discard the other thread's
                    // subscription.
                    MakeDirectoryInGuestCompletedEventHandler b = ((MakeDirectoryInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.agy, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Adding the same handler twice to agz puts it in the list twice. It is then invoked twice
        /// per call of the list and needs two removals to be fully detached.
        /// </summary>
        public event DeleteFileInGuestCompletedEventHandler DeleteFileInGuestCompleted {
            add {
                DeleteFileInGuestCompletedEventHandler c = this.agz;
                DeleteFileInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // The cast is required because Combine is declared to return Delegate. It
                    // cannot fail here, since d and value are both of this handler type.
                    DeleteFileInGuestCompletedEventHandler b = ((DeleteFileInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.agz, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                DeleteFileInGuestCompletedEventHandler c = this.agz;
                DeleteFileInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Removing a handler that was never added leaves the list reference unchanged.
                    // The exchange then succeeds on the first pass and the event is unaffected.
                    DeleteFileInGuestCompletedEventHandler b = ((DeleteFileInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.agz, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// No lock is taken on aha. A failed exchange means another thread changed the field, so
        /// some thread always makes progress, although under heavy contention one caller may retry
        /// several times.
        /// </summary>
        public event DeleteDirectoryInGuestCompletedEventHandler DeleteDirectoryInGuestCompleted {
            add {
                DeleteDirectoryInGuestCompletedEventHandler c = this.aha;
                DeleteDirectoryInGuestCompletedEventHandler d;
                do {
                    d = c;
                    DeleteDirectoryInGuestCompletedEventHandler b = ((DeleteDirectoryInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.aha, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                DeleteDirectoryInGuestCompletedEventHandler c = this.aha;
                DeleteDirectoryInGuestCompletedEventHandler d;
                // Each later pass starts from c, the value the failed exchange reported, rather
                // than reading the field again.
                do {
                    d = c;
                    DeleteDirectoryInGuestCompletedEventHandler b = ((DeleteDirectoryInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.aha, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Subscribing with a null handler does nothing harmful: Combine returns d unchanged and
        /// ahb keeps the same reference.
        /// </summary>
        public event MoveDirectoryInGuestCompletedEventHandler MoveDirectoryInGuestCompleted {
            add {
                MoveDirectoryInGuestCompletedEventHandler c = this.ahb;
                MoveDirectoryInGuestCompletedEventHandler d;
                do {
                    d = c;
                    MoveDirectoryInGuestCompletedEventHandler b = ((MoveDirectoryInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahb, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                MoveDirectoryInGuestCompletedEventHandler c = this.ahb;
                MoveDirectoryInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // When value is itself multicast, Remove takes it out only if its whole list
                    // appears as a contiguous run in d. For example, removing h1, h2 from h0, h1,
                    // h2 leaves h0, while removing h2, h1 from the same list changes nothing.
                    MoveDirectoryInGuestCompletedEventHandler b = ((MoveDirectoryInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahb, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Both accessors write ahc only through CompareExchange. Every list they publish is
        /// therefore derived from the list that was current at the moment of publishing.
        /// </summary>
        public event MoveFileInGuestCompletedEventHandler MoveFileInGuestCompleted {
            add {
                // A plain read is enough here: a stale value costs one extra pass, because the
                // exchange compares against the live field.
                MoveFileInGuestCompletedEventHandler c = this.ahc;
                MoveFileInGuestCompletedEventHandler d;
                do {
                    d = c;
                    MoveFileInGuestCompletedEventHandler b = ((MoveFileInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahc, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                MoveFileInGuestCompletedEventHandler c = this.ahc;
                MoveFileInGuestCompletedEventHandler d;
                do {
                    d = c;
                    MoveFileInGuestCompletedEventHandler b = ((MoveFileInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahc, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// New handlers go at the end of the list in ahd, so a handler added later runs after
        /// earlier ones when the list is invoked.
        /// </summary>
        public event CreateTemporaryFileInGuestCompletedEventHandler CreateTemporaryFileInGuestCompleted {
            add {
                CreateTemporaryFileInGuestCompletedEventHandler c = this.ahd;
                CreateTemporaryFileInGuestCompletedEventHandler d;
                do {
                    d = c;
                    CreateTemporaryFileInGuestCompletedEventHandler b = ((CreateTemporaryFileInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahd, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                CreateTemporaryFileInGuestCompletedEventHandler c = this.ahd;
                CreateTemporaryFileInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // The order of removals does not change the result. Removing h1 and then h2
                    // from h1, h2 leaves null, the same as removing h2 first.
                    CreateTemporaryFileInGuestCompletedEventHandler b = ((CreateTemporaryFileInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahd, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// A null ahe is a valid empty list for both Combine and Remove, so the first subscription
        /// and the final unsubscription need no special case.
        /// </summary>
        public event CreateTemporaryDirectoryInGuestCompletedEventHandler CreateTemporaryDirectoryInGuestCompleted {
            add {
                CreateTemporaryDirectoryInGuestCompletedEventHandler c = this.ahe;
                CreateTemporaryDirectoryInGuestCompletedEventHandler d;
                do {
                    d = c;
                    CreateTemporaryDirectoryInGuestCompletedEventHandler b = ((CreateTemporaryDirectoryInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // When the exchange fails, b is discarded and rebuilt on the next pass.
                    // Building it has no side effects, so throwing it away changes nothing.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahe, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                CreateTemporaryDirectoryInGuestCompletedEventHandler c = this.ahe;
                CreateTemporaryDirectoryInGuestCompletedEventHandler d;
                do {
                    d = c;
                    CreateTemporaryDirectoryInGuestCompletedEventHandler b = ((CreateTemporaryDirectoryInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahe, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Code that has already read ahf keeps the old immutable list. An unsubscribe that happens
        /// during an invocation of that list does not stop the handler from being called in that
        /// invocation.
        /// </summary>
        public event ListFilesInGuestCompletedEventHandler ListFilesInGuestCompleted {
            add {
                ListFilesInGuestCompletedEventHandler c = this.ahf;
                ListFilesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListFilesInGuestCompletedEventHandler b = ((ListFilesInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahf, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            // Each successful pass removes at most one occurrence, so a handler subscribed n times
            // needs n remove calls.
            remove {
                ListFilesInGuestCompletedEventHandler c = this.ahf;
                ListFilesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListFilesInGuestCompletedEventHandler b = ((ListFilesInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahf, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Removal matches by delegate equality. A delegate for the same method on the same target
        /// counts as a match even if it is a different instance, so an unsubscriber need not keep
        /// the original delegate object.
        /// </summary>
        public event ChangeFileAttributesInGuestCompletedEventHandler ChangeFileAttributesInGuestCompleted {
            add {
                ChangeFileAttributesInGuestCompletedEventHandler c = this.ahg;
                ChangeFileAttributesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ChangeFileAttributesInGuestCompletedEventHandler b = ((ChangeFileAttributesInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahg, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                ChangeFileAttributesInGuestCompletedEventHandler c = this.ahg;
                ChangeFileAttributesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ChangeFileAttributesInGuestCompletedEventHandler b = ((ChangeFileAttributesInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahg, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Add and remove on this event contend only on ahh. Whichever exchange lands first wins,
        /// and the loser recomputes against the winner's list.
        /// </summary>
        public event InitiateFileTransferFromGuestCompletedEventHandler InitiateFileTransferFromGuestCompleted {
            add {
                InitiateFileTransferFromGuestCompletedEventHandler c = this.ahh;
                InitiateFileTransferFromGuestCompletedEventHandler d;
                do {
                    d = c;
                    InitiateFileTransferFromGuestCompletedEventHandler b = ((InitiateFileTransferFromGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahh, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                InitiateFileTransferFromGuestCompletedEventHandler c = this.ahh;
                InitiateFileTransferFromGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Example: ahh holds h1; thread A removes h1 while thread B adds h2. If B
                    // wins, ahh becomes h1, h2, and A retries and computes h2. If A wins, ahh
                    // becomes null, and B retries and computes h2. Both orders end with h2 alone.
                    InitiateFileTransferFromGuestCompletedEventHandler b = ((InitiateFileTransferFromGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahh, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event InitiateFileTransferToGuestCompletedEventHandler InitiateFileTransferToGuestCompleted {
            add {
                InitiateFileTransferToGuestCompletedEventHandler c = this.ahi;
                InitiateFileTransferToGuestCompletedEventHandler d;
                do {
                    d = c;
                    InitiateFileTransferToGuestCompletedEventHandler b = ((InitiateFileTransferToGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // Interlocked.CompareExchange is a full memory barrier. A thread that later
                    // reads ahi sees the complete list b.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahi, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                InitiateFileTransferToGuestCompletedEventHandler c = this.ahi;
                InitiateFileTransferToGuestCompletedEventHandler d;
                do {
                    d = c;
                    InitiateFileTransferToGuestCompletedEventHandler b = ((InitiateFileTransferToGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahi, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event StartProgramInGuestCompletedEventHandler StartProgramInGuestCompleted {
            add {
                StartProgramInGuestCompletedEventHandler c = this.ahj;
                StartProgramInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Combine allocates a new delegate on every pass, including passes whose
                    // exchange fails. Contention costs extra allocations but never corrupts the
                    // list.
                    StartProgramInGuestCompletedEventHandler b = ((StartProgramInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahj, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                StartProgramInGuestCompletedEventHandler c = this.ahj;
                StartProgramInGuestCompletedEventHandler d;
                do {
                    d = c;
                    StartProgramInGuestCompletedEventHandler b = ((StartProgramInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahj, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event ListProcessesInGuestCompletedEventHandler ListProcessesInGuestCompleted {
            add {
                ListProcessesInGuestCompletedEventHandler c = this.ahk;
                ListProcessesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListProcessesInGuestCompletedEventHandler b = ((ListProcessesInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahk, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            // Remove reads d but never modifies it. d stays a valid list that other threads may
            // still be holding.
            remove {
                ListProcessesInGuestCompletedEventHandler c = this.ahk;
                ListProcessesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListProcessesInGuestCompletedEventHandler b = ((ListProcessesInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahk, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event TerminateProcessInGuestCompletedEventHandler TerminateProcessInGuestCompleted {
            add {
                TerminateProcessInGuestCompletedEventHandler c = this.ahl;
                TerminateProcessInGuestCompletedEventHandler d;
                do {
                    d = c;
                    TerminateProcessInGuestCompletedEventHandler b = ((TerminateProcessInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // A successful exchange makes c the same reference as d, which is the only way
                    // out of the loop. Any other returned value becomes the next snapshot.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahl, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                TerminateProcessInGuestCompletedEventHandler c = this.ahl;
                TerminateProcessInGuestCompletedEventHandler d;
                do {
                    d = c;
                    TerminateProcessInGuestCompletedEventHandler b = ((TerminateProcessInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahl, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// A handler added to ahm while a list is being invoked is not called by that invocation,
        /// because the invoker holds a list published before the add.
        /// </summary>
        public event ReadEnvironmentVariableInGuestCompletedEventHandler ReadEnvironmentVariableInGuestCompleted {
            add {
                ReadEnvironmentVariableInGuestCompletedEventHandler c = this.ahm;
                ReadEnvironmentVariableInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ReadEnvironmentVariableInGuestCompletedEventHandler b = ((ReadEnvironmentVariableInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahm, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                ReadEnvironmentVariableInGuestCompletedEventHandler c = this.ahm;
                ReadEnvironmentVariableInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ReadEnvironmentVariableInGuestCompletedEventHandler b = ((ReadEnvironmentVariableInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahm, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event CreateRegistryKeyInGuestCompletedEventHandler CreateRegistryKeyInGuestCompleted {
            add {
                CreateRegistryKeyInGuestCompletedEventHandler c = this.ahn;
                CreateRegistryKeyInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Combine flattens multicast input. Adding h1, h2 to h0 gives h0, h1, h2, and
                    // a later removal of h1 alone still works on that flat list.
                    CreateRegistryKeyInGuestCompletedEventHandler b = ((CreateRegistryKeyInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahn, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                CreateRegistryKeyInGuestCompletedEventHandler c = this.ahn;
                CreateRegistryKeyInGuestCompletedEventHandler d;
                do {
                    d = c;
                    CreateRegistryKeyInGuestCompletedEventHandler b = ((CreateRegistryKeyInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahn, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event ListRegistryKeysInGuestCompletedEventHandler ListRegistryKeysInGuestCompleted {
            add {
                ListRegistryKeysInGuestCompletedEventHandler c = this.aho;
                ListRegistryKeysInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListRegistryKeysInGuestCompletedEventHandler b = ((ListRegistryKeysInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.aho, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                // Starts from the same kind of snapshot as the add path. Adds and removes on aho
                // may interleave freely because both go through an exchange on the same field.
                ListRegistryKeysInGuestCompletedEventHandler c = this.aho;
                ListRegistryKeysInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListRegistryKeysInGuestCompletedEventHandler b = ((ListRegistryKeysInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.aho, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event DeleteRegistryKeyInGuestCompletedEventHandler DeleteRegistryKeyInGuestCompleted {
            add {
                DeleteRegistryKeyInGuestCompletedEventHandler c = this.ahp;
                DeleteRegistryKeyInGuestCompletedEventHandler d;
                do {
                    d = c;
                    DeleteRegistryKeyInGuestCompletedEventHandler b = ((DeleteRegistryKeyInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahp, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                DeleteRegistryKeyInGuestCompletedEventHandler c = this.ahp;
                DeleteRegistryKeyInGuestCompletedEventHandler d;
                do {
                    d = c;
                    DeleteRegistryKeyInGuestCompletedEventHandler b = ((DeleteRegistryKeyInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    // A removal that empties the list publishes null, so a reader of ahp sees no
                    // handlers rather than an empty delegate.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahp, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event SetRegistryValueInGuestCompletedEventHandler SetRegistryValueInGuestCompleted {
            add {
                SetRegistryValueInGuestCompletedEventHandler c = this.ahq;
                SetRegistryValueInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Combine copies the existing list into the new delegate, so each subscription
                    // to ahq costs time proportional to the number of handlers already present.
                    SetRegistryValueInGuestCompletedEventHandler b = ((SetRegistryValueInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahq, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                SetRegistryValueInGuestCompletedEventHandler c = this.ahq;
                SetRegistryValueInGuestCompletedEventHandler d;
                do {
                    d = c;
                    SetRegistryValueInGuestCompletedEventHandler b = ((SetRegistryValueInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahq, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event ListRegistryValuesInGuestCompletedEventHandler ListRegistryValuesInGuestCompleted {
            add {
                ListRegistryValuesInGuestCompletedEventHandler c = this.ahr;
                ListRegistryValuesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    ListRegistryValuesInGuestCompletedEventHandler b = ((ListRegistryValuesInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahr, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                ListRegistryValuesInGuestCompletedEventHandler c = this.ahr;
                ListRegistryValuesInGuestCompletedEventHandler d;
                do {
                    d = c;
                    // Remove scans the list to find the match, so unsubscribing from ahr also
                    // costs time proportional to the number of handlers.
                    ListRegistryValuesInGuestCompletedEventHandler b = ((ListRegistryValuesInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahr, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event DeleteRegistryValueInGuestCompletedEventHandler DeleteRegistryValueInGuestCompleted {
            add {
                DeleteRegistryValueInGuestCompletedEventHandler c = this.ahs;
                DeleteRegistryValueInGuestCompletedEventHandler d;
                do {
                    d = c;
                    DeleteRegistryValueInGuestCompletedEventHandler b = ((DeleteRegistryValueInGuestCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // Any exception on this path can only come from Combine, before the exchange
                    // runs. ahs is therefore never left half updated.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahs, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                DeleteRegistryValueInGuestCompletedEventHandler c = this.ahs;
                DeleteRegistryValueInGuestCompletedEventHandler d;
                do {
                    d = c;
                    DeleteRegistryValueInGuestCompletedEventHandler b = ((DeleteRegistryValueInGuestCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahs, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// The accessors for aht report no outcome. An add always takes effect, and a remove of an
        /// absent handler silently does nothing.
        /// </summary>
        public event VStorageObjectExtendDiskEx_TaskCompletedEventHandler VStorageObjectExtendDiskEx_TaskCompleted {
            add {
                VStorageObjectExtendDiskEx_TaskCompletedEventHandler c = this.aht;
                VStorageObjectExtendDiskEx_TaskCompletedEventHandler d;
                do {
                    d = c;
                    VStorageObjectExtendDiskEx_TaskCompletedEventHandler b = ((VStorageObjectExtendDiskEx_TaskCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.aht, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                VStorageObjectExtendDiskEx_TaskCompletedEventHandler c = this.aht;
                VStorageObjectExtendDiskEx_TaskCompletedEventHandler d;
                do {
                    d = c;
                    VStorageObjectExtendDiskEx_TaskCompletedEventHandler b = ((VStorageObjectExtendDiskEx_TaskCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    // Only the exchange publishes the shorter list. If another thread subscribes
                    // first, this pass fails and the removal is redone on the list that includes
                    // the new handler.
                    c = System.Threading.Interlocked.CompareExchange(ref this.aht, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        public event RenameVStorageObjectExCompletedEventHandler RenameVStorageObjectExCompleted {
            add {
                RenameVStorageObjectExCompletedEventHandler c = this.ahu;
                RenameVStorageObjectExCompletedEventHandler d;
                do {
                    d = c;
                    RenameVStorageObjectExCompletedEventHandler b = ((RenameVStorageObjectExCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    // The new list built for ahu is published only if the field still holds d, so
                    // a subscriber racing with this one is not overwritten.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahu, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                RenameVStorageObjectExCompletedEventHandler c = this.ahu;
                RenameVStorageObjectExCompletedEventHandler d;
                do {
                    d = c;
                    RenameVStorageObjectExCompletedEventHandler b = ((RenameVStorageObjectExCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahu, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
        
        /// <summary>
        /// Uses the same compare-and-swap accessors on field ahv. Subscribing to or unsubscribing
        /// from this event affects only ahv.
        /// </summary>
        public event VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler VStorageObjectCreateSnapshotEx_TaskCompleted {
            add {
                VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler c = this.ahv;
                VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler d;
                do {
                    d = c;
                    VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler b = ((VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler)(System.Delegate.Combine(d, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahv, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
            remove {
                VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler c = this.ahv;
                VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler d;
                do {
                    d = c;
                    VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler b = ((VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler)(System.Delegate.Remove(d, value)));
                    // This is the last accessor here. Like the others, it ends once the exchange
                    // confirms that ahv still held the snapshot d when b was written.
                    c = System.Threading.Interlocked.CompareExchange(ref this.ahv, b, d);
                }
                while ((object.ReferenceEquals(c, d) == false));
            }
        }
    }
}

#pragma warning restore 1591
