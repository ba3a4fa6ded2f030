/*
 * Owns one native RDP instance per object. The constructor creates it and registers the session
 * callbacks. The Handle setter frees any previous instance before storing a new value, so Dispose
 * and Free release it by assigning IntPtr.Zero. The events declared here are raised from the
 * session callbacks. SendClipboard and SetClipboard put text onto a connected CliprdrImpl channel
 * and do nothing when another channel type, or none, is connected.
 */
using System;
using Daldevel.Rdp.Native;

namespace Daldevel.Rdp.Native
{
    public partial class NativeRdp : IDisposable
    {
        /// <summary>
        /// The subscriber can rewrite username, password, domain and parsing behaviour through the
        /// ref parameters. The edited values are parsed and copied back into the native buffers.
        /// The bool result is handed back to native code as the callback's answer.
        /// </summary>
        public delegate bool OnAuthenticateEventHandler(ref string username, ref string password, ref string domain, ref CredentialParsingBehaviour parsingBehaviour, AuthReason reason);
        public delegate void OnClipboardChangedEventHandler(string text);

        public event OnAuthenticateEventHandler OnAuthenticate;
        public event OnAuthenticateEventHandler OnGatewayAuthenticate;
        public event OnClipboardChangedEventHandler OnClipboardChanged;
        public event OnClipboardOperationFailedEventHandler OnClipboardOperationFailed;
        public event OnBeforeClientCopyEventHandler OnBeforeClientCopy;
        public event OnBeforeServerCopyEventHandler OnBeforeServerCopy;

        IntPtr handle = IntPtr.Zero;
        public IntPtr Handle
        {
            get { return handle; }
            // Frees the current instance before storing the new value. Setting IntPtr.Zero twice
            // therefore frees only once, and assigning a new pointer never leaks the old one.
            private set
            {
                if (handle != IntPtr.Zero)
                {
                    Ffi.FreeInstance(handle);
                    handle = IntPtr.Zero;
                }
                handle = value;
            }
        }

        /// <summary>
        /// One settings object per instance. It is read when the cliprdr channel connects, so
        /// replacing it affects only channels connected afterwards.
        /// </summary>
        CliprdrSettings clipboardSettings = new CliprdrSettings();
        public CliprdrSettings ClipboardSettings
        {
            get { return clipboardSettings; }
            set { clipboardSettings = value; }
        }

        /// <summary>
        /// Handle must be set before RegisterCallbacks, which registers every callback on it.
        /// </summary>
        public NativeRdp()
        {
            Handle = CreateInstance();
            RegisterCallbacks();
        }

        public static NativeRdp Create()
        {
            return new NativeRdp();
        }

        /// <summary>
        /// Accepts null. Releasing goes through the Handle setter, so the object itself remains
        /// usable as a wrapper with a zero handle.
        /// </summary>
        public static void Free(NativeRdp rdp)
        {
            if (rdp != null)
            {
                rdp.Handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Lets a NativeRdp be passed wherever an instance pointer is expected, for example
        /// NativeRdp.Connect(rdp). A null object converts to IntPtr.Zero.
        /// </summary>
        public static implicit operator IntPtr(NativeRdp rdp)
        {
            if (rdp == null)
            {
                return IntPtr.Zero;
            }

            return rdp.Handle;
        }

        /// <summary>
        /// The disposing flag is not examined; both paths release the native instance through the
        /// Handle setter.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Handle = IntPtr.Zero;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The format list is sent only after SetClipboard has stored the text, which also rules
        /// out a missing or wrong channel type.
        /// </summary>
        public void SendClipboard(string text)
        {
            if (!(clipboardChannel is CliprdrImpl cliprdr))
            {
                return;
            }

            if (SetClipboard(text))
            {
                cliprdr.SendFormatList();
            }
        }

        public bool SetClipboard(string text)
        {
            if (!(clipboardChannel is CliprdrImpl cliprdr))
            {
                return false;
            }

            // Null or empty text clears the clipboard instead of storing an empty entry.
            if (string.IsNullOrEmpty(text))
            {
                cliprdr.Clipboard.Empty();
            }
            else
            {
                var id = cliprdr.Clipboard.RegisterFormat("UTF8_STRING");
                // Stores the raw UTF-8 bytes with no terminating zero; for example "hi" becomes 2
                // bytes. The receive path in OnServerClipboardData trims from the first zero.
                cliprdr.Clipboard.SetData(id, System.Text.Encoding.UTF8.GetBytes(text));
            }

            return true;
        }
    }
}
