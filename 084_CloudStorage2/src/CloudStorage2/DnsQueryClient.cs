/*
 * Builds DNS queries, sends them through one of several transports, and parses the replies into
 * answer, authority and additional record lists, reporting each result to an owner that implements
 * IResponseEvents. Resolve decides from connectionMode whether to use TCP and then calls RunQuery.
 * RunQuery clears the previous result, writes a wire-format request and hands it to the TCP
 * stream, a transport object or the inherited socket. Replies come back through OnDataReceived,
 * which fills the shared sections array, responseCode and statusMessage, then calls NotifyResult
 * while dispatching is true. With a positive timeout RunQuery holds SyncRoot and waits until
 * statusMessage is set, so results are ready when it returns. A Windows DNS API path skips the
 * wire format and fills the lists through the OnDnsEntry callback.
 */
using System;
using System.Collections;
using static nsoftware.Sys.Internal.Public.CDNSAPIDLL;


namespace CloudStorage2
{
	internal sealed class DnsQueryClient : MxResolver
	{
// Private fields.
		private string   queryName             = "";               // QNAME.
		/// <summary>
		/// Numeric QTYPE for the request. RunQuery treats 100 as a reverse lookup and sends it as
		/// type 12 (PTR). Only the low byte is written after a zero high byte, so values above 255
		/// lose their high bits.
		/// </summary>
		private int      queryType             = 1;                // QTYPE.
		/// <summary>
		/// Sets the RD bit, written as 0x01 in the first flags byte of each request.
		/// </summary>
		private bool     recursive             = true;             // Recursion.
		private int      subOpcode             = 1;
		/// <summary>
		/// Index into sections returned by IsUseMasterThread; this class only ever sets it to 0,
		/// the answer list.
		/// </summary>
		private int      sectionIndex          = 0; // Answers vector.
		/// <summary>
		/// Last response code: RCODE from a wire reply or Status from a JSON reply. It is set
		/// locally to 100 when no records were found or the DNS API path failed.
		/// </summary>
		private int      responseCode          = 0; // RCode.
		/// <summary>
		/// Empty while a query is pending; RunQuery's wait loop ends only once a reply handler sets
		/// it.
		/// </summary>
		private string   statusMessage         = ""; // Message (saved RCode mapping).
		/// <summary>
		/// TC header bit of the last wire-format reply, readable through the ResponseTruncated
		/// config query.
		/// </summary>
		private bool     responseTruncated     = false; // Response Truncated.
		//buffers for DNS message processing
		private BitWriter    responseBuffer    = new BitWriter();
		/// <summary>
		/// Three record lists: 0 answers, 1 authority, 2 additional. ClearResults empties them in
		/// place rather than replacing them.
		/// </summary>
		private ObjectList[] sections          = new ObjectList[3];
		
		//For Logging
		private bool     dispatching           = false;
		/// <summary>
		/// When true, LogProtocol also appends each protocol line to protocolLog, which the
		/// DNSProtocolLog config query returns.
		/// </summary>
		private bool	 protocolLogEnabled    = false;
		private TextBuilder	 protocolLog       = new TextBuilder();

		/// <summary>
		/// Null unless the owner implements IResponseEvents; while null, NotifyResult, FireError
		/// and NotifyEvent do nothing.
		/// </summary>
		private IResponseEvents statusSink         = null;

		private TcpDnsStream tcpStream         = null;
		/// <summary>
		/// Decided per query: Resolve sets it from connectionMode, and in mode 0 the TC bit of a
		/// reply can turn it on.
		/// </summary>
		private bool     useTcp                = false;
		/// <summary>
		/// 0 switches to TCP and resends when a reply is truncated, and 2 always uses TCP. Other
		/// values, including the default 1, start without TCP and never switch.
		/// </summary>
		private int		 connectionMode        = 1;

		//for http DNS
		private int transportMode              = 0;
		/// <summary>
		/// Null in transport mode 0, where the inherited socket methods are used instead; see
		/// SetTimeToLive.
		/// </summary>
		private IWaitControl transport         = null;
		private string   dohUrl                = "";
		/// <summary>
		/// Form of the DNS over HTTPS request DohTransport builds: 0 wire message in the body, 1
		/// wire message as base64url in a dns parameter, 2 JSON query. With transport mode 3, value
		/// 2 also selects the JSON reply parser.
		/// </summary>
		private int      dohMethod             = 0;

		//DNSAPIDLL
		private bool      useDnsApi             = false;

		/// <summary>
		/// When set, a non-ASCII name is converted with StringUtil.ToAsciiHost before it is
		/// encoded.
		/// </summary>
		private bool      useIdns               = false;

		//*************************************************************
		// METHODS
		//*************************************************************
		public DnsQueryClient (object owner, object syncRoot) : base (owner, syncRoot)
		{
			if (owner is IResponseEvents)
			{
				statusSink = (IResponseEvents) owner;
			}

			Initialize();
		}

		public override void Reset()
		{
			Initialize();
		}

