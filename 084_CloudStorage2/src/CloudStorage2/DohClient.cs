/*
 * Sends DNS queries over HTTP through the inherited HTTP session and passes each reply to the
 * DnsResolver for parsing. The resolver picks one of three request forms through its DoH method
 * value and supplies the URL, server name and query type. Replies are collected per remote host
 * and port in a table that Activate recreates, parsed, and then emptied. Error and certificate
 * events reach the sink only when it implements IResponseEvents.
 */
using System;
using System.Collections;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed class DohClient : HttpSession, IDnsResolver
    {
        /// <summary>
        /// Supplies URL, method and query details and parses replies; Activate also casts it to
        /// ITimeoutSettings, so it must implement that interface or the cast throws.
        /// </summary>
        private DnsResolver resolver = null;
        private IResponseEvents events = null;
        /// <summary>
        /// Maps "host:port" strings to ByteBuffer3 reply buffers; replaced on every Activate call.
        /// </summary>
        private System.Collections.Hashtable buffers = new System.Collections.Hashtable();
        private bool active = false;

        /// <summary>
        /// A sink that is not IResponseEvents leaves events null, so every Fire override does
        /// nothing.
        /// </summary>
        public DohClient(Object sink, Object settings, DnsResolver resolver) : base(null, settings)
        {
            SetSecurityModeFlag(true);
            this.resolver = resolver;
            if (sink is IResponseEvents)
            {
                events = (IResponseEvents)sink;
            }
        }

        public bool IsActive()
        {
            return active;
        }

        public void Activate(bool value)
        {
            // Throws only when already active and asked to activate again; deactivating, or
            // activating while inactive, goes ahead.
            if ((IsActive() & value))
            {
                throw new CodecException(104, "Control is already Active.");
            }
            SetBlockingTimeout(((ITimeoutSettings)resolver).M());
            active = value;
            // Discards all per-endpoint buffers, even when deactivating.
            buffers = new System.Collections.Hashtable();
        }

        public async Task ResolveAsync(byte[] query)
        {
            // A null or empty query sends nothing and parses nothing.
            if (query != null && query.Length > 0)
            {
                int length = query.Length;
                // Method 0 sends the raw query bytes as the request body.
                if (resolver.GetDoHMethod() == 0)
                {
                    SetUrl2(resolver.GetDohUrl());
                    SetBodySegment(query, 0, length);
                    SetRequestContentType("application/dns-message");
                    SetUserAgent("application/dns-message");
                    await DrainResponseAsync(2);
                }
                else if (resolver.GetDoHMethod() == 1)
                {
                    // Method 1 puts the base64url query in the dns parameter; trailing '=' padding
                    // is trimmed from the whole URL.
                    SetUrl2(StringUtil.TrimEndChars(resolver.GetDohUrl() + "?dns=" + StringUtil.ToBase64Url(query), new char[] { '=' }));
                    SetUserAgent("application/dns-message");
                    await DrainResponseAsync(1);
                }
                else if (resolver.GetDoHMethod() == 2)
                {
                    // Method 2 ignores the query bytes and builds the request from the resolver's
                    // server name and query type.
                    string url = resolver.GetDohUrl() + "?name=" + resolver.GetServerName() + "&ct=application/dns-json&do=false&cd=1&type=" + resolver.GetQueryType();
                    SetUrl2(url);
                    await DrainResponseAsync(1);
                }
                // For any other method value no request is set up, yet the current output bytes
                // are still processed.
                await ProcessResponseAsync(GetOutputBytes(), GetRemoteHost(), GetRemotePort());
            }
        }

        private async Task ProcessResponseAsync(byte[] data, string host, int port)
        {
            // For example, host "h" and port 443 give the key "h:443".
            string key = ((host + ":") + port);
            ByteBuffer3 buffer = null;
            if (!buffers.ContainsKey(key))
            {
                buffer = new ByteBuffer3();
                NetHelpers.SyncSet(buffers, key, buffer);
            }
            else
            {
                buffer = (ByteBuffer3)NetHelpers.SyncGet(buffers, key);
            }
            buffer.Write(data);
            // The whole accumulated buffer is parsed, not only the newly written data.
            await resolver.ParseResponseAsync(buffer.ToBytes(), host, port);
            CodecException error = null;
            // Catching CodecException lets buffer.Empty() still run. Any other exception skips it.
            try
            {
                await ConnectOrDisconnectAsync(false, false);
            }
            catch (CodecException ex)
            {
                error = ex;
            }
            // If ParseResponseAsync throws, this is skipped and the old bytes stay ahead of the
            // next reply.
            buffer.Empty();
        }

        public override void FireError(int code, string description)
        {
            if (events != null)
                events.ReportError(code, description);
        }

        public override void FireSSLStatus(string message)
        {
            if (events != null)
            {
                events.ReportRedirect(GetRemoteHost(), GetRemotePort(), message);
            }
        }

        public override void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
        {
            if (events != null)
            {
                // The accept array is passed by reference, so values the sink writes into it are
                // visible to the caller.
                events.ReportCertificate(GetRemoteHost(), GetRemotePort(), certEncoded, certSubject, certIssuer, status, accept);
            }
        }

        /// <summary>
        /// Each of these short methods delegates to the matching public method, passing its
        /// argument through unchanged.
        /// </summary>
        public bool xp() { return IsActive(); }
        public void gU(bool active) { Activate(active); }
        public Task gq(byte[] query) { return ResolveAsync(query); }
        public Task xw() { return OpenAsync(); }
        public void xg() { Stop(); }
        public Task xx() { return CloseAsync(); }

        public void Stop()
        {
            StartWaitClock();
        }

        public async Task OpenAsync()
        {
            await base.LT();
        }

        public async Task CloseAsync()
        {
            await base.CloseAsync2();
        }
    }

}
