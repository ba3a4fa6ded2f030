/*
 * Wires one NativeRdp object's callbacks into its native instance. RegisterCallbacks, run by the
 * constructor after Handle is set, keeps four delegates in fields so the function pointers held by
 * native code stay valid, then registers them on Handle. The authentication callbacks turn the
 * native credential buffers into strings, let the OnAuthenticate or OnGatewayAuthenticate
 * subscriber change them, and write the results back into the same buffers. The channel callbacks
 * react only to a channel named cliprdr. They build either a PasteboardCliprdr or a CliprdrImpl,
 * keep it in clipboardChannel, and forward its events to the public events of NativeRdp.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Daldevel.Rdp.Native;
using System.Runtime.CompilerServices;

namespace Daldevel.Rdp.Native
{
    public partial class NativeRdp
    {
        /// <summary>
        /// These fields are the only managed references to the delegates handed to native code.
        /// Without them the garbage collector could reclaim the delegates while the native instance
        /// still calls through their pointers.
        /// </summary>
        private AuthenticateCallback authenticateCallback;
        private AuthenticateCallback gatewayAuthenticateCallback;
        private ChannelConnectedCallback channelConnectedCallback;
        private ChannelDisconnectedCallback channelDisconnectedCallback;
        /// <summary>
        /// Set when the cliprdr channel connects and disposed when it disconnects. SendClipboard
        /// and SetClipboard only act when it holds a CliprdrImpl.
        /// </summary>
        private Cliprdr clipboardChannel;

        /// <summary>
        /// Must run after Handle holds a live instance, because every registration is made on
        /// Handle.
        /// </summary>
        private void RegisterCallbacks()
        {
            authenticateCallback = OnAuth;
            gatewayAuthenticateCallback = OnGatewayAuth;
            channelConnectedCallback = OnChannelConnected;
            channelDisconnectedCallback = OnChannelDisconnected;

            SetOnAuthenticate(Handle, authenticateCallback);
            SetOnGatewayAuthenticate(Handle, gatewayAuthenticateCallback);
            SetOnChannelConnected(Handle, channelConnectedCallback);
            SetOnChannelDisconnected(Handle, channelDisconnectedCallback);
        }

        /// <summary>
        /// Passes null for each callback so the native instance receives no function pointer for
        /// them.
        /// </summary>
        private void UnregisterCallbacks()
        {
            SetOnAuthenticate(Handle, null);
            SetOnGatewayAuthenticate(Handle, null);
            SetOnChannelConnected(Handle, null);
            SetOnChannelDisconnected(Handle, null);
        }

        /// <summary>
        /// Shared by server and gateway authentication; only the event that is invoked differs.
        /// </summary>
        private bool InvokeAuthenticationCallback(IntPtr pszUsername, int cchUsername, IntPtr pszPassword, int cchPassword, IntPtr pszDomain, int cchDomain, AuthReason reason, OnAuthenticateEventHandler eventHandler)
        {
            // Stays true when nobody subscribes, so the credentials already in the native buffers
            // are returned with a positive result.
            bool ret = true;
            
            string username = pszUsername.FromCString(0);
            string password = pszPassword.FromCString(0);
            string domain = pszDomain.FromCString(0);

            // Starts as None; the subscriber can change it through its ref parameter before
            // parsing.
            var parsingBehaviour = CredentialParsingBehaviour.None;

            if (eventHandler != null)
            {
                ret = eventHandler(ref username, ref password, ref domain, ref parsingBehaviour, reason);
            }

            // Runs even without a subscriber, so the original username and domain are still parsed
            // (with None) and written back.
            var credentials = Credentials.Parse(username, domain, parsingBehaviour);

            using (var szUsername = (CString)credentials.Username)
            using (var szPassword = (CString)password)
            using (var szDomain = (CString)credentials.Domain)
            {
                // Each write gets the native buffer's capacity and a count of the string length
                // plus one, so the terminating zero is copied too. All three buffers are rewritten
                // whether or not the subscriber changed them.
                szUsername.Handle.CopyTo(pszUsername, cchUsername, szUsername.Length + 1);
                szPassword.Handle.CopyTo(pszPassword, cchPassword, szPassword.Length + 1);
                szDomain.Handle.CopyTo(pszDomain, cchDomain, szDomain.Length + 1);
            }

            return ret;
        }

        private bool OnAuth(IntPtr context, IntPtr pszUsername, int cchUsername, IntPtr pszPassword, int cchPassword, IntPtr pszDomain, int cchDomain, int reason)
        {
            // The native int is cast straight to AuthReason with no range check, so the enum order
            // must match the native numbering.
            return InvokeAuthenticationCallback(pszUsername, cchUsername, pszPassword, cchPassword, pszDomain, cchDomain, (AuthReason)reason, OnAuthenticate);
        }

        private bool OnGatewayAuth(IntPtr context, IntPtr pszUsername, int cchUsername, IntPtr pszPassword, int cchPassword, IntPtr pszDomain, int cchDomain, int reason)
        {
            return InvokeAuthenticationCallback(pszUsername, cchUsername, pszPassword, cchPassword, pszDomain, cchDomain, (AuthReason)reason, OnGatewayAuthenticate);
        }

        /// <summary>
        /// Raised by CliprdrImpl when server clipboard data arrives; it returns early for any other
        /// channel type.
        /// </summary>
        private void OnServerClipboardData()
        {
            if (!(clipboardChannel is CliprdrImpl cliprdr))
            {
                return;
            }

            // Looks up the UTF8_STRING format id by name so the data can be fetched under it.
            var id = cliprdr.Clipboard.RegisterFormat("UTF8_STRING");
            var bytes = cliprdr.Clipboard.GetData(id);

            // Convert UTF-8 buffer to C# string and remove trailing zero
            var text = System.Text.Encoding.UTF8.GetString(bytes).TrimFromZero();

            // Invoke event
            OnClipboardChanged?.Invoke(text);
        }

        /// <summary>
        /// Forwards sender and arguments unchanged to the public event.
        /// </summary>
        private void OnClipboardOperationFailedEventHandler(object sender, ClipboardFailureEventArgs e)
        {
            OnClipboardOperationFailed?.Invoke(sender, e);
        }

        private bool OnBeforeClientCopyEventHandler()
        {
            // With no subscribers the result is true, so the copy proceeds. With several
            // subscribers, invoking a delegate returns the last subscriber's result.
            return OnBeforeClientCopy?.Invoke() ?? true;
        }

        private bool OnBeforeServerCopyEventHandler()
        {
            return OnBeforeServerCopy?.Invoke() ?? true;
        }

        #region Virtual Channels

        /// <summary>
        /// Builds the pasteboard-based channel. It is passed by ref so the caller's variable is
        /// filled in place.
        /// </summary>
        private void CreateClipboardChannel(ref Cliprdr channel, CliprdrSettings settings, IntPtr iface)
        {
            channel = new PasteboardCliprdr(iface, settings);
        }

        private bool OnChannelConnected(IntPtr context, IntPtr channelName, IntPtr iface)
        {
            bool handled = false;

            // The native channel name is read into a managed string before comparison.
            var sName = channelName.FromCString(0);
            WLog_DBG(Tag, "OnChannelConnected (" + sName + ")");

            // The match ignores case, so "CLIPRDR" is treated the same as "cliprdr".
            if (sName.Equals("cliprdr", StringComparison.CurrentCultureIgnoreCase))
            {
                Cliprdr channel = null;

                // The managed clipboard path is used only when ClipboardSettings enables it. Its
                // channel gets the three forwarding handlers, while CliprdrImpl only gets
                // OnServerClipboardData.
                if (ClipboardSettings.EnableManagedClipboard)
                {
                    CreateClipboardChannel(ref channel, ClipboardSettings, iface);
                    if (channel != null)
                    {
                        channel.OnBeforeClientCopy += OnBeforeClientCopyEventHandler;
                        channel.OnBeforeServerCopy += OnBeforeServerCopyEventHandler;
                        channel.OnClipboardOperationFailed += OnClipboardOperationFailedEventHandler;
                    }
                }
                
                // Falls back to CliprdrImpl when the managed clipboard is off or no channel was
                // built.
                if (channel == null)
                {
                    var cliprdr = new CliprdrImpl(iface, ClipboardSettings);
                    cliprdr.OnServerClipboardData += OnServerClipboardData;
                    channel = cliprdr;
                };

                clipboardChannel = channel;
                // Reports true only for cliprdr; every other channel name returns false.
                handled = true;
            }

            return handled;
        }

        private bool OnChannelDisconnected(IntPtr context, IntPtr channelName, IntPtr iface)
        {
            bool handled = false;

            var sName = channelName.FromCString(0);
            WLog_DBG(Tag, "OnChannelDisconnected (" + sName + ")");

            if (sName.Equals("cliprdr", StringComparison.CurrentCultureIgnoreCase))
            {
                // Detaches handlers to match the type chosen at connect time: only
                // OnServerClipboardData for CliprdrImpl, and the three forwarding handlers for any
                // other channel.
                if (clipboardChannel is CliprdrImpl cliprdr)
                {
                    cliprdr.OnServerClipboardData -= OnServerClipboardData;
                }
                else if (clipboardChannel != null)
                {
                    clipboardChannel.OnBeforeClientCopy -= OnBeforeClientCopyEventHandler;
                    clipboardChannel.OnBeforeServerCopy -= OnBeforeServerCopyEventHandler;
                    clipboardChannel.OnClipboardOperationFailed -= OnClipboardOperationFailedEventHandler;
                }
                // True only when a channel had been created for cliprdr.
                handled = clipboardChannel != null;
                clipboardChannel?.Dispose();
            }

            return handled;
        }

        #endregion
    }
}