		/// <summary>
		/// Restores every query setting and result to its default and builds a fresh TCP stream
		/// bound to this client. Reset reuses this method.
		/// </summary>
		private void Initialize()
		{
			queryName							= "";
			queryType							= 1;
			recursive							= true;
			subOpcode						= 1;
			sectionIndex							    = 0;
			responseCode						= 0;
			statusMessage							= "";
			responseBuffer						= new BitWriter();
			sections							= new ObjectList[3];
			dispatching						= false;
			protocolLogEnabled							= false;
			protocolLog							= new TextBuilder();

			tcpStream						= null;
			useTcp							= false;
			connectionMode						= 1;
			
			//For HTTP DNS
			SetTimeToLive(0);

			SetTimeoutSeconds(60);
			dohUrl						= "";
			dohMethod						= 0;
			useIdns						= false;

			tcpStream = new TcpDnsStream(SyncRoot, this);

			// The lists must exist before ClearResults runs, because it calls Clear on each one.
			for (int i = 0; i < sections.Length; i++)
			{
				sections[i] = new ObjectList();
			}

			SetRecursive(true);

			ClearResults();

			// A CryptoException from SetConnectOnBind is ignored, so construction and Reset still
			// complete.
			try
			{
				SetConnectOnBind(true);
			}
			catch (CryptoException)
			{
			}
		}

		/// <summary>
		/// Resets per-query results only, not settings. The protocol log is emptied only while
		/// logging is on.
		/// </summary>
		private void ClearResults()
		{
			responseCode = 0;
			statusMessage  = "";
			subOpcode = 1;
			responseTruncated = false;

			for (int i = 0; i < sections.Length; i++)
			{
				sections[i].Clear();
			}

			if (protocolLogEnabled)
			{
				protocolLog.SetLengthTo(0);
			}
		}

		public override void SetServerAddress(string address)
		{
			if (((UdpSocket)this).GetSyncRoot())
			{
				((UdpSocket)this).SetActive(false);
			}

			if (!ByteArrayHelper.IsEmptyText(address) && address.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("https://", StringComparison.Ordinal))
			{
					dohUrl    = address;
			}
			else
			{
				base.SetServerAddress(address);
			}
		}

		/// <summary>
		/// Returns the live list at sectionIndex, not a copy, so later queries clear and refill the
		/// list the caller holds.
		/// </summary>
		public ObjectList IsUseMasterThread() 
		{
			return sections[sectionIndex] ;
		}

		/// <summary>
		/// Sets connectionMode, which Resolve and OnDataReceived read; the ConnectionMode config
		/// entry sets the same field.
		/// </summary>
		public void SetStatus(int mode) 
		{
			connectionMode = mode;
		}

		public void SetQueryType(int type) 
		{
			queryType = type;
		}

		public int GetQueryType() 
		{
			return queryType;
		}

		public string IsMonoRuntime() 
		{
			return queryName;
		}

		public void SetRecursive(bool value) 
		{
			recursive = value;
		}

		/// <summary>
		/// Returns the last response code, including the local value 100.
		/// </summary>
		public override int GetRetryCount()
		{
			return responseCode;
		}

		public override string GetStatusMessage() 
		{
			return statusMessage;
		}
		/// <summary>
		/// Sets transportMode and replaces the transport object. Mode 0 leaves none, 3 creates a
		/// DohTransport, and any other value creates a UdpDnsTransport given the current timeout.
		/// </summary>
		public void SetTimeToLive(int mode)
		{
			transportMode = mode;
			switch (mode)
			{
				case 0:
					this.transport = null;
					break;
				case 3:
					this.transport = new DohTransport(statusSink, SyncRoot, this);
					break;
				default:
					this.transport = new UdpDnsTransport(statusSink, SyncRoot, this);
					((UdpDnsTransport)this.transport).SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
					break;
			}
		}
		public int IsMacOSX()
		{
			return transportMode;
		}

		public string GetDohUrl()
		{
			return dohUrl;
		}
		public int GetSocket()
		{
			return dohMethod;
		}
		
		/// <summary>
		/// Stops the active transport, then stops the TCP stream only when this query uses TCP and
		/// the stream is connected.
		/// </summary>
		public override void InterruptSession()
		{
			CloseTransport();
			if (useTcp && tcpStream.IsConnected())
			{
				tcpStream.InterruptSession();
			}
		}

		/// <summary>
		/// Also forwards the call to the TCP stream, so both paths get it.
		/// </summary>
		internal override void SleepFor(int milliseconds)
		{
			base.SleepFor(milliseconds);
			tcpStream.SleepFor(milliseconds);
		}

