/*
 * Adds subscribable events to the SOAP client class VimService, each backed by its own delegate
 * field and changed without taking a lock. Every add and remove accessor here runs the same loop.
 * It snapshots the field, builds a new immutable delegate with Delegate.Combine or
 * Delegate.Remove, and publishes it with Interlocked.CompareExchange. It retries whenever the
 * field changed between the snapshot and the swap. Because each event has a separate field, a busy
 * event never makes another event's accessors retry, and handlers may be added or removed at any
 * time from any thread.
 */
namespace VimApi {
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Any thread reading cy sees either the list before an update or the list after it, never
        /// a partly built one, because these accessors change the field only through a single
        /// reference swap.
        /// </summary>
        public event AddNetworkResourcePoolCompletedEventHandler AddNetworkResourcePoolCompleted {
            add {
                // This first snapshot is null while nothing is subscribed, and
                // Delegate.Combine(null, value) then simply returns value, so the first handler
                // needs no special case.
                AddNetworkResourcePoolCompletedEventHandler c = this.cy;
                AddNetworkResourcePoolCompletedEventHandler c2;
                // A plain read-modify-write here would lose updates. If two threads both read [A]
                // and add B and C, the later write would replace [A, B] with [A, C]. The loop
                // instead retries until its swap is based on the current list.
                do {
                    c2 = c;
                    // Combine allocates a new multicast delegate and never mutates c2, so a failed
                    // pass leaves nothing to undo. The cast is needed because Combine returns the
                    // base Delegate type. With cy = [A] and value = B, c3 is [A, B], and A is
                    // invoked first.
                    AddNetworkResourcePoolCompletedEventHandler c3 = ((AddNetworkResourcePoolCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    // CompareExchange stores c3 only if cy still references c2, and it returns the
                    // value cy held before the call. On success that value is c2, so the loop
                    // ends. On failure it is the newer list, which becomes the next pass's base
                    // without another read of cy.
                    c = global::System.Threading.Interlocked.CompareExchange<AddNetworkResourcePoolCompletedEventHandler>(ref this.cy, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            // Removing a handler mirrors adding one, built on Delegate.Remove. Remove matches by
            // delegate equality (same method and same target), so a newly created delegate for the
            // same method and instance unsubscribes an earlier one.
            remove {
                AddNetworkResourcePoolCompletedEventHandler c = this.cy;
                AddNetworkResourcePoolCompletedEventHandler c2;
                // The exit test casts both sides to object so it compares references, as
                // CompareExchange does. Delegate's overloaded == compares invocation lists, so it
                // could end the loop on a distinct but equal list even though the swap failed.
                do {
                    c2 = c;
                    // Remove drops the last occurrence of value, so a handler added twice must be
                    // removed twice: with cy = [A, B, A], removing A gives [A, B]. Removing the
                    // only handler yields null, which returns the event to its empty state.
                    AddNetworkResourcePoolCompletedEventHandler c3 = ((AddNetworkResourcePoolCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<AddNetworkResourcePoolCompletedEventHandler>(ref this.cy, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        /// <summary>
        /// This event's handlers sit in cz, apart from every other event's field, so contention on
        /// another event never makes these accessors loop.
        /// </summary>
        public event RemoveNetworkResourcePoolCompletedEventHandler RemoveNetworkResourcePoolCompleted {
            add {
                RemoveNetworkResourcePoolCompletedEventHandler c = this.cz;
                RemoveNetworkResourcePoolCompletedEventHandler c2;
                // Worked race: thread 1 reads cz = [A] and builds [A, B]; meanwhile thread 2
                // installs [A, C]. Thread 1's CompareExchange returns [A, C], which differs from
                // its expected [A]. Thread 1 therefore loops, rebuilds from [A, C], and stores [A,
                // C, B].
                do {
                    c2 = c;
                    RemoveNetworkResourcePoolCompletedEventHandler c3 = ((RemoveNetworkResourcePoolCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<RemoveNetworkResourcePoolCompletedEventHandler>(ref this.cz, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                // When this snapshot is null, Delegate.Remove(null, value) returns null and the
                // swap stores null over null, so unsubscribing from an event with no handlers does
                // nothing rather than throwing.
                RemoveNetworkResourcePoolCompletedEventHandler c = this.cz;
                RemoveNetworkResourcePoolCompletedEventHandler c2;
                do {
                    c2 = c;
                    // If value is not in the list, Remove hands back c2 itself; CompareExchange
                    // then writes that same reference back, and the loop ends after one pass.
                    RemoveNetworkResourcePoolCompletedEventHandler c3 = ((RemoveNetworkResourcePoolCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<RemoveNetworkResourcePoolCompletedEventHandler>(ref this.cz, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        /// <summary>
        /// Handlers for this event live in da and run in the order they were added, since each add
        /// appends to the end of the current list.
        /// </summary>
        public event DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted {
            add {
                DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler c = this.da;
                DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler c2;
                // No lock is held, so one subscriber never blocks another. The cost is that under
                // heavy contention a thread may make several passes, rebuilding c3 each time.
                do {
                    c2 = c;
                    DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler c3 = ((DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler>(ref this.da, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                // One direct read is enough to start. Later passes take c from CompareExchange's
                // return value, which is the field's content at the moment of the failed swap.
                DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler c = this.da;
                DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler c3 = ((DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler>(ref this.da, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        /// <summary>
        /// The generic CompareExchange&lt;T&gt; can be used here because the handler type is a
        /// delegate, a reference type, which the method's class constraint requires.
        /// </summary>
        public event EnableNetworkResourceManagementCompletedEventHandler EnableNetworkResourceManagementCompleted {
            add {
                EnableNetworkResourceManagementCompletedEventHandler c = this.db;
                EnableNetworkResourceManagementCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Passing null as value leaves the list unchanged, because Combine(c2, null)
                    // returns c2; the swap then succeeds without altering db.
                    EnableNetworkResourceManagementCompletedEventHandler c3 = ((EnableNetworkResourceManagementCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<EnableNetworkResourceManagementCompletedEventHandler>(ref this.db, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                EnableNetworkResourceManagementCompletedEventHandler c = this.db;
                EnableNetworkResourceManagementCompletedEventHandler c2;
                do {
                    c2 = c;
                    // A multicast value is removed only if its whole invocation list appears as a
                    // contiguous run. With db = [A, B, C], removing [B, C] leaves [A], while
                    // removing [A, C] leaves the list as it was.
                    EnableNetworkResourceManagementCompletedEventHandler c3 = ((EnableNetworkResourceManagementCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<EnableNetworkResourceManagementCompletedEventHandler>(ref this.db, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        /// <summary>
        /// The typed value parameter means Combine and Remove only ever receive delegates of this
        /// one handler type, so their mismatched-type ArgumentException cannot arise in these
        /// accessors.
        /// </summary>
        public event DVSRollback_TaskCompletedEventHandler DVSRollback_TaskCompleted {
            add {
                DVSRollback_TaskCompletedEventHandler c = this.dd;
                DVSRollback_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    DVSRollback_TaskCompletedEventHandler c3 = ((DVSRollback_TaskCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    // An ABA change, where dd goes from list X to another list and back to X
                    // between the read and the swap, still lets the swap succeed. That is correct
                    // because X is immutable, so c3 was built from exactly the list now stored.
                    c = global::System.Threading.Interlocked.CompareExchange<DVSRollback_TaskCompletedEventHandler>(ref this.dd, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                DVSRollback_TaskCompletedEventHandler c = this.dd;
                DVSRollback_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    // A failed pass discards its c3 without side effects, because Remove returns
                    // either a new delegate or an existing one and never edits c2 in place.
                    DVSRollback_TaskCompletedEventHandler c3 = ((DVSRollback_TaskCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<DVSRollback_TaskCompletedEventHandler>(ref this.dd, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event CreateDVPortgroup_TaskCompletedEventHandler CreateDVPortgroup_TaskCompleted {
            add {
                CreateDVPortgroup_TaskCompletedEventHandler c = this.de;
                CreateDVPortgroup_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    CreateDVPortgroup_TaskCompletedEventHandler c3 = ((CreateDVPortgroup_TaskCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    // Interlocked.CompareExchange is a full memory barrier, so once it succeeds
                    // the new list in de is visible to threads that read the field afterwards.
                    c = global::System.Threading.Interlocked.CompareExchange<CreateDVPortgroup_TaskCompletedEventHandler>(ref this.de, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                CreateDVPortgroup_TaskCompletedEventHandler c = this.de;
                CreateDVPortgroup_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Example: with de = [A, B], removing B gives [A]; removing A afterwards gives
                    // null, and a later add starts again from an empty list.
                    CreateDVPortgroup_TaskCompletedEventHandler c3 = ((CreateDVPortgroup_TaskCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<CreateDVPortgroup_TaskCompletedEventHandler>(ref this.de, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event UpdateDVSHealthCheckConfig_TaskCompletedEventHandler UpdateDVSHealthCheckConfig_TaskCompleted {
            add {
                UpdateDVSHealthCheckConfig_TaskCompletedEventHandler c = this.df;
                UpdateDVSHealthCheckConfig_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Combine does not check for duplicates: df = [A] plus A becomes [A, A], and A
                    // then runs twice per invocation.
                    UpdateDVSHealthCheckConfig_TaskCompletedEventHandler c3 = ((UpdateDVSHealthCheckConfig_TaskCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<UpdateDVSHealthCheckConfig_TaskCompletedEventHandler>(ref this.df, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                UpdateDVSHealthCheckConfig_TaskCompletedEventHandler c = this.df;
                UpdateDVSHealthCheckConfig_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Remove searches from the end of the list, so in [A, B, A] the trailing A
                    // goes and the first A keeps its place ahead of B.
                    UpdateDVSHealthCheckConfig_TaskCompletedEventHandler c3 = ((UpdateDVSHealthCheckConfig_TaskCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<UpdateDVSHealthCheckConfig_TaskCompletedEventHandler>(ref this.df, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        /// <summary>
        /// The list in dg holds strong references to each handler's target object, so a subscriber
        /// stays reachable from this VimService instance until its handler is removed.
        /// </summary>
        public event LookupDvPortGroupCompletedEventHandler LookupDvPortGroupCompleted {
            add {
                LookupDvPortGroupCompletedEventHandler c = this.dg;
                LookupDvPortGroupCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Combine appends value after the existing entries: dg = [A, B] plus C gives
                    // [A, B, C], and C runs last.
                    LookupDvPortGroupCompletedEventHandler c3 = ((LookupDvPortGroupCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<LookupDvPortGroupCompletedEventHandler>(ref this.dg, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                LookupDvPortGroupCompletedEventHandler c = this.dg;
                LookupDvPortGroupCompletedEventHandler c2;
                // Each pass recomputes c3 from c2, so a retry removes value from the newest list
                // rather than from a stale one.
                do {
                    c2 = c;
                    LookupDvPortGroupCompletedEventHandler c3 = ((LookupDvPortGroupCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<LookupDvPortGroupCompletedEventHandler>(ref this.dg, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryConfigOptionDescriptorCompletedEventHandler QueryConfigOptionDescriptorCompleted {
            add {
                QueryConfigOptionDescriptorCompletedEventHandler c = this.dh;
                QueryConfigOptionDescriptorCompletedEventHandler c2;
                do {
                    // Copying c into c2 before building c3 makes the new list and the comparand
                    // the same snapshot. Mixing two separate reads could store a list built from
                    // one version while checking against another.
                    c2 = c;
                    QueryConfigOptionDescriptorCompletedEventHandler c3 = ((QueryConfigOptionDescriptorCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigOptionDescriptorCompletedEventHandler>(ref this.dh, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                QueryConfigOptionDescriptorCompletedEventHandler c = this.dh;
                QueryConfigOptionDescriptorCompletedEventHandler c2;
                do {
                    c2 = c;
                    // If two threads remove different handlers from dh = [A, B] at once, one
                    // stores [B] and the other's swap fails. The failing thread rebuilds from [B],
                    // and the field ends as null with both removals applied.
                    QueryConfigOptionDescriptorCompletedEventHandler c3 = ((QueryConfigOptionDescriptorCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigOptionDescriptorCompletedEventHandler>(ref this.dh, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryConfigOptionCompletedEventHandler QueryConfigOptionCompleted {
            add {
                QueryConfigOptionCompletedEventHandler c = this.di;
                QueryConfigOptionCompletedEventHandler c2;
                do {
                    c2 = c;
                    // With di null and value A, Combine returns A itself, so the field ends up
                    // referencing the subscriber's own delegate instance rather than a new one.
                    QueryConfigOptionCompletedEventHandler c3 = ((QueryConfigOptionCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigOptionCompletedEventHandler>(ref this.di, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                QueryConfigOptionCompletedEventHandler c = this.di;
                QueryConfigOptionCompletedEventHandler c2;
                do {
                    c2 = c;
                    // If another thread adds a handler while this one removes, the retry rebuilds
                    // from the longer list, so the added handler survives and only value is
                    // dropped.
                    QueryConfigOptionCompletedEventHandler c3 = ((QueryConfigOptionCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigOptionCompletedEventHandler>(ref this.di, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryConfigOptionExCompletedEventHandler QueryConfigOptionExCompleted {
            add {
                QueryConfigOptionExCompletedEventHandler c = this.dj;
                QueryConfigOptionExCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Combining two multicast delegates concatenates their lists: dj = [A, B] plus
                    // value = [C, D] gives [A, B, C, D].
                    QueryConfigOptionExCompletedEventHandler c3 = ((QueryConfigOptionExCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigOptionExCompletedEventHandler>(ref this.dj, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                QueryConfigOptionExCompletedEventHandler c = this.dj;
                QueryConfigOptionExCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Single handlers that arrived inside a multicast value can still be removed
                    // one at a time: from [A, B, C, D], removing C leaves [A, B, D].
                    QueryConfigOptionExCompletedEventHandler c3 = ((QueryConfigOptionExCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigOptionExCompletedEventHandler>(ref this.dj, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryConfigTargetCompletedEventHandler QueryConfigTargetCompleted {
            add {
                QueryConfigTargetCompletedEventHandler c = this.dk;
                QueryConfigTargetCompletedEventHandler c2;
                // The loop has no retry limit. A failed pass means the field changed after it was
                // read, so this thread waits only while other updates keep landing.
                do {
                    c2 = c;
                    QueryConfigTargetCompletedEventHandler c3 = ((QueryConfigTargetCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigTargetCompletedEventHandler>(ref this.dk, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                QueryConfigTargetCompletedEventHandler c = this.dk;
                QueryConfigTargetCompletedEventHandler c2;
                do {
                    c2 = c;
                    QueryConfigTargetCompletedEventHandler c3 = ((QueryConfigTargetCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryConfigTargetCompletedEventHandler>(ref this.dk, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryTargetCapabilitiesCompletedEventHandler QueryTargetCapabilitiesCompleted {
            add {
                QueryTargetCapabilitiesCompletedEventHandler c = this.dl;
                QueryTargetCapabilitiesCompletedEventHandler c2;
                do {
                    c2 = c;
                    QueryTargetCapabilitiesCompletedEventHandler c3 = ((QueryTargetCapabilitiesCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    // The arguments are ordered location, new value, comparand; swapping c3 and c2
                    // would make the call compare against the new list and store the old one,
                    // discarding the update.
                    c = global::System.Threading.Interlocked.CompareExchange<QueryTargetCapabilitiesCompletedEventHandler>(ref this.dl, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                QueryTargetCapabilitiesCompletedEventHandler c = this.dl;
                QueryTargetCapabilitiesCompletedEventHandler c2;
                do {
                    c2 = c;
                    QueryTargetCapabilitiesCompletedEventHandler c3 = ((QueryTargetCapabilitiesCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryTargetCapabilitiesCompletedEventHandler>(ref this.dl, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event setCustomValueCompletedEventHandler setCustomValueCompleted {
            add {
                setCustomValueCompletedEventHandler c = this.dm;
                setCustomValueCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Two threads subscribing the same handler at once both succeed and leave two
                    // copies, because the losing thread rebuilds on the winner's result.
                    setCustomValueCompletedEventHandler c3 = ((setCustomValueCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<setCustomValueCompletedEventHandler>(ref this.dm, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                setCustomValueCompletedEventHandler c = this.dm;
                setCustomValueCompletedEventHandler c2;
                do {
                    c2 = c;
                    setCustomValueCompletedEventHandler c3 = ((setCustomValueCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<setCustomValueCompletedEventHandler>(ref this.dm, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event UnregisterExtensionCompletedEventHandler UnregisterExtensionCompleted {
            add {
                UnregisterExtensionCompletedEventHandler c = this.dn;
                UnregisterExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    UnregisterExtensionCompletedEventHandler c3 = ((UnregisterExtensionCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<UnregisterExtensionCompletedEventHandler>(ref this.dn, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                UnregisterExtensionCompletedEventHandler c = this.dn;
                UnregisterExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    UnregisterExtensionCompletedEventHandler c3 = ((UnregisterExtensionCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    // An invocation already under way runs over the delegate instance it was
                    // started with, so removing a handler here affects only invocations that read
                    // dn afterwards.
                    c = global::System.Threading.Interlocked.CompareExchange<UnregisterExtensionCompletedEventHandler>(ref this.dn, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event FindExtensionCompletedEventHandler FindExtensionCompleted {
            add {
                FindExtensionCompletedEventHandler c = this.dp;
                FindExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    // c3 is scoped inside the loop because each pass needs a fresh combination;
                    // only c and c2 carry values from one pass to the next.
                    FindExtensionCompletedEventHandler c3 = ((FindExtensionCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<FindExtensionCompletedEventHandler>(ref this.dp, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                FindExtensionCompletedEventHandler c = this.dp;
                FindExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    FindExtensionCompletedEventHandler c3 = ((FindExtensionCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<FindExtensionCompletedEventHandler>(ref this.dp, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event RegisterExtensionCompletedEventHandler RegisterExtensionCompleted {
            add {
                RegisterExtensionCompletedEventHandler c = this.dq;
                RegisterExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    // If Combine throws, the exception leaves the accessor before CompareExchange
                    // runs, so dq keeps its previous list.
                    RegisterExtensionCompletedEventHandler c3 = ((RegisterExtensionCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<RegisterExtensionCompletedEventHandler>(ref this.dq, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                RegisterExtensionCompletedEventHandler c = this.dq;
                RegisterExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    RegisterExtensionCompletedEventHandler c3 = ((RegisterExtensionCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<RegisterExtensionCompletedEventHandler>(ref this.dq, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event UpdateExtensionCompletedEventHandler UpdateExtensionCompleted {
            add {
                UpdateExtensionCompletedEventHandler c = this.dr;
                UpdateExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    UpdateExtensionCompletedEventHandler c3 = ((UpdateExtensionCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<UpdateExtensionCompletedEventHandler>(ref this.dr, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            // Removal keeps the remaining handlers in their original relative order: dr = [A, B,
            // C] minus B gives [A, C].
            remove {
                UpdateExtensionCompletedEventHandler c = this.dr;
                UpdateExtensionCompletedEventHandler c2;
                do {
                    c2 = c;
                    UpdateExtensionCompletedEventHandler c3 = ((UpdateExtensionCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<UpdateExtensionCompletedEventHandler>(ref this.dr, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted {
            add {
                GetPublicKeyCompletedEventHandler c = this.dt;
                GetPublicKeyCompletedEventHandler c2;
                do {
                    c2 = c;
                    GetPublicKeyCompletedEventHandler c3 = ((GetPublicKeyCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<GetPublicKeyCompletedEventHandler>(ref this.dt, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                GetPublicKeyCompletedEventHandler c = this.dt;
                GetPublicKeyCompletedEventHandler c2;
                do {
                    c2 = c;
                    // A null value makes Remove return c2 unchanged, so unsubscribing null does
                    // nothing to dt.
                    GetPublicKeyCompletedEventHandler c3 = ((GetPublicKeyCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<GetPublicKeyCompletedEventHandler>(ref this.dt, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event SetPublicKeyCompletedEventHandler SetPublicKeyCompleted {
            add {
                SetPublicKeyCompletedEventHandler c = this.du;
                SetPublicKeyCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Because the whole list is rebuilt, adding a handler costs time proportional
                    // to the current number of subscribers, and each retry pays that cost again.
                    SetPublicKeyCompletedEventHandler c3 = ((SetPublicKeyCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<SetPublicKeyCompletedEventHandler>(ref this.du, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                SetPublicKeyCompletedEventHandler c = this.du;
                SetPublicKeyCompletedEventHandler c2;
                do {
                    c2 = c;
                    SetPublicKeyCompletedEventHandler c3 = ((SetPublicKeyCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<SetPublicKeyCompletedEventHandler>(ref this.du, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event SetExtensionCertificateCompletedEventHandler SetExtensionCertificateCompleted {
            add {
                SetExtensionCertificateCompletedEventHandler c = this.dv;
                SetExtensionCertificateCompletedEventHandler c2;
                do {
                    c2 = c;
                    SetExtensionCertificateCompletedEventHandler c3 = ((SetExtensionCertificateCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    // Each success publishes a brand-new delegate, so code that captured an
                    // earlier value of dv keeps a consistent, unchanging list.
                    c = global::System.Threading.Interlocked.CompareExchange<SetExtensionCertificateCompletedEventHandler>(ref this.dv, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                SetExtensionCertificateCompletedEventHandler c = this.dv;
                SetExtensionCertificateCompletedEventHandler c2;
                do {
                    c2 = c;
                    SetExtensionCertificateCompletedEventHandler c3 = ((SetExtensionCertificateCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<SetExtensionCertificateCompletedEventHandler>(ref this.dv, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event SetServiceAccountCompletedEventHandler SetServiceAccountCompleted {
            add {
                // A stale read of dw is harmless here: it only makes CompareExchange fail, and the
                // loop then retries with the value the swap reported.
                SetServiceAccountCompletedEventHandler c = this.dw;
                SetServiceAccountCompletedEventHandler c2;
                do {
                    c2 = c;
                    SetServiceAccountCompletedEventHandler c3 = ((SetServiceAccountCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<SetServiceAccountCompletedEventHandler>(ref this.dw, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                SetServiceAccountCompletedEventHandler c = this.dw;
                SetServiceAccountCompletedEventHandler c2;
                do {
                    c2 = c;
                    SetServiceAccountCompletedEventHandler c3 = ((SetServiceAccountCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<SetServiceAccountCompletedEventHandler>(ref this.dw, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryManagedByCompletedEventHandler QueryManagedByCompleted {
            add {
                QueryManagedByCompletedEventHandler c = this.dx;
                QueryManagedByCompletedEventHandler c2;
                do {
                    c2 = c;
                    // Trace with no contention: dx = null and value A, so c and c2 are null and c3
                    // is A. CompareExchange returns null, which equals c2, so the loop exits after
                    // one pass with dx = A.
                    QueryManagedByCompletedEventHandler c3 = ((QueryManagedByCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryManagedByCompletedEventHandler>(ref this.dx, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                QueryManagedByCompletedEventHandler c = this.dx;
                QueryManagedByCompletedEventHandler c2;
                do {
                    c2 = c;
                    QueryManagedByCompletedEventHandler c3 = ((QueryManagedByCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryManagedByCompletedEventHandler>(ref this.dx, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event QueryExtensionIpAllocationUsageCompletedEventHandler QueryExtensionIpAllocationUsageCompleted {
            add {
                QueryExtensionIpAllocationUsageCompletedEventHandler c = this.dy;
                QueryExtensionIpAllocationUsageCompletedEventHandler c2;
                do {
                    c2 = c;
                    QueryExtensionIpAllocationUsageCompletedEventHandler c3 = ((QueryExtensionIpAllocationUsageCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryExtensionIpAllocationUsageCompletedEventHandler>(ref this.dy, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            // Removing A from dy = [A] returns null; the swap from [A] to null succeeds, and the
            // event is empty again, so a later add takes the null path.
            remove {
                QueryExtensionIpAllocationUsageCompletedEventHandler c = this.dy;
                QueryExtensionIpAllocationUsageCompletedEventHandler c2;
                do {
                    c2 = c;
                    QueryExtensionIpAllocationUsageCompletedEventHandler c3 = ((QueryExtensionIpAllocationUsageCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<QueryExtensionIpAllocationUsageCompletedEventHandler>(ref this.dy, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        public event MoveDatastoreFile_TaskCompletedEventHandler MoveDatastoreFile_TaskCompleted {
            add {
                MoveDatastoreFile_TaskCompletedEventHandler c = this.dz;
                MoveDatastoreFile_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    // A handler subscribed to several events of this class is stored separately in
                    // each event's field, so removing it here leaves its other subscriptions in
                    // place.
                    MoveDatastoreFile_TaskCompletedEventHandler c3 = ((MoveDatastoreFile_TaskCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<MoveDatastoreFile_TaskCompletedEventHandler>(ref this.dz, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                MoveDatastoreFile_TaskCompletedEventHandler c = this.dz;
                MoveDatastoreFile_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    MoveDatastoreFile_TaskCompletedEventHandler c3 = ((MoveDatastoreFile_TaskCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<MoveDatastoreFile_TaskCompletedEventHandler>(ref this.dz, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
        
        /// <summary>
        /// Both accessors of an event must name the same field, as every reference here names ea. A
        /// mismatched field would mix two events' handler lists.
        /// </summary>
        public event CopyDatastoreFile_TaskCompletedEventHandler CopyDatastoreFile_TaskCompleted {
            add {
                CopyDatastoreFile_TaskCompletedEventHandler c = this.ea;
                CopyDatastoreFile_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    CopyDatastoreFile_TaskCompletedEventHandler c3 = ((CopyDatastoreFile_TaskCompletedEventHandler)(global::System.Delegate.Combine(c2, value)));
                    c = global::System.Threading.Interlocked.CompareExchange<CopyDatastoreFile_TaskCompletedEventHandler>(ref this.ea, c3, c2);
                }
                while ((object)c != (object)c2);
            }
            remove {
                CopyDatastoreFile_TaskCompletedEventHandler c = this.ea;
                CopyDatastoreFile_TaskCompletedEventHandler c2;
                do {
                    c2 = c;
                    CopyDatastoreFile_TaskCompletedEventHandler c3 = ((CopyDatastoreFile_TaskCompletedEventHandler)(global::System.Delegate.Remove(c2, value)));
                    // Both the comparand and the base passed to Remove are c2, so a successful
                    // swap proves ea did not change while this pass computed c3.
                    c = global::System.Threading.Interlocked.CompareExchange<CopyDatastoreFile_TaskCompletedEventHandler>(ref this.ea, c3, c2);
                }
                while ((object)c != (object)c2);
            }
        }
    }
}
