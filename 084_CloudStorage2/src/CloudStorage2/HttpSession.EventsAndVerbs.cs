/*
 * Forwards transfer, header, cookie, status, log and redirect events to eventSink when one is set,
 * and keeps the request's header and cookie lists within their limits. The HTTP verb methods set
 * the URL and then run DrainResponseAsync with a verb-specific numeric code. BeginRequestAsync
 * clears per-request state before a request starts. CloseConnectionAsync flushes any pending
 * cached response before closing or waiting on the HTTP/3 session.
 */
namespace CloudStorage2
{
    internal partial class HttpSession : HttpClientBase
    {
    /// <summary>
    /// Every Fire method in this class checks eventSink for null before forwarding, so without a
    /// sink the event is silently skipped.
    /// </summary>
    public override void FireStartTransfer(int connectionId)
    {
        if (eventSink != null)
        {
            eventSink.FireStartTransfer(connectionId);
        }
    }
    public override void ReceiveData(int connectionId, long transferredSoFar, byte[] bytes)
    {
        // The percentage comes from the per-connection entry in transferProgress, so that entry must exist for
        // connectionId before data arrives.
        FireTransfer(connectionId, transferredSoFar, transferProgress[connectionId].ComputePercent(transferredSoFar), bytes);
    }
    /// <summary>
    /// percentDone arrives already computed: ReceiveData gets it from the connection's
    /// transferProgress entry.
    /// </summary>
    public virtual void FireTransfer(int connectionId, long transferredSoFar, int percentDone, byte[] bytes)
    {
        if (eventSink != null)
        {
            eventSink.FireTransfer(connectionId, transferredSoFar, percentDone, bytes);
        }
    }