		/// <summary>
		/// This method and the helpers below send each operation to the transport object when
		/// SetTimeToLive created one. In transport mode 0 they use the inherited socket methods
		/// instead.
		/// </summary>
		private bool IsTransportActive()
		{
			if (this.transport != null)
			{
				return this.transport.IsActive();
			}
			return ((UdpSocket)this).GetSyncRoot();
		}
		private void SetTransportActive(bool active)
		{
			if (this.transport != null)
			{
				this.transport.SetActive(active);
			}
			else
			{
				((UdpSocket)this).SetActive(active);
			}
		}
		private void SendToTransport(byte[] message)
		{
			if (this.transport != null)
			{
				this.transport.SendPacket(message);
			}
			else
			{
				this.SendData(message);
			}
		}
		private void WaitForTransport()
		{
			if (this.transport != null)
			{
				this.transport.ProcessBase();
			}
			else
			{
				WaitRemaining();
			}
		}
		private void ResetTransport()
		{
			if (this.transport != null)
			{
				this.transport.ResetBase();
			}
			else
			{
				((ExpectSession)this).UpdateDeadline();
			}
		}
		private void CloseTransport()
		{
			if (this.transport != null)
			{
				this.transport.CloseBase();
			}
			else
			{
				Interrupt();
			}
		}
		/// <summary>
		/// Brings up only the path this query uses. With useTcp, the TCP stream gets this client's
		/// timeout, host and port unless it is already connected; otherwise the transport is
		/// activated unless it is already active.
		/// </summary>
		private void ConnectTransport()
		{
			LogInfo("Connect to DNS Server: " + GetRemoteHost() + ":" + GetRemotePort().ToString(), "Info");

			tcpStream.SetError(null);

			if (useTcp)//ConnectionMode == TCP:
			{
				LogDebug("UseTCP is enabled", "Info");

				if (tcpStream.IsConnected() == false)
				{
					tcpStream.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
					tcpStream.SetRemoteHost(GetRemoteHost());
					tcpStream.SetRemotePort(GetRemotePort());
					tcpStream.a(true, true);
				}
				else
				{
					LogDebug("Already connected", "Info");
				}
			} 
			else
			{
					if (this.IsTransportActive() == false) 
					SetTransportActive(true);
					else 
					LogDebug("Already connected", "Info");
			}
		}

		/// <summary>
		/// Called after each handled reply when a timeout is set, and by RunQuery when the name is
		/// empty.
		/// </summary>
		private void DisconnectTransport()
		{
			SetTransportActive(false);

			tcpStream.a(false, true);
		}

		/*
		 * Issues a DNS query to the server given by the DNSServer property.
		 * Parses answers into object graph.
		 */
		private void RunQuery(string name) 
		{
			// Holding SyncRoot serialises concurrent RunQuery calls on this client.
			lock (SyncRoot)
			{
				// dispatching is true while a reply handler is inside NotifyResult. Waiting here
				// keeps ClearResults from emptying lists that the handler may still be reading.
				while (dispatching)
				{
					this.WaitForTransport();
				}

				ClearResults();

				// A null name becomes empty, which later disconnects the transport and returns.
				queryName = StringUtil.OrEmpty(name);

				int requestType;

				BitWriter request;
				int position;
				int labelStart;

				byte[] nameBytes;

				// If the DNSAPIDLL flag is set, use it instead.
				if (useDnsApi)
				{
					// The DNS API path has no reverse lookup, so type 100 is rejected. This path
					// can only be on under Windows, because the UseDNSAPIDLL setting refuses true
					// elsewhere.
					if (queryType == 100)
					{
						throw new CryptoException(223, "Invalid QueryType.");
					}

					// Records arrive through OnDnsEntry during this call. An exception only sets
					// an internal-error code here; the record count below then decides the final
					// code and message.
					try
					{
						DnsLookup.QueryDnsRecords(name, queryType, new DNSEntryCallback(OnDnsEntry));
					}
					catch (Exception ex)
					{
						responseCode = 100;
						statusMessage    = "Internal error: " + ex.Message;
					}

					if  (sections[0].Count > 0 || sections[1].Count > 0 || sections[2].Count > 0)
					{
						responseCode = 0;
						statusMessage    = "OK";
					}
					else
					{
						responseCode = 100;
						statusMessage    = "No records were found.";
					}
					return;
				}

				// An empty name sends nothing: the transport is disconnected, the results stay
				// cleared and statusMessage stays empty.
				if (queryName.Length == 0)
				{
					DisconnectTransport();
					return;
				}
				string error = "";

				if (base.IsMacOSX().Length == 0)
				{
					error = "Could not determine DNS Server address. Please supply in DNSServer property.";
					throw new CryptoException(224, error);
				}
				ConnectTransport();

				// Type 100 replaces queryName with its reverse name from ToReverseName and sends a
				// PTR (12) query; queryName keeps the reverse form afterwards.
				requestType = queryType;
				if (requestType == 100)
				{
					queryName = ToReverseName(this.queryName);
					requestType  = 12;
				}

				// With the HTTPS transport the ID is 0, as DNS over HTTPS recommends, so identical
				// questions produce identical request bytes.
				if (transportMode == 3)
				{
						QueryId = 0;
				}


				// 12-byte header: ID high byte then low byte, flags with at most RD set, QDCOUNT
				// 1, and zero ANCOUNT, NSCOUNT and ARCOUNT.
				request = new BitWriter();

				request.AddByte((byte) ((QueryId & 0xFF00) >> 8));
				request.AddByte((byte) (QueryId & 0xFF));

				request.AddByte((byte) (recursive ? 0x01 : 0x00));
				request.AddByte((byte) 0);

				request.AddByte((byte) 0);
				request.AddByte((byte) 1);

				request.AddByte((byte) 0);
				request.AddByte((byte) 0);
				
				request.AddByte((byte) 0);
				request.AddByte((byte) 0);

				request.AddByte((byte) 0);
				request.AddByte((byte) 0);

				LogDebug("Request: id = " + QueryId.ToString() + ", recursive = " + recursive.ToString() + ", domain: " + name, "Info");

				position = 0;

				nameBytes = ByteArrayHelper.Utf8Bytes(queryName);

				// The converted ASCII form replaces only the wire bytes; queryName keeps the
				// original text.
				if (useIdns == true && StringUtil.IsAscii(queryName) == false)
				{
					nameBytes = ByteArrayHelper.Utf8Bytes(StringUtil.ToAsciiHost(queryName));
				}

				while (position < nameBytes.Length)
				{
					labelStart = position;

					while (position < nameBytes.Length && !(nameBytes[position] == '.'))
					{
						position++;
					}

					request.AddByte((byte)(position - labelStart));
					request.WriteRange(nameBytes, labelStart, position);

					if (position < nameBytes.Length)
						position++;
				}

				request.AddByte((byte) 0);

				// QTYPE is a zero byte followed by the low byte of requestType, then QCLASS is 1
				// (IN).
				request.AddByte((byte) 0);
				request.AddByte((byte) requestType);

				request.AddByte((byte) 0);
				request.AddByte((byte) 1);

				// The next query gets this ID plus one within 15 bits, so 32767 wraps to 0; this
				// request's ID is already written.
				QueryId++;
				QueryId &= 0x7FFF;

				ResetTransport();

				tcpStream.UpdateDeadline();

				SendQueryMessage(request.GetBytes());

				// With a positive timeout the call is synchronous: it waits until a reply handler
				// sets statusMessage and finishes dispatching. With a timeout of 0 it returns
				// right after sending.
				if (((ExpectSession)this).GetTimeoutSeconds() > 0)
				{
					while (statusMessage.Length == 0 || dispatching)
					{
						WaitForTransport();
					}
				}
			}
		}

