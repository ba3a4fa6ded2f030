/*
 * Lets callers subscribe and unsubscribe completion handlers for a group of asynchronous
 * VimService operations, from disk initialisation through host-profile updates, without taking a
 * lock. Each event's add and remove accessors pass their own backing field by reference to one of
 * two generic helpers. The helpers build a new delegate list with Delegate.Combine or
 * Delegate.Remove and publish it with a compare-and-swap. If the field changed in the meantime,
 * they retry, so concurrent subscribe and unsubscribe calls on the same event do not overwrite
 * each other's changes.
 */
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimApi {
    using System;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Reads the current list and builds a combined delegate from it. The new list is stored
        /// only if the field still holds the list that was read; otherwise the loop retries with
        /// the newer list. For example, if two threads add A and B to an empty field, both read
        /// null and the first stores A. The second thread's compare-and-swap then sees A rather
        /// than null, so it loops and stores Combine(A, B). T is constrained only to class, so the
        /// casts go through object, and a non-delegate T would throw InvalidCastException.
        /// </summary>
        private static void AddCompletedHandler<T>(ref T handlers, T value) where T : class {
            T current = handlers;
            T previous;
            do {
                previous = current;
                // Delegates are immutable, so Combine returns a new list and leaves previous
                // untouched. This is why a lost race can simply discard combined. Combine with a
                // null side returns the other side, so the first subscription stores value itself.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // Compares references: the store happens only when handlers still equals previous.
                // The return value is what the field held, and it feeds the next iteration.
                current = Interlocked.CompareExchange(ref handlers, combined, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// Mirrors AddCompletedHandler with Delegate.Remove in the same compare-and-swap retry
        /// loop. Removing the only remaining handler yields null, which empties the field.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref T handlers, T value) where T : class {
            T current = handlers;
            T previous;
            do {
                previous = current;
                // Remove takes off the last occurrence of value's invocation list. If value is
                // absent or null, it returns previous unchanged.
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref handlers, remaining, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// The add and remove accessors of one event must name the same field. Otherwise a removed
        /// handler would be looked for in a list it was never added to.
        /// </summary>
        public event InitializeDisks_TaskCompletedEventHandler InitializeDisks_TaskCompleted {
            add { AddCompletedHandler(ref acu, value); }
            remove { RemoveCompletedHandler(ref acu, value); }
        }
        
        public event RemoveDisk_TaskCompletedEventHandler RemoveDisk_TaskCompleted {
            add { AddCompletedHandler(ref acv, value); }
            remove { RemoveCompletedHandler(ref acv, value); }
        }
        
        public event RemoveDiskMapping_TaskCompletedEventHandler RemoveDiskMapping_TaskCompleted {
            add { AddCompletedHandler(ref acw, value); }
            remove { RemoveCompletedHandler(ref acw, value); }
        }
        
        public event UnmountDiskMapping_TaskCompletedEventHandler UnmountDiskMapping_TaskCompleted {
            add { AddCompletedHandler(ref acx, value); }
            remove { RemoveCompletedHandler(ref acx, value); }
        }
        
        public event UpdateVsan_TaskCompletedEventHandler UpdateVsan_TaskCompleted {
            add { AddCompletedHandler(ref acy, value); }
            remove { RemoveCompletedHandler(ref acy, value); }
        }
        
        public event QueryHostStatusCompletedEventHandler QueryHostStatusCompleted {
            add { AddCompletedHandler(ref acz, value); }
            remove { RemoveCompletedHandler(ref acz, value); }
        }
        
        public event EvacuateVsanNode_TaskCompletedEventHandler EvacuateVsanNode_TaskCompleted {
            add { AddCompletedHandler(ref ada, value); }
            remove { RemoveCompletedHandler(ref ada, value); }
        }
        
        public event RecommissionVsanNode_TaskCompletedEventHandler RecommissionVsanNode_TaskCompleted {
            add { AddCompletedHandler(ref adb, value); }
            remove { RemoveCompletedHandler(ref adb, value); }
        }
        
        public event QueryOptionsCompletedEventHandler QueryOptionsCompleted {
            add { AddCompletedHandler(ref adc, value); }
            remove { RemoveCompletedHandler(ref adc, value); }
        }
        
        public event UpdateOptionsCompletedEventHandler UpdateOptionsCompleted {
            add { AddCompletedHandler(ref ade, value); }
            remove { RemoveCompletedHandler(ref ade, value); }
        }
        
        public event CheckCompliance_TaskCompletedEventHandler CheckCompliance_TaskCompleted {
            add { AddCompletedHandler(ref adf, value); }
            remove { RemoveCompletedHandler(ref adf, value); }
        }
        
        public event QueryComplianceStatusCompletedEventHandler QueryComplianceStatusCompleted {
            add { AddCompletedHandler(ref adg, value); }
            remove { RemoveCompletedHandler(ref adg, value); }
        }
        
        public event ClearComplianceStatusCompletedEventHandler ClearComplianceStatusCompleted {
            add { AddCompletedHandler(ref adh, value); }
            remove { RemoveCompletedHandler(ref adh, value); }
        }
        
        public event QueryExpressionMetadataCompletedEventHandler QueryExpressionMetadataCompleted {
            add { AddCompletedHandler(ref adi, value); }
            remove { RemoveCompletedHandler(ref adi, value); }
        }
        
        public event RetrieveDescriptionCompletedEventHandler RetrieveDescriptionCompleted {
            add { AddCompletedHandler(ref adj, value); }
            remove { RemoveCompletedHandler(ref adj, value); }
        }
        
        /// <summary>
        /// Subscribing null leaves adk as it was, because Combine with a null argument returns the
        /// existing list.
        /// </summary>
        public event DestroyProfileCompletedEventHandler DestroyProfileCompleted {
            add { AddCompletedHandler(ref adk, value); }
            remove { RemoveCompletedHandler(ref adk, value); }
        }
        
        public event AssociateProfileCompletedEventHandler AssociateProfileCompleted {
            add { AddCompletedHandler(ref adl, value); }
            remove { RemoveCompletedHandler(ref adl, value); }
        }
        
        public event DissociateProfileCompletedEventHandler DissociateProfileCompleted {
            add { AddCompletedHandler(ref adm, value); }
            remove { RemoveCompletedHandler(ref adm, value); }
        }
        
        public event CheckProfileCompliance_TaskCompletedEventHandler CheckProfileCompliance_TaskCompleted {
            add { AddCompletedHandler(ref adn, value); }
            remove { RemoveCompletedHandler(ref adn, value); }
        }
        
        public event ExportProfileCompletedEventHandler ExportProfileCompleted {
            add { AddCompletedHandler(ref ado, value); }
            remove { RemoveCompletedHandler(ref ado, value); }
        }
        
        public event CreateProfileCompletedEventHandler CreateProfileCompleted {
            add { AddCompletedHandler(ref adp, value); }
            remove { RemoveCompletedHandler(ref adp, value); }
        }
        
        public event QueryPolicyMetadataCompletedEventHandler QueryPolicyMetadataCompleted {
            add { AddCompletedHandler(ref adq, value); }
            remove { RemoveCompletedHandler(ref adq, value); }
        }
        
        public event FindAssociatedProfileCompletedEventHandler FindAssociatedProfileCompleted {
            add { AddCompletedHandler(ref adr, value); }
            remove { RemoveCompletedHandler(ref adr, value); }
        }
        
        public event UpdateClusterProfileCompletedEventHandler UpdateClusterProfileCompleted {
            add { AddCompletedHandler(ref ads, value); }
            remove { RemoveCompletedHandler(ref ads, value); }
        }

        /// <summary>
        /// Adding the same handler twice puts it in adt twice, and a single remove takes off only
        /// one of the copies.
        /// </summary>
        public event HostProfileResetValidationStateCompletedEventHandler HostProfileResetValidationStateCompleted {
            add { AddCompletedHandler(ref adt, value); }
            remove { RemoveCompletedHandler(ref adt, value); }
        }

        public event UpdateReferenceHostCompletedEventHandler UpdateReferenceHostCompleted {
            add { AddCompletedHandler(ref adu, value); }
            remove { RemoveCompletedHandler(ref adu, value); }
        }

        /// <summary>
        /// Removing a handler that was never added leaves adv's contents unchanged. The
        /// compare-and-swap then writes back the same reference and the loop ends on its first
        /// pass.
        /// </summary>
        public event UpdateHostProfileCompletedEventHandler UpdateHostProfileCompleted {
            add { AddCompletedHandler(ref adv, value); }
            remove { RemoveCompletedHandler(ref adv, value); }
        }
    }

}