    public override void FireEndTransfer(int connectionId)
    {
        if (eventSink != null)
        {
            eventSink.FireEndTransfer(connectionId);
        }
    }
    public override void FireError(int connectionId, string message)
    {
        if (eventSink != null)
        {
            eventSink.FireError(connectionId, message);
        }
    }
    public void AddHeader(string field, string value)
    {
        // An empty field name marks a continuation line: its value is appended to the header from
        // HeaderAccess.Last rather than added as a new entry. A headerLimit of -1 means no limit.
        if ((field.Length == 0) && ((headerLimit == -1) || (!(headers.Count > headerLimit))))
        {
            // With headerLimit 2 and two stored headers, a continuation passes because !(2 > 2) is
            // true and is appended. A new field fails 2 < 2 and is dropped.
            OptionPair head = (OptionPair)(HeaderAccess.Last(headers));
            head.AppendValue(value);
        }
        else if ((headerLimit == -1) || (headers.Count < headerLimit))
        {
            headers.Add(new OptionPair(field, value));
        }
        // The header event fires whether the header was stored, appended or dropped by the limit.
        FireHeader(field, value);
    }
    public virtual void FireHeader(string field, string value)
    {
        // Header and cookie events are suppressed while eventSuppressor is set.
        if ((eventSink != null) && (eventSuppressor == null))
        {
            eventSink.FireHeader(field, value);
        }
    }
    public virtual void FireStatus(string connection, int status, string description)
    {
        if (eventSink != null)
        {
            eventSink.FireStatus(connection, status, description);
        }
    }
    public override void FireLog(int connectionId, string logType, string message)
    {
        if (eventSink != null)
        {
            eventSink.FireLog(connectionId, logType, message);
        }
    }
    public void AddCookie(Cookie2 cook)
    {
        // A cookie that IndexOfCookie matches replaces the stored one in place, regardless of
        // cookieLimit. Only new cookies are subject to the limit.
        int index = this.IndexOfCookie(cook);
        if (index != -1)
        {
            cookies.SetAt(cook, index);
        }
        else if ((cookieLimit == -1) || (cookies.Count < cookieLimit))
        {
            cookies.Add(cook);
        }
        // The cookie event fires even when a new cookie was not stored because the limit was
        // reached.
        FireCookie(cook.GetName(), cook.GetValue(), cook.GetExpires(), cook.GetDomain(), cook.GetPath(), cook.IsSecure());
    }
    public virtual void FireCookie(string name, string value, string expires, string domain, string path, bool secure)
    {
        if ((eventSink != null) && (eventSuppressor == null))
        {
            eventSink.FireSetCookie(name, value, expires, domain, path, secure);
        }
    }
    /// <summary>
    /// Flag events are delivered through the sink's FireRedirect.
    /// </summary>
    public virtual void FireFlags(string text, bool[] flags)
    {
        if (eventSink != null)
        {
            eventSink.FireRedirect(text, flags);
        }
    }
    /// <summary>
    /// These private wrappers forward to base methods whose names differ from their own:
    /// DisconnectAsync calls CloseAsync2, CloseAsync calls FlushAsync and ReconnectAsync calls
    /// SetSslAsync.
    /// </summary>
    private System.Threading.Tasks.Task DisconnectAsync()
    {
        return base.CloseAsync2();
    }
    private System.Threading.Tasks.Task CloseAsync()
    {
        return base.FlushAsync();
    }
    private System.Threading.Tasks.Task ReconnectAsync(bool value)
    {
        return base.SetSslAsync(value);
    }
    private System.Threading.Tasks.Task SendBytesAsync(byte[] data)
    {
        return base.SendInChunksAsync(data);
    }
    private System.Threading.Tasks.Task<string> ResolveKeyAsync(ApiRequest request)
    {
        return base.SendRequestAsync(request);
    }
    private System.Threading.Tasks.Task WriteDataAsync(int connectionId, byte[] bytes)
    {
        return base.WriteAsync(connectionId, bytes);
    }
    /// <summary>
    /// The method has no await, so ResetState runs synchronously and the returned task is already
    /// complete. An exception from ResetState is stored in the task rather than thrown at the call.
    /// </summary>
    public async System.Threading.Tasks.Task ResetAsync()
    {
        ResetState();
    }
    public async System.Threading.Tasks.Task CloseConnectionAsync()
    {
        // Pending cached response data is flushed before the connection is closed or the HTTP/3
        // handshake is awaited.
        if (responseCache.IsConnected())
        {
            await responseCache.FlushPendingAsync();
        }
        // Only the exact string "3.0" selects the HTTP/3 path. Any other version goes through
        // DisconnectAsync.
        if (httpVersion.Equals("3.0"))
        {
            await http3Session.AwaitHandshakeAsync();
        }
        else
        {
            await DisconnectAsync();
        }
    }
    public async System.Threading.Tasks.Task ResetAuthenticationAsync()
    {
        await ApplyAuthenticationAsync(false);
    }
    public virtual async System.Threading.Tasks.Task BeginRequestAsync(string method)
    {
        // Per-request state is cleared before authentication is applied, so values from the
        // previous request do not carry over.
        ResetCounters();
        this.isConnected = true;
        this.headers.Clear();
        this.decompressor.Reset();
        this.UserAgent = "";
        this.redirectLocation = "";
        this.contentType = "";
        this.ChunkSize = 0;
        this.headersOut.Discard();
        this.FlushBodyOut();
        await this.ApplyAuthenticationAsync(true);
        this.ApplyProxyAuthentication();
        // The version is validated before being copied into localAddress.
        this.ValidateHttpVersion(this.httpVersion);
        localAddress = httpVersion;
        SetCurrentLine("");
        realm = "";
        domain = "";
        // A new request is prepared only when not already connected. Otherwise only a log line is
        // written.
        if (!IsConnected())
        {
            PrepareRequest(method);
        }
        else
        {
            LogInfo("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetUrl());
        }
    }
    public async System.Threading.Tasks.Task AssignStreamAsync(ContentStream dataItem)
    {
        SetOutputStream(dataItem);
        // Assigning a non-null stream clears base.localFile. A null stream leaves it unchanged.
        if (dataItem != null) base.localFile = "";
    }
    public virtual async System.Threading.Tasks.Task GetAsync(string url)
    {
        SetUrl2(url);
        // Each verb method sets the URL and passes its own code to DrainResponseAsync, which does
        // the sending and reading.
        await DrainResponseAsync(6);
    }
    public virtual async System.Threading.Tasks.Task PostAsync(string url)
    {
        SetUrl2(url);
        await DrainResponseAsync(1);
    }
    public virtual async System.Threading.Tasks.Task PutAsync(string url)
    {
        SetUrl2(url);
        await DrainResponseAsync(3);
    }
    public virtual async System.Threading.Tasks.Task SubmitAsync()
    {
        // SubmitAsync sets no URL, so it uses whatever URL is currently set.
        await DrainResponseAsync(4);
    }
    public virtual async System.Threading.Tasks.Task InterruptAsync()
    {
        // The abort flag is set before awaiting CloseAsync, which runs base.FlushAsync.
        this.abortRequested = true;
        await this.CloseAsync();
    }
    public virtual async System.Threading.Tasks.Task HeadAsync(string url)
    {
        this.SetUrl2(url);
        await this.DrainResponseAsync(2);
    }
    public virtual async System.Threading.Tasks.Task OptionsAsync(string url)
    {
        this.SetUrl2(url);
        await this.DrainResponseAsync(5);
    }
    public virtual async System.Threading.Tasks.Task PatchAsync(string url)
    {
        SetUrl2(url);
        await DrainResponseAsync(7);
    }
    /// <summary>
    /// Unlike AddCookie, this ignores cookieLimit and raises no cookie event. A matching cookie is
    /// replaced in place.
    /// </summary>
    public virtual async System.Threading.Tasks.Task AddCookieAsync(string name, string value)
    {
        Cookie2 cookie = new Cookie2(name, value, "", "", "", false, true);
        int index = IndexOfCookie(cookie);
        if (index == -1)
        {
            this.cookies.Add(cookie);
        }
        else
        {
            this.cookies.SetAt(cookie, index);
        }
    }
    public async System.Threading.Tasks.Task AttachStreamAsync(ContentStream dataItem)
    {
        await SetUploadStreamAsync(dataItem);
        // As with AssignStreamAsync, only a non-null stream clears uploadFile.
        if (dataItem != null) this.uploadFile = "";
    }
  }
}