		/// <summary>
		/// Callback for the DNS API path. Section names are compared case-insensitively, and any
		/// name other than answer or authority, unknown ones included, goes to the additional list.
		/// </summary>
		public void OnDnsEntry (string name, int recordType, int recordClass, int timeToLive, string section, string data, string text, ArrayList fields)
		{
			int index = 2;

			if (ByteArrayHelper.SameIgnoringCase("additional", section))
			{
				index = 2;
			}
			else if (ByteArrayHelper.SameIgnoringCase("authority", section))
			{
				index = 1;
			}
			else if (ByteArrayHelper.SameIgnoringCase("answer", section))
			{
				index = 0;
			}

			sections[index].Add(new ResourceRecord(fields, timeToLive, name, recordClass, recordType));
		}

		/// <summary>
		/// TCP sends through the stream, which adds the two-byte length prefix; the other paths
		/// pass the bare message to the transport.
		/// </summary>
		private void SendQueryMessage(byte[] message)
		{
			if (useTcp)
			{
				tcpStream.SendMessage(message);
			}
			else
			{
				SendToTransport(message);
			}
		}

		/// <summary>
		/// Public entry point: mode 2 forces TCP and every other mode starts without it, then the
		/// query runs.
		/// </summary>
		public void Resolve(string name)
		{
			useTcp = false;
			if (connectionMode == 2)
			{
				useTcp = true;
			}
			RunQuery(name);
		}

		/*
		 * Converts an IPv4 or IPv6 address into its in-addr.arpa or ip6.arpa form.
		 */
		private string ToReverseName(string address)
		{
			StringTokenizer    seps        = new StringTokenizer(address, ".");
			string inAddrForm = "";

			try 
			{
				for (int i = 0; i < 4; i++) 
				{
					inAddrForm = StringUtil.ToInt32(seps.NextToken()).ToString() + "." + inAddrForm;
				}
				inAddrForm = inAddrForm + "in-addr.arpa";
			} 
			catch (Exception) 
			{
				inAddrForm = "";
			}

			// IPv6: each non-empty block is padded on the left to four hex digits and its digits
			// are prepended one by one, which reverses the nibbles, so db8 adds 8.b.d.0. in front.
			// An empty block not at either end adds 8 minus the non-empty block count groups of
			// 0.0.0.0.; an empty first or last block is skipped.
			if (inAddrForm.Length == 0) 
			{
				string[] blocks = ByteArrayHelper.SplitText(address, ":", true, true);

				try 
				{
					int ablocks = 0;

					for (int x = 0; x < blocks.Length; x++)
					{
						if (blocks[x].Length > 0)
							ablocks++;
					}

					for (int b = 0; b < blocks.Length; b++) 
					{
						String block = blocks[b];
						if (block.Length == 0) 
						{
							if (b == 0 || b >= blocks.Length-1) 
							{
								continue;
							} 
							else 
							{
								for (int j = 0; j < 8-ablocks; j++) 
								{
									inAddrForm = "0.0.0.0." + inAddrForm;
								}
							}
						}
						else 
						{
							for (int j = (4-block.Length); j > 0; j--) 
							{
								inAddrForm = "0." + inAddrForm;
							}

							for (int l = 0; l < block.Length; l++) 
							{
								inAddrForm = block[l].ToString() + "." + inAddrForm;
							}
						}
					}
					inAddrForm = inAddrForm + "ip6.arpa";
				} 
				catch (Exception) 
				{
					inAddrForm = "";
				}
			}

			// Neither form parsed, so error 225 names the rejected address.
			if (inAddrForm.Length == 0) 
			{
				throw new CryptoException(225, "Could not parse address <" + address + ">.");
			}

			return inAddrForm;
		}

