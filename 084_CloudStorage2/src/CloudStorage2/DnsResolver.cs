/*
 * Resolves DNS names by building a wire-format query, sending it through one of four routes (the
 * inherited transport, a TCP session, a pluggable secure resolver, or the operating system DNS
 * API), and filling three record lists (answers, authority, additional) from the reply.
 * ResolveAsync2 picks TCP or not and calls QueryAsync, which clears earlier results, encodes and
 * sends the packet, then, when a timeout is set, polls until ParseResponseAsync has set
 * statusMessage and finished reporting. ParseResponseAsync decodes either binary DNS messages or
 * JSON from DNS over HTTPS, logs them, and raises the result through IResponseEvents. The
 * isProcessing flag and the statusMessage string are shared between the query side and the parse
 * side and act as the completion handshake. In connection mode 0, a truncated reply switches to
 * TCP and reissues the query from the parser's finally block.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading.Tasks;

namespace CloudStorage2
{
  /// <summary>
  ///   The component for querying DNS servers.
  /// </summary>
  internal sealed class DnsResolver : MxLookup
  {
    /// <summary>
    /// The name sent in the last query; after a reverse lookup it holds the in-addr.arpa or
    /// ip6.arpa form, and the TCP retry in ParseResponseAsync resends this value.
    /// </summary>
    private string queryName = "";
    /// <summary>
    /// Record type code to ask for; 100 is handled as a reverse lookup and sent as type 12 (PTR).
    /// </summary>
    private int queryType = 1;
    private bool recursionDesired = true;
    /// <summary>
    /// Index into recordSections used by GetActiveSection; it is only ever set to 0 here, so record
    /// reads go to the answers list.
    /// </summary>
    private int activeSection = 0;
    /// <summary>
    /// Low four bits of the reply flags or the JSON Status value; 100 is set locally for "no
    /// records" and internal errors.
    /// </summary>
    private int replyCode = 0;
    /// <summary>
    /// Stays empty while a query is pending; QueryAsync's wait loop ends once the parser writes
    /// "OK" or an error text here.
    /// </summary>
    private string statusMessage = "";
    /// <summary>
    /// The TC bit of the last binary reply, readable through the ResponseTruncated setting.
    /// </summary>
    private bool responseTruncated = false;
    /// <summary>
    /// Keeps the whole last reply so ReadName can follow compression pointers to earlier offsets.
    /// </summary>
    private ByteBuffer3 responseBuffer = new ByteBuffer3();
    /// <summary>
    /// Slot 0 holds answers, slot 1 authority records, slot 2 additional records.
    /// </summary>
    private ObjectList2[] recordSections = new ObjectList2[3];
    /// <summary>
    /// True while NotifyResult is running; QueryAsync waits for it to drop before starting a new
    /// query.
    /// </summary>
    private bool isProcessing = false;
    private bool protocolLogEnabled = false;
    private TextBuilder2 protocolLog = new TextBuilder2();
    private IResponseEvents events = null;
    private SecureSession tcpSession = null;
    /// <summary>
    /// Chosen per query: ResolveAsync2 sets it from connectionMode, and in mode 0 each binary
    /// reply's TC bit overwrites it.
    /// </summary>
    private bool useTcp = false;
    /// <summary>
    /// 2 forces TCP; 0 starts without TCP and switches when a reply is truncated; any other value
    /// never uses TCP.
    /// </summary>
    private int connectionMode = 1;
    /// <summary>
    /// 0 uses the inherited transport, 3 uses DohClient, any other value uses SecureClient; see
    /// SetHandlerMode.
    /// </summary>
    private int handlerMode = 0;
    private IDnsResolver secureResolver = null;
    private string dohUrl = "";
    /// <summary>
    /// Value 2 together with handler mode 3 makes ParseResponseAsync read replies as JSON.
    /// </summary>
    private int dohMethod = 0;
    private bool useDnsApiDll = false;
    private bool useIdns = false;

    #region Constructors and Destructors
    /// <summary>
    /// Registers the owner for result, error and status events when it implements IResponseEvents;
    /// otherwise all such notifications are dropped.
    /// </summary>
    public DnsResolver(object owner, object context) : base(owner, context)
    {
      if (owner is IResponseEvents)
      {
        events = (IResponseEvents)owner;
      }

      ResetDefaults();
    }

    /// <summary> Resets all properties and member variables. </summary>
    public override async Task InitializeAsync()
    {
      ResetDefaults();
    }

    /// <summary>
    /// The order matters: the section array is rebuilt with null slots, filled with lists in the
    /// loop, and only then cleared by ClearResults, which would fail on null slots.
    /// </summary>
    private void ResetDefaults()
    {
      queryName = "";
      queryType = 1;
      recursionDesired = true;
      activeSection = 0;
      replyCode = 0;
      statusMessage = "";
      responseBuffer = new ByteBuffer3();
      recordSections = new ObjectList2[3];
      isProcessing = false;
      protocolLogEnabled = false;
      protocolLog = new TextBuilder2();
      tcpSession = null;
      useTcp = false;
      connectionMode = 1;
      // Mode 0 drops any secure resolver, so a reset always returns to the inherited transport.
      SetHandlerMode(0);
      SetBlockingTimeout(60);
      dohUrl = "";
      dohMethod = 0;
      useIdns = false;

      // A fresh TCP session replaces any earlier one; it shares syncObject with this component.
      tcpSession = new SecureSession(syncObject, this);

      for (int index = 0; index < recordSections.Length; index++)
      {
        recordSections[index] = new ObjectList2();
      }

      SetRecursionDesired(true);
      ClearResults();
      try
      {
        // A CodecException from SetConnectOnOpen is swallowed so the reset still completes.
        SetConnectOnOpen(true);
      }
      catch (CodecException) { }
    }
    #endregion
    #region  Public Methods

    /// <summary> Clears the reply code, the status message and the records of the last query.</summary>
    private void ClearResults()
    {
      // Resets only per-query state; configuration such as queryType and connectionMode is
      // untouched.
      replyCode = 0;
      statusMessage = "";
      responseTruncated = false;

      for (int index = 0; index < recordSections.Length; index++)
      {
        recordSections[index].Clear();
      }

      // The protocol log is truncated only when logging is on, so a disabled log keeps its old
      // text.
      if (protocolLogEnabled)
      {
        protocolLog.SetLengthTo(0);
      }
    }

    /// <summary> Sets the DNS server; an https:// address selects DNS over HTTPS.</summary>
    /// <param name="server">The server address or URL.</param>
    public override void SetServer(string server)
    {
      // Any active connection is closed first so the next query reconnects to the new server.
      if (IsActive()) TaskHelper.WaitFor(SetActiveAsync(false));
      if (!StringUtil.IsEmpty(server) && server.ToLower(CultureInfo.InvariantCulture).StartsWith("https://", StringComparison.Ordinal))
      {
        dohUrl = server;
      }
      else
      {
        base.SetServer(server);
      }

    }

    public ObjectList2 GetActiveSection()
    {
      return recordSections[activeSection];
    }

    /// <summary>  Returns the property string value by record index in the collection.</summary>
    /// <param name="index">The index of the record in the specified collection.</param>
    /// <param name="fieldName">The value to be read.</param> 
    /// <returns>The value of the property at the specified record index.</returns>
    public async Task<string> GetRecordDataAsync(int index, string fieldName)
    {
      // The index is checked against the active section (answers), raising error 220 when it is
      // negative or past the end.
      ObjectList2 records = GetActiveSection();

      if (index < 0 || index >= records.Count)
      {
        string message = "Invalid record index (out of range).";
        throw new CodecException(220, message);
      }

      // The field's raw bytes are decoded as UTF-8 before being returned.
      return StringUtil.FromUtf8(GetFieldDataByName((ResourceRecord)records[index], fieldName));
    }

    /// <summary>
    /// The value of the record's field with the given name (matched without regard to case), as
    /// the record's field bytes; a name the record type does not have is an error.
    /// </summary>
    private static byte[] GetFieldDataByName(ResourceRecord record, string fieldName)
    {
      // Selects each field in turn until the name matches, so the record is left with the matching
      // field, or its last field, selected.
      for (int index = 0; index < record.GetFieldCount(); index++)
      {
        record.SelectField(index);
        if (StringUtil.EqualsNoCase(fieldName, record.GetFieldName())) return record.GetFieldBytes();
      }
      throw new CodecException(221, "Field name not found.");
    }

    /// <summary> The way queries are sent to the name server.</summary>
    /// <param name="mode">The value to be set.</param>
    public void SetConnectionMode(int mode)
    {
      connectionMode = mode;
    }

    /// <summary> The type of DNS query to build when querying name servers.</summary>
    /// <param name="type">The value to be set.</param>
    public void SetQueryType(int type)
    {
      queryType = type;
    }

    /// <summary> The type of DNS query to build when querying name servers.</summary>
    public int GetQueryType()
    {
      return queryType;
    }

    /// <summary> The domain or IP address to query.</summary>
    public new string GetServerName()
    {
      // Returns the queried name, not the DNS server; QueryAsync uses base.GetServerName for the
      // server itself.
      return queryName;
    }

    /// <summary> Specifies whether the DNS query made should be a recursive query.</summary>
    public void SetRecursionDesired(bool value)
    {
      recursionDesired = value;
    }

    /// <summary> DNS Server reply code (0 = no error, see RFC 1035).</summary>
    public override int GetMaxAttempts()
    {
      // Returns replyCode from the last query.
      return replyCode;
    }

    /// <summary> Error or status message.</summary>
    public override string GetStatus()
    {
      return statusMessage;
    }

    /// <summary>
    /// Each call builds a new client, replacing the previous one; mode 0 clears it so the helper
    /// methods below fall back to the inherited transport.
    /// </summary>
    public void SetHandlerMode(int mode)
    {
      handlerMode = mode;

      switch (mode)
      {
        case 0:
          secureResolver = null;
          break;

        case 3:
          secureResolver = new DohClient(events, syncObject, this);
          break;

        default:
          secureResolver = new SecureClient(events, syncObject, this);
          ((SecureClient)secureResolver).SetBlockingTimeout(((ITimeoutSettings)this).M());
          break;
      }
    }

    public int GetHandlerMode()
    {
      return handlerMode;
    }

    public string GetDohUrl()
    {
      return dohUrl;
    }

    public int GetDoHMethod()
    {
      return dohMethod;
    }

    /// <summary>
    /// Closes the active route and, when this query used TCP and the session is still connected,
    /// drains the TCP session.
    /// </summary>
    public override async Task StartAsync()
    {
      await CloseResolverAsync();
      if (useTcp && tcpSession.IsConnected2()) await tcpSession.DrainAsync();
    }

    internal override async Task ProcessAsync(int recordIndex)
    {
      await base.ProcessAsync(recordIndex);
      // The TCP session is processed after the inherited transport for the same record index.
      await tcpSession.ProcessAsync(recordIndex);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// This helper and the five after it share one rule: when a secure resolver is set, the call
    /// goes to it, otherwise to the inherited transport.
    /// </summary>
    private bool IsResolverActive()
    {
      if (secureResolver != null)
      {
        return secureResolver.xp();
      }

      return IsActive();
    }

    private async Task SetResolverActiveAsync(bool active)
    {
      if (secureResolver != null)
      {
        secureResolver.gU(active);
      }
      else
      {
        await SetActiveAsync(active);
      }
    }

    private async Task SendQueryPacketAsync(byte[] packet)
    {
      if (secureResolver != null)
      {
        await secureResolver.gq(packet);
      }
      else
      {
        await SendIfNotEmptyAsync(packet);
      }
    }

    private async Task PollAsync()
    {
      if (secureResolver != null)
      {
        await secureResolver.xw();
      }
      else
      {
        await WaitForTimeoutAsync();
      }
    }

    private void ResetTransport()
    {
      if (secureResolver != null)
      {
        secureResolver.xg();
      }
      else
      {
        ((ITimeoutSettings)this).StartWaitClock();
      }
    }

    private async Task CloseResolverAsync()
    {
      if (secureResolver != null)
      {
        await secureResolver.xx();
      }
      else
      {
        await CloseAsync();
      }
    }

    /// <summary>
    /// TCP connections are reused: the session is configured and negotiated only when not already
    /// connected, and likewise the non-TCP route is activated only when inactive.
    /// </summary>
    private async Task ConnectToServerAsync()
    {
      LogError("Connect to DNS Server: " + GetRemoteHost() + ":" + GetRemotePort().ToString(), "Info");
      // Clears any error left on the TCP session by an earlier query before connecting.
      tcpSession.SetError(null);

      if (useTcp)
      {
        LogMessage("UseTCP is enabled", "Info");
        if (!tcpSession.IsConnected2())
        {
          // The TCP session takes the same remote host, port and timeout value as this component.
          tcpSession.SetFlowControl(((ITimeoutSettings)this).M());
          tcpSession.SetRemoteHost(GetRemoteHost());
          tcpSession.SetRemotePort(GetRemotePort());
          await tcpSession.NegotiateAsync(true, true);
        }
        else
        {
          LogMessage("Already connected", "Info");
        }
      }
      else
      {
        if (!IsResolverActive())
        {
          await SetResolverActiveAsync(true);
        }
        else
        {
          LogMessage("Already connected", "Info");
        }
      }
    }

    /// <summary>
    /// Shuts down both routes, the active resolver first and then the TCP session, whichever one
    /// the query used.
    /// </summary>
    private async Task DisconnectAsync()
    {
      await SetResolverActiveAsync(false);
      await tcpSession.NegotiateAsync(false, true);
    }

    private async Task QueryAsync(string hostname)
    {
      // Waits while a previous result is still being reported, so its records are not cleared in
      // the middle of the event.
      while (isProcessing)
      {
        await PollAsync();
      }

      // Clearing statusMessage here is what lets the wait loop at the end of this method detect
      // the new reply.
      ClearResults();
      queryName = StringUtil.OrEmpty(hostname);

      // The operating system API fills the sections synchronously through AddRecord; the final
      // code and status come only from the record count: 0 and "OK" if any section has records,
      // else 100 and "No records were found.".
      if (useDnsApiDll)
      {
        // Reverse lookup (type 100) is rejected on this route with error 223.
        if (queryType == 100)
        {
          throw new CodecException(223, "Invalid QueryType.");
        }

        try
        {
          DnsHelper.QueryDnsRecords(hostname, queryType, new nsoftware.Sys.Internal.Public.CDNSAPIDLL.DNSEntryCallback(AddRecord));
        }
        catch (Exception ex)
        {
          replyCode = 100;
          statusMessage = "Internal error: " + ex.Message;
        }

        if (recordSections[0].Count > 0 || recordSections[1].Count > 0 || recordSections[2].Count > 0)
        {
          replyCode = 0;
          statusMessage = "OK";
        }
        else
        {
          replyCode = 100;
          statusMessage = "No records were found.";
        }
        return;
      }

      // An empty name sends nothing; it only disconnects, leaving statusMessage empty.
      if (queryName.Length == 0)
      {
        await DisconnectAsync();
        return;
      }

      if (base.GetServerName().Length == 0)
      {
        string message = "Could not determine DNS Server address. Please supply in DNSServer property.";
        throw new CodecException(224, message);
      }

      await ConnectToServerAsync();

      int type = queryType;
      if (type == 100)
      {
        queryName = ToReverseLookupName(queryName);
        type = 12;
      }

      // DNS over HTTPS queries always carry ID 0, as RFC 8484 recommends for cache friendliness.
      if (handlerMode == 3) transactionId = 0;

      // Twelve-byte header: ID big-endian (0x1234 gives 0x12, 0x34), then a flags byte of 1 when
      // recursion is desired (the RD bit), QDCOUNT 1, and zero answer, authority and additional
      // counts.
      ByteBuffer3 packet = new ByteBuffer3();
      packet.AppendByte((byte)((transactionId & 65280) >> 8));
      packet.AppendByte((byte)(transactionId & 255));
      packet.AppendByte((byte)(recursionDesired ? 1 : 0));
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)1);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);

      LogMessage("Request: id = " + transactionId.ToString() + ", recursive = " + recursionDesired.ToString() + ", domain: " + hostname, "Info");

      byte position = 0;
      byte[] nameBytes = StringUtil.EncodeUtf8(queryName);
      // With UseIDNs on, only non-ASCII names are converted to their ASCII host form before
      // encoding.
      if (useIdns && !StringUtil.IsAscii(queryName))
      {
        nameBytes = StringUtil.EncodeUtf8(StringUtil.ToAsciiHost(queryName));
      }

      while (position < nameBytes.Length)
      {
        byte labelStart = position;
        while (position < nameBytes.Length && nameBytes[position] != 46)
        {
          position++;
        }

        packet.AppendByte((byte)(position - labelStart));
        packet.Write(nameBytes, labelStart, position);

        if (position < nameBytes.Length)
        {
          position++;
        }
      }

      // Zero byte ends the name, then QTYPE as high byte 0 and low byte type, then QCLASS 1 (IN).
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)type);
      packet.AppendByte((byte)0);
      packet.AppendByte((byte)1);

      // The ID wraps within 15 bits: 32767 becomes 32768 and the mask turns it into 0.
      transactionId = transactionId + 1;
      transactionId = transactionId & 32767;

      // Both wait clocks are restarted just before sending so the timeout counts from the send.
      ResetTransport();
      ((ITimeoutSettings)tcpSession).StartWaitClock();
      await SendQueryAsync(packet.ToBytes());

      // With a timeout of 0 the method returns right after sending and the result arrives only
      // through the events; otherwise it polls until the reply has been parsed and reported.
      if (((ITimeoutSettings)this).M() > 0)
      {
        while (statusMessage.Length == 0 || isProcessing)
        {
          await PollAsync();
        }
      }
    }

    /// <summary>
    /// Callback for the operating system DNS API; section names match without regard to case, and
    /// any name other than "answer" or "authority" lands in the additional list.
    /// </summary>
    public void AddRecord(string name, int recordType, int ttl, int recordClass, string section, string typeName, string data, ArrayList fields)
    {
      int sectionIndex = 2;

      if (StringUtil.EqualsNoCase("additional", section))
      {
        sectionIndex = 2;
      }
      else if (StringUtil.EqualsNoCase("authority", section))
      {
        sectionIndex = 1;
      }
      else if (StringUtil.EqualsNoCase("answer", section))
      {
        sectionIndex = 0;
      }

      recordSections[sectionIndex].Add(new ResourceRecord(fields, recordClass, name, ttl, recordType));
    }
    #endregion


    /// <summary>
    /// Over TCP the packet goes through the session's SendRecordAsync; otherwise through the secure
    /// resolver or the inherited transport.
    /// </summary>
    private async Task SendQueryAsync(byte[] packet)
    {
      if (useTcp)
      {
        await tcpSession.SendRecordAsync(packet);
      }
      else
      {
        await SendQueryPacketAsync(packet);
      }
    }

    public async Task ResolveAsync2(string hostname)
    {
      // Only mode 2 forces TCP here; mode 0 begins without TCP and may switch after a truncated
      // reply.
      useTcp = false;
      if (connectionMode == 2)
      {
        useTcp = true;
      }

      await QueryAsync(hostname);
    }

    /// <summary>  Converts a (ipv4/6) Source IP Address into Reverse DNS Format. </summary>
    /// <param name="address">The ip to be converted.</param>
    private string ToReverseLookupName(string address)
    {
      // Tries IPv4 first: four dot-separated parts are read as integers and each is prepended, so
      // the order reverses; any failure to read or parse a part empties the result and moves on to
      // IPv6.
      HttpStatusLineParser tokenizer = new HttpStatusLineParser(address, ".");
      string result = "";

      try // it might be ipv4
      {
        for (int part = 0; part < 4; part++)
        {
          result = (StringUtil.ToInt32(tokenizer.Next()) + "." + result);
        }

        result += "in-addr.arpa";
      }
      catch (Exception)
      {
        result = "";
      }

      if (result.Length == 0)
      {
        // Each group is padded to four nibbles with leading zeros and every nibble is prepended,
        // reversing the whole address; an empty inner group expands to 8 minus the count of
        // non-empty groups zero groups, while empty first and last groups are skipped.
        string[] groups = StringUtil.SplitText(address, ":", true, true);

        try // it might be ipv6
        {
          int filledGroups = 0;

          for (int index = 0; index < groups.Length; index++)
          {
            if (groups[index].Length > 0) filledGroups++;
          }

          // Trace for groups 2001, db8, empty, 1: three groups are filled, so the empty one adds
          // five zero groups and the result is "1.0.0.0.", then twenty zeros, then
          // "8.b.d.0.1.0.0.2.ip6.arpa".
          for (int index = 0; index < groups.Length; index++)
          {
            string group = groups[index];

            if (group.Length == 0)
            {
              if (index == 0 || index >= groups.Length - 1) continue;

              for (int missing = 0; missing < 8 - filledGroups; missing++)
              {
                result = "0.0.0.0." + result;
              }
            }
            else
            {
              for (int padding = 4 - group.Length; padding > 0; padding--)
              {
                result = "0." + result;
              }

              for (int digit = 0; digit < group.Length; digit++)
              {
                result = (group[digit] + "." + result);
              }
            }
          }

          result += "ip6.arpa";
        }
        catch (Exception)
        {
          result = "";
        }
      }

      // If both forms fail the address is rejected with error 225, and the message includes the
      // input.
      if (result.Length == 0)
      {
        throw new CodecException(225, "Could not parse address <" + address + ">.");
      }

      return result;
    }

    /// <summary>
    /// True only when the path exists and its text is exactly "true"; a missing path counts as
    /// false.
    /// </summary>
    private bool GetJsonFlag(JsonStreamConverter json, string path)
    {
      if (json.ContainsName(path)) return json.GetErrorMessage().Equals("true");
      return false;
    }

    /// <summary>
    /// A missing path yields an empty node, so the child counts used below are 0 instead of
    /// failing.
    /// </summary>
    private JsonNode GetJsonNode(JsonStreamConverter json, string path)
    {
      if (json.ContainsName(path)) return json.GetState();
      return new JsonNode();
    }

    /// <summary>
    /// The target list is chosen by the heading text, so the three headings passed by
    /// ParseResponseAsync must match these strings exactly.
    /// </summary>
    private void AddJsonRecords(JsonNode records, string sectionName)
    {
      if (!(records.GetChildCount() > 0)) return;

      LogProtocol("\t" + sectionName + ":");

      for (int index = 0; index < records.GetChildCount(); index++)
      {
        JsonNode entry = records.GetChildAt(index);

        int ttl = (int)StringUtil.ParseLong(entry.FindChild("TTL").GetValue());
        int recordType = (int)StringUtil.ParseLong(entry.FindChild("type").GetValue());
        // Trailing dots are trimmed from the name ("example.com." becomes "example.com"), and TTL
        // and type are parsed from their text values.
        ResourceRecord record = new ResourceRecord(StringUtil.TrimEndChars(entry.FindChild("name").GetValue(), new char[] { '.' }), recordType, ttl, entry.FindChild("data").GetValue());

        if (sectionName.Equals("ANSWERS")) recordSections[0].Add(record);
        else if (sectionName.Equals("AUTHORITY RECORDS")) recordSections[1].Add(record);
        else if (sectionName.Equals("ADDITIONAL RECORDS")) recordSections[2].Add(record);

        if (protocolLogEnabled || LogLevel >= 3) LogRecord(record);
      }
    }


    /// <summary>  Parses a response from the DNS server and reports its records.</summary>
    /// <param name="response">Buffer containing the data sent by the host.</param>
    /// <param name="host">The host the data came from.</param>
    /// <param name="port">The port the data came from.</param>
    public override async Task ParseResponseAsync(byte[] response, string host, int port)
    {
      // JSON replies are read only in DNS-over-HTTPS mode with DoHMethod 2; this branch returns
      // before the try block below, so the disconnect and TCP retry in its finally block never run
      // for JSON.
      if (handlerMode == 3 && dohMethod == 2)
      {
        JsonStreamConverter json = new JsonStreamConverter(this, syncObject);
        json.SetInputPath(StringUtil.FromUtf8(response));
        json.SetEnabled(true);
        json.SetStringOptions(1);
        await json.ReadInputAsync();

        json.SetElementName("/json/Status");
        // The Status value becomes the reply code directly.
        replyCode = int.Parse(json.GetErrorMessage());

        LogProtocol("Got answer:");
        LogProtocol("\tHEADER:");
        LogProtocol("rcode = " + GetRcodeName(replyCode));
        string line = "\t\theader flags: response";
        if (GetJsonFlag(json, "/json/AD")) line += ", answer was verified with DNSSEC";
        if (GetJsonFlag(json, "/json/TC")) line += ", response truncated";
        if (GetJsonFlag(json, "/json/RD")) line += ", recursion desired";
        if (GetJsonFlag(json, "/json/RA")) line += ", recursion available";
        LogProtocol(line + ".");

        JsonNode questions = GetJsonNode(json, "/json/Question");
        // The position read after selecting Question decides the layout: 0 means the question is
        // logged as one object, any other value means each child is logged under a QUESTIONS
        // heading.
        int position = json.GetPosition();
        JsonNode answers = GetJsonNode(json, "/json/Answer");
        JsonNode additional = GetJsonNode(json, "/json/Additional");
        JsonNode authority = GetJsonNode(json, "/json/Authority");

        line = "\t\tquestions = " + questions.GetChildCount().ToString();
        line = line + ", answers = " + answers.GetChildCount().ToString();
        line = line + ", authority records = " + authority.GetChildCount().ToString();
        line = line + ", additional = " + additional.GetChildCount().ToString();

        string name = "";

        if (position == 0)
        {
          name = StringUtil.TrimEndChars(questions.FindChild("name").GetValue(), new char[] { '.' });
          line = (line + "\t\t" + name + ", type = " + questions.FindChild("type").GetValue());

          LogProtocol(line);
          line = "";
        }
        else
        {
          for (int index = 0; index < questions.GetChildCount(); index++)
          {
            if (index == 0)
            {
              LogProtocol(line + "\tQUESTIONS:");
              line = "";
            }

            JsonNode question = questions.GetChildAt(index);

            name = StringUtil.TrimEndChars(question.FindChild("name").GetValue(), new char[] { '.' });
            line = (line + "\t\t" + name + ", type = " + question.FindChild("type").GetValue());

            LogProtocol(line);
            line = "";
          }
        }

        if (replyCode != 0) statusMessage = GetRcodeName(replyCode);
        // For JSON, "no records" means no answer and no additional entries; authority entries
        // alone still count as none found.
        if (answers.GetChildCount() + additional.GetChildCount() == 0)
        {
          replyCode = 100;
          statusMessage = "No records were found.";
        }

        AddJsonRecords(answers, "ANSWERS");
        AddJsonRecords(authority, "AUTHORITY RECORDS");
        AddJsonRecords(additional, "ADDITIONAL RECORDS");

        bool hasComment = await json.ContainsNameAsync("/json/Comment");
        if (hasComment)
        {
          LogProtocol("\tComment: " + json.GetErrorMessage());
        }

        // "OK" is set only when neither an rcode text nor the no-records text was set above.
        if (StringUtil.IsEmpty(statusMessage)) statusMessage = "OK";

        // Marks reporting in progress so any QueryAsync call waits until the event handler
        // returns.
        isProcessing = true;
        NotifyResult(transactionId, name, replyCode, statusMessage, false);
        isProcessing = false;

        return;
      }

      try
      {
        ByteBuffer3 questionName = new ByteBuffer3();
        int offset = 0;
        // Replies shorter than the 12-byte header are ignored, but the finally block still runs.
        if (response.Length < 12) return;

        LogProtocol("Got answer:");
        LogProtocol("\tHEADER:");

        // ID and flags are 16-bit big-endian values; for example flags 0x8180 give response, RD
        // and RA set, with rcode 0.
        int id = (response[offset++] & 255) * 256 + (response[offset++] & 255);
        int flags = (response[offset++] & 255) * 256 + (response[offset++] & 255);

        // AA is bit 0x0400, TC is 0x0200, rcode is the low four bits, and the opcode is bits 11 to
        // 14 (mask 0x7800).
        int authoritative = (flags & 1024) >> 10;

        replyCode = (flags & 15);
        responseTruncated = (flags & 512) == 512;
        // In mode 0 the TC bit decides whether the finally block retries this query over TCP.
        if (connectionMode == 0)
        {
          if ((flags & 512) != 0)
          {
            useTcp = true;
          }
          else
          {
            useTcp = false;
          }
        }

        LogProtocol("\t\topcode = " + GetOpcodeName((flags & 30720) >> 11) + ", id = " + id.ToString() + ", rcode = " + GetRcodeName(replyCode));

        LogProtocol("\t\theader flags: " + GetHeaderFlags(flags));

        int questionCount = (response[offset++] & 255) * 256 + (response[offset++] & 255);
        int answerCount = (response[offset++] & 255) * 256 + (response[offset++] & 255);
        int authorityCount = (response[offset++] & 255) * 256 + (response[offset++] & 255);
        int additionalCount = (response[offset++] & 255) * 256 + (response[offset++] & 255);

        LogProtocol("\t\tquestions = " + questionCount + ", answers = " + answerCount + ", authority records = " + authorityCount + ", additional = " + additionalCount + "\r\n");

        // The full reply is copied into responseBuffer before any names are read, because
        // compression pointers refer to absolute offsets in it.
        responseBuffer.ReplaceWith(response, response.Length);
        for (int index = 0; index < questionCount; index++)
        {
          // Each question name overwrites questionName, so the last question's name is the one
          // reported in NotifyResult.
          offset = ReadName(responseBuffer, offset, questionName);
          int questionType = (response[offset++] & 255) * 256 + (response[offset++] & 255);
          int questionClass = (response[offset++] & 255) * 256 + (response[offset++] & 255);

          if (index == 0) LogProtocol("\tQUESTIONS:");
          LogProtocol("\t\t" + questionName.Text() + ", type = " + GetRecordTypeName(questionType) + ", class = " + GetRecordClassName(questionClass));
        }

        if (replyCode != 0) statusMessage = GetRcodeName(replyCode);
        // For binary replies, "no records" means no answers and no authority records; additional
        // records alone do not count.
        if (answerCount + authorityCount == 0)
        {
          replyCode = 100;
          statusMessage = "No records were found.";
        }

        int section = 0;
        for (int index = 0; index < answerCount + authorityCount + additionalCount; index++)
        {
          // At most 256 records are read; any beyond that are skipped.
          if (index >= 256) break;

          ByteBuffer3 recordName = new ByteBuffer3();

          offset = ReadName(responseBuffer, offset, recordName);
          int recordType = (response[offset++] & 255) * 256 + (response[offset++] & 255);
          int recordClass = (response[offset++] & 255) * 256 + (response[offset++] & 255);
          int ttl = (response[offset++] & 255) * 256 * 256 * 256 + (response[offset++] & 255) * 256 * 256 + (response[offset++] & 255) * 256 + (response[offset++] & 255);
          int dataLength = (response[offset++] & 255) * 256 + (response[offset++] & 255);

          // Sections follow the header counts in order: with counts 2, 1 and 3, indices 0 to 1 are
          // answers, index 2 is authority, and indices 3 to 5 are additional.
          if (index < answerCount) section = 0;
          else if (index < answerCount + authorityCount) section = 1;
          else if (index < answerCount + authorityCount + additionalCount) section = 2;

          // Each record is built from the whole reply plus its RDATA offset and length; the offset
          // then skips past the RDATA to reach the next record.
          recordSections[section].Add(new ResourceRecord(response, offset, dataLength, recordName.Text(), ttl, recordType));
          offset += dataLength;
        }

        // Records are logged only when the protocol log is on or LogLevel is at least 3.
        for (int index = 0; index < 3 && (protocolLogEnabled || LogLevel >= 3); index++)
        {
          if (!(recordSections[index].Count > 0)) continue;

          if (index == 0) LogProtocol("\tANSWERS:");
          else if (index == 1) LogProtocol("\tAUTHORITY RECORDS:");
          else if (index == 2) LogProtocol("\tADDITIONAL RECORDS:");

          for (int recordIndex = 0; recordIndex < recordSections[index].Count; recordIndex++)
          {
            LogRecord((ResourceRecord)recordSections[index][recordIndex]);
          }
        }

        if (StringUtil.IsEmpty(statusMessage)) statusMessage = "OK";

        isProcessing = true;
        NotifyResult(id, questionName.Text(), replyCode, statusMessage, authoritative != 0);
      }
      finally
      {
        // When a timeout is set and a status was produced, each answered query disconnects; a
        // CodecException from this is ignored.
        if (timeoutSeconds > 0 && statusMessage.Length > 0)
        {
          try
          {
            await DisconnectAsync();
          }
          catch (CodecException)
          {
          }
        }

        isProcessing = false;

        // In mode 0 a truncated reply resends queryName over TCP; QueryAsync does not reset
        // useTcp, so it stays on TCP until a later reply arrives with TC clear. Errors are stored
        // with SetError instead of being thrown.
        if (connectionMode == 0 && useTcp)
        {
          try
          {
            await QueryAsync(queryName);
          }
          catch (CodecException ex)
          {
            SetError(ex);
          }
        }

        NetHelpers.NoOp(syncObject);
      }
    }

    /// <summary>
    /// Returns the offset just after the name where it starts in the data; a compression pointer
    /// counts as two bytes, however far it points.
    /// </summary>
    private int ReadName(ByteBuffer3 buffer, int offset, ByteBuffer3 name)
    {
      name.Empty();
      return ReadNameLabels(buffer, offset, name);
    }

    private int ReadNameLabels(ByteBuffer3 buffer, int offset, ByteBuffer3 name)
    {
      return ReadNameLabels(buffer, offset, name, offset);
    }

    /// <summary> Reads labels; a compression pointer must refer to data before the start of the current label run.</summary>
    private int ReadNameLabels(ByteBuffer3 buffer, int offset, ByteBuffer3 name, int runStart)
    {
      // Running past the end returns the buffer size, which the callers treat as the next offset.
      if (offset >= buffer.Size())
      {
        return buffer.Size();
      }

      byte[] data = buffer.ToBytes();
      if (data[offset] == 0)
      {
        return offset + 1;
      }

      // Either of the top two bits marks a pointer; its target is the low 14 bits, so 0xC0 0x0C
      // points to offset 12, the first name after the header.
      if ((data[offset] & 192) != 0)
      {
        if (offset + 1 >= buffer.Size())
        {
          return buffer.Size();
        }

        int pointer = 256 * (data[offset] & 63) + (data[offset + 1] & 255);
        if (pointer < runStart)
        {
          ReadNameLabels(buffer, pointer, name, pointer);
        }
        return offset + 2;
      }

      // Labels are joined with '.' (46), and no dot is added before the first label.
      if (name.Size() > 0)
      {
        name.AppendByte((byte)46);
      }

      name.Write(data, offset + 1, offset + 1 + data[offset]);
      return ReadNameLabels(buffer, offset + 1 + (data[offset] & 255), name, runStart);
    }


    /// <summary>  Reports the result of a query.</summary>
    public void NotifyResult(int id, string name, int code, string message, bool authoritative)
    {
      // Without a registered owner, results are discarded.
      if (events != null)
      {
        events.ReportResponse(id, name, code, message, authoritative);
      }
    }


    /// <summary>
    /// <para>Fires when an error occurs.</para>
    /// </summary>
    /// <param name="code">The error code</param>
    /// <param name="description">The description of the error</param>
    public override void FireError(int code, string description)
    {

      if (events != null)
      {
        events.ReportError(code, description);
      }
    }

    public void NotifyMessage(int level, string message, string messageType)
    {

      if (events != null)
      {
        events.ReportStatus(level, message, messageType);
      }

    }


    protected internal override async Task<string> GetSettingAsync(ApiRequest request)
    {
      // Each named setting either returns its current value when asked for one, or stores the
      // given value and returns an empty string; names not listed here go to the base class.
      if (request.NameEquals("DNSProtocolLog"))
      {
        if (request.AsksForValue())
        {
          return protocolLog.AsString();
        }

        protocolLogEnabled = request.ValueAsBool();
      }
      else if (request.NameEquals("ConnectionMode"))
      {
        if (request.AsksForValue())
        {
          return connectionMode.ToString();
        }

        connectionMode = request.ValueAsInt();
      }
      else if (request.NameEquals("DoHMethod"))
      {
        if (request.AsksForValue())
        {
          return dohMethod.ToString();
        }

        dohMethod = request.ValueAsInt();
      }
      else if (request.NameEquals("ResponseTruncated") && request.AsksForValue())
      {
        return responseTruncated.ToString();
      }
      else if (request.NameEquals("UseIDNs"))
      {
        if (request.AsksForValue())
        {
          return useIdns.ToString();
        }

        useIdns = request.ValueAsBool();
      }
      else if (request.NameEquals("UseDNSAPIDLL"))
      {
        if (request.AsksForValue())
        {
          return useDnsApiDll.ToString();
        }

        // Turning UseDNSAPIDLL on outside Windows fails with error 702; turning it off is accepted
        // everywhere.
        if (!CryptoProviderBase.IsWindows() && request.ValueAsBool()) throw new CodecException(702, "UseDNSAPIDLL is not supported on this operating system.");
        useDnsApiDll = request.ValueAsBool();
      }
      else
      {
        return await base.GetSettingAsync(request);
      }

      return "";
    }

    /// <summary>
    /// Protocol lines are added to the log buffer only when it is on, and are always passed to
    /// LogMessage at level 3 as well.
    /// </summary>
    private void LogProtocol(string message)
    {
      if (protocolLogEnabled)
      {
        protocolLog.Add(message + "\r\n");
      }

      LogMessage(message, "Info");
    }

    public void LogAtLevel(int level, string message, string messageType)
    {
      // Messages reach the owner only when their level is at most LogLevel; LogError uses level 1
      // and LogMessage level 3.
      if (level <= LogLevel)
      {
        NotifyMessage(level, message, messageType);
      }
    }

    public void LogError(string message, string messageType)
    {
      LogAtLevel(1, message, messageType);
    }

    public void LogMessage(string message, string messageType)
    {
      LogAtLevel(3, message, messageType);
    }

    /// <summary>
    /// Selects each field of the record in turn while logging, leaving the last field selected;
    /// returns this.
    /// </summary>
    private DnsResolver LogRecord(ResourceRecord record)
    {
      LogProtocol("\t->\t" + record.GetName());
      LogProtocol("\t\ttype\t= " + record.GetTypeName());
      LogProtocol("\t\tttl\t= " + record.GetRecordClass().ToString());

      for (int index = 0; index < record.GetFieldCount(); index++)
      {
        record.SelectField(index);
        LogProtocol("\t\t" + record.GetFieldName() + "\t= " + record.GetFieldText());
      }

      return this;
    }

    /// <summary>
    /// Opcode names for the 4-bit opcode; values other than 0, 1 and 2 print as "UNKNOWN".
    /// </summary>
    private static string GetOpcodeName(int opcode)
    {
      switch (opcode)
      {
        case 0:
          return "QUERY";
        case 1:
          return "IQUERY";
        case 2:
          return "STATUS";
        default:
          return "UNKNOWN";
      }
    }

    /// <summary>
    /// Names for the rcodes 0 to 5; every other value, including the local 100, prints as "Unknown
    /// Error".
    /// </summary>
    private static string GetRcodeName(int code)
    {
      switch (code)
      {
        case 0:
          return "No error";
        case 1:
          return "Format error";
        case 2:
          return "Server failure";
        case 3:
          return "Name error";
        case 4:
          return "Not implemented";
        case 5:
          return "Refused";
        default:
          return "Unknown Error";
      }
    }

    private static string GetHeaderFlags(int flags)
    {
      // Example: 0x8580 gives "response, authoritative answer, recursion desired, recursion
      // available.".
      string result = (flags & 32768) != 0 ? "response" : "query";

      if ((flags & 1024) != 0)
      {
        result += ", authoritative answer";
      }

      if ((flags & 512) != 0)
      {
        result += ", response truncated";
      }

      if ((flags & 256) != 0)
      {
        result += ", recursion desired";
      }

      if ((flags & 128) != 0)
      {
        result += ", recursion available";
      }

      return result + ".";
    }

    /// <summary>
    /// Maps record type codes to mnemonics for the protocol log; unlisted codes print as "UNKNOWN".
    /// </summary>
    private static string GetRecordTypeName(int type)
    {
      switch (type)
      {
        case 1:
          return "A";
        case 2:
          return "NS";
        case 3:
          return "MD";
        case 4:
          return "MF";
        case 5:
          return "CNAME";
        case 6:
          return "SOA";
        case 7:
          return "MB";
        case 8:
          return "MG";
        case 9:
          return "MR";
        case 10:
          return "NULL";
        case 11:
          return "WKS";
        case 12:
          return "PTR";
        case 13:
          return "HINFO";
        case 14:
          return "MINFO";
        case 15:
          return "MX";
        case 16:
          return "TXT";
        case 17:
          return "RP";
        case 18:
          return "AFSDB";
        case 19:
          return "X25";
        case 20:
          return "ISDN";
        case 21:
          return "RT";
        case 28:
          return "AAAA";
        case 33:
          return "SRV";
        case 35:
          return "NAPTR";
        case 37:
          return "CERT";
        case 38:
          return "A6";
        case 39:
          return "DNAME";
        case 252:
          return "AXFR";
        case 253:
          return "MAILB";
        case 254:
          return "MAILA";
        case 255:
          return "*";
        default:
          return "UNKNOWN";
      }
    }

    private static string GetRecordClassName(int recordClass)
    {
      // Maps class codes to names for the protocol log; 255 is the wildcard "*".
      switch (recordClass)
      {
        case 1:
          return "IN";
        case 2:
          return "CS";
        case 3:
          return "CH";
        case 4:
          return "HS";
        case 255:
          return "*";
        default:
          return "UNKNOWN";
      }
    }

  }
}
