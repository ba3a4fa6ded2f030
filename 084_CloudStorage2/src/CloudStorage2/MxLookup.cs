/*
 * Resolves the mail servers for a domain by sending one DNS MX query over a datagram client and
 * parsing the reply. Init picks the DNS server and port, ResolveAsync builds and sends the query
 * and then waits until pendingId is cleared or the timeout passes. ParseResponseAsync decodes the
 * answer with SkipName and reports each MX record through OnResultReceived, which clears pendingId
 * when the reply's id matches. The lowest-preference host ends up in xxlocalhost.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal class MxLookup: DatagramClientBase
	{
		private string xxlocalhost="";
		private string queryDomain="";
		/// <summary>
		/// Query id for the next request. It stays within 1..0x7FFF because ResolveAsync wraps it
		/// and skips zero.
		/// </summary>
		protected internal int transactionId=1;
		/// <summary>
		/// Id of the query being waited for, or 0 when idle. A non-zero value makes ResolveAsync
		/// refuse a new lookup.
		/// </summary>
		private int pendingId=0;
		private string statusText="";
		
		private IOperationEvents listener=null;

		public MxLookup(Object asyncpar,Object syncparm):base(asyncpar,syncparm)
		{
			// The listener is taken only when the async parameter implements IOperationEvents.
			// Otherwise results update state but are not forwarded.
			if(asyncpar is IOperationEvents) {
				listener=(IOperationEvents)asyncpar;
			}
			Init();
		}
		public override async Task InitializeAsync()
		{
			Init();
		}
		private void Init()
			{
			xxlocalhost = "";
			queryDomain= "";
			transactionId = 1;
			pendingId = 0;
			statusText = "";
			SetBlockingTimeout(60);
			try {
				SetPort(53);
				// On Mono, or when a default DNS server is found, the registry is not read.
				// Otherwise the two registry keys are tried in order until one gives a server.
				if ((System.Type.GetType("Mono.Runtime") == null) && !UseDefaultDnsServer()) {
					if (!ReadServerFromRegistry("SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters")) {
						ReadServerFromRegistry("System\\CurrentControlSet\\Services\\VxD\\MSTCP");
					}
				}
			}
			catch (CodecException) {
			}
		}
		private bool ReadServerFromRegistry(string s)
		{
			if (CryptoProviderBase.IsWindows()) {
				string val = DnsHelper.ReadRegistryNameServer(s);
				
				if (val.Length > 0) {
					// Only the first entry is used, so a value listing several servers separated
					// by spaces or commas yields the first.
					string[] vals = val.Split(new char[]{' ', ','});
					SetServer(vals[0]);
					return true;
				}
			}
			return false;
		}
		private bool UseDefaultDnsServer()
		{
			if (CryptoProviderBase.IsWindows()) {
				string val = DnsHelper.DefaultDnsServer();
				
				if (val != null) {
					SetServer(val);
					return true;
				}
			}
			return false;
		}
		public async Task ResolveAsync(string hostName)
		{
			// A null or empty name resets the lookup state and deactivates the client instead of
			// querying. ProbeAsync uses this path.
			if ((object)hostName == null || hostName.Length == 0) {
				xxlocalhost = "";
				statusText = "";
				pendingId = 0;
				try {
					await SetActiveStateAsync(false);
				}
				catch (CodecException) {
				}
				return;
			} else if (pendingId != 0) {
				throw new CodecException(530, "Busy performing current action.");
			}
			
			if (timeoutSeconds > 0) {
				// With no timeout, pendingId stays 0, so the wait loop below is skipped and the
				// call returns right after sending.
				pendingId = transactionId;
			}
			xxlocalhost = "";
			statusText = "";
			queryDomain = hostName;
			byte[] qbytestream = StringUtil.EncodeUtf8(hostName);
			// The query name starts after the last '@', so an e-mail address queries its domain.
			// With no '@', dotloc is 0 and the whole name is used.
			int dotloc = 1+ hostName.LastIndexOf('@');
			int labellength;
			int dl;

			// The buffer holds a 12-byte header, the name as labels, a zero terminator and 4 bytes
			// of type and class. For example.com that is 12+(1+7)+(1+3)+1+4 = 29 = 13+11+5.
			byte[] bytestream= new byte[13+(hostName.Length-dotloc)+5];

			// Header
			// call ID
			int i=0;
			bytestream[i++] = (byte)(transactionId>>8);
			bytestream[i++] = (byte)(transactionId&0xff);
			// Recursion desired
			bytestream[i++] = 0x1;
			bytestream[i++] = 0;
			// QDCOUNT=1
			bytestream[i++] = 0; bytestream[i++] =1;
			// ANCOUNT=0
			bytestream[i++] = 0; bytestream[i++] =0;
			// NSCOUNT=0
			bytestream[i++] = 0; bytestream[i++] =0;
			// ARCOUNT=0
			bytestream[i++] = 0; bytestream[i++] =0;
			// End of Request Header

			do {
				// Each dot-separated label is written as a length byte followed by its bytes. The
				// last label is found when no further dot exists.
				dl=hostName.IndexOf('.',dotloc);
				if (dl == -1)
					labellength = hostName.Length-dotloc;
				else labellength=dl-dotloc;
		
				// Put the label length into the byte field
				bytestream[i++]=(byte)labellength;
		
				// Move the label into the byte array
				Array.Copy((Array)qbytestream,dotloc,bytestream, i,labellength);
				i+=labellength;
				dotloc=dl+1;
			} while (dl!=-1);
			bytestream[i++] = 0x00;
			bytestream[i++] = 0x00;
			// QTYPE 15 (MX) followed by QCLASS 1 (IN).
			bytestream[i++] = 0x0F;
			bytestream[i++] = 0x00;
			bytestream[i++] = 0x01;
		
			// Up the transaction ID
			transactionId = (transactionId+1) & 0x7FFF;
			if(transactionId == 0)
				transactionId++;			
			
			// Wait for the reply if the socket is asynchronous
			try{
				long start = Clock.MonotonicMilliseconds();
				if (!Active())
					await SetActiveStateAsync(true);
				await SendAllAsync(bytestream);
				while(Active() && pendingId!=0)
				{
					// The remaining budget is measured from before the socket is activated, so
					// connect and send time count against the timeout.
					int remain = (int) (start + timeoutSeconds*millisPerTimeoutUnit - Clock.MonotonicMilliseconds());
					if(remain<=0)
						throw new CodecException(201,"Timeout.");
					await Lj(remain);
				}
			}
			finally
			{
					// pendingId is cleared even on timeout or exception, so a later ResolveAsync
					// is not rejected as busy.
					lock(syncObject){ pendingId = 0;};
			}

		}
		internal override async Task ProbeAsync()
		{
			await ResolveAsync(null);
		}
		public void SetPort(int startport) {
			UseRemotePort(startport);
		}
		public string GetServerName() {
			return RemoteHost();
		}
		public virtual void SetServer(string val) {
			UseRemoteHost(val);
		}
		public virtual string GetStatus() {
			return statusText;
		}
		
		/// <summary>
		/// Appends the dotted name at offset to sb and returns the offset just after it in the
		/// original position. That is two bytes past the first compression pointer, or one past the
		/// zero terminator. Truncated input returns the buffer length.
		/// </summary>
		private int SkipName(byte[] bytestream, int offset,TextBuilder2 sb)
		{
			if(offset>=bytestream.Length)
					return bytestream.Length;
			int retval=0;
			int jumps=0;
	
			while(offset<bytestream.Length && bytestream[offset]!=0)
			{
				if((bytestream[offset]&0xC0)>0)		// Check for pointer inward
				{
					// Counting jumps against the buffer length stops pointer loops from running
					// forever.
					if(offset+1>=bytestream.Length || ++jumps>bytestream.Length)
						return bytestream.Length;
					if(retval==0)
						retval=offset+2;
					// A pointer's low 14 bits give the absolute offset to continue reading the
					// name from.
					offset=StringUtil.ReadBigEndianInt(bytestream,offset,2) & 0x3fff;
				}
				else
				{
					int len=bytestream[offset];
					if(offset+1+len>bytestream.Length)
						return bytestream.Length;
					if(sb.CharCount()>0)
						sb.Add('.');
					sb.Add(StringUtil.DecodeUtf8Range(bytestream,offset+1,len));
					offset+=len+1;
				}
			}
			if(offset>=bytestream.Length)
				return bytestream.Length;
			return (retval>0)?retval:offset+1;
		}
		

		public override async Task ParseResponseAsync(byte[] response, string domain, int requestId)
		{
			TextBuilder2 sb =new TextBuilder2();
			if(response.Length<12)
				return;
			int id = StringUtil.ReadBigEndianInt(response,0,2);
			// These are the low four bits of the flags, i.e. the response code. Any non-zero code
			// is reported with the question name and parsing stops.
			int qr = (response[3]&0x0f);
			int offset=12,count;
			bool bad=false;
			
			if(qr!=0){
				
				switch(qr)
				{
						case 1:
							statusText = "Format error";
							break;
						case 2:
							statusText = "Server failure";
							break;
						case 3:
							statusText = "Name error";
							break;
						case 4:
							statusText = "Not implemented";
							break;
						case 5:
							statusText = "Refused";
							break;
						default:
							statusText = "Unknown Error";
							break;
				}
				SkipName(response,offset,sb);
				OnResultReceived(id,sb.AsString(),"",0,0,qr,statusText,bad);				   
				return;
			}
	
			int question= StringUtil.ReadBigEndianInt(response,4,2);
			int answer=   StringUtil.ReadBigEndianInt(response,6,2);
			int auths=    StringUtil.ReadBigEndianInt(response,8,2);
			int odds=     StringUtil.ReadBigEndianInt(response,10,2);
	
			if (answer==0)
			{
				statusText ="No mail servers were found.";
				OnResultReceived(id,sb.AsString(),"",0,0,100,statusText,bad);
				return;
			}
	
			// Each question entry is its name followed by 2 bytes of type and 2 of class.
			for (int i=0;i<question;i++)
			{
				offset=SkipName(response,offset,sb)+4;
			}
	
			string bestHost = "";
			int best =65535;
			bool found=false;
			for (int i=0;i<answer;i++)
			{
				TextBuilder2 record =new TextBuilder2();
				offset=SkipName(response,offset,record);
				// An answer needs 10 fixed bytes after its name: type, class, 4-byte TTL and data
				// length.
				if(offset+10>response.Length)
					break;
				int type=StringUtil.ReadBigEndianInt(response,offset,2);
				offset+=2;
				int klass=StringUtil.ReadBigEndianInt(response,offset,2);
				offset+=2;
				int ttl=StringUtil.ReadBigEndianInt(response,offset,4);
				offset+=4;
				count=StringUtil.ReadBigEndianInt(response,offset,2);
				offset+=2;
				// Only IN-class MX records are used. Their data is a 2-byte preference followed by
				// the exchange host name.
				if(type==15 && klass==1 && offset+2<=response.Length){
					int pri=StringUtil.ReadBigEndianInt(response,offset,2);
					found=true;
					record = new TextBuilder2();
		
					SkipName(response,offset+2,record);
					// A strictly lower preference replaces the current best, so on ties the
					// earlier record wins.
					if (pri<best) {
						best=pri ;
						bestHost = record.AsString();
					}
	
					OnResultReceived(id,sb.AsString(),record.AsString(),pri,ttl,qr,"OK",bad);
	
				}
				// The declared data length is used to step to the next record, whatever the record
				// type.
				offset+=count;
			}
			if (!found)
			{
				statusText ="No mail servers were found.";
				OnResultReceived(id,sb.AsString(),"",0,0,100,statusText,bad);
				return;
			}
			xxlocalhost = bestHost;
			statusText = "OK";
	
		}
		public virtual int GetMaxAttempts() {
			return 0;
		}

		public virtual void OnResultReceived(int intid, String q, string domain, int pri, int ttl, int qr, String text, bool ex) {

			// Only a result whose id matches the pending query ends the wait in ResolveAsync. The
			// first reported MX record does this.
			if (intid==pendingId) {
				pendingId = 0;
				NetHelpers.NoOp(syncObject);
			}
			if (listener != null) {
				listener.ReportPart(intid, q, domain, pri, ttl, qr, text, ex);
			}
		}
		public override void FireError(int errorCode, String description) {

			// Clearing pendingId ends the wait loop in ResolveAsync on the next check.
			pendingId = 0;
			if (listener != null) {
				listener.ReportError(errorCode, description);
			}
		}
	}
}