		/// <summary>
		/// True only when the path exists and its value is exactly true; a missing flag counts as
		/// false.
		/// </summary>
		private bool IsJsonFlagSet(JsonStreamWriter json, string path)
		{
			if (json.CheckXPathMatch(path))
				return (json.GetContextInfo().Equals("true"));
			else
				return false;
		}

		/// <summary>
		/// A missing path yields a new XmlNode, so callers never get null.
		/// </summary>
		private XmlNode GetJsonNodes(JsonStreamWriter json, string path)
		{
			if (json.CheckXPathMatch(path))
				return json.IsMacOSX();
			else
				return new XmlNode();
		}

		/// <summary>
		/// Turns each JSON record into a ResourceRecord, trimming the trailing dot from its name
		/// and parsing TTL and type as numbers. The title both heads the log block and chooses the
		/// list, so it must match one of the three strings below or the record is logged but not
		/// stored.
		/// </summary>
		private void AddJsonRecords(XmlNode records, string title)
		{
			if(records.GetChildCount() <= 0)
				return;
			LogProtocol("\t" + title + ":");
			for(int x = 0; x < records.GetChildCount(); x++)
			{
				XmlNode rr = records.GetChildAt(x);
				int TTL = (int)ByteArrayHelper.ParseLong(rr.FindChild("TTL").GetText());
				int type = (int)ByteArrayHelper.ParseLong(rr.FindChild("type").GetText());

				ResourceRecord nr = new ResourceRecord(ByteArrayHelper.TrimEnd(rr.FindChild("name").GetText(), new char[]{'.'}), type, TTL, rr.FindChild("data").GetText());
				if(title.Equals("ANSWERS"))
                    sections[0].Add(nr);
				else if (title.Equals("AUTHORITY RECORDS"))
                    sections[1].Add(nr);
				else if (title.Equals("ADDITIONAL RECORDS"))
                    sections[2].Add(nr);

				if (protocolLogEnabled || LogLevel >= 3)
					LogRecord(nr);
			}
		}

		/// <summary>
		/// Handles one reply. JSON replies are parsed only for the HTTPS transport with method 2;
		/// every other reply, from UDP, TCP or wire-format HTTPS, goes through the wire-format
		/// parser.
		/// </summary>
		public override void OnDataReceived(byte[] data, string host, int port)
		{
			if ((transportMode == 3) && (dohMethod == 2))
			{
				JsonStreamWriter JSON       = new JsonStreamWriter(this, SyncRoot);
				JSON.SetThreadCulture(ByteArrayHelper.Utf8String(data));
				JSON.SetDomBuilt(true);
				JSON.SetStringOptions(1);
				JSON.ProcessInput();

				JSON.GetStringLength("/json/Status");
				// int.Parse throws on a non-numeric Status, and the exception leaves this handler
				// before any result is reported.
				responseCode = int.Parse(JSON.GetContextInfo());

				LogProtocol("Go answer:");
				LogProtocol("\tHEADER:");
				LogProtocol("rcode = " + FormatResponseCode(responseCode));
				string line = "\t\theader flags: response";
				if (IsJsonFlagSet(JSON, "/json/AD"))
					line = line + ", answer was verified with DNSSEC";
				if (IsJsonFlagSet(JSON, "/json/TC"))
					line = line + ", response truncated";
				if (IsJsonFlagSet(JSON, "/json/RD"))
					line = line + ", recursion desired";
				if (IsJsonFlagSet(JSON, "/json/RA"))
					line = line + ", recursion available";
				LogProtocol(line + ".");

				XmlNode questions = GetJsonNodes(JSON, "/json/Question");
				int depth = JSON.GetMarkupDepth();
				XmlNode answers = GetJsonNodes(JSON, "/json/Answer");
				XmlNode additional = GetJsonNodes(JSON, "/json/Additional");
				XmlNode authority = GetJsonNodes(JSON, "/json/Authority");
				line = "\t\tquestions = " + questions.GetChildCount().ToString();
				line = line + ", answers = " + answers.GetChildCount().ToString();
				line = line + ", authority records = " + authority.GetChildCount().ToString();
				line = line + ", additional = " + additional.GetChildCount().ToString();
				string questionName = "";
				// When GetMarkupDepth reports 0, Question is read as a single node; otherwise each
				// child of Question is logged as one question. questionName ends up as the last
				// question's name, which NotifyResult reports.
				if (depth == 0)
				{
					questionName = ByteArrayHelper.TrimEnd(questions.FindChild("name").GetText(), new char[] {'.'});
					line = line + "\t\t" + questionName + ", type = " + questions.FindChild("type").GetText();
					LogProtocol(line);
					line = "";
				}
				else
				{
					for(int x = 0; x < questions.GetChildCount(); x++)
					{
						if(x == 0)
						{
							LogProtocol(line + "\tQUESTIONS:");
							line = "";
						}
						XmlNode question = questions.GetChildAt(x);
						questionName = ByteArrayHelper.TrimEnd(question.FindChild("name").GetText(), new char[] {'.'});
						line = line + "\t\t" + questionName + ", type = " + question.FindChild("type").GetText();
						LogProtocol(line);
						line = "";
					}
				}
				
				// A non-zero status gets its text first. If there are no answer or additional
				// records, the local code 100 then overwrites both code and message, even after a
				// server error.
				if (responseCode != 0)
					statusMessage = FormatResponseCode(responseCode);

				if (answers.GetChildCount() + additional.GetChildCount() == 0) 
				{
					responseCode = 100;
					statusMessage  = "No records were found.";
				}

				AddJsonRecords(answers, "ANSWERS");
				AddJsonRecords(authority, "AUTHORITY RECORDS");
				AddJsonRecords(additional, "ADDITIONAL RECORDS");
				
				if (JSON.CheckXPathMatch("/json/Comment"))
				{
					LogProtocol("\tComment: " + JSON.GetContextInfo());
				}

				// OK is set only when nothing above set a message.
				if (ByteArrayHelper.IsEmptyText(statusMessage))
				{
					statusMessage = "OK";
				}

				// dispatching stays true exactly while the handler runs, which makes RunQuery wait
				// before it clears results.
				dispatching = true;
				NotifyResult(QueryId, questionName, responseCode, statusMessage, false);
				dispatching = false;
			}
			else// UDP, TCP or DNS_WIRE over HTTP
			{
				try
				{
					BitWriter questionName = new BitWriter();
					int index;
					int section;

					int offset = 0;

					// A reply shorter than the 12-byte header is dropped without a result, but the
					// finally block still runs.
					if (data.Length < 12) {
						return; 
					}

					LogProtocol("Got answer:");
					LogProtocol("\tHEADER:");

					// Header fields are big-endian 16-bit values. For example, flags 0x8180 decode
					// as bit 15 response, 0x0100 RD, 0x0080 RA, opcode (bits 11 to 14) 0 and RCODE
					// (low four bits) 0.
					int id = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));
					int flags = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));

