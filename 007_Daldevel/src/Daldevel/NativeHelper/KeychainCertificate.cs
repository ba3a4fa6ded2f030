/*
 * Wraps a native Objective-C class registered as "KeychainCertificate" so managed code can read a
 * certificate and a private key from it. FromIdentity sends "fromIdentity:" to the native class
 * and wraps the returned object. The CertificateHandle and PrivateKeyHandle getters send
 * "certificate" and "privateKey" to the instance. Certificate, PrivateKey and X509Certificate2
 * build managed wrappers from those handles on first use and cache them, with X509Certificate2
 * derived from Certificate. Each constructor sets IsDirectBinding, which decides whether messages
 * go to Handle through objc_msgSend or to SuperHandle through objc_msgSendSuper.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ObjCRuntime;
using Foundation;
using CoreFoundation;
using Security;
using API;

namespace Daldevel.NativeHelper
{
    [Register("KeychainCertificate", true)]
    public class KeychainCertificate : NSObject
    {
        [BindingImpl(BindingImplOptions.Optimizable)]
        private const string selCertificate = "certificate";
        [BindingImpl(BindingImplOptions.Optimizable)]
        private const string selFromIdentity_ = "fromIdentity:";
        [BindingImpl(BindingImplOptions.Optimizable)]
        private const string selPrivateKey = "privateKey";

        /// <summary>
        /// Selector handles are resolved once when the type loads, so no message send has to look a
        /// selector up again.
        /// </summary>
        private readonly static IntPtr selCertificateHandle = Selector.GetHandle("certificate");
        private readonly static IntPtr selFromIdentity_Handle = Selector.GetHandle("fromIdentity:");
        private readonly static IntPtr selPrivateKeyHandle = Selector.GetHandle("privateKey");
        [BindingImpl(BindingImplOptions.Optimizable)]
        static readonly IntPtr class_ptr = Class.GetHandle("KeychainCertificate");

        /// <summary>
        /// These caches are filled lazily by the getters below and never reset, so a later change
        /// on the native object is not reflected once a wrapper exists.
        /// </summary>
        private SecCertificate certificate;
        private SecKey privateKey;
        private X509Certificate2 x509Certificate2;

        public SecCertificate Certificate
        {
            get
            {
                // A zero native handle leaves the cache null and returns null, so the next access
                // asks the native object again instead of caching the miss.
                if (certificate == null && this.CertificateHandle != IntPtr.Zero)
                {
                    certificate = new SecCertificate(this.CertificateHandle);
                }

                return certificate;
            }
        }

        public SecKey PrivateKey
        {
            get
            {
                // Same rule as Certificate: a wrapper is created only for a non-zero handle and is
                // kept after that.
                if (privateKey == null && this.PrivateKeyHandle != IntPtr.Zero)
                {
                    privateKey = new SecKey(this.PrivateKeyHandle);
                }

                return privateKey;
            }
        }

        public X509Certificate2 X509Certificate2
        {
            get
            {
                // Reading Certificate first fills its cache; when there is no certificate this
                // stays null and the conversion is skipped.
                var cert = this.Certificate;

                if (x509Certificate2 == null && cert != null)
                {
                    x509Certificate2 = cert.ToX509Certificate2();
                }

                return x509Certificate2;
            }
        }

        public override IntPtr ClassHandle => class_ptr;

        [BindingImpl(BindingImplOptions.Optimizable)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Export("init")]
        public  KeychainCertificate() : base (NSObjectFlag.Empty)
        {

            // True only when the runtime type comes from the same assembly as Messaging; for any
            // other type, "init" is sent to SuperHandle through objc_msgSendSuper.
            IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
            if (IsDirectBinding) {
                // InitializeHandle stores the pointer that the native "init" returns as this
                // object's handle.
                InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
            } else {
                InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
            }

        }

        [BindingImpl(BindingImplOptions.Optimizable)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public  KeychainCertificate(NSObjectFlag t) : base (t)
        {

            IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
        }

        [BindingImpl(BindingImplOptions.Optimizable)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public  KeychainCertificate(IntPtr handle) : base (handle)
        {

            // Wraps an existing native object; no "init" is sent, and only the binding mode is
            // set.
            IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
        }

        [Export("fromIdentity:")]
        [BindingImpl(BindingImplOptions.Optimizable)]
        public static KeychainCertificate FromIdentity(IntPtr identity)
        {
            if (Runtime.IsARM64CallingConvention) {
                // The message goes to the class object rather than an instance, and GetNSObject
                // turns the returned pointer into a KeychainCertificate wrapper.
                return Runtime.GetNSObject<KeychainCertificate>(Messaging.IntPtr_objc_msgSend_IntPtr (class_ptr, selFromIdentity_Handle, identity));
            } else {
                return Runtime.GetNSObject<KeychainCertificate>(Messaging.IntPtr_objc_msgSend_IntPtr (class_ptr, selFromIdentity_Handle, identity));
            }
        }

        [BindingImpl(BindingImplOptions.Optimizable)]
        public virtual IntPtr CertificateHandle {
            [Export("certificate")]
            get {
                // In direct mode the object's own "certificate" method is messaged; otherwise
                // objc_msgSendSuper calls the superclass implementation through SuperHandle.
                if (IsDirectBinding)
                {
                    if (Runtime.IsARM64CallingConvention) {
                        return Messaging.IntPtr_objc_msgSend (this.Handle, selCertificateHandle);
                    } else {
                        return Messaging.IntPtr_objc_msgSend (this.Handle, selCertificateHandle);
                    }
                } else {
                    if (Runtime.IsARM64CallingConvention) {
                        return Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCertificateHandle);
                    } else {
                        return Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCertificateHandle);
                    }
                }
            }
        }

        [BindingImpl(BindingImplOptions.Optimizable)]
        public virtual IntPtr PrivateKeyHandle {
            [Export("privateKey")]
            get {
                // Uses the same dispatch choice as CertificateHandle, with the "privateKey"
                // selector.
                if (IsDirectBinding)
                {
                    if (Runtime.IsARM64CallingConvention) {
                        return Messaging.IntPtr_objc_msgSend (this.Handle, selPrivateKeyHandle);
                    } else {
                        return Messaging.IntPtr_objc_msgSend (this.Handle, selPrivateKeyHandle);
                    }
                } else {
                    if (Runtime.IsARM64CallingConvention) {
                        return Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPrivateKeyHandle);
                    } else {
                        return Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPrivateKeyHandle);
                    }
                }
            }
        }
    }
}
