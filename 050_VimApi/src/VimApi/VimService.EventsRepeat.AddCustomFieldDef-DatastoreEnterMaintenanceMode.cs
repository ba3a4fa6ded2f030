/*
 * Gives the VimService partial class custom add and remove accessors for 26 completion events,
 * each storing its subscriber list in its own delegate field and updating it without a lock. Every
 * accessor takes a snapshot of its field, builds a new delegate with Delegate.Combine or
 * Delegate.Remove, and publishes it with Interlocked.CompareExchange only if the field still holds
 * that snapshot, retrying otherwise. Delegates are immutable, so a thread reading a field sees
 * either the whole old list or the whole new one. Nothing in this file raises an event or touches
 * other state, so only the order and timing of subscribe and unsubscribe calls shape each field.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Handlers for this event are kept in the field av, which both accessors below read and
        /// swap; if either accessor is changed to name a different field, add and remove will no
        /// longer manage the same list.
        /// </summary>
        public event AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompleted {
            add {
                // Reads av once before the loop; later passes reuse the value CompareExchange
                // hands back, so the field is read again only through that atomic call.
                AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompletedEventHandlerInstance2 = this.av;
                AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompletedEventHandler2;
                do {
                    AddCustomFieldDefCompletedEventHandler2 = AddCustomFieldDefCompletedEventHandlerInstance2;
                    // Delegate.Combine returns the base Delegate type, hence the cast. With av
                    // empty (null) it yields value itself, and with a null value it yields the
                    // current list, so adding null leaves the subscribers as they were.
                    AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompletedEventHandler3 = (AddCustomFieldDefCompletedEventHandler)(Delegate.Combine(AddCustomFieldDefCompletedEventHandler2, value));
                    // Stores the new list only if av still equals the snapshot, and returns
                    // whatever av held at that moment. Trace: av holds [A], B is being added,
                    // another thread adds C first; CompareExchange returns [A, C], which differs
                    // from [A], so the loop reruns and builds [A, C, B].
                    AddCustomFieldDefCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<AddCustomFieldDefCompletedEventHandler>(ref this.av, AddCustomFieldDefCompletedEventHandler3, AddCustomFieldDefCompletedEventHandler2);
                }
                while ((AddCustomFieldDefCompletedEventHandlerInstance2 != AddCustomFieldDefCompletedEventHandler2));
            }
            // Removal uses the same read, rebuild and compare-and-swap cycle as add, so concurrent
            // add and remove calls on this event are ordered by retries rather than by a lock.
            remove {
                AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompletedEventHandlerInstance2 = this.av;
                AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompletedEventHandler2;
                do {
                    AddCustomFieldDefCompletedEventHandler2 = AddCustomFieldDefCompletedEventHandlerInstance2;
                    // Delegate.Remove drops the last occurrence of value's invocation list: from
                    // [A, B, A], removing A leaves [A, B]. If value is not in the list, the list
                    // comes back unchanged.
                    AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompletedEventHandler3 = (AddCustomFieldDefCompletedEventHandler)(Delegate.Remove(AddCustomFieldDefCompletedEventHandler2, value));
                    AddCustomFieldDefCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<AddCustomFieldDefCompletedEventHandler>(ref this.av, AddCustomFieldDefCompletedEventHandler3, AddCustomFieldDefCompletedEventHandler2);
                }
                while ((AddCustomFieldDefCompletedEventHandlerInstance2 != AddCustomFieldDefCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Same lock-free pattern over its own field aw; no other accessor in this file reads or
        /// writes aw, so subscriptions here never affect the other events.
        /// </summary>
        public event RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompleted {
            add {
                RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompletedEventHandlerInstance2 = this.aw;
                RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompletedEventHandler2;
                do {
                    RemoveCustomFieldDefCompletedEventHandler2 = RemoveCustomFieldDefCompletedEventHandlerInstance2;
                    // Handlers run in the order they were combined, so value is appended at the
                    // end. Combining a multicast value such as [B, C] onto [A] gives [A, B, C].
                    RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompletedEventHandler3 = (RemoveCustomFieldDefCompletedEventHandler)(Delegate.Combine(RemoveCustomFieldDefCompletedEventHandler2, value));
                    // The loop test below compares the returned value with the snapshot using
                    // delegate equality, which C# defines by comparing invocation lists; a match
                    // is taken to mean the swap went through.
                    RemoveCustomFieldDefCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RemoveCustomFieldDefCompletedEventHandler>(ref this.aw, RemoveCustomFieldDefCompletedEventHandler3, RemoveCustomFieldDefCompletedEventHandler2);
                }
                while ((RemoveCustomFieldDefCompletedEventHandlerInstance2 != RemoveCustomFieldDefCompletedEventHandler2));
            }
            remove {
                RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompletedEventHandlerInstance2 = this.aw;
                RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompletedEventHandler2;
                do {
                    RemoveCustomFieldDefCompletedEventHandler2 = RemoveCustomFieldDefCompletedEventHandlerInstance2;
                    // Removing the only remaining handler makes Delegate.Remove return null, so aw
                    // goes back to the empty state it had before any subscription.
                    RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompletedEventHandler3 = (RemoveCustomFieldDefCompletedEventHandler)(Delegate.Remove(RemoveCustomFieldDefCompletedEventHandler2, value));
                    RemoveCustomFieldDefCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RemoveCustomFieldDefCompletedEventHandler>(ref this.aw, RemoveCustomFieldDefCompletedEventHandler3, RemoveCustomFieldDefCompletedEventHandler2);
                }
                while ((RemoveCustomFieldDefCompletedEventHandlerInstance2 != RemoveCustomFieldDefCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event lives in ax and changes only through these two accessors in this
        /// file.
        /// </summary>
        public event RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompleted {
            add {
                // The first snapshot is null when nothing has subscribed yet; Delegate.Combine and
                // Delegate.Remove both accept null, so no separate empty case is needed.
                RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompletedEventHandlerInstance2 = this.ax;
                RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompletedEventHandler2;
                do {
                    RenameCustomFieldDefCompletedEventHandler2 = RenameCustomFieldDefCompletedEventHandlerInstance2;
                    // Subscribing the same handler twice adds it twice: [A] plus A gives [A, A],
                    // and invoking that list calls A twice until it has been removed twice.
                    RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompletedEventHandler3 = (RenameCustomFieldDefCompletedEventHandler)(Delegate.Combine(RenameCustomFieldDefCompletedEventHandler2, value));
                    RenameCustomFieldDefCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RenameCustomFieldDefCompletedEventHandler>(ref this.ax, RenameCustomFieldDefCompletedEventHandler3, RenameCustomFieldDefCompletedEventHandler2);
                }
                while ((RenameCustomFieldDefCompletedEventHandlerInstance2 != RenameCustomFieldDefCompletedEventHandler2));
            }
            remove {
                RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompletedEventHandlerInstance2 = this.ax;
                RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompletedEventHandler2;
                do {
                    RenameCustomFieldDefCompletedEventHandler2 = RenameCustomFieldDefCompletedEventHandlerInstance2;
                    // A null value makes Delegate.Remove return the current list, so the swap
                    // writes back an equal delegate and the loop ends on its first pass unless
                    // another thread changed ax meanwhile.
                    RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompletedEventHandler3 = (RenameCustomFieldDefCompletedEventHandler)(Delegate.Remove(RenameCustomFieldDefCompletedEventHandler2, value));
                    RenameCustomFieldDefCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RenameCustomFieldDefCompletedEventHandler>(ref this.ax, RenameCustomFieldDefCompletedEventHandler3, RenameCustomFieldDefCompletedEventHandler2);
                }
                while ((RenameCustomFieldDefCompletedEventHandlerInstance2 != RenameCustomFieldDefCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Subscriptions for this event are held in ay, updated by atomic swaps only.
        /// </summary>
        public event SetFieldCompletedEventHandler SetFieldCompleted {
            add {
                SetFieldCompletedEventHandler SetFieldCompletedEventHandlerInstance2 = this.ay;
                SetFieldCompletedEventHandler SetFieldCompletedEventHandler2;
                do {
                    // Records the snapshot this pass builds from; it is also the comparand
                    // CompareExchange checks, so it has to be taken before Combine runs, not
                    // after.
                    SetFieldCompletedEventHandler2 = SetFieldCompletedEventHandlerInstance2;
                    SetFieldCompletedEventHandler SetFieldCompletedEventHandler3 = (SetFieldCompletedEventHandler)(Delegate.Combine(SetFieldCompletedEventHandler2, value));
                    // A thread that already read the old list from ay keeps invoking that old set;
                    // the new subscriber is seen only by reads of ay made after this swap
                    // succeeds.
                    SetFieldCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<SetFieldCompletedEventHandler>(ref this.ay, SetFieldCompletedEventHandler3, SetFieldCompletedEventHandler2);
                }
                while ((SetFieldCompletedEventHandlerInstance2 != SetFieldCompletedEventHandler2));
            }
            remove {
                SetFieldCompletedEventHandler SetFieldCompletedEventHandlerInstance2 = this.ay;
                SetFieldCompletedEventHandler SetFieldCompletedEventHandler2;
                do {
                    SetFieldCompletedEventHandler2 = SetFieldCompletedEventHandlerInstance2;
                    // Delegate.Remove matches a multicast value only as a contiguous run: from [A,
                    // B, C], removing [B, C] leaves [A], while removing [A, C] leaves the list
                    // untouched.
                    SetFieldCompletedEventHandler SetFieldCompletedEventHandler3 = (SetFieldCompletedEventHandler)(Delegate.Remove(SetFieldCompletedEventHandler2, value));
                    SetFieldCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<SetFieldCompletedEventHandler>(ref this.ay, SetFieldCompletedEventHandler3, SetFieldCompletedEventHandler2);
                }
                while ((SetFieldCompletedEventHandlerInstance2 != SetFieldCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event live in az; the accessors never hold a lock, so a subscriber on
        /// one thread never blocks another.
        /// </summary>
        public event DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompleted {
            add {
                DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompletedEventHandlerInstance2 = this.az;
                DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompletedEventHandler2;
                do {
                    DoesCustomizationSpecExistCompletedEventHandler2 = DoesCustomizationSpecExistCompletedEventHandlerInstance2;
                    // Combine allocates a fresh delegate each pass and never edits the list in az,
                    // so a pass that loses the race leaves nothing behind except an unused object.
                    DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompletedEventHandler3 = (DoesCustomizationSpecExistCompletedEventHandler)(Delegate.Combine(DoesCustomizationSpecExistCompletedEventHandler2, value));
                    // After a failed swap the loop restarts from the returned value. Under steady
                    // contention it can repeat several times; no retry limit is set here.
                    DoesCustomizationSpecExistCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DoesCustomizationSpecExistCompletedEventHandler>(ref this.az, DoesCustomizationSpecExistCompletedEventHandler3, DoesCustomizationSpecExistCompletedEventHandler2);
                }
                while ((DoesCustomizationSpecExistCompletedEventHandlerInstance2 != DoesCustomizationSpecExistCompletedEventHandler2));
            }
            remove {
                DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompletedEventHandlerInstance2 = this.az;
                DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompletedEventHandler2;
                do {
                    DoesCustomizationSpecExistCompletedEventHandler2 = DoesCustomizationSpecExistCompletedEventHandlerInstance2;
                    // When az is null, Delegate.Remove returns null and the swap stores null over
                    // null, so unsubscribing from an empty event has no effect.
                    DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompletedEventHandler3 = (DoesCustomizationSpecExistCompletedEventHandler)(Delegate.Remove(DoesCustomizationSpecExistCompletedEventHandler2, value));
                    DoesCustomizationSpecExistCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DoesCustomizationSpecExistCompletedEventHandler>(ref this.az, DoesCustomizationSpecExistCompletedEventHandler3, DoesCustomizationSpecExistCompletedEventHandler2);
                }
                while ((DoesCustomizationSpecExistCompletedEventHandlerInstance2 != DoesCustomizationSpecExistCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The handler list for this event is kept in ba.
        /// </summary>
        public event GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompleted {
            add {
                // Starting value for the retry loop; it may already be stale when Combine runs,
                // which the compare-and-swap below detects.
                GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompletedEventHandlerInstance2 = this.ba;
                GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompletedEventHandler2;
                do {
                    GetCustomizationSpecCompletedEventHandler2 = GetCustomizationSpecCompletedEventHandlerInstance2;
                    GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompletedEventHandler3 = (GetCustomizationSpecCompletedEventHandler)(Delegate.Combine(GetCustomizationSpecCompletedEventHandler2, value));
                    // On success ba holds exactly the list built on this pass; on failure ba is
                    // left as the other thread wrote it and this pass's list is dropped.
                    GetCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<GetCustomizationSpecCompletedEventHandler>(ref this.ba, GetCustomizationSpecCompletedEventHandler3, GetCustomizationSpecCompletedEventHandler2);
                }
                while ((GetCustomizationSpecCompletedEventHandlerInstance2 != GetCustomizationSpecCompletedEventHandler2));
            }
            remove {
                GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompletedEventHandlerInstance2 = this.ba;
                GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompletedEventHandler2;
                do {
                    GetCustomizationSpecCompletedEventHandler2 = GetCustomizationSpecCompletedEventHandlerInstance2;
                    GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompletedEventHandler3 = (GetCustomizationSpecCompletedEventHandler)(Delegate.Remove(GetCustomizationSpecCompletedEventHandler2, value));
                    // Trace with ba holding [A, B]: removing B builds [A]; if another thread added
                    // C in between, CompareExchange returns [A, B, C], the loop reruns, and the
                    // result is [A, C].
                    GetCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<GetCustomizationSpecCompletedEventHandler>(ref this.ba, GetCustomizationSpecCompletedEventHandler3, GetCustomizationSpecCompletedEventHandler2);
                }
                while ((GetCustomizationSpecCompletedEventHandlerInstance2 != GetCustomizationSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are kept in bb and changed only by swapping the whole delegate.
        /// </summary>
        public event CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompleted {
            add {
                CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompletedEventHandlerInstance2 = this.bb;
                CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompletedEventHandler2;
                do {
                    CreateCustomizationSpecCompletedEventHandler2 = CreateCustomizationSpecCompletedEventHandlerInstance2;
                    // Combine never modifies the list held in bb; it builds a new delegate, so
                    // readers iterating an earlier list are unaffected by this subscription.
                    CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompletedEventHandler3 = (CreateCustomizationSpecCompletedEventHandler)(Delegate.Combine(CreateCustomizationSpecCompletedEventHandler2, value));
                    // The returned value feeds both the exit test and, on a retry, the next pass's
                    // snapshot, so one atomic read serves both.
                    CreateCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<CreateCustomizationSpecCompletedEventHandler>(ref this.bb, CreateCustomizationSpecCompletedEventHandler3, CreateCustomizationSpecCompletedEventHandler2);
                }
                while ((CreateCustomizationSpecCompletedEventHandlerInstance2 != CreateCustomizationSpecCompletedEventHandler2));
            }
            remove {
                CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompletedEventHandlerInstance2 = this.bb;
                CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompletedEventHandler2;
                do {
                    CreateCustomizationSpecCompletedEventHandler2 = CreateCustomizationSpecCompletedEventHandlerInstance2;
                    // Matching uses delegate equality, so a handler made from the same method on
                    // the same target is removed even if it is a different delegate object from
                    // the one added.
                    CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompletedEventHandler3 = (CreateCustomizationSpecCompletedEventHandler)(Delegate.Remove(CreateCustomizationSpecCompletedEventHandler2, value));
                    CreateCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<CreateCustomizationSpecCompletedEventHandler>(ref this.bb, CreateCustomizationSpecCompletedEventHandler3, CreateCustomizationSpecCompletedEventHandler2);
                }
                while ((CreateCustomizationSpecCompletedEventHandlerInstance2 != CreateCustomizationSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event is held in bc and follows the same compare-and-swap scheme.
        /// </summary>
        public event OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompleted {
            add {
                OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompletedEventHandlerInstance2 = this.bc;
                OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompletedEventHandler2;
                do {
                    OverwriteCustomizationSpecCompletedEventHandler2 = OverwriteCustomizationSpecCompletedEventHandlerInstance2;
                    // A null value leaves the combined list equal to the snapshot, so the swap
                    // changes nothing but still counts as a successful pass.
                    OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompletedEventHandler3 = (OverwriteCustomizationSpecCompletedEventHandler)(Delegate.Combine(OverwriteCustomizationSpecCompletedEventHandler2, value));
                    OverwriteCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<OverwriteCustomizationSpecCompletedEventHandler>(ref this.bc, OverwriteCustomizationSpecCompletedEventHandler3, OverwriteCustomizationSpecCompletedEventHandler2);
                }
                while ((OverwriteCustomizationSpecCompletedEventHandlerInstance2 != OverwriteCustomizationSpecCompletedEventHandler2));
            }
            remove {
                OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompletedEventHandlerInstance2 = this.bc;
                OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompletedEventHandler2;
                do {
                    OverwriteCustomizationSpecCompletedEventHandler2 = OverwriteCustomizationSpecCompletedEventHandlerInstance2;
                    // Unsubscribing a handler that was never added returns the list unchanged;
                    // CompareExchange then rewrites bc with an equal value and the loop ends
                    // without raising an error.
                    OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompletedEventHandler3 = (OverwriteCustomizationSpecCompletedEventHandler)(Delegate.Remove(OverwriteCustomizationSpecCompletedEventHandler2, value));
                    OverwriteCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<OverwriteCustomizationSpecCompletedEventHandler>(ref this.bc, OverwriteCustomizationSpecCompletedEventHandler3, OverwriteCustomizationSpecCompletedEventHandler2);
                }
                while ((OverwriteCustomizationSpecCompletedEventHandlerInstance2 != OverwriteCustomizationSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are stored in bd, written only by the two CompareExchange calls
        /// below.
        /// </summary>
        public event DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompleted {
            add {
                DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompletedEventHandlerInstance2 = this.bd;
                DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompletedEventHandler2;
                do {
                    // The local copy is the base for this attempt only; if the loop repeats, it is
                    // overwritten with the value CompareExchange just returned.
                    DeleteCustomizationSpecCompletedEventHandler2 = DeleteCustomizationSpecCompletedEventHandlerInstance2;
                    DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompletedEventHandler3 = (DeleteCustomizationSpecCompletedEventHandler)(Delegate.Combine(DeleteCustomizationSpecCompletedEventHandler2, value));
                    // Trace with bd empty: the snapshot is null, Combine(null, A) gives A, and
                    // CompareExchange finds null still in bd, stores A and returns null, which
                    // equals the snapshot, so one pass suffices.
                    DeleteCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DeleteCustomizationSpecCompletedEventHandler>(ref this.bd, DeleteCustomizationSpecCompletedEventHandler3, DeleteCustomizationSpecCompletedEventHandler2);
                }
                while ((DeleteCustomizationSpecCompletedEventHandlerInstance2 != DeleteCustomizationSpecCompletedEventHandler2));
            }
            remove {
                DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompletedEventHandlerInstance2 = this.bd;
                DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompletedEventHandler2;
                do {
                    DeleteCustomizationSpecCompletedEventHandler2 = DeleteCustomizationSpecCompletedEventHandlerInstance2;
                    // The Remove result is cast back to the event's own delegate type so
                    // CompareExchange can be called with the generic type argument that matches
                    // bd.
                    DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompletedEventHandler3 = (DeleteCustomizationSpecCompletedEventHandler)(Delegate.Remove(DeleteCustomizationSpecCompletedEventHandler2, value));
                    DeleteCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DeleteCustomizationSpecCompletedEventHandler>(ref this.bd, DeleteCustomizationSpecCompletedEventHandler3, DeleteCustomizationSpecCompletedEventHandler2);
                }
                while ((DeleteCustomizationSpecCompletedEventHandlerInstance2 != DeleteCustomizationSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event is held in be.
        /// </summary>
        public event DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompleted {
            add {
                DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompletedEventHandlerInstance2 = this.be;
                DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompletedEventHandler2;
                do {
                    DuplicateCustomizationSpecCompletedEventHandler2 = DuplicateCustomizationSpecCompletedEventHandlerInstance2;
                    // Invocation order follows subscription order: from [A], adding B then C gives
                    // [A, B, C], and invoking it runs A first and C last.
                    DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompletedEventHandler3 = (DuplicateCustomizationSpecCompletedEventHandler)(Delegate.Combine(DuplicateCustomizationSpecCompletedEventHandler2, value));
                    // Test and write of be happen as one atomic step, which keeps two concurrent
                    // subscribers from overwriting each other's additions.
                    DuplicateCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DuplicateCustomizationSpecCompletedEventHandler>(ref this.be, DuplicateCustomizationSpecCompletedEventHandler3, DuplicateCustomizationSpecCompletedEventHandler2);
                }
                while ((DuplicateCustomizationSpecCompletedEventHandlerInstance2 != DuplicateCustomizationSpecCompletedEventHandler2));
            }
            remove {
                DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompletedEventHandlerInstance2 = this.be;
                DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompletedEventHandler2;
                do {
                    DuplicateCustomizationSpecCompletedEventHandler2 = DuplicateCustomizationSpecCompletedEventHandlerInstance2;
                    // A handler added more than once is removed one occurrence per call, last
                    // first; [A, B, A] needs two removals of A to end as [B].
                    DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompletedEventHandler3 = (DuplicateCustomizationSpecCompletedEventHandler)(Delegate.Remove(DuplicateCustomizationSpecCompletedEventHandler2, value));
                    DuplicateCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DuplicateCustomizationSpecCompletedEventHandler>(ref this.be, DuplicateCustomizationSpecCompletedEventHandler3, DuplicateCustomizationSpecCompletedEventHandler2);
                }
                while ((DuplicateCustomizationSpecCompletedEventHandlerInstance2 != DuplicateCustomizationSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Subscribers for this event are kept in bf.
        /// </summary>
        public event RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompleted {
            add {
                // This snapshot may be null; the loop handles that the same way as a populated
                // list.
                RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompletedEventHandlerInstance2 = this.bf;
                RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompletedEventHandler2;
                do {
                    RenameCustomizationSpecCompletedEventHandler2 = RenameCustomizationSpecCompletedEventHandlerInstance2;
                    RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompletedEventHandler3 = (RenameCustomizationSpecCompletedEventHandler)(Delegate.Combine(RenameCustomizationSpecCompletedEventHandler2, value));
                    // If another thread replaced bf since the snapshot, the returned value
                    // differs, nothing is written, and the next pass rebuilds on top of that
                    // thread's list so its change is kept.
                    RenameCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RenameCustomizationSpecCompletedEventHandler>(ref this.bf, RenameCustomizationSpecCompletedEventHandler3, RenameCustomizationSpecCompletedEventHandler2);
                }
                while ((RenameCustomizationSpecCompletedEventHandlerInstance2 != RenameCustomizationSpecCompletedEventHandler2));
            }
            remove {
                RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompletedEventHandlerInstance2 = this.bf;
                RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompletedEventHandler2;
                do {
                    RenameCustomizationSpecCompletedEventHandler2 = RenameCustomizationSpecCompletedEventHandlerInstance2;
                    RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompletedEventHandler3 = (RenameCustomizationSpecCompletedEventHandler)(Delegate.Remove(RenameCustomizationSpecCompletedEventHandler2, value));
                    // The remove loop exits by the same rule as add: only when the value found in
                    // bf at the swap equals the snapshot the new list was built from.
                    RenameCustomizationSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RenameCustomizationSpecCompletedEventHandler>(ref this.bf, RenameCustomizationSpecCompletedEventHandler3, RenameCustomizationSpecCompletedEventHandler2);
                }
                while ((RenameCustomizationSpecCompletedEventHandlerInstance2 != RenameCustomizationSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The handler list for this event lives in bg.
        /// </summary>
        public event CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompleted {
            add {
                CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompletedEventHandlerInstance2 = this.bg;
                CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompletedEventHandler2;
                do {
                    CustomizationSpecItemToXmlCompletedEventHandler2 = CustomizationSpecItemToXmlCompletedEventHandlerInstance2;
                    // Passing a multicast delegate as value subscribes all of its handlers in one
                    // swap, so no reader of bg can see only part of them.
                    CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompletedEventHandler3 = (CustomizationSpecItemToXmlCompletedEventHandler)(Delegate.Combine(CustomizationSpecItemToXmlCompletedEventHandler2, value));
                    // Only this call and the one in remove write bg in this file; any new code
                    // that assigns bg directly would bypass the retry scheme.
                    CustomizationSpecItemToXmlCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<CustomizationSpecItemToXmlCompletedEventHandler>(ref this.bg, CustomizationSpecItemToXmlCompletedEventHandler3, CustomizationSpecItemToXmlCompletedEventHandler2);
                }
                while ((CustomizationSpecItemToXmlCompletedEventHandlerInstance2 != CustomizationSpecItemToXmlCompletedEventHandler2));
            }
            remove {
                CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompletedEventHandlerInstance2 = this.bg;
                CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompletedEventHandler2;
                do {
                    CustomizationSpecItemToXmlCompletedEventHandler2 = CustomizationSpecItemToXmlCompletedEventHandlerInstance2;
                    // A handler removed here may still be called once by a thread that captured bg
                    // before this swap, because that thread holds the old immutable list.
                    CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompletedEventHandler3 = (CustomizationSpecItemToXmlCompletedEventHandler)(Delegate.Remove(CustomizationSpecItemToXmlCompletedEventHandler2, value));
                    CustomizationSpecItemToXmlCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<CustomizationSpecItemToXmlCompletedEventHandler>(ref this.bg, CustomizationSpecItemToXmlCompletedEventHandler3, CustomizationSpecItemToXmlCompletedEventHandler2);
                }
                while ((CustomizationSpecItemToXmlCompletedEventHandlerInstance2 != CustomizationSpecItemToXmlCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are stored in bh and updated by whole-delegate swaps.
        /// </summary>
        public event XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompleted {
            add {
                XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompletedEventHandlerInstance2 = this.bh;
                XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompletedEventHandler2;
                do {
                    // Each pass starts from the latest value seen, so after k failed swaps the
                    // list built includes every change those k competing threads made.
                    XmlToCustomizationSpecItemCompletedEventHandler2 = XmlToCustomizationSpecItemCompletedEventHandlerInstance2;
                    XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompletedEventHandler3 = (XmlToCustomizationSpecItemCompletedEventHandler)(Delegate.Combine(XmlToCustomizationSpecItemCompletedEventHandler2, value));
                    // CompareExchange returns the value bh held just before the call, whether or
                    // not the swap happened; the loop decides success from that value alone.
                    XmlToCustomizationSpecItemCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<XmlToCustomizationSpecItemCompletedEventHandler>(ref this.bh, XmlToCustomizationSpecItemCompletedEventHandler3, XmlToCustomizationSpecItemCompletedEventHandler2);
                }
                while ((XmlToCustomizationSpecItemCompletedEventHandlerInstance2 != XmlToCustomizationSpecItemCompletedEventHandler2));
            }
            remove {
                XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompletedEventHandlerInstance2 = this.bh;
                XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompletedEventHandler2;
                do {
                    XmlToCustomizationSpecItemCompletedEventHandler2 = XmlToCustomizationSpecItemCompletedEventHandlerInstance2;
                    // Removing from [A] with A gives null, and removing from [A, B] with A gives
                    // [B]; either result replaces bh only if no other thread changed it first.
                    XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompletedEventHandler3 = (XmlToCustomizationSpecItemCompletedEventHandler)(Delegate.Remove(XmlToCustomizationSpecItemCompletedEventHandler2, value));
                    XmlToCustomizationSpecItemCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<XmlToCustomizationSpecItemCompletedEventHandler>(ref this.bh, XmlToCustomizationSpecItemCompletedEventHandler3, XmlToCustomizationSpecItemCompletedEventHandler2);
                }
                while ((XmlToCustomizationSpecItemCompletedEventHandlerInstance2 != XmlToCustomizationSpecItemCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event is kept in bi.
        /// </summary>
        public event CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompleted {
            add {
                CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompletedEventHandlerInstance2 = this.bi;
                CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompletedEventHandler2;
                do {
                    CheckCustomizationResourcesCompletedEventHandler2 = CheckCustomizationResourcesCompletedEventHandlerInstance2;
                    // Example: bi holds [A, B] and value is [C]; Combine gives [A, B, C], a new
                    // three-entry list, while [A, B] stays intact for any thread still using it.
                    CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompletedEventHandler3 = (CheckCustomizationResourcesCompletedEventHandler)(Delegate.Combine(CheckCustomizationResourcesCompletedEventHandler2, value));
                    // A successful swap here is the moment the new subscriber becomes visible; any
                    // read of bi after it sees the longer list.
                    CheckCustomizationResourcesCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<CheckCustomizationResourcesCompletedEventHandler>(ref this.bi, CheckCustomizationResourcesCompletedEventHandler3, CheckCustomizationResourcesCompletedEventHandler2);
                }
                while ((CheckCustomizationResourcesCompletedEventHandlerInstance2 != CheckCustomizationResourcesCompletedEventHandler2));
            }
            remove {
                CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompletedEventHandlerInstance2 = this.bi;
                CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompletedEventHandler2;
                do {
                    CheckCustomizationResourcesCompletedEventHandler2 = CheckCustomizationResourcesCompletedEventHandlerInstance2;
                    // If value holds several handlers, they are removed only when they appear
                    // together and in the same order in bi; otherwise bi keeps its current list.
                    CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompletedEventHandler3 = (CheckCustomizationResourcesCompletedEventHandler)(Delegate.Remove(CheckCustomizationResourcesCompletedEventHandler2, value));
                    CheckCustomizationResourcesCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<CheckCustomizationResourcesCompletedEventHandler>(ref this.bi, CheckCustomizationResourcesCompletedEventHandler3, CheckCustomizationResourcesCompletedEventHandler2);
                }
                while ((CheckCustomizationResourcesCompletedEventHandlerInstance2 != CheckCustomizationResourcesCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Subscriptions for this event are held in bj.
        /// </summary>
        public event BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompleted {
            add {
                // Reading bj without a lock is enough because a reference read is atomic and the
                // list it points to never changes.
                BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompletedEventHandlerInstance2 = this.bj;
                BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompletedEventHandler2;
                do {
                    BatchQueryConnectInfoCompletedEventHandler2 = BatchQueryConnectInfoCompletedEventHandlerInstance2;
                    BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompletedEventHandler3 = (BatchQueryConnectInfoCompletedEventHandler)(Delegate.Combine(BatchQueryConnectInfoCompletedEventHandler2, value));
                    // Trace: bj holds null, two threads add A and B at once; one swap succeeds,
                    // the other gets back a non-null value, retries, and bj ends as [A, B] or [B,
                    // A] depending on which thread won.
                    BatchQueryConnectInfoCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<BatchQueryConnectInfoCompletedEventHandler>(ref this.bj, BatchQueryConnectInfoCompletedEventHandler3, BatchQueryConnectInfoCompletedEventHandler2);
                }
                while ((BatchQueryConnectInfoCompletedEventHandlerInstance2 != BatchQueryConnectInfoCompletedEventHandler2));
            }
            remove {
                BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompletedEventHandlerInstance2 = this.bj;
                BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompletedEventHandler2;
                do {
                    BatchQueryConnectInfoCompletedEventHandler2 = BatchQueryConnectInfoCompletedEventHandlerInstance2;
                    // Removal allocates a new shorter list, or returns the existing one when
                    // nothing matched, and never alters a list another thread may be invoking.
                    BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompletedEventHandler3 = (BatchQueryConnectInfoCompletedEventHandler)(Delegate.Remove(BatchQueryConnectInfoCompletedEventHandler2, value));
                    BatchQueryConnectInfoCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<BatchQueryConnectInfoCompletedEventHandler>(ref this.bj, BatchQueryConnectInfoCompletedEventHandler3, BatchQueryConnectInfoCompletedEventHandler2);
                }
                while ((BatchQueryConnectInfoCompletedEventHandlerInstance2 != BatchQueryConnectInfoCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are stored in bk.
        /// </summary>
        public event QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompleted {
            add {
                QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompletedEventHandlerInstance2 = this.bk;
                QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompletedEventHandler2;
                do {
                    QueryConnectionInfoCompletedEventHandler2 = QueryConnectionInfoCompletedEventHandlerInstance2;
                    // The cast cannot fail here: both inputs are already of this event's delegate
                    // type, so Combine returns a delegate of that same type.
                    QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompletedEventHandler3 = (QueryConnectionInfoCompletedEventHandler)(Delegate.Combine(QueryConnectionInfoCompletedEventHandler2, value));
                    // On contention the loop repeats with the newer list; a subscriber is never
                    // lost because a swap happens only over the exact snapshot it was built from.
                    QueryConnectionInfoCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<QueryConnectionInfoCompletedEventHandler>(ref this.bk, QueryConnectionInfoCompletedEventHandler3, QueryConnectionInfoCompletedEventHandler2);
                }
                while ((QueryConnectionInfoCompletedEventHandlerInstance2 != QueryConnectionInfoCompletedEventHandler2));
            }
            remove {
                QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompletedEventHandlerInstance2 = this.bk;
                QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompletedEventHandler2;
                do {
                    QueryConnectionInfoCompletedEventHandler2 = QueryConnectionInfoCompletedEventHandlerInstance2;
                    // Removing a handler then adding it back moves it to the end: [A, B] minus A
                    // plus A gives [B, A].
                    QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompletedEventHandler3 = (QueryConnectionInfoCompletedEventHandler)(Delegate.Remove(QueryConnectionInfoCompletedEventHandler2, value));
                    QueryConnectionInfoCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<QueryConnectionInfoCompletedEventHandler>(ref this.bk, QueryConnectionInfoCompletedEventHandler3, QueryConnectionInfoCompletedEventHandler2);
                }
                while ((QueryConnectionInfoCompletedEventHandlerInstance2 != QueryConnectionInfoCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event is kept in bl.
        /// </summary>
        public event QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompleted {
            add {
                // Initial snapshot of bl for the retry loop; the do-while guarantees at least one
                // Combine and one swap attempt per subscription.
                QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompletedEventHandlerInstance2 = this.bl;
                QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompletedEventHandler2;
                do {
                    QueryConnectionInfoViaSpecCompletedEventHandler2 = QueryConnectionInfoViaSpecCompletedEventHandlerInstance2;
                    QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompletedEventHandler3 = (QueryConnectionInfoViaSpecCompletedEventHandler)(Delegate.Combine(QueryConnectionInfoViaSpecCompletedEventHandler2, value));
                    // Returning the old value lets one call both attempt the update and report the
                    // current state, so no extra read of bl is needed before retrying.
                    QueryConnectionInfoViaSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<QueryConnectionInfoViaSpecCompletedEventHandler>(ref this.bl, QueryConnectionInfoViaSpecCompletedEventHandler3, QueryConnectionInfoViaSpecCompletedEventHandler2);
                }
                while ((QueryConnectionInfoViaSpecCompletedEventHandlerInstance2 != QueryConnectionInfoViaSpecCompletedEventHandler2));
            }
            remove {
                QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompletedEventHandlerInstance2 = this.bl;
                QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompletedEventHandler2;
                do {
                    QueryConnectionInfoViaSpecCompletedEventHandler2 = QueryConnectionInfoViaSpecCompletedEventHandlerInstance2;
                    // Delegate.Remove searches from the end of the list, so with [A, B, A] it is
                    // the second A that is taken out, not the first.
                    QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompletedEventHandler3 = (QueryConnectionInfoViaSpecCompletedEventHandler)(Delegate.Remove(QueryConnectionInfoViaSpecCompletedEventHandler2, value));
                    QueryConnectionInfoViaSpecCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<QueryConnectionInfoViaSpecCompletedEventHandler>(ref this.bl, QueryConnectionInfoViaSpecCompletedEventHandler3, QueryConnectionInfoViaSpecCompletedEventHandler2);
                }
                while ((QueryConnectionInfoViaSpecCompletedEventHandlerInstance2 != QueryConnectionInfoViaSpecCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event live in bm and change only through these accessors.
        /// </summary>
        public event PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompleted {
            add {
                PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompletedEventHandlerInstance2 = this.bm;
                PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompletedEventHandler2;
                do {
                    PowerOnMultiVM_TaskCompletedEventHandler2 = PowerOnMultiVM_TaskCompletedEventHandlerInstance2;
                    // Combining never removes duplicates or reorders: adding A to [A, B] gives [A,
                    // B, A].
                    PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompletedEventHandler3 = (PowerOnMultiVM_TaskCompletedEventHandler)(Delegate.Combine(PowerOnMultiVM_TaskCompletedEventHandler2, value));
                    // Without this compare-and-swap, two threads adding at once could each write
                    // their own list and the later write would discard the earlier subscriber.
                    PowerOnMultiVM_TaskCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<PowerOnMultiVM_TaskCompletedEventHandler>(ref this.bm, PowerOnMultiVM_TaskCompletedEventHandler3, PowerOnMultiVM_TaskCompletedEventHandler2);
                }
                while ((PowerOnMultiVM_TaskCompletedEventHandlerInstance2 != PowerOnMultiVM_TaskCompletedEventHandler2));
            }
            remove {
                PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompletedEventHandlerInstance2 = this.bm;
                PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompletedEventHandler2;
                do {
                    PowerOnMultiVM_TaskCompletedEventHandler2 = PowerOnMultiVM_TaskCompletedEventHandlerInstance2;
                    // The list shrinks by one match per call; every other handler in bm keeps its
                    // position, so [A, B, C] minus B gives [A, C].
                    PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompletedEventHandler3 = (PowerOnMultiVM_TaskCompletedEventHandler)(Delegate.Remove(PowerOnMultiVM_TaskCompletedEventHandler2, value));
                    PowerOnMultiVM_TaskCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<PowerOnMultiVM_TaskCompletedEventHandler>(ref this.bm, PowerOnMultiVM_TaskCompletedEventHandler3, PowerOnMultiVM_TaskCompletedEventHandler2);
                }
                while ((PowerOnMultiVM_TaskCompletedEventHandlerInstance2 != PowerOnMultiVM_TaskCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Subscriptions for this event are held in bn; the event keeps its name as declared,
        /// lower-case first letter included.
        /// </summary>
        public event queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompleted {
            add {
                // If bn is read while another thread is mid-swap, this sees either the old or the
                // new delegate, never a mix, because the swap replaces a single reference.
                queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2 = this.bn;
                queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompletedEventHandler2;
                do {
                    queryDatacenterConfigOptionDescriptorCompletedEventHandler2 = queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2;
                    queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompletedEventHandler3 = (queryDatacenterConfigOptionDescriptorCompletedEventHandler)(Delegate.Combine(queryDatacenterConfigOptionDescriptorCompletedEventHandler2, value));
                    // Exits on the first pass when bn was not changed since the snapshot, which is
                    // the usual case when only one thread subscribes.
                    queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<queryDatacenterConfigOptionDescriptorCompletedEventHandler>(ref this.bn, queryDatacenterConfigOptionDescriptorCompletedEventHandler3, queryDatacenterConfigOptionDescriptorCompletedEventHandler2);
                }
                while ((queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2 != queryDatacenterConfigOptionDescriptorCompletedEventHandler2));
            }
            remove {
                queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2 = this.bn;
                queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompletedEventHandler2;
                do {
                    queryDatacenterConfigOptionDescriptorCompletedEventHandler2 = queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2;
                    // Removing from a null bn yields null and removing an absent handler yields
                    // the same list, so neither case throws or changes bn.
                    queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompletedEventHandler3 = (queryDatacenterConfigOptionDescriptorCompletedEventHandler)(Delegate.Remove(queryDatacenterConfigOptionDescriptorCompletedEventHandler2, value));
                    queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<queryDatacenterConfigOptionDescriptorCompletedEventHandler>(ref this.bn, queryDatacenterConfigOptionDescriptorCompletedEventHandler3, queryDatacenterConfigOptionDescriptorCompletedEventHandler2);
                }
                while ((queryDatacenterConfigOptionDescriptorCompletedEventHandlerInstance2 != queryDatacenterConfigOptionDescriptorCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The handler list for this event is stored in bo.
        /// </summary>
        public event ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompleted {
            add {
                ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompletedEventHandlerInstance2 = this.bo;
                ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompletedEventHandler2;
                do {
                    ReconfigureDatacenter_TaskCompletedEventHandler2 = ReconfigureDatacenter_TaskCompletedEventHandlerInstance2;
                    // Worked case: bo holds [A]; adding [B, C] gives [A, B, C], and a later
                    // removal of [B, C] brings it back to [A] because the run is contiguous.
                    ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompletedEventHandler3 = (ReconfigureDatacenter_TaskCompletedEventHandler)(Delegate.Combine(ReconfigureDatacenter_TaskCompletedEventHandler2, value));
                    // The new list is published atomically, so a reader of bo never sees [A, B]
                    // without C in that case.
                    ReconfigureDatacenter_TaskCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<ReconfigureDatacenter_TaskCompletedEventHandler>(ref this.bo, ReconfigureDatacenter_TaskCompletedEventHandler3, ReconfigureDatacenter_TaskCompletedEventHandler2);
                }
                while ((ReconfigureDatacenter_TaskCompletedEventHandlerInstance2 != ReconfigureDatacenter_TaskCompletedEventHandler2));
            }
            remove {
                ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompletedEventHandlerInstance2 = this.bo;
                ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompletedEventHandler2;
                do {
                    ReconfigureDatacenter_TaskCompletedEventHandler2 = ReconfigureDatacenter_TaskCompletedEventHandlerInstance2;
                    // The Remove result is recomputed on every pass from the latest snapshot, so a
                    // concurrent addition is never undone by a retry.
                    ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompletedEventHandler3 = (ReconfigureDatacenter_TaskCompletedEventHandler)(Delegate.Remove(ReconfigureDatacenter_TaskCompletedEventHandler2, value));
                    ReconfigureDatacenter_TaskCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<ReconfigureDatacenter_TaskCompletedEventHandler>(ref this.bo, ReconfigureDatacenter_TaskCompletedEventHandler3, ReconfigureDatacenter_TaskCompletedEventHandler2);
                }
                while ((ReconfigureDatacenter_TaskCompletedEventHandlerInstance2 != ReconfigureDatacenter_TaskCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are kept in bp.
        /// </summary>
        public event RefreshDatastoreCompletedEventHandler RefreshDatastoreCompleted {
            add {
                RefreshDatastoreCompletedEventHandler RefreshDatastoreCompletedEventHandlerInstance2 = this.bp;
                RefreshDatastoreCompletedEventHandler RefreshDatastoreCompletedEventHandler2;
                do {
                    // Capturing the comparand in its own local keeps it fixed while the other
                    // local is overwritten by CompareExchange, which the exit test needs.
                    RefreshDatastoreCompletedEventHandler2 = RefreshDatastoreCompletedEventHandlerInstance2;
                    RefreshDatastoreCompletedEventHandler RefreshDatastoreCompletedEventHandler3 = (RefreshDatastoreCompletedEventHandler)(Delegate.Combine(RefreshDatastoreCompletedEventHandler2, value));
                    // If the swap fails, bp is unchanged by this thread; the rebuilt list from the
                    // next pass is the only one that may be written.
                    RefreshDatastoreCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RefreshDatastoreCompletedEventHandler>(ref this.bp, RefreshDatastoreCompletedEventHandler3, RefreshDatastoreCompletedEventHandler2);
                }
                while ((RefreshDatastoreCompletedEventHandlerInstance2 != RefreshDatastoreCompletedEventHandler2));
            }
            remove {
                RefreshDatastoreCompletedEventHandler RefreshDatastoreCompletedEventHandlerInstance2 = this.bp;
                RefreshDatastoreCompletedEventHandler RefreshDatastoreCompletedEventHandler2;
                do {
                    RefreshDatastoreCompletedEventHandler2 = RefreshDatastoreCompletedEventHandlerInstance2;
                    // Unsubscribing with a delegate built from the same method and target as the
                    // one added is enough to remove it, as equality decides the match.
                    RefreshDatastoreCompletedEventHandler RefreshDatastoreCompletedEventHandler3 = (RefreshDatastoreCompletedEventHandler)(Delegate.Remove(RefreshDatastoreCompletedEventHandler2, value));
                    RefreshDatastoreCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RefreshDatastoreCompletedEventHandler>(ref this.bp, RefreshDatastoreCompletedEventHandler3, RefreshDatastoreCompletedEventHandler2);
                }
                while ((RefreshDatastoreCompletedEventHandlerInstance2 != RefreshDatastoreCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event lives in bq.
        /// </summary>
        public event RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompleted {
            add {
                RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompletedEventHandlerInstance2 = this.bq;
                RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompletedEventHandler2;
                do {
                    RefreshDatastoreStorageInfoCompletedEventHandler2 = RefreshDatastoreStorageInfoCompletedEventHandlerInstance2;
                    // Trace from empty: add A gives [A], add B gives [A, B], add A again gives [A,
                    // B, A]; each step is a separate swap of bq.
                    RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompletedEventHandler3 = (RefreshDatastoreStorageInfoCompletedEventHandler)(Delegate.Combine(RefreshDatastoreStorageInfoCompletedEventHandler2, value));
                    // The value returned here is the current bq; if it differs from the snapshot
                    // the loop repeats with it, keeping the other thread's change.
                    RefreshDatastoreStorageInfoCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RefreshDatastoreStorageInfoCompletedEventHandler>(ref this.bq, RefreshDatastoreStorageInfoCompletedEventHandler3, RefreshDatastoreStorageInfoCompletedEventHandler2);
                }
                while ((RefreshDatastoreStorageInfoCompletedEventHandlerInstance2 != RefreshDatastoreStorageInfoCompletedEventHandler2));
            }
            remove {
                RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompletedEventHandlerInstance2 = this.bq;
                RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompletedEventHandler2;
                do {
                    RefreshDatastoreStorageInfoCompletedEventHandler2 = RefreshDatastoreStorageInfoCompletedEventHandlerInstance2;
                    // Continuing that trace, removing A leaves [A, B], and removing A once more
                    // leaves [B].
                    RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompletedEventHandler3 = (RefreshDatastoreStorageInfoCompletedEventHandler)(Delegate.Remove(RefreshDatastoreStorageInfoCompletedEventHandler2, value));
                    RefreshDatastoreStorageInfoCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RefreshDatastoreStorageInfoCompletedEventHandler>(ref this.bq, RefreshDatastoreStorageInfoCompletedEventHandler3, RefreshDatastoreStorageInfoCompletedEventHandler2);
                }
                while ((RefreshDatastoreStorageInfoCompletedEventHandlerInstance2 != RefreshDatastoreStorageInfoCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Subscriptions for this event are held in br.
        /// </summary>
        public event UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompleted {
            add {
                UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2 = this.br;
                UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompletedEventHandler2;
                do {
                    UpdateVirtualMachineFiles_TaskCompletedEventHandler2 = UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2;
                    // Combine with a null value returns the snapshot, so the swap writes the same
                    // list back and br is unchanged after the call.
                    UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompletedEventHandler3 = (UpdateVirtualMachineFiles_TaskCompletedEventHandler)(Delegate.Combine(UpdateVirtualMachineFiles_TaskCompletedEventHandler2, value));
                    // Only a matching snapshot lets the write happen; a mismatch means another
                    // thread won, and this pass starts over from its result.
                    UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<UpdateVirtualMachineFiles_TaskCompletedEventHandler>(ref this.br, UpdateVirtualMachineFiles_TaskCompletedEventHandler3, UpdateVirtualMachineFiles_TaskCompletedEventHandler2);
                }
                while ((UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2 != UpdateVirtualMachineFiles_TaskCompletedEventHandler2));
            }
            remove {
                UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2 = this.br;
                UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompletedEventHandler2;
                do {
                    UpdateVirtualMachineFiles_TaskCompletedEventHandler2 = UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2;
                    // Once the last handler is removed the result is null, which is the same state
                    // br has before any subscription.
                    UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompletedEventHandler3 = (UpdateVirtualMachineFiles_TaskCompletedEventHandler)(Delegate.Remove(UpdateVirtualMachineFiles_TaskCompletedEventHandler2, value));
                    UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<UpdateVirtualMachineFiles_TaskCompletedEventHandler>(ref this.br, UpdateVirtualMachineFiles_TaskCompletedEventHandler3, UpdateVirtualMachineFiles_TaskCompletedEventHandler2);
                }
                while ((UpdateVirtualMachineFiles_TaskCompletedEventHandlerInstance2 != UpdateVirtualMachineFiles_TaskCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are stored in bs.
        /// </summary>
        public event RenameDatastoreCompletedEventHandler RenameDatastoreCompleted {
            add {
                RenameDatastoreCompletedEventHandler RenameDatastoreCompletedEventHandlerInstance2 = this.bs;
                RenameDatastoreCompletedEventHandler RenameDatastoreCompletedEventHandler2;
                do {
                    RenameDatastoreCompletedEventHandler2 = RenameDatastoreCompletedEventHandlerInstance2;
                    // The new list is built outside any lock, so a slow Combine only costs a retry
                    // if another thread updates bs in the meantime.
                    RenameDatastoreCompletedEventHandler RenameDatastoreCompletedEventHandler3 = (RenameDatastoreCompletedEventHandler)(Delegate.Combine(RenameDatastoreCompletedEventHandler2, value));
                    // Exactly one of several racing swaps on bs can succeed per round; the rest
                    // see a changed value and loop again.
                    RenameDatastoreCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RenameDatastoreCompletedEventHandler>(ref this.bs, RenameDatastoreCompletedEventHandler3, RenameDatastoreCompletedEventHandler2);
                }
                while ((RenameDatastoreCompletedEventHandlerInstance2 != RenameDatastoreCompletedEventHandler2));
            }
            remove {
                RenameDatastoreCompletedEventHandler RenameDatastoreCompletedEventHandlerInstance2 = this.bs;
                RenameDatastoreCompletedEventHandler RenameDatastoreCompletedEventHandler2;
                do {
                    RenameDatastoreCompletedEventHandler2 = RenameDatastoreCompletedEventHandlerInstance2;
                    // If value never was added, the returned list equals the snapshot and the swap
                    // rewrites bs with it, so the call ends without any change.
                    RenameDatastoreCompletedEventHandler RenameDatastoreCompletedEventHandler3 = (RenameDatastoreCompletedEventHandler)(Delegate.Remove(RenameDatastoreCompletedEventHandler2, value));
                    RenameDatastoreCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<RenameDatastoreCompletedEventHandler>(ref this.bs, RenameDatastoreCompletedEventHandler3, RenameDatastoreCompletedEventHandler2);
                }
                while ((RenameDatastoreCompletedEventHandlerInstance2 != RenameDatastoreCompletedEventHandler2));
            }
        }

        /// <summary>
        /// The list for this event is kept in bt.
        /// </summary>
        public event DestroyDatastoreCompletedEventHandler DestroyDatastoreCompleted {
            add {
                DestroyDatastoreCompletedEventHandler DestroyDatastoreCompletedEventHandlerInstance2 = this.bt;
                DestroyDatastoreCompletedEventHandler DestroyDatastoreCompletedEventHandler2;
                do {
                    DestroyDatastoreCompletedEventHandler2 = DestroyDatastoreCompletedEventHandlerInstance2;
                    // Adding a multicast value whose entries already exist appends them again: [A,
                    // B] plus [A, B] gives [A, B, A, B].
                    DestroyDatastoreCompletedEventHandler DestroyDatastoreCompletedEventHandler3 = (DestroyDatastoreCompletedEventHandler)(Delegate.Combine(DestroyDatastoreCompletedEventHandler2, value));
                    // The write to bt happens only inside this atomic call, so the event never
                    // holds a half-built list.
                    DestroyDatastoreCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DestroyDatastoreCompletedEventHandler>(ref this.bt, DestroyDatastoreCompletedEventHandler3, DestroyDatastoreCompletedEventHandler2);
                }
                while ((DestroyDatastoreCompletedEventHandlerInstance2 != DestroyDatastoreCompletedEventHandler2));
            }
            remove {
                DestroyDatastoreCompletedEventHandler DestroyDatastoreCompletedEventHandlerInstance2 = this.bt;
                DestroyDatastoreCompletedEventHandler DestroyDatastoreCompletedEventHandler2;
                do {
                    DestroyDatastoreCompletedEventHandler2 = DestroyDatastoreCompletedEventHandlerInstance2;
                    // From [A, B, A, B], removing [A, B] takes the last matching run and leaves
                    // [A, B].
                    DestroyDatastoreCompletedEventHandler DestroyDatastoreCompletedEventHandler3 = (DestroyDatastoreCompletedEventHandler)(Delegate.Remove(DestroyDatastoreCompletedEventHandler2, value));
                    DestroyDatastoreCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DestroyDatastoreCompletedEventHandler>(ref this.bt, DestroyDatastoreCompletedEventHandler3, DestroyDatastoreCompletedEventHandler2);
                }
                while ((DestroyDatastoreCompletedEventHandlerInstance2 != DestroyDatastoreCompletedEventHandler2));
            }
        }

        /// <summary>
        /// Handlers for this event are stored in bu, the last field swapped by accessors in this
        /// file.
        /// </summary>
        public event DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompleted {
            add {
                DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2 = this.bu;
                DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompletedEventHandler2;
                do {
                    DatastoreEnterMaintenanceModeCompletedEventHandler2 = DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2;
                    // The result includes every handler already in bu followed by those in value,
                    // in that order.
                    DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompletedEventHandler3 = (DatastoreEnterMaintenanceModeCompletedEventHandler)(Delegate.Combine(DatastoreEnterMaintenanceModeCompletedEventHandler2, value));
                    // As in every accessor here, the loop finishes once the returned value equals
                    // the snapshot, meaning bu had not been changed by another thread.
                    DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DatastoreEnterMaintenanceModeCompletedEventHandler>(ref this.bu, DatastoreEnterMaintenanceModeCompletedEventHandler3, DatastoreEnterMaintenanceModeCompletedEventHandler2);
                }
                while ((DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2 != DatastoreEnterMaintenanceModeCompletedEventHandler2));
            }
            remove {
                DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2 = this.bu;
                DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompletedEventHandler2;
                do {
                    DatastoreEnterMaintenanceModeCompletedEventHandler2 = DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2;
                    // Removal leaves bu null when the last handler goes, so a caller checking bu
                    // for null can tell that no handlers remain.
                    DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompletedEventHandler3 = (DatastoreEnterMaintenanceModeCompletedEventHandler)(Delegate.Remove(DatastoreEnterMaintenanceModeCompletedEventHandler2, value));
                    DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2 = System.Threading.Interlocked.CompareExchange<DatastoreEnterMaintenanceModeCompletedEventHandler>(ref this.bu, DatastoreEnterMaintenanceModeCompletedEventHandler3, DatastoreEnterMaintenanceModeCompletedEventHandler2);
                }
                while ((DatastoreEnterMaintenanceModeCompletedEventHandlerInstance2 != DatastoreEnterMaintenanceModeCompletedEventHandler2));
            }
        }
    }
}
