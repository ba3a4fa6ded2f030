/*
 * Exposes the native Objective-C MMTabBarView class to managed code as an NSView subclass, turning
 * each method and property accessor into an Objective-C message; the typed Delegate property is
 * the one member that sends nothing and defers to WeakDelegate. Each call picks its target from
 * IsDirectBinding: the object's own handle when the runtime type lives in the binding's assembly,
 * otherwise its superclass handle, so an override in a managed subclass is not re-entered.
 * Selector handles and the native class pointer are static fields resolved by name when the type
 * initializes. Object results are wrapped through Runtime.GetNSObject, and every reference
 * argument except the coder is null-checked before its handle is passed.
 */
using System;
using System.ComponentModel;
using Foundation;
using AppKit;
using ObjCRuntime;
using CoreGraphics;
using API;
namespace Daldevel.MMTabBar {
	/// <summary>
	/// Ties this managed type to the native class named MMTabBarView; the true flag marks it as a
	/// wrapper over a class that already exists in the Objective-C runtime, so the runtime does not
	/// create a new native class for it.
	/// </summary>
	[Register ("MMTabBarView", true)]
	public class MMTabBarView : NSView {
		/// <summary>
		/// Selector names kept as constants, one for each message the class sends; each string
		/// matches the one passed to Selector.GetHandle in the static handle fields at the end of
		/// the class, so renaming one without the other puts the two out of step.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selAllowsBackgroundTabClosing = "allowsBackgroundTabClosing";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selAllowsScrubbing = "allowsScrubbing";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selAutomaticallyAnimates = "automaticallyAnimates";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selButtonMaxWidth = "buttonMaxWidth";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selButtonMinWidth = "buttonMinWidth";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selButtonOptimumWidth = "buttonOptimumWidth";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selCanCloseOnlyTab = "canCloseOnlyTab";
		/// <summary>
		/// The delegate and setDelegate: pair backs WeakDelegate; the typed Delegate property
		/// reaches the native side only through that property.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selDelegate = "delegate";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selDisableTabClose = "disableTabClose";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selHasBoldSelection = "hasBoldSelection";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selHideForSingleTab = "hideForSingleTab";
		/// <summary>
		/// Only a getter name exists for leftMargin, matching the get-only LeftMargin property;
		/// there is no setLeftMargin: constant or handle.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selLeftMargin = "leftMargin";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selNeedsUpdate = "needsUpdate";
		/// <summary>
		/// Read by the NumberOfTabViewItems method rather than a property, so each call asks the
		/// native object again and no count is cached on the managed side.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selNumberOfTabViewItems = "numberOfTabViewItems";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selOnlyShowCloseOnHover = "onlyShowCloseOnHover";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selPartnerView = "partnerView";
		/// <summary>
		/// The trailing colon in the selector, mirrored by the trailing underscore in the constant
		/// name, marks a message that takes one argument; here it is the tab item's handle.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selRemoveTabViewItem_ = "removeTabViewItem:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selResizeTabsToFitTotalWidth = "resizeTabsToFitTotalWidth";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSelectTabViewItem_ = "selectTabViewItem:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSelectedAttachedButton = "selectedAttachedButton";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSelectedTabViewItem = "selectedTabViewItem";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetAllowsBackgroundTabClosing_ = "setAllowsBackgroundTabClosing:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetAllowsScrubbing_ = "setAllowsScrubbing:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetAutomaticallyAnimates_ = "setAutomaticallyAnimates:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetButtonMaxWidth_ = "setButtonMaxWidth:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetButtonMinWidth_ = "setButtonMinWidth:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetButtonOptimumWidth_ = "setButtonOptimumWidth:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetCanCloseOnlyTab_ = "setCanCloseOnlyTab:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetDelegate_ = "setDelegate:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetDisableTabClose_ = "setDisableTabClose:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetHasBoldSelection_ = "setHasBoldSelection:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetHideForSingleTab_ = "setHideForSingleTab:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetNeedsUpdate_ = "setNeedsUpdate:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetOnlyShowCloseOnHover_ = "setOnlyShowCloseOnHover:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetPartnerView_ = "setPartnerView:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetResizeTabsToFitTotalWidth_ = "setResizeTabsToFitTotalWidth:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetShowAddTabButton_ = "setShowAddTabButton:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetSizeButtonsToFit_ = "setSizeButtonsToFit:";
		/// <summary>
		/// setStyle: is the Style property setter and takes a style object, whereas setStyleNamed:
		/// below is sent by the SetStyle method with a name string; the two are different native
		/// messages despite the similar managed names.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetStyle_ = "setStyle:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetStyleNamed_ = "setStyleNamed:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetTabView_ = "setTabView:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetTearOffStyle_ = "setTearOffStyle:";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSetUseOverflowMenu_ = "setUseOverflowMenu:";
		/// <summary>
		/// Getter names without a colon pair with the set-prefixed names above; for example
		/// showAddTabButton is read by the ShowAddTabButton getter and setShowAddTabButton: is sent
		/// by its setter.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selShowAddTabButton = "showAddTabButton";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selSizeButtonsToFit = "sizeButtonsToFit";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selStyle = "style";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selTabView = "tabView";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selTearOffStyle = "tearOffStyle";
		[BindingImpl (BindingImplOptions.Optimizable)]
		const string selUseOverflowMenu = "useOverflowMenu";

