/*
 * Gives VimService a set of completion events whose add and remove accessors update their handler
 * lists without any lock. Each event has its own private delegate field, aew through afw, and no
 * two events share a field. Every accessor runs the same loop: it reads the field and builds a
 * combined or reduced delegate from that snapshot. It then publishes the result with
 * Interlocked.CompareExchange only if the field still holds the snapshot, and retries from the
 * newer value otherwise. Because delegates are immutable, subscribing or unsubscribing never
 * alters a list another thread already holds; it only replaces the reference in the field.
 */
namespace VimApi {
    using System.Web.Services;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event RemoveScheduledTaskCompletedEventHandler RemoveScheduledTaskCompleted {
            // Subscribes value by swapping a new delegate list into aew; without a lock, two
            // threads adding at once both end up in the list rather than one overwriting the
            // other.
            add {
                // Snapshot of the current list, which is null until someone subscribes;
                // Delegate.Combine(null, value) then yields value itself.
                RemoveScheduledTaskCompletedEventHandler handler1 = this.aew;
                RemoveScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    // Combine appends value after the existing entries, so handlers run in
                    // subscription order; a null value returns the snapshot unchanged, and the
                    // swap below just rewrites the same reference.
                    RemoveScheduledTaskCompletedEventHandler handler3 = ((RemoveScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange stores handler3 only if aew still holds handler2, and
                    // returns what aew held. Example: aew holds A and this thread adds B; if
                    // another thread stored A+C first, the call returns A+C, writes nothing, and
                    // the next pass builds A+C+B.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aew, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes value with the same read, rebuild and compare-and-swap loop as add, so
            // an add that runs at the same time is not lost.
            remove {
                RemoveScheduledTaskCompletedEventHandler handler1 = this.aew;
                RemoveScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    // Delegate.Remove drops the last occurrence of value's invocation list.
                    // Example: aew holds A+B+A and A is removed, giving A+B; removing the only
                    // remaining handler gives null, which clears aew.
                    RemoveScheduledTaskCompletedEventHandler handler3 = ((RemoveScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aew, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event ReconfigureScheduledTaskCompletedEventHandler ReconfigureScheduledTaskCompleted {
            // Same lock-free subscription on its own field aex, so subscribing here never contends
            // with any other event's list.
            add {
                ReconfigureScheduledTaskCompletedEventHandler handler1 = this.aex;
                ReconfigureScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ReconfigureScheduledTaskCompletedEventHandler handler3 = ((ReconfigureScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The return value is the field's content at the moment of the exchange; if it
                    // matches the snapshot, handler3 was published, otherwise the loop starts
                    // again from the newer list.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aex, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removing a handler that was never added does nothing: Delegate.Remove returns the
            // snapshot unchanged, the exchange writes the same reference back, and the loop exits
            // after one pass.
            remove {
                ReconfigureScheduledTaskCompletedEventHandler handler1 = this.aex;
                ReconfigureScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ReconfigureScheduledTaskCompletedEventHandler handler3 = ((ReconfigureScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aex, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event RunScheduledTaskCompletedEventHandler RunScheduledTaskCompleted {
            // Adding the same handler twice stores it twice; it then appears twice in aey and
            // needs two removals before it is gone.
            add {
                RunScheduledTaskCompletedEventHandler handler1 = this.aey;
                RunScheduledTaskCompletedEventHandler handler2;
                do {
                    // handler2 fixes the snapshot this pass works from; it must be set before
                    // Combine so that the exchange can detect any change made after the read.
                    handler2 = handler1;
                    RunScheduledTaskCompletedEventHandler handler3 = ((RunScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aey, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes value from aey; if value is itself multicast, Remove strips it only when its
            // whole invocation list appears as a contiguous run inside the current list.
            remove {
                RunScheduledTaskCompletedEventHandler handler1 = this.aey;
                RunScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    RunScheduledTaskCompletedEventHandler handler3 = ((RunScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aey, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event CreateScheduledTaskCompletedEventHandler CreateScheduledTaskCompleted {
            // Subscribes value through aez, retrying for as long as other threads change aez
            // between the read and the swap.
            add {
                CreateScheduledTaskCompletedEventHandler handler1 = this.aez;
                CreateScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    CreateScheduledTaskCompletedEventHandler handler3 = ((CreateScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // On a first subscription handler1 and handler2 are both null and handler3 is
                    // value; the exchange publishes it only if aez is still null.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aez, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribe for aez; with a null value Delegate.Remove returns the snapshot, so the
            // field is left as it was.
            remove {
                CreateScheduledTaskCompletedEventHandler handler1 = this.aez;
                CreateScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    CreateScheduledTaskCompletedEventHandler handler3 = ((CreateScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aez, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event RetrieveEntityScheduledTaskCompletedEventHandler RetrieveEntityScheduledTaskCompleted {
            // Each pass allocates a new combined delegate because delegates are immutable; losing
            // a race costs only that allocation and one more pass.
            add {
                RetrieveEntityScheduledTaskCompletedEventHandler handler1 = this.afa;
                RetrieveEntityScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    RetrieveEntityScheduledTaskCompletedEventHandler handler3 = ((RetrieveEntityScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afa, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removal for afa; a thread that already copied the old list keeps it intact, because
            // the field receives a new delegate rather than an edited one.
            remove {
                RetrieveEntityScheduledTaskCompletedEventHandler handler1 = this.afa;
                RetrieveEntityScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    RetrieveEntityScheduledTaskCompletedEventHandler handler3 = ((RetrieveEntityScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // When this exchange fails, handler1 already holds the newer list for the next
                    // pass, so no extra read of afa is needed.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afa, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event CreateObjectScheduledTaskCompletedEventHandler CreateObjectScheduledTaskCompleted {
            // Adds value to afb; the do-while body always runs at least once, so even an
            // uncontended add costs one Combine and one exchange.
            add {
                CreateObjectScheduledTaskCompletedEventHandler handler1 = this.afb;
                CreateObjectScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    CreateObjectScheduledTaskCompletedEventHandler handler3 = ((CreateObjectScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Uncontended trace: afb holds A, handler3 is A+B, the exchange writes A+B and
                    // returns A, A equals handler2, and the loop ends.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afb, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes value from afb; if value was the only entry, the field returns to null, the
            // same state as before any subscription.
            remove {
                CreateObjectScheduledTaskCompletedEventHandler handler1 = this.afb;
                CreateObjectScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    CreateObjectScheduledTaskCompletedEventHandler handler3 = ((CreateObjectScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afb, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event RetrieveObjectScheduledTaskCompletedEventHandler RetrieveObjectScheduledTaskCompleted {
            // Subscription stored in afc, with the same retry rules as the accessors above.
            add {
                RetrieveObjectScheduledTaskCompletedEventHandler handler1 = this.afc;
                RetrieveObjectScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    // The cast back to the event's handler type is needed because Delegate.Combine
                    // returns the base Delegate type.
                    RetrieveObjectScheduledTaskCompletedEventHandler handler3 = ((RetrieveObjectScheduledTaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afc, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscription from afc; the exit test compares against the snapshot, so a change
            // made by another thread forces a rebuild from the newer list.
            remove {
                RetrieveObjectScheduledTaskCompletedEventHandler handler1 = this.afc;
                RetrieveObjectScheduledTaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    RetrieveObjectScheduledTaskCompletedEventHandler handler3 = ((RetrieveObjectScheduledTaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afc, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event MarkServiceProviderEntitiesCompletedEventHandler MarkServiceProviderEntitiesCompleted {
            // Adds to afd; when two adds race, their order in the list is the order in which their
            // exchanges land, and both handlers remain.
            add {
                MarkServiceProviderEntitiesCompletedEventHandler handler1 = this.afd;
                MarkServiceProviderEntitiesCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    MarkServiceProviderEntitiesCompletedEventHandler handler3 = ((MarkServiceProviderEntitiesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Trace with two adders: afd is null, thread one stores X, thread two's
                    // exchange returns X instead of null, and its next pass stores X+Y.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afd, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afd without locking; if another thread's add publishes first, this pass
            // repeats on the list that already contains the new handler.
            remove {
                MarkServiceProviderEntitiesCompletedEventHandler handler1 = this.afd;
                MarkServiceProviderEntitiesCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    MarkServiceProviderEntitiesCompletedEventHandler handler3 = ((MarkServiceProviderEntitiesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afd, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event UnmarkServiceProviderEntitiesCompletedEventHandler UnmarkServiceProviderEntitiesCompleted {
            // Subscription through afe, with the same handling of null and duplicate handlers as
            // the other add accessors.
            add {
                UnmarkServiceProviderEntitiesCompletedEventHandler handler1 = this.afe;
                UnmarkServiceProviderEntitiesCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    UnmarkServiceProviderEntitiesCompletedEventHandler handler3 = ((UnmarkServiceProviderEntitiesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afe, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes from afe; Remove matches entries by target and method, so a different
            // delegate instance that wraps the same method on the same object still removes the
            // entry.
            remove {
                UnmarkServiceProviderEntitiesCompletedEventHandler handler1 = this.afe;
                UnmarkServiceProviderEntitiesCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    UnmarkServiceProviderEntitiesCompletedEventHandler handler3 = ((UnmarkServiceProviderEntitiesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afe, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event RetrieveServiceProviderEntitiesCompletedEventHandler RetrieveServiceProviderEntitiesCompleted {
            // Adds to aff; handler3 is built only from handler2, never from a fresh read of aff,
            // which is what lets the exchange detect interference.
            add {
                RetrieveServiceProviderEntitiesCompletedEventHandler handler1 = this.aff;
                RetrieveServiceProviderEntitiesCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    RetrieveServiceProviderEntitiesCompletedEventHandler handler3 = ((RetrieveServiceProviderEntitiesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aff, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            remove {
                RetrieveServiceProviderEntitiesCompletedEventHandler handler1 = this.aff;
                RetrieveServiceProviderEntitiesCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    RetrieveServiceProviderEntitiesCompletedEventHandler handler3 = ((RetrieveServiceProviderEntitiesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // Trace: aff holds A+B, this thread removes A while another adds C; if C lands
                    // first, the exchange returns A+B+C and writes nothing, and the retry yields
                    // B+C.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aff, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event prepareVcha_TaskCompletedEventHandler prepareVcha_TaskCompleted {
            // Subscription kept in afg, following the same snapshot, combine and exchange order.
            add {
                prepareVcha_TaskCompletedEventHandler handler1 = this.afg;
                prepareVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    prepareVcha_TaskCompletedEventHandler handler3 = ((prepareVcha_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afg, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscription from afg; removing value a second time after it was added once leaves
            // the list unchanged.
            remove {
                prepareVcha_TaskCompletedEventHandler handler1 = this.afg;
                prepareVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    prepareVcha_TaskCompletedEventHandler handler3 = ((prepareVcha_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afg, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event deployVcha_TaskCompletedEventHandler deployVcha_TaskCompleted {
            // Adds to afh; the accessor takes no lock and holds no state beyond its locals and the
            // field.
            add {
                deployVcha_TaskCompletedEventHandler handler1 = this.afh;
                deployVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    deployVcha_TaskCompletedEventHandler handler3 = ((deployVcha_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afh, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afh; a null result means no handlers remain, so any code that invokes
            // the field must allow for null.
            remove {
                deployVcha_TaskCompletedEventHandler handler1 = this.afh;
                deployVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    deployVcha_TaskCompletedEventHandler handler3 = ((deployVcha_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afh, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event configureVcha_TaskCompletedEventHandler configureVcha_TaskCompleted {
            // Subscription held in afi; each retry rebuilds the whole combined delegate from the
            // latest snapshot rather than patching the earlier attempt.
            add {
                configureVcha_TaskCompletedEventHandler handler1 = this.afi;
                configureVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    configureVcha_TaskCompletedEventHandler handler3 = ((configureVcha_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afi, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes from afi using the same compare-and-swap loop.
            remove {
                configureVcha_TaskCompletedEventHandler handler1 = this.afi;
                configureVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    configureVcha_TaskCompletedEventHandler handler3 = ((configureVcha_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // If another thread already removed the same handler, Remove on the newer
                    // snapshot finds nothing, and this pass writes that list back unchanged.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afi, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event createPassiveNode_TaskCompletedEventHandler createPassiveNode_TaskCompleted {
            // Adds to afj; Combine copies the existing entries into a new delegate, so the longer
            // the list, the more each add costs.
            add {
                createPassiveNode_TaskCompletedEventHandler handler1 = this.afj;
                createPassiveNode_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    createPassiveNode_TaskCompletedEventHandler handler3 = ((createPassiveNode_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afj, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afj; with value present once, the result has one entry fewer and keeps
            // the others in their original order.
            remove {
                createPassiveNode_TaskCompletedEventHandler handler1 = this.afj;
                createPassiveNode_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    createPassiveNode_TaskCompletedEventHandler handler3 = ((createPassiveNode_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afj, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event createWitnessNode_TaskCompletedEventHandler createWitnessNode_TaskCompleted {
            // Subscription held in afk, using the same lock-free pattern.
            add {
                createWitnessNode_TaskCompletedEventHandler handler1 = this.afk;
                createWitnessNode_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    createWitnessNode_TaskCompletedEventHandler handler3 = ((createWitnessNode_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A failed exchange leaves afk untouched, so handler3 from this pass is simply
                    // discarded.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afk, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscription from afk; a handler that was subscribed twice keeps its earlier copy
            // after one removal, because Remove takes the last occurrence.
            remove {
                createWitnessNode_TaskCompletedEventHandler handler1 = this.afk;
                createWitnessNode_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    createWitnessNode_TaskCompletedEventHandler handler3 = ((createWitnessNode_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afk, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event getVchaConfigCompletedEventHandler getVchaConfigCompleted {
            // Adds to afl; the snapshot in handler1 is the only read of the field before the loop,
            // and later passes reuse the exchange's return value.
            add {
                getVchaConfigCompletedEventHandler handler1 = this.afl;
                getVchaConfigCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    getVchaConfigCompletedEventHandler handler3 = ((getVchaConfigCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afl, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afl with the same read, rebuild and exchange sequence.
            remove {
                getVchaConfigCompletedEventHandler handler1 = this.afl;
                getVchaConfigCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    getVchaConfigCompletedEventHandler handler3 = ((getVchaConfigCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // The loop ends when the value read back equals the snapshot this pass started
                    // from, which is the case in which handler3 was written.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afl, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event destroyVcha_TaskCompletedEventHandler destroyVcha_TaskCompleted {
            // Subscription held in afm.
            add {
                destroyVcha_TaskCompletedEventHandler handler1 = this.afm;
                destroyVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    destroyVcha_TaskCompletedEventHandler handler3 = ((destroyVcha_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afm, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscription from afm; Remove with an empty or null list in the field returns
            // null, and the exchange then keeps the field null.
            remove {
                destroyVcha_TaskCompletedEventHandler handler1 = this.afm;
                destroyVcha_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    destroyVcha_TaskCompletedEventHandler handler3 = ((destroyVcha_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afm, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event setClusterMode_TaskCompletedEventHandler setClusterMode_TaskCompleted {
            // Adds to afn; concurrent subscribers may each retry several times under heavy
            // contention, but every pass that fails means another thread's update succeeded.
            add {
                setClusterMode_TaskCompletedEventHandler handler1 = this.afn;
                setClusterMode_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    setClusterMode_TaskCompletedEventHandler handler3 = ((setClusterMode_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afn, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afn, retrying on contention exactly as the add accessor does.
            remove {
                setClusterMode_TaskCompletedEventHandler handler1 = this.afn;
                setClusterMode_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    setClusterMode_TaskCompletedEventHandler handler3 = ((setClusterMode_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afn, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event getClusterModeCompletedEventHandler getClusterModeCompleted {
            // Subscription held in afo, on the same pattern as the accessors above.
            add {
                getClusterModeCompletedEventHandler handler1 = this.afo;
                getClusterModeCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    getClusterModeCompletedEventHandler handler3 = ((getClusterModeCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afo, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes from afo; the result depends only on the snapshot and value, so a retry
            // after a race gives the same answer a lock would have given.
            remove {
                getClusterModeCompletedEventHandler handler1 = this.afo;
                getClusterModeCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    getClusterModeCompletedEventHandler handler3 = ((getClusterModeCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afo, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event GetVchaClusterHealthCompletedEventHandler GetVchaClusterHealthCompleted {
            // Adds to afp; the event accessors are declared explicitly, so the field is updated
            // only through these two loops.
            add {
                GetVchaClusterHealthCompletedEventHandler handler1 = this.afp;
                GetVchaClusterHealthCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    GetVchaClusterHealthCompletedEventHandler handler3 = ((GetVchaClusterHealthCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afp, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removal from afp, mirroring the add loop with Remove in place of Combine.
            remove {
                GetVchaClusterHealthCompletedEventHandler handler1 = this.afp;
                GetVchaClusterHealthCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    GetVchaClusterHealthCompletedEventHandler handler3 = ((GetVchaClusterHealthCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // Trace: afp holds A+B and B is removed, leaving A; if afp has meanwhile
                    // become A+B+B, the retry removes only the last B, leaving A+B.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afp, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event initiateFailover_TaskCompletedEventHandler initiateFailover_TaskCompleted {
            // Subscription held in afq.
            add {
                initiateFailover_TaskCompletedEventHandler handler1 = this.afq;
                initiateFailover_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    initiateFailover_TaskCompletedEventHandler handler3 = ((initiateFailover_TaskCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afq, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes from afq; a handler not present in the list leaves afq as it was after
            // one pass.
            remove {
                initiateFailover_TaskCompletedEventHandler handler1 = this.afq;
                initiateFailover_TaskCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    initiateFailover_TaskCompletedEventHandler handler3 = ((initiateFailover_TaskCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afq, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event OpenInventoryViewFolderCompletedEventHandler OpenInventoryViewFolderCompleted {
            // Adds to afr; the first subscriber turns null into a single delegate, and later
            // subscribers extend it into a multicast list.
            add {
                OpenInventoryViewFolderCompletedEventHandler handler1 = this.afr;
                OpenInventoryViewFolderCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    OpenInventoryViewFolderCompletedEventHandler handler3 = ((OpenInventoryViewFolderCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afr, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afr using the same retrying exchange.
            remove {
                OpenInventoryViewFolderCompletedEventHandler handler1 = this.afr;
                OpenInventoryViewFolderCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    OpenInventoryViewFolderCompletedEventHandler handler3 = ((OpenInventoryViewFolderCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afr, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event CloseInventoryViewFolderCompletedEventHandler CloseInventoryViewFolderCompleted {
            // Subscription held in afs, with the same ordering and duplicate rules.
            add {
                CloseInventoryViewFolderCompletedEventHandler handler1 = this.afs;
                CloseInventoryViewFolderCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    CloseInventoryViewFolderCompletedEventHandler handler3 = ((CloseInventoryViewFolderCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afs, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes from afs; the exchange compares references, so any new list published
            // by another thread makes this pass retry.
            remove {
                CloseInventoryViewFolderCompletedEventHandler handler1 = this.afs;
                CloseInventoryViewFolderCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    CloseInventoryViewFolderCompletedEventHandler handler3 = ((CloseInventoryViewFolderCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afs, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event ModifyListViewCompletedEventHandler ModifyListViewCompleted {
            // Adds to aft; handler3 must be computed before the exchange, because CompareExchange
            // publishes a finished value and cannot build one.
            add {
                ModifyListViewCompletedEventHandler handler1 = this.aft;
                ModifyListViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ModifyListViewCompletedEventHandler handler3 = ((ModifyListViewCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aft, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from aft with the same snapshot, rebuild and exchange loop.
            remove {
                ModifyListViewCompletedEventHandler handler1 = this.aft;
                ModifyListViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ModifyListViewCompletedEventHandler handler3 = ((ModifyListViewCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aft, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event ResetListViewCompletedEventHandler ResetListViewCompleted {
            // Subscription held in afu.
            add {
                ResetListViewCompletedEventHandler handler1 = this.afu;
                ResetListViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ResetListViewCompletedEventHandler handler3 = ((ResetListViewCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afu, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscription from afu; removing the last remaining handler stores null rather than
            // an empty delegate.
            remove {
                ResetListViewCompletedEventHandler handler1 = this.afu;
                ResetListViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ResetListViewCompletedEventHandler handler3 = ((ResetListViewCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afu, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event ResetListViewFromViewCompletedEventHandler ResetListViewFromViewCompleted {
            // Adds to afv, retrying whenever the field changed after the snapshot was taken.
            add {
                ResetListViewFromViewCompletedEventHandler handler1 = this.afv;
                ResetListViewFromViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ResetListViewFromViewCompletedEventHandler handler3 = ((ResetListViewFromViewCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afv, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Removes from afv; the loop makes no other change to the object, so only afv is
            // updated.
            remove {
                ResetListViewFromViewCompletedEventHandler handler1 = this.afv;
                ResetListViewFromViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    ResetListViewFromViewCompletedEventHandler handler3 = ((ResetListViewFromViewCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afv, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
        
        /// <remarks/>
        public event DestroyViewCompletedEventHandler DestroyViewCompleted {
            // Subscription held in afw, following the same pattern as every event above.
            add {
                DestroyViewCompletedEventHandler handler1 = this.afw;
                DestroyViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    DestroyViewCompletedEventHandler handler3 = ((DestroyViewCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Example: afw is null and two threads add P and Q; whichever exchange lands
                    // second sees the other's delegate, retries, and publishes both, as P+Q or
                    // Q+P.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afw, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
            // Unsubscribes from afw; once every handler has been removed, the field is null again.
            remove {
                DestroyViewCompletedEventHandler handler1 = this.afw;
                DestroyViewCompletedEventHandler handler2;
                do {
                    handler2 = handler1;
                    DestroyViewCompletedEventHandler handler3 = ((DestroyViewCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // Exchange for removal: it succeeds only if afw still holds handler2, and
                    // otherwise returns the newer list so that Remove can be applied to it on the
                    // next pass.
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.afw, handler3, handler2);
                }
                while ((handler1 != handler2));
            }
        }
    }
}
#pragma warning restore 1591
