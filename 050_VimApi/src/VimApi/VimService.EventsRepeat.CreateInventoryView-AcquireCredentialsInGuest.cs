/*
 * Declares completion events for asynchronous operations on the VimService client, ranging from
 * inventory and view creation through snapshot work, migration and clone checks, to guest alias
 * and credential calls. Every event's add and remove accessors pass that event's own backing field
 * by reference to two shared helpers. The helpers update the delegate chain with a
 * compare-and-swap retry loop instead of a lock. As a result, subscriptions and removals made from
 * different threads don't overwrite each other, and the accessors need no particular call order.
 */
namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService {
        
        /// <summary>
        /// Adds a handler without locking. It reads the field, builds a new combined delegate, and
        /// swaps it in only if the field still holds what was read; otherwise it retries with the
        /// newer value. T is cast through object because a generic type can't be cast to Delegate
        /// directly, so a non-delegate T fails at runtime with an invalid cast.
        /// </summary>
        private static void CombineCompletedHandler<T>(ref T handlerField, T value) where T : class {
            T current = handlerField;
            T previous;
            do {
                previous = current;
                // Delegate.Combine returns a new delegate and leaves the old invocation list
                // untouched, so a reader holding the old value still sees a consistent list. If
                // previous is null, the result is just value. For example, a field holding A plus
                // value B gives the list A, B.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // CompareExchange returns whatever the field held before the call. If that equals
                // previous, the write took effect and the loop ends. If another thread changed the
                // field in between, the loop retries with the fresh value, so neither thread's
                // handler is lost.
                current = System.Threading.Interlocked.CompareExchange(ref handlerField, combined, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// Mirrors the add helper but shrinks the chain. Removing a handler that isn't present
        /// leaves the chain unchanged, and the loop still ends after one exchange. Removing the
        /// only handler leaves the field null.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref T handlerField, T value) where T : class {
            T current = handlerField;
            T previous;
            do {
                previous = current;
                // Delegate.Remove takes out the last occurrence of value's invocation list. If the
                // list is A, B, A and value is A, the result is A, B.
                T reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = System.Threading.Interlocked.CompareExchange(ref handlerField, reduced, previous);
            } while (current != previous);
        }
        
        /// <remarks/>
        public event CreateInventoryViewCompletedEventHandler CreateInventoryViewCompleted {
            // Add and remove must name the same backing field. If they named different fields,
            // removed handlers would stay attached. Subscribing one handler twice puts it in the
            // chain twice, and each remove takes out one copy.
            add { CombineCompletedHandler(ref afx, value); }
            remove { RemoveCompletedHandler(ref afx, value); }
        }
        
        /// <remarks/>
        public event CreateContainerViewCompletedEventHandler CreateContainerViewCompleted {
            add { CombineCompletedHandler(ref afy, value); }
            remove { RemoveCompletedHandler(ref afy, value); }
        }
        
        /// <remarks/>
        public event CreateListViewCompletedEventHandler CreateListViewCompleted {
            add { CombineCompletedHandler(ref afz, value); }
            remove { RemoveCompletedHandler(ref afz, value); }
        }
        
        /// <remarks/>
        public event CreateListViewFromViewCompletedEventHandler CreateListViewFromViewCompleted {
            add { CombineCompletedHandler(ref aga, value); }
            remove { RemoveCompletedHandler(ref aga, value); }
        }
        
        /// <remarks/>
        public event CustomizeGuest_TaskCompletedEventHandler CustomizeGuest_TaskCompleted {
            // The task-style events from here on use the same helpers, each with its own field, so
            // handlers for different operations never share a chain.
            add { CombineCompletedHandler(ref agb, value); }
            remove { RemoveCompletedHandler(ref agb, value); }
        }
        
        /// <remarks/>
        public event StartGuestNetwork_TaskCompletedEventHandler StartGuestNetwork_TaskCompleted {
            add { CombineCompletedHandler(ref agc, value); }
            remove { RemoveCompletedHandler(ref agc, value); }
        }
        
        /// <remarks/>
        public event AbortCustomization_TaskCompletedEventHandler AbortCustomization_TaskCompleted {
            add { CombineCompletedHandler(ref agd, value); }
            remove { RemoveCompletedHandler(ref agd, value); }
        }
        
        /// <remarks/>
        public event RevertToSnapshot_TaskCompletedEventHandler RevertToSnapshot_TaskCompleted {
            // Snapshot events follow the same pattern. A handler attached here fires only for this
            // operation's completion, not for the remove or rename snapshot events below.
            add { CombineCompletedHandler(ref age, value); }
            remove { RemoveCompletedHandler(ref age, value); }
        }
        
        /// <remarks/>
        public event RemoveSnapshot_TaskCompletedEventHandler RemoveSnapshot_TaskCompleted {
            add { CombineCompletedHandler(ref agf, value); }
            remove { RemoveCompletedHandler(ref agf, value); }
        }
        
        /// <remarks/>
        public event RenameSnapshotCompletedEventHandler RenameSnapshotCompleted {
            add { CombineCompletedHandler(ref agg, value); }
            remove { RemoveCompletedHandler(ref agg, value); }
        }
        
        /// <remarks/>
        public event ExportSnapshotCompletedEventHandler ExportSnapshotCompleted {
            add { CombineCompletedHandler(ref agh, value); }
            remove { RemoveCompletedHandler(ref agh, value); }
        }
        
        /// <remarks/>
        public event CheckCompatibility_TaskCompletedEventHandler CheckCompatibility_TaskCompleted {
            add { CombineCompletedHandler(ref agi, value); }
            remove { RemoveCompletedHandler(ref agi, value); }
        }
        
        /// <remarks/>
        public event CheckVmConfig_TaskCompletedEventHandler CheckVmConfig_TaskCompleted {
            add { CombineCompletedHandler(ref agj, value); }
            remove { RemoveCompletedHandler(ref agj, value); }
        }
        
        /// <remarks/>
        public event CheckPowerOn_TaskCompletedEventHandler CheckPowerOn_TaskCompleted {
            add { CombineCompletedHandler(ref agk, value); }
            remove { RemoveCompletedHandler(ref agk, value); }
        }
        
        /// <remarks/>
        public event QueryVMotionCompatibilityEx_TaskCompletedEventHandler QueryVMotionCompatibilityEx_TaskCompleted {
            // Each compatibility and check event has a separate field, so subscribing to one check
            // does not subscribe to the others.
            add { CombineCompletedHandler(ref agl, value); }
            remove { RemoveCompletedHandler(ref agl, value); }
        }
        
        /// <remarks/>
        public event CheckMigrate_TaskCompletedEventHandler CheckMigrate_TaskCompleted {
            add { CombineCompletedHandler(ref agm, value); }
            remove { RemoveCompletedHandler(ref agm, value); }
        }
        
        /// <remarks/>
        public event CheckRelocate_TaskCompletedEventHandler CheckRelocate_TaskCompleted {
            add { CombineCompletedHandler(ref agn, value); }
            remove { RemoveCompletedHandler(ref agn, value); }
        }
        
        /// <remarks/>
        public event CheckClone_TaskCompletedEventHandler CheckClone_TaskCompleted {
            add { CombineCompletedHandler(ref ago, value); }
            remove { RemoveCompletedHandler(ref ago, value); }
        }
        
        /// <remarks/>
        public event CheckInstantClone_TaskCompletedEventHandler CheckInstantClone_TaskCompleted {
            add { CombineCompletedHandler(ref agp, value); }
            remove { RemoveCompletedHandler(ref agp, value); }
        }
        
        /// <remarks/>
        public event AddGuestAliasCompletedEventHandler AddGuestAliasCompleted {
            // Guest alias events use their own fields as well. Removing a handler from one leaves
            // the handlers on the other alias events untouched.
            add { CombineCompletedHandler(ref agq, value); }
            remove { RemoveCompletedHandler(ref agq, value); }
        }
        
        /// <remarks/>
        public event RemoveGuestAliasCompletedEventHandler RemoveGuestAliasCompleted {
            add { CombineCompletedHandler(ref agr, value); }
            remove { RemoveCompletedHandler(ref agr, value); }
        }
        
        /// <remarks/>
        public event RemoveGuestAliasByCertCompletedEventHandler RemoveGuestAliasByCertCompleted {
            add { CombineCompletedHandler(ref ags, value); }
            remove { RemoveCompletedHandler(ref ags, value); }
        }
        
        /// <remarks/>
        public event ListGuestAliasesCompletedEventHandler ListGuestAliasesCompleted {
            add { CombineCompletedHandler(ref agt, value); }
            remove { RemoveCompletedHandler(ref agt, value); }
        }
        
        /// <remarks/>
        public event ListGuestMappedAliasesCompletedEventHandler ListGuestMappedAliasesCompleted {
            add { CombineCompletedHandler(ref agu, value); }
            remove { RemoveCompletedHandler(ref agu, value); }
        }
        
        /// <remarks/>
        public event ValidateCredentialsInGuestCompletedEventHandler ValidateCredentialsInGuestCompleted {
            add { CombineCompletedHandler(ref agv, value); }
            remove { RemoveCompletedHandler(ref agv, value); }
        }
        
        /// <remarks/>
        public event AcquireCredentialsInGuestCompletedEventHandler AcquireCredentialsInGuestCompleted {
            // The last event follows the same rule: a null value passed to add or remove leaves
            // the chain as it was, because combining or removing null returns the existing
            // delegate.
            add { CombineCompletedHandler(ref agw, value); }
            remove { RemoveCompletedHandler(ref agw, value); }
        }
    }
}
