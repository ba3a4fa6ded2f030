/*
 * Declares, as one part of the partial VimService SOAP client class, a set of public events with
 * explicit add and remove accessors, each backed by a private delegate field of the same handler
 * type. Subscribing through an event combines the handler into its field's invocation list, and
 * unsubscribing takes it out again. Callers outside the class can only attach and detach handlers;
 * they can never invoke or clear them. The fields are private, so these events can be raised only
 * from within VimService. Nothing in this part reads the fields apart from the accessors.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each field holds the combined delegate of every handler attached through its matching
        /// public event. It starts null and becomes null again once the last handler is removed, so
        /// invoking it while nobody is subscribed would throw a NullReferenceException.
        /// </summary>
        private SetTaskDescriptionCompletedEventHandler SetTaskDescriptionCompletedEvent;
        
        /// <summary>
        /// Fields and events pair one to one by name: event X stores its handlers in field XEvent.
        /// Each accessor pair below touches only its own field, so handlers attached to one event
        /// never run for another.
        /// </summary>
        private ReadNextTasksCompletedEventHandler ReadNextTasksCompletedEvent;
        
        private ReadPreviousTasksCompletedEventHandler ReadPreviousTasksCompletedEvent;
        
        private CreateCollectorForTasksCompletedEventHandler CreateCollectorForTasksCompletedEvent;
        
        private CreateTaskCompletedEventHandler CreateTaskCompletedEvent;
        
        private RetrieveUserGroupsCompletedEventHandler RetrieveUserGroupsCompletedEvent;
        
        private UpdateVAppConfigCompletedEventHandler UpdateVAppConfigCompletedEvent;
        
        private UpdateLinkedChildrenCompletedEventHandler UpdateLinkedChildrenCompletedEvent;
        
        private CloneVApp_TaskCompletedEventHandler CloneVApp_TaskCompletedEvent;
        
        private ExportVAppCompletedEventHandler ExportVAppCompletedEvent;
        
        private PowerOnVApp_TaskCompletedEventHandler PowerOnVApp_TaskCompletedEvent;
        
        private PowerOffVApp_TaskCompletedEventHandler PowerOffVApp_TaskCompletedEvent;
        
        private SuspendVApp_TaskCompletedEventHandler SuspendVApp_TaskCompletedEvent;
        
        /// <summary>
        /// The lower-case first letter is matched exactly by the event unregisterVApp_TaskCompleted
        /// and its accessors. Renaming the field alone would leave those accessors pointing at a
        /// name that no longer exists.
        /// </summary>
        private unregisterVApp_TaskCompletedEventHandler unregisterVApp_TaskCompletedEvent;
        
        private CreateVirtualDisk_TaskCompletedEventHandler CreateVirtualDisk_TaskCompletedEvent;
        
        private DeleteVirtualDisk_TaskCompletedEventHandler DeleteVirtualDisk_TaskCompletedEvent;
        
        private MoveVirtualDisk_TaskCompletedEventHandler MoveVirtualDisk_TaskCompletedEvent;
        
        private CopyVirtualDisk_TaskCompletedEventHandler CopyVirtualDisk_TaskCompletedEvent;
        
        private ExtendVirtualDisk_TaskCompletedEventHandler ExtendVirtualDisk_TaskCompletedEvent;
        
        private QueryVirtualDiskFragmentationCompletedEventHandler QueryVirtualDiskFragmentationCompletedEvent;
        
        private DefragmentVirtualDisk_TaskCompletedEventHandler DefragmentVirtualDisk_TaskCompletedEvent;
        
        private ShrinkVirtualDisk_TaskCompletedEventHandler ShrinkVirtualDisk_TaskCompletedEvent;
        
        private InflateVirtualDisk_TaskCompletedEventHandler InflateVirtualDisk_TaskCompletedEvent;
        
        private EagerZeroVirtualDisk_TaskCompletedEventHandler EagerZeroVirtualDisk_TaskCompletedEvent;
        
        private ZeroFillVirtualDisk_TaskCompletedEventHandler ZeroFillVirtualDisk_TaskCompletedEvent;
        
        /// <summary>
        /// This is the last backing field, paired with the SetVirtualDiskUuidCompleted event at the
        /// end of this part.
        /// </summary>
        private SetVirtualDiskUuidCompletedEventHandler SetVirtualDiskUuidCompletedEvent;
        
        /// <remarks/>
        public event SetTaskDescriptionCompletedEventHandler SetTaskDescriptionCompleted {
            // Using += on the field calls Delegate.Combine, which appends the handler to the end
            // of the invocation list. Adding the same handler twice makes it run twice per raise,
            // in the order it was subscribed.
            add { SetTaskDescriptionCompletedEvent += value; }
            // Using -= removes only the last matching occurrence, and removing a handler that was
            // never added leaves the field unchanged without throwing. For example, after adding h
            // twice and removing it once, h still runs once per raise.
            remove { SetTaskDescriptionCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event ReadNextTasksCompletedEventHandler ReadNextTasksCompleted {
            // Because this event declares its own accessors, the name ReadNextTasksCompleted
            // cannot be invoked as a delegate even inside the class. Raising it has to go through
            // the ReadNextTasksCompletedEvent field.
            add { ReadNextTasksCompletedEvent += value; }
            remove { ReadNextTasksCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event ReadPreviousTasksCompletedEventHandler ReadPreviousTasksCompleted {
            add { ReadPreviousTasksCompletedEvent += value; }
            remove { ReadPreviousTasksCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event CreateCollectorForTasksCompletedEventHandler CreateCollectorForTasksCompleted {
            add { CreateCollectorForTasksCompletedEvent += value; }
            remove { CreateCollectorForTasksCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event CreateTaskCompletedEventHandler CreateTaskCompleted {
            add { CreateTaskCompletedEvent += value; }
            remove { CreateTaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event RetrieveUserGroupsCompletedEventHandler RetrieveUserGroupsCompleted {
            add { RetrieveUserGroupsCompletedEvent += value; }
            remove { RetrieveUserGroupsCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event UpdateVAppConfigCompletedEventHandler UpdateVAppConfigCompleted {
            // A lambda attached here can only be detached by passing the same delegate instance.
            // Writing an identical-looking lambda a second time creates a different method that
            // will not match, so the original handler stays attached.
            add { UpdateVAppConfigCompletedEvent += value; }
            remove { UpdateVAppConfigCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event UpdateLinkedChildrenCompletedEventHandler UpdateLinkedChildrenCompleted {
            add { UpdateLinkedChildrenCompletedEvent += value; }
            remove { UpdateLinkedChildrenCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event CloneVApp_TaskCompletedEventHandler CloneVApp_TaskCompleted {
            add { CloneVApp_TaskCompletedEvent += value; }
            remove { CloneVApp_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event ExportVAppCompletedEventHandler ExportVAppCompleted {
            add { ExportVAppCompletedEvent += value; }
            remove { ExportVAppCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event PowerOnVApp_TaskCompletedEventHandler PowerOnVApp_TaskCompleted {
            add { PowerOnVApp_TaskCompletedEvent += value; }
            remove { PowerOnVApp_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event PowerOffVApp_TaskCompletedEventHandler PowerOffVApp_TaskCompleted {
            add { PowerOffVApp_TaskCompletedEvent += value; }
            remove { PowerOffVApp_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event SuspendVApp_TaskCompletedEventHandler SuspendVApp_TaskCompleted {
            add { SuspendVApp_TaskCompletedEvent += value; }
            remove { SuspendVApp_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event unregisterVApp_TaskCompletedEventHandler unregisterVApp_TaskCompleted {
            add { unregisterVApp_TaskCompletedEvent += value; }
            remove { unregisterVApp_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event CreateVirtualDisk_TaskCompletedEventHandler CreateVirtualDisk_TaskCompleted {
            // Each add replaces the field with a new combined delegate rather than changing the
            // old one. A copy of the field taken before the add still holds the previous list and
            // will not call the new handler.
            add { CreateVirtualDisk_TaskCompletedEvent += value; }
            remove { CreateVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event DeleteVirtualDisk_TaskCompletedEventHandler DeleteVirtualDisk_TaskCompleted {
            add { DeleteVirtualDisk_TaskCompletedEvent += value; }
            remove { DeleteVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event MoveVirtualDisk_TaskCompletedEventHandler MoveVirtualDisk_TaskCompleted {
            add { MoveVirtualDisk_TaskCompletedEvent += value; }
            remove { MoveVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event CopyVirtualDisk_TaskCompletedEventHandler CopyVirtualDisk_TaskCompleted {
            add { CopyVirtualDisk_TaskCompletedEvent += value; }
            remove { CopyVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event ExtendVirtualDisk_TaskCompletedEventHandler ExtendVirtualDisk_TaskCompleted {
            add { ExtendVirtualDisk_TaskCompletedEvent += value; }
            remove { ExtendVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event QueryVirtualDiskFragmentationCompletedEventHandler QueryVirtualDiskFragmentationCompleted {
            // Removing the only handler sets this field back to null, so a later raise with no
            // subscribers finds nothing to call.
            add { QueryVirtualDiskFragmentationCompletedEvent += value; }
            remove { QueryVirtualDiskFragmentationCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event DefragmentVirtualDisk_TaskCompletedEventHandler DefragmentVirtualDisk_TaskCompleted {
            add { DefragmentVirtualDisk_TaskCompletedEvent += value; }
            remove { DefragmentVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event ShrinkVirtualDisk_TaskCompletedEventHandler ShrinkVirtualDisk_TaskCompleted {
            add { ShrinkVirtualDisk_TaskCompletedEvent += value; }
            remove { ShrinkVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event InflateVirtualDisk_TaskCompletedEventHandler InflateVirtualDisk_TaskCompleted {
            add { InflateVirtualDisk_TaskCompletedEvent += value; }
            remove { InflateVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event EagerZeroVirtualDisk_TaskCompletedEventHandler EagerZeroVirtualDisk_TaskCompleted {
            add { EagerZeroVirtualDisk_TaskCompletedEvent += value; }
            remove { EagerZeroVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event ZeroFillVirtualDisk_TaskCompletedEventHandler ZeroFillVirtualDisk_TaskCompleted {
            // Handlers in one combined delegate run one after another on the raising thread. If
            // one handler throws, the handlers after it in the list are not called for that raise.
            add { ZeroFillVirtualDisk_TaskCompletedEvent += value; }
            remove { ZeroFillVirtualDisk_TaskCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event SetVirtualDiskUuidCompletedEventHandler SetVirtualDiskUuidCompleted {
            // Detaching with a different delegate instance that wraps the same method and target
            // still removes the handler, because delegate equality compares target and method
            // rather than object identity.
            add { SetVirtualDiskUuidCompletedEvent += value; }
            remove { SetVirtualDiskUuidCompletedEvent -= value; }
        }
    }
}
