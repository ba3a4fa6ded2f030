/*
 * Declares, for one part of the VimService SOAP client class, a private delegate field and a
 * matching public event for each of a set of completion notifications, from StopReplaying_Task
 * through AcknowledgeAlarm. Each event's add and remove accessors hand their own backing field by
 * reference to one of two shared generic helpers. Those helpers build a new combined or reduced
 * delegate and install it with an atomic compare-and-swap retry loop. Subscribing and
 * unsubscribing can therefore run on any thread without a lock. The fields hold the subscriber
 * lists that the events expose.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;

namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Backing store for StopReplaying_TaskCompleted: null while nobody is subscribed,
        /// otherwise the current immutable invocation list. In this part of the class it and every
        /// field below are written only through the two helpers, so each write swaps the whole
        /// delegate reference rather than editing a list in place.
        /// </summary>
        private StopReplaying_TaskCompletedEventHandler StopReplaying_TaskCompletedEvent;
        
        private PromoteDisks_TaskCompletedEventHandler PromoteDisks_TaskCompletedEvent;
        
        private CreateScreenshot_TaskCompletedEventHandler CreateScreenshot_TaskCompletedEvent;
        
        private PutUsbScanCodesCompletedEventHandler PutUsbScanCodesCompletedEvent;
        
        private QueryChangedDiskAreasCompletedEventHandler QueryChangedDiskAreasCompletedEvent;
        
        private QueryUnownedFilesCompletedEventHandler QueryUnownedFilesCompletedEvent;
        
        private reloadVirtualMachineFromPath_TaskCompletedEventHandler reloadVirtualMachineFromPath_TaskCompletedEvent;
        
        private QueryFaultToleranceCompatibilityCompletedEventHandler QueryFaultToleranceCompatibilityCompletedEvent;
        
        private QueryFaultToleranceCompatibilityExCompletedEventHandler QueryFaultToleranceCompatibilityExCompletedEvent;
        
        private TerminateVMCompletedEventHandler TerminateVMCompletedEvent;
        
        private SendNMICompletedEventHandler SendNMICompletedEvent;
        
        private AttachDisk_TaskCompletedEventHandler AttachDisk_TaskCompletedEvent;
        
        private DetachDisk_TaskCompletedEventHandler DetachDisk_TaskCompletedEvent;
        
        private ApplyEvcModeVM_TaskCompletedEventHandler ApplyEvcModeVM_TaskCompletedEvent;
        
        private CryptoUnlock_TaskCompletedEventHandler CryptoUnlock_TaskCompletedEvent;
        
        private PerformVsanUpgradePreflightCheckCompletedEventHandler PerformVsanUpgradePreflightCheckCompletedEvent;
        
        private QueryVsanUpgradeStatusCompletedEventHandler QueryVsanUpgradeStatusCompletedEvent;
        
        private PerformVsanUpgrade_TaskCompletedEventHandler PerformVsanUpgrade_TaskCompletedEvent;
        
        /// <summary>
        /// The alarm fields from here down follow the same pattern. Each field must be passed to
        /// exactly one event's accessors, because two events sharing a field would share their
        /// subscribers.
        /// </summary>
        private RemoveAlarmCompletedEventHandler RemoveAlarmCompletedEvent;
        
        private ReconfigureAlarmCompletedEventHandler ReconfigureAlarmCompletedEvent;
        
        private CreateAlarmCompletedEventHandler CreateAlarmCompletedEvent;
        
        private GetAlarmCompletedEventHandler GetAlarmCompletedEvent;
        
        private AreAlarmActionsEnabledCompletedEventHandler AreAlarmActionsEnabledCompletedEvent;
        
        private EnableAlarmActionsCompletedEventHandler EnableAlarmActionsCompletedEvent;
        
        private GetAlarmStateCompletedEventHandler GetAlarmStateCompletedEvent;
        
        private AcknowledgeAlarmCompletedEventHandler AcknowledgeAlarmCompletedEvent;
        
        /// <summary>
        /// Subscribes value to the delegate stored in handlerField without taking a lock. T is
        /// constrained only to class, so the casts through object assume every caller passes a
        /// delegate type; any other type would fail the cast at run time.
        /// </summary>
        private static void AddCompletedHandler<T>(ref T handlerField, T value) where T : class {
            T current = handlerField;
            T expected;
            do {
                expected = current;
                // Delegates are immutable, so Combine returns a new delegate and leaves expected
                // untouched. With a null field the result is just value, and adding a null value
                // gives back expected unchanged. Example: field holds A, value is B, combined is
                // A+B.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)expected, (Delegate)(object)value);
                // CompareExchange writes combined only if the field still holds expected, and it
                // always returns what the field held. If another thread changed the field from A
                // to A+C in the meantime, it returns A+C, which differs from expected. The loop
                // then retries with expected = A+C and combined = A+C+B, so no concurrent
                // subscription is lost. The comparison casts to object because an unconstrained
                // generic has no == operator, and it must compare references.
                current = System.Threading.Interlocked.CompareExchange<T>(ref handlerField, combined, expected);
            } while ((object)current != (object)expected);
        }
        
        /// <summary>
        /// Unsubscribes value from handlerField using the same lock-free retry loop as
        /// AddCompletedHandler.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref T handlerField, T value) where T : class {
            T current = handlerField;
            T expected;
            do {
                expected = current;
                // Remove drops the last occurrence of value's invocation list. If the field holds
                // A+B+A and value is A, the result is A+B. If value is not present, the result is
                // the original delegate, so the loop stores the same reference and exits. Removing
                // the only handler yields null, which returns the field to its empty state.
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)expected, (Delegate)(object)value);
                // Retries until no other thread has changed the field between the read and the
                // write, exactly as in the add path.
                current = System.Threading.Interlocked.CompareExchange<T>(ref handlerField, remaining, expected);
            } while ((object)current != (object)expected);
        }
        
        /// <remarks/>
        public event StopReplaying_TaskCompletedEventHandler StopReplaying_TaskCompleted {
            // Passing the field by ref lets the helper re-read and atomically replace this exact
            // field; passing its value would update only a local copy.
            add { AddCompletedHandler(ref StopReplaying_TaskCompletedEvent, value); }
            // Unsubscribing a handler that was never added leaves the field as it was.
            remove { RemoveCompletedHandler(ref StopReplaying_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event PromoteDisks_TaskCompletedEventHandler PromoteDisks_TaskCompleted {
            add { AddCompletedHandler(ref PromoteDisks_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref PromoteDisks_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event CreateScreenshot_TaskCompletedEventHandler CreateScreenshot_TaskCompleted {
            add { AddCompletedHandler(ref CreateScreenshot_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref CreateScreenshot_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event PutUsbScanCodesCompletedEventHandler PutUsbScanCodesCompleted {
            add { AddCompletedHandler(ref PutUsbScanCodesCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref PutUsbScanCodesCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event QueryChangedDiskAreasCompletedEventHandler QueryChangedDiskAreasCompleted {
            add { AddCompletedHandler(ref QueryChangedDiskAreasCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref QueryChangedDiskAreasCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event QueryUnownedFilesCompletedEventHandler QueryUnownedFilesCompleted {
            add { AddCompletedHandler(ref QueryUnownedFilesCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref QueryUnownedFilesCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event reloadVirtualMachineFromPath_TaskCompletedEventHandler reloadVirtualMachineFromPath_TaskCompleted {
            // The event name keeps the same casing as its field and handler type, so it must be
            // referenced exactly as written.
            add { AddCompletedHandler(ref reloadVirtualMachineFromPath_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref reloadVirtualMachineFromPath_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event QueryFaultToleranceCompatibilityCompletedEventHandler QueryFaultToleranceCompatibilityCompleted {
            add { AddCompletedHandler(ref QueryFaultToleranceCompatibilityCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref QueryFaultToleranceCompatibilityCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event QueryFaultToleranceCompatibilityExCompletedEventHandler QueryFaultToleranceCompatibilityExCompleted {
            add { AddCompletedHandler(ref QueryFaultToleranceCompatibilityExCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref QueryFaultToleranceCompatibilityExCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event TerminateVMCompletedEventHandler TerminateVMCompleted {
            // Like every accessor pair here, add and remove must name the same field. Mismatching
            // them would let handlers be added to one list but removed from another.
            add { AddCompletedHandler(ref TerminateVMCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref TerminateVMCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event SendNMICompletedEventHandler SendNMICompleted {
            add { AddCompletedHandler(ref SendNMICompletedEvent, value); }
            remove { RemoveCompletedHandler(ref SendNMICompletedEvent, value); }
        }
        
        /// <remarks/>
        public event AttachDisk_TaskCompletedEventHandler AttachDisk_TaskCompleted {
            add { AddCompletedHandler(ref AttachDisk_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref AttachDisk_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event DetachDisk_TaskCompletedEventHandler DetachDisk_TaskCompleted {
            add { AddCompletedHandler(ref DetachDisk_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref DetachDisk_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event ApplyEvcModeVM_TaskCompletedEventHandler ApplyEvcModeVM_TaskCompleted {
            add { AddCompletedHandler(ref ApplyEvcModeVM_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref ApplyEvcModeVM_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event CryptoUnlock_TaskCompletedEventHandler CryptoUnlock_TaskCompleted {
            add { AddCompletedHandler(ref CryptoUnlock_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref CryptoUnlock_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event PerformVsanUpgradePreflightCheckCompletedEventHandler PerformVsanUpgradePreflightCheckCompleted {
            add { AddCompletedHandler(ref PerformVsanUpgradePreflightCheckCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref PerformVsanUpgradePreflightCheckCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event QueryVsanUpgradeStatusCompletedEventHandler QueryVsanUpgradeStatusCompleted {
            add { AddCompletedHandler(ref QueryVsanUpgradeStatusCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref QueryVsanUpgradeStatusCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event PerformVsanUpgrade_TaskCompletedEventHandler PerformVsanUpgrade_TaskCompleted {
            add { AddCompletedHandler(ref PerformVsanUpgrade_TaskCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref PerformVsanUpgrade_TaskCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event RemoveAlarmCompletedEventHandler RemoveAlarmCompleted {
            // Each alarm event below routes to its own field and reuses the shared helpers, so
            // concurrency behaviour is identical across all of them.
            add { AddCompletedHandler(ref RemoveAlarmCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref RemoveAlarmCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event ReconfigureAlarmCompletedEventHandler ReconfigureAlarmCompleted {
            add { AddCompletedHandler(ref ReconfigureAlarmCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref ReconfigureAlarmCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event CreateAlarmCompletedEventHandler CreateAlarmCompleted {
            add { AddCompletedHandler(ref CreateAlarmCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref CreateAlarmCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event GetAlarmCompletedEventHandler GetAlarmCompleted {
            add { AddCompletedHandler(ref GetAlarmCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref GetAlarmCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event AreAlarmActionsEnabledCompletedEventHandler AreAlarmActionsEnabledCompleted {
            add { AddCompletedHandler(ref AreAlarmActionsEnabledCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref AreAlarmActionsEnabledCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event EnableAlarmActionsCompletedEventHandler EnableAlarmActionsCompleted {
            add { AddCompletedHandler(ref EnableAlarmActionsCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref EnableAlarmActionsCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event GetAlarmStateCompletedEventHandler GetAlarmStateCompleted {
            add { AddCompletedHandler(ref GetAlarmStateCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref GetAlarmStateCompletedEvent, value); }
        }
        
        /// <remarks/>
        public event AcknowledgeAlarmCompletedEventHandler AcknowledgeAlarmCompleted {
            // To add another completion event in this style, declare a private field of its
            // handler type and write an accessor pair that passes that field to both helpers.
            add { AddCompletedHandler(ref AcknowledgeAlarmCompletedEvent, value); }
            remove { RemoveCompletedHandler(ref AcknowledgeAlarmCompletedEvent, value); }
        }
    }
}
