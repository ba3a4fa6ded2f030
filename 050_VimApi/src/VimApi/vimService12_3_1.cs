/*
 * Provides a set of completion events for the SOAP client class, each backed by its own delegate
 * field and updated without taking a lock. Every add and remove accessor follows the same steps.
 * It reads the field, builds a new combined or reduced delegate from that snapshot, then publishes
 * it with Interlocked.CompareExchange only if the field still holds the snapshot. If the field has
 * changed, it retries. Each accessor pair touches only its own field, so changes to one event do
 * not interfere with another. Because delegates are immutable, a snapshot that is being combined
 * is not altered by a competing thread; the loop only guards against one writer overwriting
 * another's update.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscriptions to CloneVM_TaskCompleted are held in np. Both accessors below replace np
        /// with a new delegate instead of changing it in place, so a handler list that someone
        /// already holds stays intact while the new one is swapped in.
        /// </summary>
        public event CloneVM_TaskCompletedEventHandler CloneVM_TaskCompleted {
            add {
                // A plain read of np seeds the loop. If this read is already stale, the first
                // CompareExchange fails and returns the current value, so no lock or volatile read
                // is needed to start.
                CloneVM_TaskCompletedEventHandler current = this.np;
                CloneVM_TaskCompletedEventHandler expected;
                // Each pass treats the last value seen in np as the snapshot. Reusing the value
                // returned by CompareExchange avoids a second read of the field.
                do {
                    expected = current;
                    // Combine allocates a new delegate whose invocation list is expected followed
                    // by value. When np is still null it returns value itself, and when value is
                    // null it returns expected, so subscribing null changes nothing. The cast is
                    // needed because Combine is typed as System.Delegate.
                    CloneVM_TaskCompletedEventHandler updated = ((CloneVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // CompareExchange stores updated only if np still refers to expected, and it
                    // returns what np held before the call. Example: two threads both read handler
                    // A. One stores A+B. The other gets A+B back, which is not A, so it loops and
                    // builds A+B+C instead of overwriting B.
                    current = System.Threading.Interlocked.CompareExchange(ref this.np, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                // Unsubscribing uses the same snapshot-and-swap loop as the add accessor, but
                // shrinks the list instead of growing it.
                CloneVM_TaskCompletedEventHandler current = this.np;
                CloneVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Remove takes out the last occurrence of value's invocation list. Removing A
                    // from A,B,A leaves A,B. If value is not subscribed, Remove returns expected
                    // itself, and removing the only handler yields null, which leaves np empty.
                    CloneVM_TaskCompletedEventHandler updated = ((CloneVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // The loop condition after this exchange uses ReferenceEquals rather than ==.
                    // Delegate equality compares targets and methods, so a different but equal
                    // list written by another thread would otherwise pass as success even though
                    // this update was never stored.
                    current = System.Threading.Interlocked.CompareExchange(ref this.np, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// InstantClone_TaskCompleted keeps its handlers in nq and uses the same lock-free add and
        /// remove pattern as the other events here.
        /// </summary>
        public event InstantClone_TaskCompletedEventHandler InstantClone_TaskCompleted {
            add {
                // Snapshot of nq. A handler added by another thread between this read and the
                // exchange below makes the exchange fail, and the loop picks up that handler.
                InstantClone_TaskCompletedEventHandler current = this.nq;
                InstantClone_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Combine appends, so handlers run in subscription order. Adding the same
                    // handler twice puts it in the list twice, and it runs twice per raise.
                    InstantClone_TaskCompletedEventHandler updated = ((InstantClone_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The exchange succeeds only when nq is untouched since the snapshot. A retry
                    // happens only because another accessor call succeeded in the meantime, so
                    // some caller makes progress on every pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.nq, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                InstantClone_TaskCompletedEventHandler current = this.nq;
                InstantClone_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // With nq null, Remove(null, value) gives null again, so unsubscribing from an
                    // event with no handlers leaves nq null and ends after one pass.
                    InstantClone_TaskCompletedEventHandler updated = ((InstantClone_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // When value was not in the list, updated is the same reference as expected.
                    // The exchange then rewrites nq with its own value and the loop exits.
                    current = System.Threading.Interlocked.CompareExchange(ref this.nq, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// ExportVmCompleted is stored in nr. Its accessors repeat the compare-and-swap loop
        /// without sharing any state with the other events.
        /// </summary>
        public event ExportVmCompletedEventHandler ExportVmCompleted {
            add {
                ExportVmCompletedEventHandler current = this.nr;
                ExportVmCompletedEventHandler expected;
                do {
                    expected = current;
                    // Passing a null value to add leaves updated equal to expected. The exchange
                    // then changes nothing observable.
                    ExportVmCompletedEventHandler updated = ((ExportVmCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // If nr changed after it was read, CompareExchange leaves nr alone and returns
                    // the newer delegate. That delegate becomes expected on the next pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.nr, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                ExportVmCompletedEventHandler current = this.nr;
                ExportVmCompletedEventHandler expected;
                do {
                    expected = current;
                    // A handler added twice needs two removals. Each call to this accessor removes
                    // only the last copy.
                    ExportVmCompletedEventHandler updated = ((ExportVmCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Only a successful exchange ends the loop. Under heavy contention the loop
                    // may run several passes, but no pass blocks.
                    current = System.Threading.Interlocked.CompareExchange(ref this.nr, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// MarkAsTemplateCompleted handlers live in ns and change only through these accessors'
        /// swap loops.
        /// </summary>
        public event MarkAsTemplateCompletedEventHandler MarkAsTemplateCompleted {
            add {
                MarkAsTemplateCompletedEventHandler current = this.ns;
                MarkAsTemplateCompletedEventHandler expected;
                do {
                    expected = current;
                    // The combined delegate is built from the snapshot, not from ns directly, so
                    // the value published is consistent with what was compared.
                    MarkAsTemplateCompletedEventHandler updated = ((MarkAsTemplateCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Example: ns holds A, and a remover swaps in null before this exchange. The
                    // exchange returns null, which is not A, so the next pass combines null with
                    // value and stores value alone.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ns, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                MarkAsTemplateCompletedEventHandler current = this.ns;
                MarkAsTemplateCompletedEventHandler expected;
                do {
                    expected = current;
                    // Remove matches by target and method, not by reference. A new delegate that
                    // wraps the same method on the same instance removes a subscription made
                    // earlier.
                    MarkAsTemplateCompletedEventHandler updated = ((MarkAsTemplateCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // The returned value is compared with the snapshot by reference on the next
                    // line to decide whether ns now holds updated.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ns, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// MarkAsVirtualMachineCompleted keeps its handler list in nt.
        /// </summary>
        public event MarkAsVirtualMachineCompletedEventHandler MarkAsVirtualMachineCompleted {
            add {
                MarkAsVirtualMachineCompletedEventHandler current = this.nt;
                MarkAsVirtualMachineCompletedEventHandler expected;
                do {
                    expected = current;
                    // New delegate from the nt snapshot plus value. Nothing is written to nt until
                    // the exchange below succeeds.
                    MarkAsVirtualMachineCompletedEventHandler updated = ((MarkAsVirtualMachineCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The exchange and the retry test together make the add atomic with respect to
                    // other adds and removes on nt.
                    current = System.Threading.Interlocked.CompareExchange(ref this.nt, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                MarkAsVirtualMachineCompletedEventHandler current = this.nt;
                MarkAsVirtualMachineCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removing from a list that another thread just emptied gives null. The
                    // exchange then stores null only if nt is still that empty snapshot.
                    MarkAsVirtualMachineCompletedEventHandler updated = ((MarkAsVirtualMachineCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nt, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// UnregisterVMCompleted is kept in nu using the same lock-free subscription scheme.
        /// </summary>
        public event UnregisterVMCompletedEventHandler UnregisterVMCompleted {
            add {
                UnregisterVMCompletedEventHandler current = this.nu;
                UnregisterVMCompletedEventHandler expected;
                do {
                    expected = current;
                    // Combining a handler that is itself a multicast delegate appends its whole
                    // invocation list. Later removing that same multicast value takes the whole
                    // run out only if it appears contiguously.
                    UnregisterVMCompletedEventHandler updated = ((UnregisterVMCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nu, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                UnregisterVMCompletedEventHandler current = this.nu;
                UnregisterVMCompletedEventHandler expected;
                do {
                    expected = current;
                    // Remove here works on the snapshot. If the exchange then fails, this reduced
                    // delegate is discarded and rebuilt from the fresh nu value.
                    UnregisterVMCompletedEventHandler updated = ((UnregisterVMCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nu, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// ResetGuestInformationCompleted handlers are held in nv.
        /// </summary>
        public event ResetGuestInformationCompletedEventHandler ResetGuestInformationCompleted {
            add {
                ResetGuestInformationCompletedEventHandler current = this.nv;
                ResetGuestInformationCompletedEventHandler expected;
                do {
                    expected = current;
                    // Example: nv holds A,B, and value is C. Combine yields A,B,C, and the
                    // exchange publishes it if nv is still the A,B instance read earlier.
                    ResetGuestInformationCompletedEventHandler updated = ((ResetGuestInformationCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nv, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                ResetGuestInformationCompletedEventHandler current = this.nv;
                ResetGuestInformationCompletedEventHandler expected;
                do {
                    expected = current;
                    // Example: nv holds A,B,C, and value is B. Remove yields A,C, and nv becomes
                    // A,C unless a concurrent change forces another pass.
                    ResetGuestInformationCompletedEventHandler updated = ((ResetGuestInformationCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nv, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// MountToolsInstallerCompleted is stored in nw.
        /// </summary>
        public event MountToolsInstallerCompletedEventHandler MountToolsInstallerCompleted {
            add {
                MountToolsInstallerCompletedEventHandler current = this.nw;
                MountToolsInstallerCompletedEventHandler expected;
                do {
                    expected = current;
                    // Delegates are immutable, so expected is not modified by Combine. A failed
                    // exchange leaves nothing behind except an unused new delegate.
                    MountToolsInstallerCompletedEventHandler updated = ((MountToolsInstallerCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nw, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                MountToolsInstallerCompletedEventHandler current = this.nw;
                MountToolsInstallerCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removing a handler that was never added returns the snapshot unchanged.
                    // Unsubscribing twice is therefore harmless.
                    MountToolsInstallerCompletedEventHandler updated = ((MountToolsInstallerCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nw, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// UnmountToolsInstallerCompleted keeps its handlers in ny.
        /// </summary>
        public event UnmountToolsInstallerCompletedEventHandler UnmountToolsInstallerCompleted {
            add {
                UnmountToolsInstallerCompletedEventHandler current = this.ny;
                UnmountToolsInstallerCompletedEventHandler expected;
                do {
                    expected = current;
                    // The add appends value to the ny snapshot. Handlers added earlier keep their
                    // positions.
                    UnmountToolsInstallerCompletedEventHandler updated = ((UnmountToolsInstallerCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ny, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                UnmountToolsInstallerCompletedEventHandler current = this.ny;
                UnmountToolsInstallerCompletedEventHandler expected;
                do {
                    expected = current;
                    // The exchange that follows publishes this reduced list only if ny has not
                    // moved on. Otherwise the removal is recomputed against the newer list.
                    UnmountToolsInstallerCompletedEventHandler updated = ((UnmountToolsInstallerCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ny, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// UpgradeTools_TaskCompleted subscriptions are held in nz.
        /// </summary>
        public event UpgradeTools_TaskCompletedEventHandler UpgradeTools_TaskCompleted {
            add {
                UpgradeTools_TaskCompletedEventHandler current = this.nz;
                UpgradeTools_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // If nz is null and value is a handler, Combine returns value itself, so the
                    // first subscription allocates nothing.
                    UpgradeTools_TaskCompletedEventHandler updated = ((UpgradeTools_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nz, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                UpgradeTools_TaskCompletedEventHandler current = this.nz;
                UpgradeTools_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // When the last handler is removed, nz goes back to null. A later add then
                    // starts from an empty list again.
                    UpgradeTools_TaskCompletedEventHandler updated = ((UpgradeTools_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nz, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// AcquireMksTicketCompleted handlers are stored in oa.
        /// </summary>
        public event AcquireMksTicketCompletedEventHandler AcquireMksTicketCompleted {
            add {
                AcquireMksTicketCompletedEventHandler current = this.oa;
                AcquireMksTicketCompletedEventHandler expected;
                do {
                    expected = current;
                    // The list is built from the oa snapshot and published by the exchange below.
                    AcquireMksTicketCompletedEventHandler updated = ((AcquireMksTicketCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oa, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                AcquireMksTicketCompletedEventHandler current = this.oa;
                AcquireMksTicketCompletedEventHandler expected;
                do {
                    expected = current;
                    // Remove over the snapshot taken from oa. Duplicates of value earlier in the
                    // list remain after one call.
                    AcquireMksTicketCompletedEventHandler updated = ((AcquireMksTicketCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oa, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// QueryConnectionsCompleted is backed by ob.
        /// </summary>
        public event QueryConnectionsCompletedEventHandler QueryConnectionsCompleted {
            add {
                QueryConnectionsCompletedEventHandler current = this.ob;
                QueryConnectionsCompletedEventHandler expected;
                do {
                    expected = current;
                    QueryConnectionsCompletedEventHandler updated = ((QueryConnectionsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Stores the grown list in ob only if ob still holds the snapshot. The
                    // returned value drives the retry test.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ob, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                QueryConnectionsCompletedEventHandler current = this.ob;
                QueryConnectionsCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removal from the ob snapshot. An absent handler leaves the list unchanged.
                    QueryConnectionsCompletedEventHandler updated = ((QueryConnectionsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ob, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// DropConnectionsCompleted keeps its handler list in oc.
        /// </summary>
        public event DropConnectionsCompletedEventHandler DropConnectionsCompleted {
            add {
                DropConnectionsCompletedEventHandler current = this.oc;
                DropConnectionsCompletedEventHandler expected;
                do {
                    expected = current;
                    // Appends value to the oc snapshot. Adding null yields the snapshot itself.
                    DropConnectionsCompletedEventHandler updated = ((DropConnectionsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oc, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                DropConnectionsCompletedEventHandler current = this.oc;
                DropConnectionsCompletedEventHandler expected;
                do {
                    expected = current;
                    // Builds oc without value. If value was the only handler, the result is null.
                    DropConnectionsCompletedEventHandler updated = ((DropConnectionsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oc, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// AcquireTicketCompleted subscriptions are held in od.
        /// </summary>
        public event AcquireTicketCompletedEventHandler AcquireTicketCompleted {
            add {
                AcquireTicketCompletedEventHandler current = this.od;
                AcquireTicketCompletedEventHandler expected;
                do {
                    expected = current;
                    AcquireTicketCompletedEventHandler updated = ((AcquireTicketCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Publishes the combined list to od only when no other add or remove landed
                    // since the snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref this.od, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                AcquireTicketCompletedEventHandler current = this.od;
                AcquireTicketCompletedEventHandler expected;
                do {
                    expected = current;
                    // The last matching entry of value is dropped from the od snapshot.
                    AcquireTicketCompletedEventHandler updated = ((AcquireTicketCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.od, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// SetScreenResolutionCompleted handlers live in oe.
        /// </summary>
        public event SetScreenResolutionCompletedEventHandler SetScreenResolutionCompleted {
            add {
                SetScreenResolutionCompletedEventHandler current = this.oe;
                SetScreenResolutionCompletedEventHandler expected;
                do {
                    expected = current;
                    SetScreenResolutionCompletedEventHandler updated = ((SetScreenResolutionCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The exchange on oe returns the prior value. A mismatch with expected sends
                    // the loop around with that newer list.
                    current = System.Threading.Interlocked.CompareExchange(ref this.oe, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                SetScreenResolutionCompletedEventHandler current = this.oe;
                SetScreenResolutionCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removal works on the snapshot only. oe itself changes solely through the
                    // exchange that follows.
                    SetScreenResolutionCompletedEventHandler updated = ((SetScreenResolutionCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oe, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// DefragmentAllDisksCompleted keeps its handlers in of.
        /// </summary>
        public event DefragmentAllDisksCompletedEventHandler DefragmentAllDisksCompleted {
            add {
                DefragmentAllDisksCompletedEventHandler current = this.of;
                DefragmentAllDisksCompletedEventHandler expected;
                do {
                    expected = current;
                    // Example: of is null and value is D. Combine returns D, and the exchange
                    // stores D if of is still null.
                    DefragmentAllDisksCompletedEventHandler updated = ((DefragmentAllDisksCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.of, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                DefragmentAllDisksCompletedEventHandler current = this.of;
                DefragmentAllDisksCompletedEventHandler expected;
                do {
                    expected = current;
                    // Example: of holds D only. Removing D yields null, which is then stored back
                    // into of.
                    DefragmentAllDisksCompletedEventHandler updated = ((DefragmentAllDisksCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.of, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// CreateSecondaryVM_TaskCompleted is stored in og.
        /// </summary>
        public event CreateSecondaryVM_TaskCompletedEventHandler CreateSecondaryVM_TaskCompleted {
            add {
                CreateSecondaryVM_TaskCompletedEventHandler current = this.og;
                CreateSecondaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    CreateSecondaryVM_TaskCompletedEventHandler updated = ((CreateSecondaryVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // A failed exchange here means another thread changed og. The loop retries
                    // with that thread's result, so neither update is lost.
                    current = System.Threading.Interlocked.CompareExchange(ref this.og, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                CreateSecondaryVM_TaskCompletedEventHandler current = this.og;
                CreateSecondaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // The reduced list is computed from the og snapshot before being compared and
                    // swapped.
                    CreateSecondaryVM_TaskCompletedEventHandler updated = ((CreateSecondaryVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.og, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// CreateSecondaryVMEx_TaskCompleted handlers are held in oh.
        /// </summary>
        public event CreateSecondaryVMEx_TaskCompletedEventHandler CreateSecondaryVMEx_TaskCompleted {
            add {
                CreateSecondaryVMEx_TaskCompletedEventHandler current = this.oh;
                CreateSecondaryVMEx_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Adds value to the end of the oh snapshot's invocation list.
                    CreateSecondaryVMEx_TaskCompletedEventHandler updated = ((CreateSecondaryVMEx_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oh, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                CreateSecondaryVMEx_TaskCompletedEventHandler current = this.oh;
                CreateSecondaryVMEx_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Takes value out of the oh snapshot. An unsubscribed value gives back the
                    // same reference.
                    CreateSecondaryVMEx_TaskCompletedEventHandler updated = ((CreateSecondaryVMEx_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oh, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// TurnOffFaultToleranceForVM_TaskCompleted subscriptions live in oi.
        /// </summary>
        public event TurnOffFaultToleranceForVM_TaskCompletedEventHandler TurnOffFaultToleranceForVM_TaskCompleted {
            add {
                TurnOffFaultToleranceForVM_TaskCompletedEventHandler current = this.oi;
                TurnOffFaultToleranceForVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // The combined delegate is cast back to the event's handler type. Both inputs
                    // share that type, so the cast holds.
                    TurnOffFaultToleranceForVM_TaskCompletedEventHandler updated = ((TurnOffFaultToleranceForVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oi, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                TurnOffFaultToleranceForVM_TaskCompletedEventHandler current = this.oi;
                TurnOffFaultToleranceForVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removal result for oi. A null result means no handlers remain.
                    TurnOffFaultToleranceForVM_TaskCompletedEventHandler updated = ((TurnOffFaultToleranceForVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oi, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// MakePrimaryVM_TaskCompleted keeps its handler list in oj.
        /// </summary>
        public event MakePrimaryVM_TaskCompletedEventHandler MakePrimaryVM_TaskCompleted {
            add {
                MakePrimaryVM_TaskCompletedEventHandler current = this.oj;
                MakePrimaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    MakePrimaryVM_TaskCompletedEventHandler updated = ((MakePrimaryVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Conditional publish to oj. This succeeds only if oj has not changed since
                    // expected was read.
                    current = System.Threading.Interlocked.CompareExchange(ref this.oj, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                MakePrimaryVM_TaskCompletedEventHandler current = this.oj;
                MakePrimaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removal from the oj snapshot. Repeated removal of the same handler removes
                    // one copy per call.
                    MakePrimaryVM_TaskCompletedEventHandler updated = ((MakePrimaryVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oj, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// TerminateFaultTolerantVM_TaskCompleted is stored in ok.
        /// </summary>
        public event TerminateFaultTolerantVM_TaskCompletedEventHandler TerminateFaultTolerantVM_TaskCompleted {
            add {
                TerminateFaultTolerantVM_TaskCompletedEventHandler current = this.ok;
                TerminateFaultTolerantVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Appends value to the ok snapshot. Nothing is visible to others until the
                    // exchange succeeds.
                    TerminateFaultTolerantVM_TaskCompletedEventHandler updated = ((TerminateFaultTolerantVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ok, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                TerminateFaultTolerantVM_TaskCompletedEventHandler current = this.ok;
                TerminateFaultTolerantVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Drops the last occurrence of value from the ok snapshot.
                    TerminateFaultTolerantVM_TaskCompletedEventHandler updated = ((TerminateFaultTolerantVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ok, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// DisableSecondaryVM_TaskCompleted handlers are held in ol.
        /// </summary>
        public event DisableSecondaryVM_TaskCompletedEventHandler DisableSecondaryVM_TaskCompleted {
            add {
                DisableSecondaryVM_TaskCompletedEventHandler current = this.ol;
                DisableSecondaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Builds the grown list from the ol snapshot. A null value leaves it
                    // unchanged.
                    DisableSecondaryVM_TaskCompletedEventHandler updated = ((DisableSecondaryVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ol, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                DisableSecondaryVM_TaskCompletedEventHandler current = this.ol;
                DisableSecondaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Builds the reduced list from the ol snapshot. Emptying it yields null.
                    DisableSecondaryVM_TaskCompletedEventHandler updated = ((DisableSecondaryVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ol, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// EnableSecondaryVM_TaskCompleted keeps its handlers in om.
        /// </summary>
        public event EnableSecondaryVM_TaskCompletedEventHandler EnableSecondaryVM_TaskCompleted {
            add {
                EnableSecondaryVM_TaskCompletedEventHandler current = this.om;
                EnableSecondaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    EnableSecondaryVM_TaskCompletedEventHandler updated = ((EnableSecondaryVM_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Publishes the grown list to om if the snapshot is still current. Otherwise
                    // the returned value starts the next pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.om, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                EnableSecondaryVM_TaskCompletedEventHandler current = this.om;
                EnableSecondaryVM_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removal computed against the om snapshot. It is retried if another thread
                    // changed om first.
                    EnableSecondaryVM_TaskCompletedEventHandler updated = ((EnableSecondaryVM_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.om, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// SetDisplayTopologyCompleted subscriptions are stored in oo.
        /// </summary>
        public event SetDisplayTopologyCompletedEventHandler SetDisplayTopologyCompleted {
            add {
                SetDisplayTopologyCompletedEventHandler current = this.oo;
                SetDisplayTopologyCompletedEventHandler expected;
                do {
                    expected = current;
                    // New list is the oo snapshot followed by value, in subscription order.
                    SetDisplayTopologyCompletedEventHandler updated = ((SetDisplayTopologyCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oo, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                SetDisplayTopologyCompletedEventHandler current = this.oo;
                SetDisplayTopologyCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removes value from the oo snapshot. If value is absent, the same reference
                    // is returned and the loop ends on the first pass.
                    SetDisplayTopologyCompletedEventHandler updated = ((SetDisplayTopologyCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oo, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// StartRecording_TaskCompleted handlers live in oq.
        /// </summary>
        public event StartRecording_TaskCompletedEventHandler StartRecording_TaskCompleted {
            add {
                StartRecording_TaskCompletedEventHandler current = this.oq;
                StartRecording_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    StartRecording_TaskCompletedEventHandler updated = ((StartRecording_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The exchange on oq stores the grown list only if no concurrent change
                    // happened.
                    current = System.Threading.Interlocked.CompareExchange(ref this.oq, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                StartRecording_TaskCompletedEventHandler current = this.oq;
                StartRecording_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Reduced copy of the oq snapshot. The original delegate is left as it was.
                    StartRecording_TaskCompletedEventHandler updated = ((StartRecording_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.oq, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// StopRecording_TaskCompleted keeps its handler list in os.
        /// </summary>
        public event StopRecording_TaskCompletedEventHandler StopRecording_TaskCompleted {
            add {
                StopRecording_TaskCompletedEventHandler current = this.os;
                StopRecording_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Adds value to the os snapshot. A duplicate value produces a second entry.
                    StopRecording_TaskCompletedEventHandler updated = ((StopRecording_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.os, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                StopRecording_TaskCompletedEventHandler current = this.os;
                StopRecording_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removes one entry for value from the os snapshot.
                    StopRecording_TaskCompletedEventHandler updated = ((StopRecording_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.os, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
        
        /// <summary>
        /// StartReplaying_TaskCompleted subscriptions are held in ot.
        /// </summary>
        public event StartReplaying_TaskCompletedEventHandler StartReplaying_TaskCompleted {
            add {
                StartReplaying_TaskCompletedEventHandler current = this.ot;
                StartReplaying_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Appends value to the ot snapshot before the conditional publish.
                    StartReplaying_TaskCompletedEventHandler updated = ((StartReplaying_TaskCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ot, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
            remove {
                StartReplaying_TaskCompletedEventHandler current = this.ot;
                StartReplaying_TaskCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removal against the ot snapshot. A null result clears ot once the exchange
                    // succeeds.
                    StartReplaying_TaskCompletedEventHandler updated = ((StartReplaying_TaskCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ot, updated, expected);
                } while (!object.ReferenceEquals(current, expected));
            }
        }
    }
}
