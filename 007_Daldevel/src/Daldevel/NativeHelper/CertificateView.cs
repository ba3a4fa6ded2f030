/*
 * Exposes a native view class named "CertificateView" to managed code, so a certificate, its
 * policies and its display options can be read and set from C#. Each member forwards to one
 * Objective-C selector through the Messaging helpers. The selector handles are looked up once into
 * static fields, and every call reuses them. Each member first checks IsDirectBinding, which every
 * constructor sets. When it is true, the message goes to Handle. Otherwise it goes to SuperHandle,
 * so a managed subclass that overrides an exported member reaches the native implementation
 * instead of calling itself again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;
namespace Daldevel.NativeHelper {
	/// <summary>
	/// The class name passed to Register must match the string given to Class.GetHandle at the
	/// bottom of the class, because ClassHandle reports that looked-up native class for this type.
	/// </summary>
	[global::Foundation.Register("CertificateView", true)]
	public class CertificateView : global::AppKit.NSView {
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selCertificate = "certificate";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selDetailsDisclosed = "detailsDisclosed";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selDetailsDisplayed = "detailsDisplayed";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selIsEditable = "isEditable";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selIsTrustDisplayed = "isTrustDisplayed";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selPolicies = "policies";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selPoliciesDisclosed = "policiesDisclosed";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSaveTrustSettings = "saveTrustSettings";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetCertificate_ = "setCertificate:";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetDetailsDisclosed_ = "setDetailsDisclosed:";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetDisplayDetails_ = "setDisplayDetails:";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetDisplayTrust_ = "setDisplayTrust:";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetEditableTrust_ = "setEditableTrust:";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetPolicies_ = "setPolicies:";
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		const string selSetPoliciesDisclosed_ = "setPoliciesDisclosed:";

		/// <summary>
		/// The runtime uses this pointer when it allocates or identifies instances of this type, so
		/// it must stay tied to the same registered name as the Register attribute.
		/// </summary>
		public override IntPtr ClassHandle { get { return class_ptr; } }

		/// <summary>
		/// Each handle is resolved once when the type is initialized and then reused on every call.
		/// A selector string that is mistyped here would fail only at the moment its message is
		/// sent, not at load time.
		/// </summary>
		static readonly IntPtr selCertificateHandle = Selector.GetHandle ("certificate");
		static readonly IntPtr selDetailsDisclosedHandle = Selector.GetHandle ("detailsDisclosed");
		static readonly IntPtr selDetailsDisplayedHandle = Selector.GetHandle ("detailsDisplayed");
		static readonly IntPtr selIsEditableHandle = Selector.GetHandle ("isEditable");
		static readonly IntPtr selIsTrustDisplayedHandle = Selector.GetHandle ("isTrustDisplayed");
		static readonly IntPtr selPoliciesHandle = Selector.GetHandle ("policies");
		static readonly IntPtr selPoliciesDisclosedHandle = Selector.GetHandle ("policiesDisclosed");
		static readonly IntPtr selSaveTrustSettingsHandle = Selector.GetHandle ("saveTrustSettings");
		static readonly IntPtr selSetCertificate_Handle = Selector.GetHandle ("setCertificate:");
		static readonly IntPtr selSetDetailsDisclosed_Handle = Selector.GetHandle ("setDetailsDisclosed:");
		static readonly IntPtr selSetDisplayDetails_Handle = Selector.GetHandle ("setDisplayDetails:");
		static readonly IntPtr selSetDisplayTrust_Handle = Selector.GetHandle ("setDisplayTrust:");
		static readonly IntPtr selSetEditableTrust_Handle = Selector.GetHandle ("setEditableTrust:");
		static readonly IntPtr selSetPolicies_Handle = Selector.GetHandle ("setPolicies:");
		static readonly IntPtr selSetPoliciesDisclosed_Handle = Selector.GetHandle ("setPoliciesDisclosed:");

		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		[global::System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public CertificateView () : base (NSObjectFlag.Empty)
		{
			// The test is true only when the object's runtime type lives in the same assembly that
			// Messaging.this_assembly names. A subclass declared in another assembly gets false,
			// and that sends every message below through SuperHandle.
			IsDirectBinding = GetType ().Assembly == global::API.Messaging.this_assembly;
			if (IsDirectBinding) {
				// The base call with NSObjectFlag.Empty skips the parent's default initializer, so
				// "init" is sent once here. InitializeHandle takes the pointer that init returns,
				// which is not required to be the same object that Handle referred to before the
				// call.
				InitializeHandle (global::API.Messaging.IntPtr_objc_msgSend (this.Handle, global::ObjCRuntime.Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::API.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, global::ObjCRuntime.Selector.GetHandle ("init")), "init");
			}
		}

		/// <summary>
		/// This initializer is marked designated and restores the view from an archive, for example
		/// when it is loaded from an interface file.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		[global::ObjCRuntime.DesignatedInitializer]
		[global::System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public CertificateView (global::Foundation.NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == global::API.Messaging.this_assembly;
			if (IsDirectBinding) {
				// The argument is read as coder.Handle, so a null coder throws
				// NullReferenceException before any native message is sent.
				InitializeHandle (global::API.Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, global::ObjCRuntime.Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			} else {
				InitializeHandle (global::API.Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, global::ObjCRuntime.Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			}
		}

		// The NSObjectFlag constructor is provided to allow managed subclasses to call a different constructor
		// on their base classes, avoiding the allocation of an unused native object that would be simply wasted
		// and immediately released.
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		[global::System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		public CertificateView (global::Foundation.NSObjectFlag t) : base (t)
		{
			// Nothing is allocated or initialized here. The caller is expected to set up the
			// native object through its own base call, and this line only fixes which dispatch
			// path later calls will take.
			IsDirectBinding = GetType ().Assembly == global::API.Messaging.this_assembly;
		}

		// The IntPtr constructor is provided to allow managed subclasses to call a different constructor
		// on their base classes, thus avoiding the allocation of an unused native object that would
		// immediately be released due to the call to Dispose in the other constructor.
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		[global::System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		public CertificateView (IntPtr handle) : base (handle)
		{
			// This wraps a native object that already exists. The only work done is choosing the
			// dispatch path, so a zero handle is not checked at this point.
			IsDirectBinding = GetType ().Assembly == global::API.Messaging.this_assembly;
		}

		/// <summary>
		/// This sends saveTrustSettings and returns nothing. Any success or failure on the native
		/// side is not reported to the caller through this method.
		/// </summary>
		[Export ("saveTrustSettings")]
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void SaveTrustSettings ()
		{
			// Both arms of the calling-convention test make the same call, so the result depends
			// only on IsDirectBinding. That is also the case for every setter below.
			if (IsDirectBinding) {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSend (this.Handle, selSaveTrustSettingsHandle);
				else
					global::API.Messaging.void_objc_msgSend (this.Handle, selSaveTrustSettingsHandle);
			} else {
				// This branch is reached for subclasses in other assemblies. Sending to the
				// superclass keeps an override of SaveTrustSettings from being called again when
				// it reaches the native method.
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSendSuper (this.SuperHandle, selSaveTrustSettingsHandle);
				else
					global::API.Messaging.void_objc_msgSendSuper (this.SuperHandle, selSaveTrustSettingsHandle);
			}
		}

		/// <summary>
		/// DetailsDisplayed below has only a getter. This method sends the bool-taking
		/// setDisplayDetails: message, and it is the matching write operation in this class.
		/// </summary>
		[Export ("setDisplayDetails:")]
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void SetDisplayDetails (bool displayed)
		{
			if (IsDirectBinding) {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetDisplayDetails_Handle, displayed);
				else
					global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetDisplayDetails_Handle, displayed);
			} else {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDisplayDetails_Handle, displayed);
				else
					global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDisplayDetails_Handle, displayed);
			}
		}

		/// <summary>
		/// The message is setDisplayTrust:. IsTrustDisplayed below is read-only and does not share
		/// this name, so reading it back after this call relies on the native class, not on this
		/// code.
		/// </summary>
		[Export ("setDisplayTrust:")]
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void SetDisplayTrust (bool displayed)
		{
			if (IsDirectBinding) {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetDisplayTrust_Handle, displayed);
				else
					global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetDisplayTrust_Handle, displayed);
			} else {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDisplayTrust_Handle, displayed);
				else
					global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDisplayTrust_Handle, displayed);
			}
		}

		/// <summary>
		/// The message is setEditableTrust:, passed through unchanged as a bool. The read-only
		/// IsEditable property is queried with a different selector.
		/// </summary>
		[Export ("setEditableTrust:")]
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void SetEditableTrust (bool editable)
		{
			if (IsDirectBinding) {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetEditableTrust_Handle, editable);
				else
					global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetEditableTrust_Handle, editable);
			} else {
				if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
					global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetEditableTrust_Handle, editable);
				else
					global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetEditableTrust_Handle, editable);
			}
		}

		/// <summary>
		/// The certificate is passed as a raw native pointer in both directions. This code does no
		/// wrapping, retaining or releasing, so whoever holds the returned IntPtr must manage its
		/// lifetime.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual IntPtr Certificate {
			[Export ("certificate")]
			get {
				// The getter returns whatever pointer the native side gives back, which can be
				// IntPtr.Zero. Callers should check for that before using it.
				if (IsDirectBinding) {
					return global::API.Messaging.IntPtr_objc_msgSend (this.Handle, selCertificateHandle);
				} else {
					return global::API.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCertificateHandle);
				}
			}
			// The value is sent unchanged as a pointer argument. Passing IntPtr.Zero sends a nil
			// certificate to the native view.
			[Export ("setCertificate:")]
			set {
				if (IsDirectBinding) {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCertificate_Handle, value);
					else
						global::API.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCertificate_Handle, value);
				} else {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCertificate_Handle, value);
					else
						global::API.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCertificate_Handle, value);
				}
			}
		}

		/// <summary>
		/// The getter and setter use the paired selectors detailsDisclosed and
		/// setDetailsDisclosed:, so a value written here can be read back through the same
		/// property.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual bool DetailsDisclosed {
			[Export ("detailsDisclosed")]
			get {
				if (IsDirectBinding) {
					return global::API.Messaging.bool_objc_msgSend (this.Handle, selDetailsDisclosedHandle);
				} else {
					return global::API.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selDetailsDisclosedHandle);
				}
			}
			[Export ("setDetailsDisclosed:")]
			set {
				if (IsDirectBinding) {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetDetailsDisclosed_Handle, value);
					else
						global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetDetailsDisclosed_Handle, value);
				} else {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDetailsDisclosed_Handle, value);
					else
						global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetDetailsDisclosed_Handle, value);
				}
			}
		}

		/// <summary>
		/// The value is read fresh from the native object on every access, and nothing is cached on
		/// the managed side.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual bool DetailsDisplayed {
			[Export ("detailsDisplayed")]
			get {
				if (IsDirectBinding) {
					return global::API.Messaging.bool_objc_msgSend (this.Handle, selDetailsDisplayedHandle);
				} else {
					return global::API.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selDetailsDisplayedHandle);
				}
			}
		}

		/// <summary>
		/// This is read-only: it queries isEditable and returns the native bool directly.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual bool IsEditable {
			[Export ("isEditable")]
			get {
				if (IsDirectBinding) {
					return global::API.Messaging.bool_objc_msgSend (this.Handle, selIsEditableHandle);
				} else {
					return global::API.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsEditableHandle);
				}
			}
		}

		/// <summary>
		/// This is read-only and sends isTrustDisplayed on each read.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual bool IsTrustDisplayed {
			[Export ("isTrustDisplayed")]
			get {
				if (IsDirectBinding) {
					return global::API.Messaging.bool_objc_msgSend (this.Handle, selIsTrustDisplayedHandle);
				} else {
					return global::API.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsTrustDisplayedHandle);
				}
			}
		}

		/// <summary>
		/// Like Certificate, the policies are exchanged as an untyped native pointer. The caller
		/// must know what the pointer refers to and keep it alive.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual IntPtr Policies {
			[Export ("policies")]
			get {
				if (IsDirectBinding) {
					return global::API.Messaging.IntPtr_objc_msgSend (this.Handle, selPoliciesHandle);
				} else {
					return global::API.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPoliciesHandle);
				}
			}
			// The pointer is passed through unchanged, with no check for IntPtr.Zero.
			[Export ("setPolicies:")]
			set {
				if (IsDirectBinding) {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPolicies_Handle, value);
					else
						global::API.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPolicies_Handle, value);
				} else {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPolicies_Handle, value);
					else
						global::API.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPolicies_Handle, value);
				}
			}
		}

		/// <summary>
		/// The getter and setter use the paired selectors policiesDisclosed and
		/// setPoliciesDisclosed:.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual bool PoliciesDisclosed {
			[Export ("policiesDisclosed")]
			get {
				if (IsDirectBinding) {
					return global::API.Messaging.bool_objc_msgSend (this.Handle, selPoliciesDisclosedHandle);
				} else {
					return global::API.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selPoliciesDisclosedHandle);
				}
			}
			[Export ("setPoliciesDisclosed:")]
			set {
				if (IsDirectBinding) {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetPoliciesDisclosed_Handle, value);
					else
						global::API.Messaging.void_objc_msgSend_bool (this.Handle, selSetPoliciesDisclosed_Handle, value);
				} else {
					if (global::ObjCRuntime.Runtime.IsARM64CallingConvention)
						global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetPoliciesDisclosed_Handle, value);
					else
						global::API.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetPoliciesDisclosed_Handle, value);
				}
			}
		}

		/// <summary>
		/// This static field is declared after the selector fields, but no other field initializer
		/// reads it. ClassHandle only reads it after the type has been initialized.
		/// </summary>
		[BindingImpl (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("CertificateView");
	}
}
