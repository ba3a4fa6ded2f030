namespace CloudStorage2 {
	/// <summary>
	/// Internal use only. Do not use.
	/// </summary>
	internal class MxResolver:ForwardingChannel {
		/// <summary>
		/// Holds the preferred MX host from the last answer; cleared before each query and set only
		/// when an answer section is parsed.
		/// </summary>
		string mailServer = "";
		string queryDomain = "";
		protected internal int QueryId = 1;
		/// <summary>
		/// Nonzero while a caller waits in SendQuery; it holds the id that query went out with, and
		/// a matching OnRecord resets it to zero to end the wait.
		/// </summary>
		int pendingId = 0;
		string statusMessage = "";

		IErrorLogSink callback = null;     //callback

		// constructor
		public MxResolver(object arg1, object arg2)
			: base(arg1, arg2) {
			if (arg1 is IErrorLogSink) {
				callback = (IErrorLogSink)arg1;
			}
			InitInstance();
		}


		public override void Reset() {
			InitInstance();
		}

		// initializes the instance and all properties. used in constructor or reset
		private void InitInstance() {

			mailServer = "";
			queryDomain = "";
			QueryId = 1;
			pendingId = 0;
			statusMessage = "";

			SetTimeoutSeconds(60);

			// try to read configuration of resolver
			try {
				// SetCodePage forwards to SetRemotePort, so this sets the DNS server port to 53.
				SetCodePage(53);
				// The registry keys are tried only when ReadFiles finds no server, and never on
				// Mono.
				if (System.Type.GetType("Mono.Runtime") == null && !ReadFiles()) {
					if (!ReadRegistry(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters")) {
						ReadRegistry(@"System\CurrentControlSet\Services\VxD\MSTCP");
					}
				}
			} catch (CryptoException) {
			}
		}

		private bool ReadRegistry(string key) {
			if (CryptoBase.IsWindowsPlatform()) {
				string serverString = DnsLookup.GetRegistryDnsServer(key);
				if (serverString.Length > 0) {
					// The registry value can list several servers split by spaces or commas; only
					// the first is used.
					string[] servers = serverString.Split(new char[] { ' ', ',' });
					SetServerAddress(servers[0]);
					return true;
				}
			}
			return false;
		}

		private bool ReadFiles() {
			if (CryptoBase.IsWindowsPlatform()) {
				string serverString = DnsLookup.GetSystemDnsServer();
				if (serverString != null) {
					SetServerAddress(serverString);
					return true;
				}
			}
			return false;
		}

		public void SendQuery(string domain) {
			byte[] bdomain;
			int pos = 0;
			int len;
			int secondPointer = 0;
			byte[] bs;
			int i;

			lock (SyncRoot) {
				// A null or empty domain cancels: state is cleared and the channel closed.
				// Interrupt relies on this.
				if (domain == null || domain.Length == 0) {
					mailServer = "";
					statusMessage = "";
					pendingId = 0;
					try {
						SetActive(false);
					} catch (CryptoException) { /* ignored */ }
					return;
				}

				// Only one query may wait at a time.
				if (pendingId != 0)
					throw new CryptoException(530, "Busy performing current action.");

				// With no timeout, pendingId stays zero, so the wait loop below is skipped and the
				// call returns right after sending.
				if (TimeoutSeconds > 0) pendingId = QueryId;
			}

			mailServer = "";
			statusMessage = "";
			queryDomain = domain;
			bdomain = ByteArrayHelper.Utf8Bytes(domain);
			// Only the text after the last '@' is queried, so an e-mail address is accepted; for a
			// bare domain LastIndexOf gives -1 and pos becomes 0.
			pos = domain.LastIndexOf('@') + 1;

			//construct the packet
			bs = new byte[12 + 1 + domain.Length - pos + 5];

			//fill the packet in a byte stream
			i = 0;
			bs[i++] = (byte)(QueryId >> 8);
			bs[i++] = (byte)(QueryId & 0xff);
			bs[i++] = (byte)(0x01);    //qr(0),opcode(0000),aa(0),tc(0),rd(1)
			bs[i++] = (byte)0;    //ra(0),z(000),rcode(0000)
			bs[i++] = (byte)0;
			bs[i++] = (byte)1;    //qdcount: 1
			bs[i++] = (byte)0;
			bs[i++] = (byte)0;    //ancount: 0
			bs[i++] = (byte)0;
			bs[i++] = (byte)0;    //nscount: 0
			bs[i++] = (byte)0;
			bs[i++] = (byte)0;    //arcount: 0

			//convert the domain into its byte domain representation
			//such that each label is preceded by its length
			do {
				secondPointer = domain.IndexOf('.', pos);

				if (secondPointer == -1) {
					len = domain.Length - pos;
				} else {
					len = secondPointer - pos;
				}

				//write the length of the part
				bs[i++] = (byte)len;

				//write the actual characters of the word
				ArrayHelper.ArrayCopy(bdomain, pos, bs, i, len);
				i += len;

				pos = secondPointer + 1;
			} while (secondPointer != -1);

			bs[i++] = (byte)0;    //byte null

			bs[i++] = (byte)0;    //byte null
			bs[i++] = (byte)15;    //15 (a MX lookup)
			//class IN
			bs[i++] = (byte)0;
			bs[i++] = (byte)1;

			QueryId++;
			// Ids stay in 1..32767; after 32767 the id wraps to 0, which is skipped because a
			// pendingId of 0 means no query is waiting.
			QueryId = QueryId & 0x7FFF;
			if (QueryId == 0) QueryId++;

			try {
				//start timeout timer
				long startTime = ArrayHelper.NowMillis();

				if (!GetSyncRoot()) SetActive(true);

				SendData(bs);

				lock (SyncRoot) {
					while (GetSyncRoot() && pendingId != 0) {
						// Time left before the deadline; once it reaches zero or less the query
						// fails with error 201. SleepFor wakes early when OnRecord signals
						// SyncRoot.
						int t = (int)(startTime + TimeoutSeconds * TimeoutMultiplier - ArrayHelper.NowMillis());
						if (t <= 0) throw new CryptoException(201, "Timeout.");
						SleepFor(t);
					}
				}
			} finally {
				// Cleared on every exit, including a timeout or send error, so the next query is
				// not rejected as busy.
				lock (SyncRoot) { pendingId = 0; }
			}
		}

		internal override void Interrupt() {
			SendQuery(null);
		}

		/// <summary>
		/// Port of the DNS server
		/// </summary>
		public void SetCodePage(int t) {
			SetRemotePort(t);
		}

		public string IsMacOSX() { return GetRemoteHost(); }

		/// <summary>
		/// Address of a DNS server
		/// </summary>
		public virtual void SetServerAddress(string s) {
			SetRemoteHostName(s);
		}

		/// <summary>
		/// Informative message from DNS server
		/// </summary>
		public virtual string GetStatusMessage() {
			return statusMessage;
		}

		/// <summary>
		/// Reads in a name from the given byte stream
		/// </summary>
		/// <param name="b">the byte stream</param>
		/// <returns>the offset where the name ends</returns>
		private int ReadName(byte[] b, int offset, TextBuilder str) {
			// Returns the offset just past the name in the packet. After a pointer, that offset is
			// fixed at the pointer's end, however far the pointer leads.
			if (offset >= b.Length) return b.Length; //sanity check

			int endOffset = 0;
			int jumps = 0;

			while (offset < b.Length && b[offset] != (byte)0x00) {
				// Either of the top two bits set is taken as a two-byte pointer whose low 14 bits
				// are an offset from the start of the packet.
				if ((b[offset] & 0xc0) > 0) { //compression pointer encountered

					if (offset + 1 >= b.Length) break;

					//the name ends after the first pointer
					if (endOffset == 0) {
						endOffset = offset + 2;
					}

					//a well-formed name cannot need more pointers than the packet has bytes
					if (++jumps > b.Length) break;

					//follow the pointer
					offset = ByteArrayHelper.ReadBigEndianInt(b, offset, 2) & 0x3fff;

				} else { //regular byte encoded string

					int labelLen = b[offset];
					// A label that would run past the end stops the read, leaving only the text
					// read so far.
					if (offset + 1 + labelLen > b.Length) break;

					if (str.CharCount() > 0) str.Add('.');

					str.Add(ByteArrayHelper.DecodeRange(b, offset + 1, labelLen));


					offset += labelLen + 1;
				}
			}

			if (endOffset > 0) return endOffset;
			// Skips the terminating zero byte; a name that runs off the end returns the packet
			// length.
			return (offset < b.Length) ? offset + 1 : b.Length;
		}

		public override void OnDataReceived(byte[] bdata, string addr, int port) {

			TextBuilder str = new TextBuilder();
			//interpret the data as a DNS response. first validate
			//the packet if at all possible
			if (bdata.Length < 12) { //end packets too short to even examine
				return;
			}

			//let's start off by setting values up
			int identifier = ByteArrayHelper.ReadBigEndianInt(bdata, 0, 2);
			// RCODE is the low 4 bits of header byte 3.
			int errorcode = (int)(bdata[3] & 0x0F);
			int index = 12; //index we're pointing to
			bool defaultServer = false;

			//the server returned an error
			if (errorcode != 0) {
				switch (errorcode) {
				case 1: statusMessage = "Format error"; break;
				case 2: statusMessage = "Server failure"; break;
				case 3: statusMessage = "Name error"; break;
				case 4: statusMessage = "Not implemented"; break;
				case 5: statusMessage = "Refused"; break;
				default: statusMessage = "Unknown Error"; break;
				}

				//get the original requested domain
				ReadName(bdata, index, str);

				// The answer's id is passed on, so a matching error reply also ends the caller's
				// wait.
				OnRecord(identifier,
					str.AsString(),  //the original domain
					"",  // no server domain
					0, 0,  //server is useless
					errorcode, statusMessage,
					defaultServer);
				return;
			}

			//let's now examine the packet header
			int qdCount = ByteArrayHelper.ReadBigEndianInt(bdata, 4, 2);
			int anCount = ByteArrayHelper.ReadBigEndianInt(bdata, 6, 2);
			int nsCount = ByteArrayHelper.ReadBigEndianInt(bdata, 8, 2);
			int arCount = ByteArrayHelper.ReadBigEndianInt(bdata, 10, 2);

			int pos = 12;
			if (anCount == 0) {
				statusMessage = "No mail servers were found.";

				// Error code 100 is reported with an empty request domain, because the question
				// section is not read on this path.
				OnRecord(identifier, str.AsString(), "", 0, 0, 100, statusMessage, defaultServer);

			} else {
				//skip through query portion of the packet
				for (int i = 0; i < qdCount; i++) {
					// Every question name is appended to str; with qdCount 1 that is the requested
					// domain.
					pos = ReadName(bdata, pos, str) + 4; //skip the type and qclass
				}

				string preferredDomain = "";
				// Records with preference 0xFFFF never replace this starting value, so they are
				// reported but not kept as the mail server.
				int lowestPreference = 0xFFFF; //the lowest possible

				//read each MX entry and see if is the one we want
				for (int i = 0; i < anCount; i++) {
					TextBuilder label = new TextBuilder();
					pos = ReadName(bdata, pos, label);

					// An answer without its full 10 bytes of type, class, TTL and length ends
					// parsing.
					if (pos + 10 > bdata.Length) break;

					int qType = ByteArrayHelper.ReadBigEndianInt(bdata, pos, 2);
					pos += 2;
					int qClass = ByteArrayHelper.ReadBigEndianInt(bdata, pos, 2);
					pos += 2;
					int qTTL = ByteArrayHelper.ReadBigEndianInt(bdata, pos, 4);
					pos += 4;
					int qLength = ByteArrayHelper.ReadBigEndianInt(bdata, pos, 2);
					pos += 2;

					//now that we have the metadata, let's figure out what this is

					if (qType == 15 && qClass == 1 && pos + 2 <= bdata.Length) { //then we've found another MX record answer
						//figure out what the preference is. smaller means higher priority
						int preference = ByteArrayHelper.ReadBigEndianInt(bdata, pos, 2);
						label = new TextBuilder();
						// The exchange name follows the 2-byte preference; its end offset is not
						// needed because qLength moves pos.
						ReadName(bdata, pos + 2, label);

						// A strict comparison keeps the first of several records with equal
						// preference.
						if (preference < lowestPreference) {
							lowestPreference = preference;
							preferredDomain = label.AsString();
						}

						OnRecord(identifier,
							str.AsString(), //the request domain
							label.AsString(), //the answer to the request domain
							preference, qTTL, //complete the packet information
							errorcode, "OK", defaultServer);

					}
					// qLength moves pos past the data of every answer, including non-MX records.
					pos += qLength;
				}
				mailServer = preferredDomain;
				statusMessage = "OK";
			}

		}

		public virtual int GetRetryCount() {
			return 0;
		}

		/// <summary>
		///  Internal Use Only
		/// </summary>
		public virtual void OnRecord(int identifier,
				string domainRequest, //the requested domain
				string domainAnswer, //the answer to the request domain
				int dnsPreference, int timeToLive,
				int errorcode, string errorMessage,
				bool defaultServer) {
			// Only the reply whose id matches the waiting query wakes the caller; late or stray
			// replies still reach the callback.
			if (identifier == pendingId) {
				pendingId = 0;
				ThreadWaiter.PulseAll(SyncRoot);
			}
			if (callback != null) {
				callback.ReportPart(identifier,
					domainRequest,
					domainAnswer,
					dnsPreference, timeToLive,
					errorcode, errorMessage,
					defaultServer);
			}
		}

		public override void FireError(int errorCode, string message) {
			// An error ends any wait without a record.
			pendingId = 0;
			if (callback != null) {
				callback.ReportError(errorCode, message);
			}
		}
	} // MxResolver
} // namespace