					// Record authenticity
					int authenticated = (flags & 1024) >> 10;

					// Parse flags.
					responseCode = flags & 15;
					// TC bit 0x0200. In connectionMode 0 it also decides whether the finally block
					// resends the query over TCP.
					responseTruncated = (flags & 512) == 512;

					if (connectionMode == 0)
					{
						// If the truncated bit is set, switch to TCP, and resend the request.
						if ((flags & 512) != 0)
							useTcp = true;
						else
							useTcp = false;
					}

						LogProtocol("\t\topcode = " + FormatOpcode((flags & 30720) >> 11) + ", id = " + id.ToString() + ", rcode = " + FormatResponseCode(responseCode));
					LogProtocol("\t\theader flags: " + FormatHeaderFlags(flags));

					// Parse counts: # of Questions, Answers, Authority Records, Additional Resource Records.
					int questionCount       = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));  // QDCOUNT
					int answerCount       = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));  // ANCOUNT
					int authorityCount  = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));  // NSCOUNT
					int additionalCount = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));  // ARCOUNT

					LogProtocol("\t\tquestions = " + questionCount.ToString() +
					  ", answers = " + answerCount.ToString() +
					  ", authority records = " + authorityCount.ToString() +
					  ", additional = " + additionalCount.ToString() + "\r\n");

					// Store answers for record sections.
					int[] counts = {answerCount, authorityCount, additionalCount};

					// Fill in resource data over response buffer.
					responseBuffer.ReplaceWith(data, data.Length);

					// Parse questions section.
					for (index = 0; index < questionCount; index++)
					{
						// Read domain name.
						offset = ReadName(responseBuffer, offset, questionName);

						// A question needs QTYPE and QCLASS after its name. If fewer than four
						// bytes remain, question parsing stops and records are read from the
						// current offset.
						if (offset + 4 > data.Length)
						{
							break;
						}

						// Read QTYPE and QCLASS fields.
						int questionType = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));
						int questionClass = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));

						if (index == 0)
						{
							LogProtocol("\tQUESTIONS:");
						}

						LogProtocol("\t\t" + questionName.AsText() +
						  ", type = " + FormatRecordType(questionType) +
						  ", class = " + FormatRecordClass(questionClass));
					}

					if (responseCode != 0)
					{
						statusMessage    = FormatResponseCode(responseCode);
					}

					// Only the answer and authority counts decide the local code 100 here;
					// additional records alone count as none.
					if (answerCount + authorityCount == 0) 
					{
						responseCode = 100;
						statusMessage    = "No records were found.";
					}


					// Parse answers.
					for (index = section = 0; index < answerCount + authorityCount + additionalCount; index++)
					{
						// At most 256 records are parsed per reply, whatever counts the header
						// claims.
						if (index >= 256)
						{
							break;
						}

						BitWriter recordName = new BitWriter();

						// ReadName returns the offset just past the name as stored here; it
						// follows compression pointers without moving the offset past them.
						offset = ReadName(responseBuffer, offset, recordName);

						// Each record needs 10 fixed bytes after its name: TYPE, CLASS, a 32-bit
						// TTL and RDLENGTH. A short reply stops parsing and keeps the records read
						// so far.
						if (offset + 10 > data.Length)
						{
							break;
						}

						int recordType = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));
						long recordClass = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));

						// TTLs of 2^31 or more wrap to negative int values in C#'s default
						// unchecked context.
						int ttl = ((int) (data[offset++] & 0xFF)) * 256 * 256 * 256 +
								 ((int) (data[offset++] & 0xFF)) * 256 * 256 +
								 ((int) (data[offset++] & 0xFF)) * 256 +
								 ((int) (data[offset++] & 0xFF));

						int dataLength = ((int) (data[offset++] & 0xFF)) * 256 + ((int) (data[offset++] & 0xFF));

						if (offset + dataLength > data.Length)
						{
							break;
						}

						// The section comes from the running index: with counts 2, 1, 1, records 0
						// and 1 are answers, 2 is authority and 3 is additional.
						if (index < answerCount)
							section = 0;
						else if (index < answerCount+authorityCount)
							section = 1;
						else if (index < answerCount+authorityCount+additionalCount)
							section = 2;

						// ResourceRecord gets the whole message plus the RDATA offset and length.
						sections[section].Add(new ResourceRecord(data, offset, dataLength, recordName.AsText(), ttl, recordType));

						offset += dataLength;
					}

					// Show answers.
					for (index = 0; index < 3 && (protocolLogEnabled || LogLevel >= 3); index++) 
					{
						if (!(sections[index].Count > 0)) 
						{
							continue;
						}

						if (index == 0) 
						{
							LogProtocol("\tANSWERS:");
						}
						else if (index == 1) 
						{
							LogProtocol("\tAUTHORITY RECORDS:");
						}
						else if (index == 2) 
						{
							LogProtocol("\tADDITIONAL RECORDS:");
						}

						for (section = 0; section < sections[index].Count; section++) 
						{
							LogRecord((ResourceRecord)sections[index][section]);
						}
					}

					if (ByteArrayHelper.IsEmptyText(statusMessage))
					{
						statusMessage = "OK";
					}

					// authenticated comes from header bit 0x0400, the bit FormatHeaderFlags prints
					// as authoritative answer.
					dispatching = true;
					NotifyResult(id, questionName.AsText(), responseCode, statusMessage, authenticated != 0);
				}
				finally
				{
					// Runs on every exit, including the short-reply return and exceptions. With a
					// positive timeout and a status message set, the transport is disconnected,
					// and any failure to disconnect is ignored.
					if (TimeoutSeconds > 0 && statusMessage.Length > 0)
					{
						try
						{
							DisconnectTransport();
						}
						catch (CryptoException)
						{
						}
					}

					dispatching = false;

					// Mode 0 with a truncated reply resends the same name. Calling RunQuery
					// directly, not Resolve, keeps useTcp true, and its errors go to SetError
					// instead of escaping the read event.
					if ((connectionMode == 0) && (useTcp)) 
					{
						try
						{
							RunQuery(queryName);
						}
						catch (CryptoException ex)
						{
							SetError(ex);
						}
					}

					// Signals SyncRoot after each wire-format reply, whether or not it parsed.
					ThreadWaiter.PulseAll(SyncRoot);
				}
			}
		}

		/// <summary>
		/// Clears name, then decodes the name at offset into it; the returned offset is where the
		/// next field starts.
		/// </summary>
		private int ReadName(BitWriter buffer, int offset, BitWriter name)
		{
			name.Empty();
			return this.AppendName(buffer, offset, name);
		}

		/// <summary>
		/// Decodes a possibly compressed name. A zero byte ends it, and a byte with either top bit
		/// set starts a two-byte pointer whose low 14 bits give a new offset. end keeps the
		/// position just after the first pointer, which is where the caller resumes.
		/// </summary>
		private int AppendName(BitWriter buffer, int offset, BitWriter name)
		{
		int length = buffer.GetLength();
		byte[] bytes = buffer.GetBytes();
		int limit = offset;
		int end = -1;

		while (offset < length)
		{
			if (bytes[offset] == 0)
			{
				return end >= 0 ? end : offset+1;
			}
			else if ((bytes[offset] & 0xC0) != 0)
			{
				if (offset + 1 >= length)
				{
					break;
				}

				int pointer = 256 * (bytes[offset] & 0x3F) + (bytes[offset+1] & 0xFF);

				if (end < 0)
				{
					end = offset+2;
				}

				// Each pointer has to lead before the start of the current part of the name.
				if (pointer >= limit)
				{
					return end;
				}

				// Lowering limit on each jump makes pointers strictly decrease, so a pointer cycle
				// ends instead of looping.
				limit = pointer;
				offset = pointer;
			}
			else
			{
				if (name.GetLength() > 0)
				{
					name.AddByte((byte)'.');
				}

				// Label bytes are clipped to the buffer. A label running past the end leaves
				// offset beyond length, so the loop exits.
				int labelEnd = Math.Min(offset+1 + (bytes[offset] & 0xFF), length);
				name.WriteRange(bytes, offset+1, labelEnd);

				offset = offset+1 + (bytes[offset] & 0xFF);
			}
		}

		// Running out of bytes without a zero terminator returns the position after the first
		// pointer, or the buffer length if there was none.
		return end >= 0 ? end : length;
		}

	public void NotifyResult(int requestId, string domain, int code, string message, bool authenticated)
	{
		if (statusSink != null)
		{
			statusSink.ReportResponse(requestId, domain, code, message, authenticated);
		}
	}

	public override void FireError(int code, string description) 
	{
		if (statusSink != null) 
		{
			statusSink.ReportError(code, description);
		}
	}

	public void NotifyEvent(int level, string message, string category)
	{
		if (statusSink != null)
		{
			statusSink.ReportStatus(level, message, category);
		}
	}

		/// <summary>
		/// Handles this client's settings: a query returns the current value as text and a set
		/// returns empty. Names not listed here go to the base class. ResponseTruncated is
		/// query-only, so setting it falls through to the base.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry)
		{
			if (entry.HasName("DNSProtocolLog"))
			{
				if (entry.IsQuery())
				{
					return protocolLog.AsString();
				}
				else
				{
					protocolLogEnabled = entry.AsBool();
				}
			}
			else if (entry.HasName("ConnectionMode"))
			{
				if (entry.IsQuery())
				{
					return connectionMode.ToString() ?? "";
				}
				else
				{
					connectionMode = entry.AsInt();
				}
			}
			else if (entry.HasName("DoHMethod"))
			{
				if (entry.IsQuery())
				{
					return dohMethod.ToString() ?? "";
				}
				else
				{
					dohMethod = entry.AsInt();
				}
			}
			else if (entry.HasName("ResponseTruncated") && entry.IsQuery())
			{
				return responseTruncated.ToString() ?? "";
			}
			else if (entry.HasName("UseIDNs"))
			{
				if (entry.IsQuery())
				{
					return useIdns.ToString() ?? "";
				}
				else
				{
					useIdns = entry.AsBool();
				}
			}
			else if (entry.HasName("UseDNSAPIDLL"))
			{
				if (entry.IsQuery())
				{
					return useDnsApi.ToString() ?? "";
				}
				else
				{
					// Enabling is rejected on systems other than Windows before the flag changes;
					// turning it off always succeeds.
					if (!CryptoBase.IsWindowsPlatform() && entry.AsBool())
						throw new CryptoException(702, "UseDNSAPIDLL is not supported on this operating system.");

					useDnsApi = entry.AsBool();
				}
			}
			else
			{
				return base.ApplyConfigProperty(entry);
			}

			return "";
		}

		/// <summary>
		/// Protocol lines are also sent as level-3 debug events, so they reach the sink even when
		/// the stored log is off.
		/// </summary>
		private void LogProtocol(string line)
		{
			if (protocolLogEnabled == true)
			{
				protocolLog.Add(line + "\r\n");
			}
			LogDebug(line, "Info");
		}

		/// <summary>
		/// Levels above LogLevel are dropped; LogInfo uses 1 and LogDebug uses 3.
		/// </summary>
		public void LogMessage(int level, string message, string category)
		{
			if (level > LogLevel)
			{
				return;
			}
			NotifyEvent(level, message, category);
		}

		public void LogInfo(string message, string category)
		{
			LogMessage(1, message, category);
		}

		public void LogDebug(string message, string category)
		{
			LogMessage(3, message, category);
		}

		/// <summary>
		/// Writes one record as indented log lines; SelectField must come before each field's name
		/// and text are read. Returns this client.
		/// </summary>
		private DnsQueryClient LogRecord(ResourceRecord record)
		{
			LogProtocol("\t->\t" + record.GetName());
			LogProtocol("\t\ttype\t= " + record.GetTypeName());
			LogProtocol("\t\tttl\t= " + record.GetRecordClass().ToString());
			for (int w = 0; w < record.GetFieldCount(); w++)
			{
				record.SelectField(w);
				LogProtocol("\t\t" + record.GetFieldName() + "\t= " + record.GetFieldText());
			}
			return this;
		}

		/*
		 * Custom formatting utilities.
		 */

		// Format opcode description as mnemonic string.
		private static string FormatOpcode(int opcode) 
		{
			switch (opcode)
			{
				case 0:
					return "QUERY";
				case 1:
					return "IQUERY";
				case 2:
					return "STATUS";
			}

			return "UNKNOWN";
		}

		// Format message as string.
		private static string FormatResponseCode(int code)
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
			}

			// Codes above 5, including the local 100, print as Unknown Error.
			return "Unknown Error";
		}

		// Format message in a more human-readable way.
		private static string FormatHeaderFlags(int flags)
		{
			// Tests bit 15 (QR), then 0x0400, 0x0200, 0x0100 and 0x0080 in that order; 0x8180
			// prints response, recursion desired, recursion available.
			String p = (flags & 32768) != 0 ? "response" : "query";

			if ((flags & 1024) != 0)
			{
				p += ", authoritative answer";
			}

			if ((flags & 512) != 0)
			{
				p += ", response truncated";
			}

			if ((flags & 256) != 0)
			{
				p += ", recursion desired";
			}

			if ((flags & 128) != 0)
			{
				p += ", recursion available";
			}
		
			return p + ".";
		}

		private static string FormatRecordType(int type)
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
			}

			return "UNKNOWN"; //there are other vals
		}

		private static string FormatRecordClass(int recordClass)
		{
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
			}
		
			return "UNKNOWN";
		}
	}
}