		/// <summary>
		/// Returns class_ptr, the native class pointer looked up by name in the static initializer,
		/// so every instance of this type reports the same Objective-C class.
		/// </summary>
		public override IntPtr ClassHandle { get { return class_ptr; } }

		// Export parameterless constructor, otherwise NSView's init is requested
		[Export ("init")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MMTabBarView () : base (NSObjectFlag.Empty) {
			// True only when the runtime type of this instance is declared in the same assembly as
			// Messaging.this_assembly; a subclass declared in an application assembly gets false
			// and its calls go through SuperHandle instead.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// The base(NSObjectFlag.Empty) call leaves the native object allocated but not yet
				// initialized; init is sent here, and its return value, which may be a different
				// pointer, is what InitializeHandle records as the object's handle.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				// objc_msgSendSuper with SuperHandle runs the superclass implementation of init,
				// so a managed subclass that exports its own init is not called back into from
				// this constructor.
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		/// <summary>
		/// Used when the view is decoded from an archive such as a nib; the DesignatedInitializer
		/// attribute marks initWithCoder: as the initializer other initializers are expected to end
		/// in.
		/// </summary>
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MMTabBarView (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Same rule as in the parameterless constructor: the direct path is chosen only for
			// instances whose runtime type is declared in the binding's own assembly.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// coder.Handle is read without a null check, so a null coder throws
				// NullReferenceException before any message is sent and before InitializeHandle
				// runs.
				InitializeHandle (Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			} else {
				// On the superclass path the coder handle is forwarded unchanged; the pointer
				// returned by initWithCoder: replaces the allocated one through InitializeHandle,
				// as in the init constructor.
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			}
		}
		
		// Constructor used to create the managed peer from a existing native object
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MMTabBarView (NSObjectFlag t) : base (t) {
			// Only records IsDirectBinding; no init message is sent, so a subclass using this
			// constructor must initialize the native object itself before calling members.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// Constructor used to create the managed peer from a existing native handle
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MMTabBarView (IntPtr handle) : base (handle) {
			// Wraps a native pointer that already exists and sends no initializer;
			// Runtime.GetNSObject can use this constructor when it meets a native MMTabBarView
			// that has no managed peer yet.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Returns the native count as a 32-bit unsigned value; a tab bar with no items yields 0,
		/// and the value is read fresh on each call.
		/// </summary>
		[Export ("numberOfTabViewItems")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual uint NumberOfTabViewItems ()
		{
			// Routing used by every member below: the direct path messages this.Handle, while the
			// indirect path messages this.SuperHandle so a managed override of the same selector
			// is not invoked recursively.
			if (IsDirectBinding) {
				if (Runtime.IsARM64CallingConvention)
					return Messaging.UInt32_objc_msgSend (this.Handle, selNumberOfTabViewItemsHandle);
				return Messaging.UInt32_objc_msgSend (this.Handle, selNumberOfTabViewItemsHandle);
			} else {
				if (Runtime.IsARM64CallingConvention)
					return Messaging.UInt32_objc_msgSendSuper (this.SuperHandle, selNumberOfTabViewItemsHandle);
				return Messaging.UInt32_objc_msgSendSuper (this.SuperHandle, selNumberOfTabViewItemsHandle);
			}
		}

		/// <summary>
		/// Forwards removal of one tab item to the native view; any change to the item count shows
		/// up in the next NumberOfTabViewItems call, since nothing is cached here.
		/// </summary>
		[Export ("removeTabViewItem:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void RemoveTabViewItem (NSTabViewItem anItem)
		{
			// The null check runs before any message, so a null item throws ArgumentNullException
			// with parameter name anItem and the native view is left untouched.
			if (anItem == null)
				throw new ArgumentNullException ("anItem");
			// The item's native handle is read once into a local and passed as the single argument
			// of removeTabViewItem:.
			var q_anItem = anItem.Handle;

			if (IsDirectBinding) {
				if (Runtime.IsARM64CallingConvention)
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selRemoveTabViewItem_Handle, q_anItem);
				else
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selRemoveTabViewItem_Handle, q_anItem);
			} else {
				if (Runtime.IsARM64CallingConvention)
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selRemoveTabViewItem_Handle, q_anItem);
				else
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selRemoveTabViewItem_Handle, q_anItem);
			}
		}

		/// <summary>
		/// Forwards selection of a tab item; the resulting selection can be read back through
		/// SelectedTabViewItem.
		/// </summary>
		[Export ("selectTabViewItem:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void SelectTabViewItem (NSTabViewItem anItem)
		{
			// Same guard as in RemoveTabViewItem: a null item throws ArgumentNullException before
			// the native side is contacted.
			if (anItem == null)
				throw new ArgumentNullException ("anItem");
			var q_anItem = anItem.Handle;

			if (IsDirectBinding) {
				if (Runtime.IsARM64CallingConvention)
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSelectTabViewItem_Handle, q_anItem);
				else
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSelectTabViewItem_Handle, q_anItem);
			} else {
				if (Runtime.IsARM64CallingConvention)
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSelectTabViewItem_Handle, q_anItem);
				else
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSelectTabViewItem_Handle, q_anItem);
			}
		}

		/// <summary>
		/// Wraps the native button pointer through Runtime.GetNSObject, which reuses an existing
		/// managed peer for the same pointer and returns null when the native call yields nil.
		/// </summary>
		[Export ("selectedAttachedButton")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual NSButton SelectedAttachedButton ()
		{
			if (IsDirectBinding) {
				if (Runtime.IsARM64CallingConvention)
					return Runtime.GetNSObject<NSButton> (Messaging.IntPtr_objc_msgSend (this.Handle, selSelectedAttachedButtonHandle));
				return Runtime.GetNSObject<NSButton> (Messaging.IntPtr_objc_msgSend (this.Handle, selSelectedAttachedButtonHandle));
			} else {
				if (Runtime.IsARM64CallingConvention)
					return Runtime.GetNSObject<NSButton> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSelectedAttachedButtonHandle));
				return Runtime.GetNSObject<NSButton> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSelectedAttachedButtonHandle));
			}
		}

		/// <summary>
		/// Reads the current selection as an NSTabViewItem; a nil result from the native side
		/// becomes null here, so callers should check before using it.
		/// </summary>
		[Export ("selectedTabViewItem")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual NSTabViewItem SelectedTabViewItem ()
		{
			if (IsDirectBinding) {
				if (Runtime.IsARM64CallingConvention)
					return Runtime.GetNSObject<NSTabViewItem> (Messaging.IntPtr_objc_msgSend (this.Handle, selSelectedTabViewItemHandle));
				return Runtime.GetNSObject<NSTabViewItem> (Messaging.IntPtr_objc_msgSend (this.Handle, selSelectedTabViewItemHandle));
			} else {
				if (Runtime.IsARM64CallingConvention)
					return Runtime.GetNSObject<NSTabViewItem> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSelectedTabViewItemHandle));
				return Runtime.GetNSObject<NSTabViewItem> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSelectedTabViewItemHandle));
			}
		}

		/// <summary>
		/// Despite its name this method sends setStyleNamed: with a string, not setStyle:, so it
		/// selects a style by name while the Style property setter passes a style object.
		/// </summary>
		[Export ("setStyleNamed:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void SetStyle (NSString name)
		{
			// A null name throws ArgumentNullException before the message is sent; the name's
			// handle is then passed as the only argument.
			if (name == null)
				throw new ArgumentNullException ("name");
			var q_name = name.Handle;

			if (IsDirectBinding) {
				if (Runtime.IsARM64CallingConvention)
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStyleNamed_Handle, q_name);
				else
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStyleNamed_Handle, q_name);
			} else {
				if (Runtime.IsARM64CallingConvention)
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStyleNamed_Handle, q_name);
				else
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStyleNamed_Handle, q_name);
			}
		}
		#region Properties
		/// <summary>
		/// Boolean flag read through bool_objc_msgSend and written through void_objc_msgSend_bool;
		/// the value is kept on the native object, not in a managed field.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool AllowsBackgroundTabClosing {
			[Export ("allowsBackgroundTabClosing")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selAllowsBackgroundTabClosingHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selAllowsBackgroundTabClosingHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selAllowsBackgroundTabClosingHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selAllowsBackgroundTabClosingHandle);
				}
			}
			[Export ("setAllowsBackgroundTabClosing:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetAllowsBackgroundTabClosing_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetAllowsBackgroundTabClosing_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetAllowsBackgroundTabClosing_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetAllowsBackgroundTabClosing_Handle, value);
				}
			}
		}

		/// <summary>
		/// Same get and set pattern as the previous flag, using the allowsScrubbing and
		/// setAllowsScrubbing: selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool AllowsScrubbing {
			[Export ("allowsScrubbing")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selAllowsScrubbingHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selAllowsScrubbingHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selAllowsScrubbingHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selAllowsScrubbingHandle);
				}
			}
			[Export ("setAllowsScrubbing:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetAllowsScrubbing_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetAllowsScrubbing_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetAllowsScrubbing_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetAllowsScrubbing_Handle, value);
				}
			}
		}

		/// <summary>
		/// Another native-backed boolean; reading it after setting returns whatever the native
		/// object stores, which is not checked here.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool AutomaticallyAnimates {
			[Export ("automaticallyAnimates")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selAutomaticallyAnimatesHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selAutomaticallyAnimatesHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selAutomaticallyAnimatesHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selAutomaticallyAnimatesHandle);
				}
			}
			[Export ("setAutomaticallyAnimates:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetAutomaticallyAnimates_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetAutomaticallyAnimates_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetAutomaticallyAnimates_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetAutomaticallyAnimates_Handle, value);
				}
			}
		}

		/// <summary>
		/// Width values cross as 32-bit ints; the setter passes any value through unchecked, so
		/// nothing on the managed side keeps the maximum at or above the minimum or the optimum.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual int ButtonMaxWidth {
			[Export ("buttonMaxWidth")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.int_objc_msgSend (this.Handle, selButtonMaxWidthHandle);
					return Messaging.int_objc_msgSend (this.Handle, selButtonMaxWidthHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.int_objc_msgSendSuper (this.SuperHandle, selButtonMaxWidthHandle);
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selButtonMaxWidthHandle);
				}
			}
			// Writes the new maximum with void_objc_msgSend_int; negative or zero values are
			// forwarded as they are.
			[Export ("setButtonMaxWidth:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_int (this.Handle, selSetButtonMaxWidth_Handle, value);
					else
						Messaging.void_objc_msgSend_int (this.Handle, selSetButtonMaxWidth_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetButtonMaxWidth_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetButtonMaxWidth_Handle, value);
				}
			}
		}

		/// <summary>
		/// Minimum button width, marshalled like ButtonMaxWidth; the three width properties are
		/// independent messages and can be set in any order.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual int ButtonMinWidth {
			[Export ("buttonMinWidth")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.int_objc_msgSend (this.Handle, selButtonMinWidthHandle);
					return Messaging.int_objc_msgSend (this.Handle, selButtonMinWidthHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.int_objc_msgSendSuper (this.SuperHandle, selButtonMinWidthHandle);
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selButtonMinWidthHandle);
				}
			}
			[Export ("setButtonMinWidth:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_int (this.Handle, selSetButtonMinWidth_Handle, value);
					else
						Messaging.void_objc_msgSend_int (this.Handle, selSetButtonMinWidth_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetButtonMinWidth_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetButtonMinWidth_Handle, value);
				}
			}
		}

		/// <summary>
		/// Optimum button width, marshalled like the other two widths; no managed check keeps it
		/// between ButtonMinWidth and ButtonMaxWidth.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual int ButtonOptimumWidth {
			[Export ("buttonOptimumWidth")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.int_objc_msgSend (this.Handle, selButtonOptimumWidthHandle);
					return Messaging.int_objc_msgSend (this.Handle, selButtonOptimumWidthHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.int_objc_msgSendSuper (this.SuperHandle, selButtonOptimumWidthHandle);
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selButtonOptimumWidthHandle);
				}
			}
			[Export ("setButtonOptimumWidth:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_int (this.Handle, selSetButtonOptimumWidth_Handle, value);
					else
						Messaging.void_objc_msgSend_int (this.Handle, selSetButtonOptimumWidth_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetButtonOptimumWidth_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetButtonOptimumWidth_Handle, value);
				}
			}
		}

		/// <summary>
		/// Boolean passed straight to and from the native canCloseOnlyTab and setCanCloseOnlyTab:
		/// messages.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool CanCloseOnlyTab {
			[Export ("canCloseOnlyTab")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selCanCloseOnlyTabHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selCanCloseOnlyTabHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selCanCloseOnlyTabHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selCanCloseOnlyTabHandle);
				}
			}
			[Export ("setCanCloseOnlyTab:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetCanCloseOnlyTab_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetCanCloseOnlyTab_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetCanCloseOnlyTab_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetCanCloseOnlyTab_Handle, value);
				}
			}
		}

		/// <summary>
		/// Typed view over WeakDelegate with no native message of its own; the getter's as cast
		/// returns null when the stored delegate is some other NSObject, and assigning null throws
		/// ArgumentNullException from the WeakDelegate setter.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public MMTabBarViewDelegate Delegate {
			get {
				// For example, if WeakDelegate was set to a plain NSObject, this getter returns
				// null even though a delegate is present on the native side.
				return WeakDelegate as MMTabBarViewDelegate;
			}
			set {
				// Any MMTabBarViewDelegate is stored as a weak NSObject, so reading WeakDelegate
				// afterwards returns the same managed peer through Runtime.GetNSObject.
				WeakDelegate = value;
			}
		}

		/// <summary>
		/// Boolean read and written through the disableTabClose and setDisableTabClose: selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool DisableTabClose {
			[Export ("disableTabClose")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selDisableTabCloseHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selDisableTabCloseHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selDisableTabCloseHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selDisableTabCloseHandle);
				}
			}
			[Export ("setDisableTabClose:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetDisableTabClose_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetDisableTabClose_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDisableTabClose_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDisableTabClose_Handle, value);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the hasBoldSelection and setHasBoldSelection:
		/// selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool HasBoldSelection {
			[Export ("hasBoldSelection")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selHasBoldSelectionHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selHasBoldSelectionHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selHasBoldSelectionHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selHasBoldSelectionHandle);
				}
			}
			[Export ("setHasBoldSelection:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetHasBoldSelection_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetHasBoldSelection_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetHasBoldSelection_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetHasBoldSelection_Handle, value);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the hideForSingleTab and setHideForSingleTab:
		/// selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool HideForSingleTab {
			[Export ("hideForSingleTab")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selHideForSingleTabHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selHideForSingleTabHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selHideForSingleTabHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selHideForSingleTabHandle);
				}
			}
			[Export ("setHideForSingleTab:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetHideForSingleTab_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetHideForSingleTab_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetHideForSingleTab_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetHideForSingleTab_Handle, value);
				}
			}
		}

		/// <summary>
		/// Get-only: the value is read with float_objc_msgSend as a 32-bit float, and no setter
		/// exists in this class.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual float LeftMargin {
			[Export ("leftMargin")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.float_objc_msgSend (this.Handle, selLeftMarginHandle);
					return Messaging.float_objc_msgSend (this.Handle, selLeftMarginHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.float_objc_msgSendSuper (this.SuperHandle, selLeftMarginHandle);
					return Messaging.float_objc_msgSendSuper (this.SuperHandle, selLeftMarginHandle);
				}
			}
		}

		/// <summary>
		/// Read-write boolean; unlike NSView's own update flags it goes through the needsUpdate and
		/// setNeedsUpdate: selectors declared in this class.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool NeedsUpdate {
			[Export ("needsUpdate")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selNeedsUpdateHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selNeedsUpdateHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selNeedsUpdateHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selNeedsUpdateHandle);
				}
			}
			[Export ("setNeedsUpdate:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetNeedsUpdate_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetNeedsUpdate_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetNeedsUpdate_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetNeedsUpdate_Handle, value);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the onlyShowCloseOnHover and setOnlyShowCloseOnHover:
		/// selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool OnlyShowCloseOnHover {
			[Export ("onlyShowCloseOnHover")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selOnlyShowCloseOnHoverHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selOnlyShowCloseOnHoverHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selOnlyShowCloseOnHoverHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selOnlyShowCloseOnHoverHandle);
				}
			}
			[Export ("setOnlyShowCloseOnHover:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetOnlyShowCloseOnHover_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetOnlyShowCloseOnHover_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetOnlyShowCloseOnHover_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetOnlyShowCloseOnHover_Handle, value);
				}
			}
		}

		/// <summary>
		/// Getter wraps the native view through Runtime.GetNSObject&lt;NSView&gt;, so a nil partner
		/// comes back as null.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual NSView PartnerView {
			[Export ("partnerView")]
			get {
				NSView ret;
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject<NSView> (Messaging.IntPtr_objc_msgSend (this.Handle, selPartnerViewHandle));
					else
						ret = Runtime.GetNSObject<NSView> (Messaging.IntPtr_objc_msgSend (this.Handle, selPartnerViewHandle));
				} else {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject<NSView> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPartnerViewHandle));
					else
						ret = Runtime.GetNSObject<NSView> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPartnerViewHandle));
				}
				return ret;
			}
			[Export ("setPartnerView:")]
			set {
				// The setter rejects null with ArgumentNullException, so the partner view cannot
				// be cleared through this property once set.
				if (value == null)
					throw new ArgumentNullException ("value");

				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPartnerView_Handle, value.Handle);
					else
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPartnerView_Handle, value.Handle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPartnerView_Handle, value.Handle);
					else
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPartnerView_Handle, value.Handle);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the resizeTabsToFitTotalWidth and
		/// setResizeTabsToFitTotalWidth: selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool ResizeTabsToFitTotalWidth {
			[Export ("resizeTabsToFitTotalWidth")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selResizeTabsToFitTotalWidthHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selResizeTabsToFitTotalWidthHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selResizeTabsToFitTotalWidthHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selResizeTabsToFitTotalWidthHandle);
				}
			}
			[Export ("setResizeTabsToFitTotalWidth:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetResizeTabsToFitTotalWidth_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetResizeTabsToFitTotalWidth_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetResizeTabsToFitTotalWidth_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetResizeTabsToFitTotalWidth_Handle, value);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the showAddTabButton and setShowAddTabButton:
		/// selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool ShowAddTabButton {
			[Export ("showAddTabButton")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selShowAddTabButtonHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selShowAddTabButtonHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selShowAddTabButtonHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selShowAddTabButtonHandle);
				}
			}
			[Export ("setShowAddTabButton:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetShowAddTabButton_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetShowAddTabButton_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetShowAddTabButton_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetShowAddTabButton_Handle, value);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the sizeButtonsToFit and setSizeButtonsToFit:
		/// selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool SizeButtonsToFit {
			[Export ("sizeButtonsToFit")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selSizeButtonsToFitHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selSizeButtonsToFitHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selSizeButtonsToFitHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selSizeButtonsToFitHandle);
				}
			}
			[Export ("setSizeButtonsToFit:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetSizeButtonsToFit_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetSizeButtonsToFit_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetSizeButtonsToFit_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetSizeButtonsToFit_Handle, value);
				}
			}
		}

		/// <summary>
		/// Typed only as NSObject; the untyped Runtime.GetNSObject returns an existing managed peer
		/// for the pointer or a new wrapper, and null for nil.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual NSObject Style {
			[Export ("style")]
			get {
				NSObject ret;
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selStyleHandle));
					else
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selStyleHandle));
				} else {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStyleHandle));
					else
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStyleHandle));
				}
				return ret;
			}
			[Export ("setStyle:")]
			set {
				// A null style throws ArgumentNullException; otherwise the object's handle is sent
				// with setStyle:, which differs from the setStyleNamed: message used by SetStyle.
				if (value == null)
					throw new ArgumentNullException ("value");

				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStyle_Handle, value.Handle);
					else
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStyle_Handle, value.Handle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStyle_Handle, value.Handle);
					else
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStyle_Handle, value.Handle);
				}
			}
		}

		/// <summary>
		/// The getter wraps the native tab view as NSTabView, returning null when none is attached.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual NSTabView TabView {
			[Export ("tabView")]
			get {
				NSTabView ret;
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject<NSTabView> (Messaging.IntPtr_objc_msgSend (this.Handle, selTabViewHandle));
					else
						ret = Runtime.GetNSObject<NSTabView> (Messaging.IntPtr_objc_msgSend (this.Handle, selTabViewHandle));
				} else {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject<NSTabView> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selTabViewHandle));
					else
						ret = Runtime.GetNSObject<NSTabView> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selTabViewHandle));
				}
				return ret;
			}
			[Export ("setTabView:")]
			set {
				// The setter rejects null with ArgumentNullException, so the tab view can be
				// replaced through this property but not cleared.
				if (value == null)
					throw new ArgumentNullException ("value");

				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetTabView_Handle, value.Handle);
					else
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetTabView_Handle, value.Handle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetTabView_Handle, value.Handle);
					else
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetTabView_Handle, value.Handle);
				}
			}
		}

		/// <summary>
		/// Crosses the boundary as a 32-bit int and is cast to and from the enum; C# enum casts do
		/// not validate, so a native value of 5 becomes (MMTabBarTearOffStyle)5 even if no member
		/// has that value.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual MMTabBarTearOffStyle TearOffStyle {
			[Export ("tearOffStyle")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return (MMTabBarTearOffStyle) Messaging.int_objc_msgSend (this.Handle, selTearOffStyleHandle);
					return (MMTabBarTearOffStyle) Messaging.int_objc_msgSend (this.Handle, selTearOffStyleHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return (MMTabBarTearOffStyle) Messaging.int_objc_msgSendSuper (this.SuperHandle, selTearOffStyleHandle);
					return (MMTabBarTearOffStyle) Messaging.int_objc_msgSendSuper (this.SuperHandle, selTearOffStyleHandle);
				}
			}
			[Export ("setTearOffStyle:")]
			set {
				if (IsDirectBinding) {
					// The enum is narrowed to int before sending, so its underlying values must
					// match what the native setTearOffStyle: expects.
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_int (this.Handle, selSetTearOffStyle_Handle, (int) value);
					else
						Messaging.void_objc_msgSend_int (this.Handle, selSetTearOffStyle_Handle, (int) value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetTearOffStyle_Handle, (int) value);
					else
						Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetTearOffStyle_Handle, (int) value);
				}
			}
		}

		/// <summary>
		/// Boolean read and written through the useOverflowMenu and setUseOverflowMenu: selectors.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool UseOverflowMenu {
			[Export ("useOverflowMenu")]
			get {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSend (this.Handle, selUseOverflowMenuHandle);
					return Messaging.bool_objc_msgSend (this.Handle, selUseOverflowMenuHandle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selUseOverflowMenuHandle);
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selUseOverflowMenuHandle);
				}
			}
			[Export ("setUseOverflowMenu:")]
			set {
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_bool (this.Handle, selSetUseOverflowMenu_Handle, value);
					else
						Messaging.void_objc_msgSend_bool (this.Handle, selSetUseOverflowMenu_Handle, value);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetUseOverflowMenu_Handle, value);
					else
						Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetUseOverflowMenu_Handle, value);
				}
			}
		}

		/// <summary>
		/// Untyped delegate storage shared with the Delegate property; the getter wraps whatever
		/// object the native delegate message returns, or null for nil.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual NSObject WeakDelegate {
			[Export ("delegate")]
			get {
				NSObject ret;
				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selDelegateHandle));
					else
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selDelegateHandle));
				} else {
					if (Runtime.IsARM64CallingConvention)
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDelegateHandle));
					else
						ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDelegateHandle));
				}
				return ret;
			}
			[Export ("setDelegate:")]
			set {
				// Assigning null throws ArgumentNullException, which also applies to Delegate =
				// null, so the delegate cannot be cleared through either property.
				if (value == null)
					throw new ArgumentNullException ("value");

				if (IsDirectBinding) {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDelegate_Handle, value.Handle);
					else
						Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDelegate_Handle, value.Handle);
				} else {
					if (Runtime.IsARM64CallingConvention)
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDelegate_Handle, value.Handle);
					else
						Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDelegate_Handle, value.Handle);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Selector handles are looked up once, when the type's static fields initialize, and then
		/// reused by every call; each must name the same selector as the matching constant above.
		/// </summary>
		static readonly IntPtr selAllowsBackgroundTabClosingHandle = Selector.GetHandle ("allowsBackgroundTabClosing");
		static readonly IntPtr selAllowsScrubbingHandle = Selector.GetHandle ("allowsScrubbing");
		static readonly IntPtr selAutomaticallyAnimatesHandle = Selector.GetHandle ("automaticallyAnimates");
		static readonly IntPtr selButtonMaxWidthHandle = Selector.GetHandle ("buttonMaxWidth");
		static readonly IntPtr selButtonMinWidthHandle = Selector.GetHandle ("buttonMinWidth");
		static readonly IntPtr selButtonOptimumWidthHandle = Selector.GetHandle ("buttonOptimumWidth");
		static readonly IntPtr selCanCloseOnlyTabHandle = Selector.GetHandle ("canCloseOnlyTab");
		static readonly IntPtr selDelegateHandle = Selector.GetHandle ("delegate");
		static readonly IntPtr selDisableTabCloseHandle = Selector.GetHandle ("disableTabClose");
		static readonly IntPtr selHasBoldSelectionHandle = Selector.GetHandle ("hasBoldSelection");
		static readonly IntPtr selHideForSingleTabHandle = Selector.GetHandle ("hideForSingleTab");
		static readonly IntPtr selLeftMarginHandle = Selector.GetHandle ("leftMargin");
		static readonly IntPtr selNeedsUpdateHandle = Selector.GetHandle ("needsUpdate");
		static readonly IntPtr selNumberOfTabViewItemsHandle = Selector.GetHandle ("numberOfTabViewItems");
		static readonly IntPtr selOnlyShowCloseOnHoverHandle = Selector.GetHandle ("onlyShowCloseOnHover");
		static readonly IntPtr selPartnerViewHandle = Selector.GetHandle ("partnerView");
		/// <summary>
		/// Handles for one-argument selectors keep the trailing colon; looking up removeTabViewItem
		/// without it would give a different selector.
		/// </summary>
		static readonly IntPtr selRemoveTabViewItem_Handle = Selector.GetHandle ("removeTabViewItem:");
		static readonly IntPtr selResizeTabsToFitTotalWidthHandle = Selector.GetHandle ("resizeTabsToFitTotalWidth");
		static readonly IntPtr selSelectTabViewItem_Handle = Selector.GetHandle ("selectTabViewItem:");
		static readonly IntPtr selSelectedAttachedButtonHandle = Selector.GetHandle ("selectedAttachedButton");
		static readonly IntPtr selSelectedTabViewItemHandle = Selector.GetHandle ("selectedTabViewItem");
		static readonly IntPtr selSetAllowsBackgroundTabClosing_Handle = Selector.GetHandle ("setAllowsBackgroundTabClosing:");
		static readonly IntPtr selSetAllowsScrubbing_Handle = Selector.GetHandle ("setAllowsScrubbing:");
		static readonly IntPtr selSetAutomaticallyAnimates_Handle = Selector.GetHandle ("setAutomaticallyAnimates:");
		static readonly IntPtr selSetButtonMaxWidth_Handle = Selector.GetHandle ("setButtonMaxWidth:");
		static readonly IntPtr selSetButtonMinWidth_Handle = Selector.GetHandle ("setButtonMinWidth:");
		static readonly IntPtr selSetButtonOptimumWidth_Handle = Selector.GetHandle ("setButtonOptimumWidth:");
		static readonly IntPtr selSetCanCloseOnlyTab_Handle = Selector.GetHandle ("setCanCloseOnlyTab:");
		static readonly IntPtr selSetDelegate_Handle = Selector.GetHandle ("setDelegate:");
		static readonly IntPtr selSetDisableTabClose_Handle = Selector.GetHandle ("setDisableTabClose:");
		static readonly IntPtr selSetHasBoldSelection_Handle = Selector.GetHandle ("setHasBoldSelection:");
		static readonly IntPtr selSetHideForSingleTab_Handle = Selector.GetHandle ("setHideForSingleTab:");
		static readonly IntPtr selSetNeedsUpdate_Handle = Selector.GetHandle ("setNeedsUpdate:");
		static readonly IntPtr selSetOnlyShowCloseOnHover_Handle = Selector.GetHandle ("setOnlyShowCloseOnHover:");
		static readonly IntPtr selSetPartnerView_Handle = Selector.GetHandle ("setPartnerView:");
		static readonly IntPtr selSetResizeTabsToFitTotalWidth_Handle = Selector.GetHandle ("setResizeTabsToFitTotalWidth:");
		static readonly IntPtr selSetShowAddTabButton_Handle = Selector.GetHandle ("setShowAddTabButton:");
		static readonly IntPtr selSetSizeButtonsToFit_Handle = Selector.GetHandle ("setSizeButtonsToFit:");
		/// <summary>
		/// The two style handles stay separate: setStyle: serves the Style property setter and
		/// setStyleNamed: serves the SetStyle method.
		/// </summary>
		static readonly IntPtr selSetStyle_Handle = Selector.GetHandle ("setStyle:");
		static readonly IntPtr selSetStyleNamed_Handle = Selector.GetHandle ("setStyleNamed:");
		static readonly IntPtr selSetTabView_Handle = Selector.GetHandle ("setTabView:");
		static readonly IntPtr selSetTearOffStyle_Handle = Selector.GetHandle ("setTearOffStyle:");
		static readonly IntPtr selSetUseOverflowMenu_Handle = Selector.GetHandle ("setUseOverflowMenu:");
		static readonly IntPtr selShowAddTabButtonHandle = Selector.GetHandle ("showAddTabButton");
		static readonly IntPtr selSizeButtonsToFitHandle = Selector.GetHandle ("sizeButtonsToFit");
		static readonly IntPtr selStyleHandle = Selector.GetHandle ("style");
		static readonly IntPtr selTabViewHandle = Selector.GetHandle ("tabView");
		static readonly IntPtr selTearOffStyleHandle = Selector.GetHandle ("tearOffStyle");
		static readonly IntPtr selUseOverflowMenuHandle = Selector.GetHandle ("useOverflowMenu");

		/// <summary>
		/// Native class pointer looked up by name once at type initialization; ClassHandle returns
		/// it for every instance.
		/// </summary>
		[BindingImpl (BindingImplOptions.Optimizable)]
			static readonly IntPtr class_ptr = Class.GetHandle ("MMTabBarView");
	}
}
