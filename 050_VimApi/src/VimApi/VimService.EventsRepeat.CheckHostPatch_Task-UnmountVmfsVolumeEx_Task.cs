/*
 * Manages the subscriber lists for twenty-seven events on the partial VimService SOAP client
 * class, and each event keeps its own delegate in a separate field. Every add and remove accessor
 * follows the same lock-free pattern. It reads the field, builds a new delegate from that snapshot
 * with Delegate.Combine or Delegate.Remove, and publishes it through Interlocked.CompareExchange
 * only if the field still holds the snapshot. If another thread changed the field in between, the
 * accessor retries from the value it found. Because the accessors need no lock, adds and removes
 * on one event may run on any threads in any order without losing an update.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Threading;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event CheckHostPatch_TaskCompletedEventHandler CheckHostPatch_TaskCompleted {
            // Delegates are immutable, so Combine never alters the snapshot, and a failed attempt
            // leaves nothing to undo; the accessor simply builds again from the newer value.
            add {
                CheckHostPatch_TaskCompletedEventHandler seen;
                // This single read is the starting snapshot; later passes take their snapshot from
                // CompareExchange's return value instead of reading the field again.
                CheckHostPatch_TaskCompletedEventHandler current = xw;
                do {
                    seen = current;
                    // CompareExchange stores the combined delegate only when the field still
                    // equals seen, and it always returns the value it found there. Trace from an
                    // empty field while adding h1: seen is null, Combine(null, h1) gives h1, and
                    // the exchange stores h1 and returns null. That matches seen, so the loop ends
                    // after one pass.
                    current = Interlocked.CompareExchange(ref xw, (CheckHostPatch_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Mirrors add, but computes the new list with Delegate.Remove and publishes it under
            // the same compare-and-retry rule, so a concurrent add or remove is never overwritten.
            remove {
                CheckHostPatch_TaskCompletedEventHandler seen;
                CheckHostPatch_TaskCompletedEventHandler current = xw;
                do {
                    seen = current;
                    // Delegate.Remove drops the last occurrence of value's invocation list. For
                    // example, a list of h1, h2, h1 minus h1 becomes h1, h2. Removing the only
                    // handler yields null, which is stored, so the event then has no subscribers.
                    current = Interlocked.CompareExchange(ref xw, (CheckHostPatch_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event ScanHostPatch_TaskCompletedEventHandler ScanHostPatch_TaskCompleted {
            // A race traced through the loop: threads A and B both read null and try to add hA and
            // hB. A's exchange stores hA. B's exchange finds hA instead of null and returns it, so
            // B loops with seen = hA and stores hA, hB on its second pass.
            add {
                ScanHostPatch_TaskCompletedEventHandler seen;
                ScanHostPatch_TaskCompletedEventHandler current = xx;
                // The loop test compares references through object casts. Delegate == compares
                // invocation lists by value, so a distinct but equal delegate written by another
                // thread would end the loop even though this thread's write never happened.
                do {
                    seen = current;
                    current = Interlocked.CompareExchange(ref xx, (ScanHostPatch_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removing a handler that was never added does no harm. Delegate.Remove returns the
            // list unchanged, the exchange stores the same reference, and the loop exits without
            // an exception.
            remove {
                ScanHostPatch_TaskCompletedEventHandler seen;
                ScanHostPatch_TaskCompletedEventHandler current = xx;
                do {
                    seen = current;
                    // With a null value, Remove returns seen itself, so the field is rewritten
                    // with its own value and its content stays the same.
                    current = Interlocked.CompareExchange(ref xx, (ScanHostPatch_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event ScanHostPatchV2_TaskCompletedEventHandler ScanHostPatchV2_TaskCompleted {
            // Adding the same handler twice leaves two entries in the list, and a single remove
            // then takes out only the later one.
            add {
                ScanHostPatchV2_TaskCompletedEventHandler seen;
                ScanHostPatchV2_TaskCompletedEventHandler current = xy;
                do {
                    seen = current;
                    // Combine(seen, null) returns seen, so subscribing null writes the current
                    // list back unchanged.
                    current = Interlocked.CompareExchange(ref xy, (ScanHostPatchV2_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Remove matches handlers by value, not by instance, so a delegate rebuilt with the
            // same target and method takes out the entry that was added earlier.
            remove {
                ScanHostPatchV2_TaskCompletedEventHandler seen;
                ScanHostPatchV2_TaskCompletedEventHandler current = xy;
                do {
                    seen = current;
                    // A multicast value is removed only as a contiguous run. Removing h1, h2 from
                    // h1, h2, h3 leaves h3, while removing h1, h3 from the same list finds no such
                    // run and leaves it whole.
                    current = Interlocked.CompareExchange(ref xy, (ScanHostPatchV2_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event StageHostPatch_TaskCompletedEventHandler StageHostPatch_TaskCompleted {
            // The loop has no retry limit. It ends as soon as one exchange finds the field
            // unchanged since the snapshot, which under contention happens on a later pass for
            // each thread that lost.
            add {
                StageHostPatch_TaskCompletedEventHandler seen;
                StageHostPatch_TaskCompletedEventHandler current = xz;
                do {
                    seen = current;
                    // The cast is needed because Delegate.Combine returns the base Delegate type.
                    // Both operands here are of this handler type or null, so the result is this
                    // type, or null when both are null.
                    current = Interlocked.CompareExchange(ref xz, (StageHostPatch_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // A failed pass throws away the delegate it just built, because that delegate came
            // from a stale snapshot; rebuilding from the fresh value keeps a concurrent add in the
            // result.
            remove {
                StageHostPatch_TaskCompletedEventHandler seen;
                StageHostPatch_TaskCompletedEventHandler current = xz;
                do {
                    seen = current;
                    // If the source is null because there are no subscribers, Remove returns null,
                    // and the exchange stores null over null.
                    current = Interlocked.CompareExchange(ref xz, (StageHostPatch_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event InstallHostPatch_TaskCompletedEventHandler InstallHostPatch_TaskCompleted {
            // Combine appends value after the existing entries, so handlers stay in the order they
            // subscribed.
            add {
                InstallHostPatch_TaskCompletedEventHandler seen;
                InstallHostPatch_TaskCompletedEventHandler current = ya;
                do {
                    seen = current;
                    // Worked example: seen holds h1, and Combine returns a new delegate listing
                    // h1, h2. The h1 instance that other threads may still hold keeps its single
                    // entry.
                    current = Interlocked.CompareExchange(ref ya, (InstallHostPatch_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removing from a two-entry list such as h1, h2 by taking out h2 leaves h1 alone, as a
            // plain single delegate rather than a one-entry list.
            remove {
                InstallHostPatch_TaskCompletedEventHandler seen;
                InstallHostPatch_TaskCompletedEventHandler current = ya;
                do {
                    seen = current;
                    // Like each accessor here, this one touches only its own field, so contention
                    // on another event never forces a retry on this one.
                    current = Interlocked.CompareExchange(ref ya, (InstallHostPatch_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event InstallHostPatchV2_TaskCompletedEventHandler InstallHostPatchV2_TaskCompleted {
            // The do-while runs at least once, so even an uncontended subscribe builds one new
            // delegate and performs one exchange.
            add {
                InstallHostPatchV2_TaskCompletedEventHandler seen;
                InstallHostPatchV2_TaskCompletedEventHandler current = yb;
                do {
                    seen = current;
                    // Each successful add allocates a delegate whose invocation list is one
                    // longer: three subscribers become four. Every lost race wastes one such
                    // allocation.
                    current = Interlocked.CompareExchange(ref yb, (InstallHostPatchV2_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // A concurrent add and remove of the same handler resolve by whichever exchange lands
            // first. If the remove lands first, it finds nothing to take out, and the later add
            // leaves the handler subscribed.
            remove {
                InstallHostPatchV2_TaskCompletedEventHandler seen;
                InstallHostPatchV2_TaskCompletedEventHandler current = yb;
                do {
                    seen = current;
                    // The exchange must compare against seen, the exact reference the new list was
                    // built from; building from one read of the field and comparing against
                    // another could drop a concurrent update.
                    current = Interlocked.CompareExchange(ref yb, (InstallHostPatchV2_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UninstallHostPatch_TaskCompletedEventHandler UninstallHostPatch_TaskCompleted {
            // seen needs no initial value, because the loop body assigns it before the exchange
            // reads it.
            add {
                UninstallHostPatch_TaskCompletedEventHandler seen;
                UninstallHostPatch_TaskCompletedEventHandler current = yc;
                do {
                    seen = current;
                    // CompareExchange acts as a full memory barrier, so a thread that reads the
                    // field after this store sees the completed list.
                    current = Interlocked.CompareExchange(ref yc, (UninstallHostPatch_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removal leaves the handler's target object unreferenced by this event once the new
            // list is stored, unless another entry still refers to it.
            remove {
                UninstallHostPatch_TaskCompletedEventHandler seen;
                UninstallHostPatch_TaskCompletedEventHandler current = yc;
                do {
                    seen = current;
                    // Unsubscribing from an empty event performs one pass that stores null over
                    // null and then returns.
                    current = Interlocked.CompareExchange(ref yc, (UninstallHostPatch_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event QueryHostPatch_TaskCompletedEventHandler QueryHostPatch_TaskCompleted {
            // Subscribing here affects only this event's list, even though all these events live
            // on the same client instance.
            add {
                QueryHostPatch_TaskCompletedEventHandler seen;
                QueryHostPatch_TaskCompletedEventHandler current = yd;
                do {
                    seen = current;
                    // Since Combine on two values of the same delegate type cannot mismatch, this
                    // line has no type-mismatch failure path for inputs of this handler type.
                    current = Interlocked.CompareExchange(ref yd, (QueryHostPatch_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Handlers added through other events are never found here, because removal searches
            // only this event's own list.
            remove {
                QueryHostPatch_TaskCompletedEventHandler seen;
                QueryHostPatch_TaskCompletedEventHandler current = yd;
                do {
                    seen = current;
                    // When removing an entry that sits in the middle of h1, h2, h3, taking out h2
                    // leaves h1, h3 in their original order.
                    current = Interlocked.CompareExchange(ref yd, (QueryHostPatch_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event RefreshCompletedEventHandler RefreshCompleted {
            // Each subscription on this event is independent of the one-way retry on the others:
            // concurrent subscribers here converge on a list that holds every handler once per
            // add.
            add {
                RefreshCompletedEventHandler seen;
                RefreshCompletedEventHandler current = ye;
                do {
                    seen = current;
                    // The exchange returns the old value on both success and failure, which is why
                    // current doubles as the success test and the next snapshot.
                    current = Interlocked.CompareExchange(ref ye, (RefreshCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Several threads each removing a different handler all succeed. Each losing thread
            // recomputes its removal from the list already shortened by the winners.
            remove {
                RefreshCompletedEventHandler seen;
                RefreshCompletedEventHandler current = ye;
                do {
                    seen = current;
                    // If two threads remove the same single handler at once, the first empties the
                    // list, and the second finds nothing to remove and stores null again.
                    current = Interlocked.CompareExchange(ref ye, (RefreshCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UpdatePassthruConfigCompletedEventHandler UpdatePassthruConfigCompleted {
            // Subscribing from inside a running handler is allowed by this pattern. The new list
            // is stored, while any list already taken as a snapshot stays unchanged.
            add {
                UpdatePassthruConfigCompletedEventHandler seen;
                UpdatePassthruConfigCompletedEventHandler current = yf;
                do {
                    seen = current;
                    // Adding to a list of one, such as h1 plus h2, yields a multicast delegate of
                    // length two with h1 first.
                    current = Interlocked.CompareExchange(ref yf, (UpdatePassthruConfigCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // A remove that races with an add may loop once more, but the add's handler survives
            // in the final list.
            remove {
                UpdatePassthruConfigCompletedEventHandler seen;
                UpdatePassthruConfigCompletedEventHandler current = yf;
                do {
                    seen = current;
                    // Delegate.Remove allocates a new delegate only when something was actually
                    // removed; otherwise it hands back the existing reference.
                    current = Interlocked.CompareExchange(ref yf, (UpdatePassthruConfigCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event ConfigurePowerPolicyCompletedEventHandler ConfigurePowerPolicyCompleted {
            // Same lock-free add as above, applied to its own field, so callers never block while
            // subscribing.
            add {
                ConfigurePowerPolicyCompletedEventHandler seen;
                ConfigurePowerPolicyCompletedEventHandler current = yg;
                do {
                    seen = current;
                    // Passing a multicast delegate as value appends its whole invocation list in
                    // order, so h1, h2 added to h3 gives h3, h1, h2.
                    current = Interlocked.CompareExchange(ref yg, (ConfigurePowerPolicyCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removal must use a delegate equal to one that was added; a lambda written again
            // elsewhere compiles to a different method and matches nothing.
            remove {
                ConfigurePowerPolicyCompletedEventHandler seen;
                ConfigurePowerPolicyCompletedEventHandler current = yg;
                do {
                    seen = current;
                    // When the removal empties the list, Remove yields null rather than an empty
                    // delegate, so later null checks treat the event as unsubscribed.
                    current = Interlocked.CompareExchange(ref yg, (ConfigurePowerPolicyCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UpdateServicePolicyCompletedEventHandler UpdateServicePolicyCompleted {
            // Subscribing the same handler to this event and to another one creates two separate
            // entries in two separate fields.
            add {
                UpdateServicePolicyCompletedEventHandler seen;
                UpdateServicePolicyCompletedEventHandler current = yh;
                do {
                    seen = current;
                    // The new delegate is built before the exchange, so any exception from Combine
                    // leaves the field untouched.
                    current = Interlocked.CompareExchange(ref yh, (UpdateServicePolicyCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // The loop may run many times under heavy contention, but each pass makes progress for
            // some thread, because a failure means another write succeeded.
            remove {
                UpdateServicePolicyCompletedEventHandler seen;
                UpdateServicePolicyCompletedEventHandler current = yh;
                do {
                    seen = current;
                    // Given h1, h1 in the list, one remove of h1 leaves a single h1, so each copy
                    // needs its own remove.
                    current = Interlocked.CompareExchange(ref yh, (UpdateServicePolicyCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event StartServiceCompletedEventHandler StartServiceCompleted {
            // Follows the same snapshot-combine-exchange order, which must stay in that sequence
            // for the retry test to mean anything.
            add {
                StartServiceCompletedEventHandler seen;
                StartServiceCompletedEventHandler current = yi;
                do {
                    seen = current;
                    // When seen is null, Combine simply returns value itself, so the first
                    // subscriber is stored without a wrapper.
                    current = Interlocked.CompareExchange(ref yi, (StartServiceCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // This removal works on its own field, so it cannot affect subscribers of any other
            // event on the instance.
            remove {
                StartServiceCompletedEventHandler seen;
                StartServiceCompletedEventHandler current = yi;
                do {
                    seen = current;
                    // A stale snapshot cannot cause a wrong removal, because its result is stored
                    // only if the field still equals that snapshot.
                    current = Interlocked.CompareExchange(ref yi, (StartServiceCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event StopServiceCompletedEventHandler StopServiceCompleted {
            // This add has no lock, so it can be called from any thread without risk of deadlock
            // against other accessors.
            add {
                StopServiceCompletedEventHandler seen;
                StopServiceCompletedEventHandler current = yj;
                do {
                    seen = current;
                    // Example with three prior handlers: seen lists h1, h2, h3, Combine gives h1,
                    // h2, h3, h4, and a successful exchange returns seen.
                    current = Interlocked.CompareExchange(ref yj, (StopServiceCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removing the first of several entries, such as h1 from h1, h2, leaves h2, and the
            // remaining entries keep their order.
            remove {
                StopServiceCompletedEventHandler seen;
                StopServiceCompletedEventHandler current = yj;
                do {
                    seen = current;
                    // When value matches nothing, the same reference is written back, so current
                    // equals seen and the loop ends.
                    current = Interlocked.CompareExchange(ref yj, (StopServiceCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event RestartServiceCompletedEventHandler RestartServiceCompleted {
            // Repeated add and remove calls with the same handler leave the list as it was before,
            // once each add is paired with a remove.
            add {
                RestartServiceCompletedEventHandler seen;
                RestartServiceCompletedEventHandler current = yk;
                do {
                    seen = current;
                    // A losing exchange returns the winner's list, so the next Combine here
                    // includes that other handler as well.
                    current = Interlocked.CompareExchange(ref yk, (RestartServiceCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removal under contention restarts from the newest list, so a handler added a moment
            // earlier by another thread is kept.
            remove {
                RestartServiceCompletedEventHandler seen;
                RestartServiceCompletedEventHandler current = yk;
                do {
                    seen = current;
                    // A null source with a non-null value returns null, so unsubscribing from an
                    // empty event stores null.
                    current = Interlocked.CompareExchange(ref yk, (RestartServiceCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UninstallServiceCompletedEventHandler UninstallServiceCompleted {
            // All subscriptions on this event accumulate in one field, and the accessor replaces
            // that field as a whole with each change.
            add {
                UninstallServiceCompletedEventHandler seen;
                UninstallServiceCompletedEventHandler current = yl;
                do {
                    seen = current;
                    // Combine of seen and value creates a fresh list, so code holding the old
                    // reference never sees a half-built update.
                    current = Interlocked.CompareExchange(ref yl, (UninstallServiceCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Its behavior matches the other remove accessors, applied to this event's own field.
            remove {
                UninstallServiceCompletedEventHandler seen;
                UninstallServiceCompletedEventHandler current = yl;
                do {
                    seen = current;
                    // Given h2 as the only entry and h1 as value, nothing matches, h2 is written
                    // back, and the loop exits at once.
                    current = Interlocked.CompareExchange(ref yl, (UninstallServiceCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event RefreshServicesCompletedEventHandler RefreshServicesCompleted {
            // A subscriber added during another thread's removal is kept, because the removal
            // retries from the list that includes it.
            add {
                RefreshServicesCompletedEventHandler seen;
                RefreshServicesCompletedEventHandler current = ym;
                do {
                    seen = current;
                    // Appending to an existing multicast list copies its entries into a new list,
                    // so the cost grows with the number of subscribers.
                    current = Interlocked.CompareExchange(ref ym, (RefreshServicesCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Only handlers equal to value are affected; the rest keep their positions.
            remove {
                RefreshServicesCompletedEventHandler seen;
                RefreshServicesCompletedEventHandler current = ym;
                do {
                    seen = current;
                    // After a successful exchange, current holds the pre-removal list, which
                    // equals seen and ends the loop.
                    current = Interlocked.CompareExchange(ref ym, (RefreshServicesCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event ReconfigureSnmpAgentCompletedEventHandler ReconfigureSnmpAgentCompleted {
            // Identical pattern on its own field: the snapshot is taken, the extended list is
            // built, and the exchange with seen decides whether to retry.
            add {
                ReconfigureSnmpAgentCompletedEventHandler seen;
                ReconfigureSnmpAgentCompletedEventHandler current = yn;
                do {
                    seen = current;
                    // Subscribing a handler already present adds a second entry rather than being
                    // ignored.
                    current = Interlocked.CompareExchange(ref yn, (ReconfigureSnmpAgentCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Unsubscribing never throws for absent or null handlers. The worst outcome is a pass
            // that changes nothing.
            remove {
                ReconfigureSnmpAgentCompletedEventHandler seen;
                ReconfigureSnmpAgentCompletedEventHandler current = yn;
                do {
                    seen = current;
                    // Removing h3 from h1, h2, h3 leaves h1, h2, because the last matching
                    // occurrence is the one dropped.
                    current = Interlocked.CompareExchange(ref yn, (ReconfigureSnmpAgentCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event SendTestNotificationCompletedEventHandler SendTestNotificationCompleted {
            // Callers may subscribe from several threads at once; each call returns only after its
            // own handler is stored.
            add {
                SendTestNotificationCompletedEventHandler seen;
                SendTestNotificationCompletedEventHandler current = yo;
                do {
                    seen = current;
                    // When the exchange fails, current holds the winner's value, and seen is reset
                    // to it at the top of the next pass.
                    current = Interlocked.CompareExchange(ref yo, (SendTestNotificationCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Unsubscribing from several threads at once removes each handler exactly once.
            remove {
                SendTestNotificationCompletedEventHandler seen;
                SendTestNotificationCompletedEventHandler current = yo;
                do {
                    seen = current;
                    // Taking h1 out of a list that is just h1 yields null, and storing null marks
                    // the event as empty.
                    current = Interlocked.CompareExchange(ref yo, (SendTestNotificationCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event RetrieveDiskPartitionInfoCompletedEventHandler RetrieveDiskPartitionInfoCompleted {
            // Subscribing here is independent of any call in progress on the client, because it
            // only rewrites this field.
            add {
                RetrieveDiskPartitionInfoCompletedEventHandler seen;
                RetrieveDiskPartitionInfoCompletedEventHandler current = yp;
                do {
                    seen = current;
                    // With two subscribers already present, a third is appended at the end,
                    // keeping invocation order by subscription time.
                    current = Interlocked.CompareExchange(ref yp, (RetrieveDiskPartitionInfoCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // A removal that loses a race rebuilds from the fresh value, so a concurrent change is
            // never undone.
            remove {
                RetrieveDiskPartitionInfoCompletedEventHandler seen;
                RetrieveDiskPartitionInfoCompletedEventHandler current = yp;
                do {
                    seen = current;
                    // If value is itself a list, the whole run must appear in that order for it to
                    // be removed.
                    current = Interlocked.CompareExchange(ref yp, (RetrieveDiskPartitionInfoCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted {
            // The retry runs only when the field changed between snapshot and exchange; without
            // contention there is exactly one pass.
            add {
                ComputeDiskPartitionInfoCompletedEventHandler seen;
                ComputeDiskPartitionInfoCompletedEventHandler current = yq;
                do {
                    seen = current;
                    // Every subscriber from a competing thread is kept, because each retry
                    // combines with the list that contains it.
                    current = Interlocked.CompareExchange(ref yq, (ComputeDiskPartitionInfoCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Each pass derives the shortened list only from seen, never from a second read of the
            // field.
            remove {
                ComputeDiskPartitionInfoCompletedEventHandler seen;
                ComputeDiskPartitionInfoCompletedEventHandler current = yq;
                do {
                    seen = current;
                    // If value appears twice, as in h1, h2, h1, only the last h1 goes, leaving h1,
                    // h2.
                    current = Interlocked.CompareExchange(ref yq, (ComputeDiskPartitionInfoCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted {
            // Uses the same snapshot-and-exchange accessors as the other events, on a field used
            // by no other event.
            add {
                ComputeDiskPartitionInfoForResizeCompletedEventHandler seen;
                ComputeDiskPartitionInfoForResizeCompletedEventHandler current = yr;
                do {
                    seen = current;
                    // Combining with a null value leaves the list unchanged, and the exchange then
                    // stores the same reference.
                    current = Interlocked.CompareExchange(ref yr, (ComputeDiskPartitionInfoForResizeCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removal stores the shortened list only when no other thread changed the field since
            // the snapshot.
            remove {
                ComputeDiskPartitionInfoForResizeCompletedEventHandler seen;
                ComputeDiskPartitionInfoForResizeCompletedEventHandler current = yr;
                do {
                    seen = current;
                    // When nothing matches, seen is written back and the loop ends on the first
                    // pass.
                    current = Interlocked.CompareExchange(ref yr, (ComputeDiskPartitionInfoForResizeCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted {
            // Each subscriber added here ends up in this event's list exactly once per add,
            // regardless of interleaving with other threads.
            add {
                UpdateDiskPartitionsCompletedEventHandler seen;
                UpdateDiskPartitionsCompletedEventHandler current = ys;
                do {
                    seen = current;
                    // A fresh multicast delegate replaces the old one atomically, so no other
                    // thread ever sees a half-built list.
                    current = Interlocked.CompareExchange(ref ys, (UpdateDiskPartitionsCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // A remove racing with other removes converges: each one is applied once to the latest
            // list.
            remove {
                UpdateDiskPartitionsCompletedEventHandler seen;
                UpdateDiskPartitionsCompletedEventHandler current = ys;
                do {
                    seen = current;
                    // When the removal takes out the last entry, null is stored, and subsequent
                    // adds start again from an empty list.
                    current = Interlocked.CompareExchange(ref ys, (UpdateDiskPartitionsCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted {
            // Subscribers may be added while others are being removed, and both kinds of update
            // survive.
            add {
                FormatVmfsCompletedEventHandler seen;
                FormatVmfsCompletedEventHandler current = yt;
                do {
                    seen = current;
                    // The returned value tells the loop whether this write happened: equal to seen
                    // means stored, anything else means retry.
                    current = Interlocked.CompareExchange(ref yt, (FormatVmfsCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removal is atomic with respect to other accessors on this event, because the only
            // write happens through CompareExchange.
            remove {
                FormatVmfsCompletedEventHandler seen;
                FormatVmfsCompletedEventHandler current = yt;
                do {
                    seen = current;
                    // Given h1, h2 and value h2, the result is h1, stored only if the field still
                    // holds h1, h2.
                    current = Interlocked.CompareExchange(ref yt, (FormatVmfsCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted {
            // Each add is one atomic replacement of this field, made after any number of retried
            // attempts.
            add {
                MountVmfsVolumeCompletedEventHandler seen;
                MountVmfsVolumeCompletedEventHandler current = yu;
                do {
                    seen = current;
                    // For an empty list Combine returns value as is, so one handler is stored
                    // without a wrapper list.
                    current = Interlocked.CompareExchange(ref yu, (MountVmfsVolumeCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // The loop guarantees the stored list reflects this removal together with every
            // concurrent change made before it.
            remove {
                MountVmfsVolumeCompletedEventHandler seen;
                MountVmfsVolumeCompletedEventHandler current = yu;
                do {
                    seen = current;
                    // Delegate.Remove leaves seen intact, so a failed exchange can reuse seen's
                    // newer replacement directly.
                    current = Interlocked.CompareExchange(ref yu, (MountVmfsVolumeCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted {
            // Subscription may happen concurrently with unsubscription on this same event, and
            // neither update is lost.
            add {
                UnmountVmfsVolumeCompletedEventHandler seen;
                UnmountVmfsVolumeCompletedEventHandler current = yv;
                do {
                    seen = current;
                    // If a competing add landed first, this pass fails and the next builds on that
                    // add's result, so both handlers remain.
                    current = Interlocked.CompareExchange(ref yv, (UnmountVmfsVolumeCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Unsubscribing affects only entries equal to value and only in this event's field.
            remove {
                UnmountVmfsVolumeCompletedEventHandler seen;
                UnmountVmfsVolumeCompletedEventHandler current = yv;
                do {
                    seen = current;
                    // Removing h1 from a chain of h1 and h2 built by two racing adds leaves h2,
                    // whichever thread's add won.
                    current = Interlocked.CompareExchange(ref yv, (UnmountVmfsVolumeCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
        
        /// <remarks/>
        public event UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted {
            // This event follows the same accessor pattern as every other event here, with its own
            // field as the only shared state it touches.
            add {
                UnmountVmfsVolumeEx_TaskCompletedEventHandler seen;
                UnmountVmfsVolumeEx_TaskCompletedEventHandler current = yw;
                do {
                    seen = current;
                    // Two subscribers racing on an empty field both end up stored. The loser's
                    // second pass combines with the winner's single delegate.
                    current = Interlocked.CompareExchange(ref yw, (UnmountVmfsVolumeEx_TaskCompletedEventHandler)Delegate.Combine(seen, value), seen);
                } while ((object)current != (object)seen);
            }
            // Removal from this event uses the same retry rule, so concurrent removes and adds all
            // take effect.
            remove {
                UnmountVmfsVolumeEx_TaskCompletedEventHandler seen;
                UnmountVmfsVolumeEx_TaskCompletedEventHandler current = yw;
                do {
                    seen = current;
                    // When value is absent or null, seen is written back unchanged; when the last
                    // handler goes, null is stored and the event is empty.
                    current = Interlocked.CompareExchange(ref yw, (UnmountVmfsVolumeEx_TaskCompletedEventHandler)Delegate.Remove(seen, value), seen);
                } while ((object)current != (object)seen);
            }
        }
    }
}
