using System;
using System.Text;
using System.IO;
using log4net;

using AckPacket       = dradaria.agent.module.tunnel_common.ack.Report;
using TunnelConstants = dradaria.agent.module.tunnel_common.http.TunnelConstants;

using TunnelLogger    = dradaria.agent.module.tunnel_common.util.TunnelLogger;

namespace dradaria.agent.module.tunnel_common.session
{
	/// <summary>
	/// One tunnel packet. On the wire it is a CRLF-separated text header, with session id,
	/// sequence, method, padded-bit count and packet uuid in that order, followed by the payload
	/// bytes.
	/// </summary>
	public sealed class TunnelData
	{
		/// <summary>  Specifies the method of this data packet.
		/// <P>
		/// The <code>TunnelData</code> can access informaton through the use of the
		///  set or get methods.
		/// The body field contains the encoded contents and can be set as a string.  The buffer
		/// can be set as a byte array.
		/// The contents of the string set to the body field can be acquired by the getBody
		/// method.  The buffer that is set by the setBuffer method can be acquired by the
		/// getBuffer method.
		/// </summary>
		public const int OPEN = 0;

		/// <summary>Specifies the method of this data packet.</summary>
		public const int SEND = 1;
		/// <summary>  Specifies the method of this data packet.</summary>
		public const int CLOSE = 2;
		/// <summary>  specificies the method of this data packet</summary>
		public const int NOOP = 3;
		
		/// <summary>  specificies the method of this data packet to send it to server for
		/// client to register for target
		/// </summary>
		public const int REGISTER_CLIENT = 4;
		// it will contain client uuid + target uuid
		
		/// <summary>  specificies the method of this data packet to send it to server for
		/// target to register with its uuid
		/// </summary>
		public const int REGISTER_TARGET = 5;
		/// <summary>
		/// Client Registation successful
		/// </summary>
		public const int REGISTERED_CLIENT = 6;
		/// <summary>
		/// target registation successful
		/// </summary>
		public const int REGISTERED_TARGET = 7;
		/// <summary>
		/// for sending keep alive request
		/// </summary>
		public const int KEEP_ALIVE = 8;
		/// <summary>
		/// for sending hand shack
		/// </summary>
		public const int HAND_SHAKE = 9;
		/// <summary>
		/// for sending time taken acknowledgement at server
		/// </summary>
		public const int ACK = 10;
		
		/// <summary>
		/// This method is to close all the sessions on the recipient's end.
		/// </summary>
		public const int CLOSE_ALL_SESSIONS = 11;

		private TunnelLogger Logger = new TunnelLogger(LogManager.GetLogger(typeof(TunnelData)));

		private int method;
		private string completeSessionUUID;
		private int sequence;
		private long suspensionTime;
		private int numberOfPaddedBitsForEncryption;
		private sbyte[] buffer;
		/// <summary>  Creates an empty NOOP <code>TunnelData</code> with generated uuids.
		/// 
		/// </summary>
		public TunnelData()
		{
			method = NOOP;

			string generatedUUID = System.Guid.NewGuid().ToString();
			// The placeholder id has three parts, so splitting it fills client, target and
			// session.
			completeSessionUUID = generatedUUID + ":" + generatedUUID + ":" + generatedUUID;
			sequence = 0;
			tunnelUUID = Guid.NewGuid().ToString();
			buffer = SupportClass.ToSByteArray(SupportClass.ToByteArray(""));
		}
		/// Get Method
		public int Method {
			get {
				return method;
			}
			set {
				if (value < 0)
				{
					throw new System.Exception("Invalid argument was provided. IN_method can not be negative");
				}
				method = value;
			}
		}
		public int Sequence {
			get {
				return sequence;
			}
			set {
				if (value < 0)
				{
					throw new System.Exception("Invalid argument was provided. IN_sequence can not be negative");
				}
				sequence = value;
			}
		}
		public string CompleteSessionUUID {
			get {
				return completeSessionUUID;
			}
			set {
				if ((System.Object) value == null || value.Equals(""))
				{
					throw new System.Exception("Invalid argument was provided. IN_sessionName");
				}
				completeSessionUUID = value;
				// Re-splitting keeps ClientUUID, TargetUUID and SessionUUID in step with the new
				// id.
				splitCompleteSessionUUID();
			}
		}
		public sbyte[] Buffer {
			get {
				return buffer;
			}
			set {
				if (value == null)
					throw new System.Exception("Argument can not be null in_buffer");
				buffer = value;
			}
		}
		private string clientUUID;
		private string targetUUID;
		private string sessionUUID;
		public string ClientUUID {
			get {
				return clientUUID;
			}
		}
		public string TargetUUID {
			get {
				return targetUUID;
			}
		}
		public string SessionUUID {
			get {
				return sessionUUID;
			}
		}
		public long SuspensionTime {
			get {
				return suspensionTime;
			}
			set {
				suspensionTime = value;
			}
		}
		public string ClientTargetUUIDsPair {
			get {
				if (clientUUID == null)
				{
					throw new System.Exception("clientUUID is null");
				}
				if (targetUUID == null)
				{
					throw new System.Exception("targetUUID is null");
				}
				return clientUUID + ":" + targetUUID;
			}
		}
		/// <returns> number of bits/bytes(in arduino) appended at the end.
		/// </returns>
		public int NumberOfPaddedBits {
			get {
				return numberOfPaddedBitsForEncryption;
			}
			set {
				// Only an upper bound of 15 is enforced; negative values are accepted.
				if (value > 15)
				{
					throw new System.Exception("Number of padded bits can not be larger than 15");
				}
				numberOfPaddedBitsForEncryption = value;
			}
		}
		/// <returns> tunneldata uuid for Session.
		/// Note: generated for each tunnel data to avoid duplication.
		/// </returns>
		private string tunnelUUID;
		public string getTunnelDataUUID {
			get {
				return tunnelUUID;
			}
		}

		/// <summary>  Creates a TunnelData based on an array of bytes.
		/// <P>
		/// The complete session uuid, sequence, method, number of padded bits and
		/// tunnel data uuid are read as separate lines from the start of the array;
		/// the remaining bytes become the buffer.
		/// 
		/// </summary>
		/// <param name="body">
		/// </param>
		public TunnelData(sbyte[] body)
		{
			try
			{
				System.IO.MemoryStream ms = new System.IO.MemoryStream(SupportClass.ToByteArray(body));
				System.IO.StreamReader isr = new System.IO.StreamReader(new System.IO.StreamReader(ms, System.Text.Encoding.GetEncoding(dradaria.agent.module.tunnel_common.interfaces.ICharactersEncoding_Fields.CS_ISO_8859_1)).BaseStream, new System.IO.StreamReader(ms, System.Text.Encoding.GetEncoding(dradaria.agent.module.tunnel_common.interfaces.ICharactersEncoding_Fields.CS_ISO_8859_1)).CurrentEncoding);
				
				int headerLength = 0;
				System.String line = null;
				{
					line = isr.ReadLine();
					
					if (line == null)
						return ;
					
					// The 2 counts the CRLF that ReadLine drops. This assumes each header line
					// ends in CRLF and that each character is one ISO-8859-1 byte. For example, a
					// 40-character id line takes up 42 bytes.
					headerLength += line.Length + 2;
					
					completeSessionUUID = line;
					
					line = isr.ReadLine();
					
					headerLength += line.Length + 2;
					
					sequence = System.Int32.Parse(line);
					if (sequence < 0)
					{
						throw new System.Exception("Invalid packet header: sequence can not be negative");
					}
					
					line = isr.ReadLine();
					
					headerLength += line.Length + 2;
					
					method = System.Int32.Parse(line);
					// NOOP packets keep the whole id as SessionUUID without splitting it.
					if (NOOP == method)
					{
						sessionUUID = completeSessionUUID;
					}
					else
					{
						this.splitCompleteSessionUUID();
					}

					line = isr.ReadLine();
					
					headerLength += line.Length + 2;
					
					numberOfPaddedBitsForEncryption = System.Int32.Parse(line);
					
					//send additional string data
					line = isr.ReadLine();
					
					headerLength += line.Length + 2;
					
					tunnelUUID = line;
					
					// The payload is everything after the five header lines. For example, a
					// 120-byte packet with a 100-byte header leaves a 20-byte buffer.
					int buffer_size = body.Length - headerLength;
					if (buffer_size < 0)
					{
						throw new System.Exception("Invalid packet header: header is longer than the packet");
					}
					buffer = new sbyte[buffer_size];
					Array.Copy(body, headerLength, buffer, 0, buffer_size);
				}
			}
			catch (System.Exception exc)
			{
				throw exc;
			}
		}
		
		/// <summary>  This method parses a client session to get the constituent uuids.
		/// 
		/// </summary>
		private void  splitCompleteSessionUUID()
		{
			
			string completeSessionUUID = this.completeSessionUUID;
			// With 3 parts the client, target and session fields are set. With 2 parts only client
			// and target are set. Any other count stores the first part as the target.
			string[] tunnelIDNames = completeSessionUUID.Split(':');
            if (tunnelIDNames.Length == 3)
            {
                clientUUID = tunnelIDNames[0];
                targetUUID = tunnelIDNames[1];
                sessionUUID = tunnelIDNames[2];
                return;
            }
            else if (tunnelIDNames.Length == 2)
            {
                clientUUID = tunnelIDNames[0];
                targetUUID = tunnelIDNames[1];
                return;
			}
			else
				targetUUID = tunnelIDNames[0];
            return;
		}
		
		/// <summary>  Return the entire contents of this <code>TunnelData</code> as a byte array.
		/// 
		/// </summary>
		/// <returns>The byte array of this TunnelData
		/// </returns>
		public sbyte[] toByteArray()
		{
            StringBuilder headerString = new StringBuilder(TunnelConstants.HEADER_SIZE);
            headerString.Append(completeSessionUUID);
            headerString.Append("\r\n");
            headerString.Append(sequence);
            headerString.Append("\r\n");
            headerString.Append(method);
            headerString.Append("\r\n");
            headerString.Append(numberOfPaddedBitsForEncryption);
            headerString.Append("\r\n");
            headerString.Append(tunnelUUID);
            headerString.Append("\r\n");

            sbyte[] headerSByte = SupportClass.ToSByteArray(SupportClass.ToByteArray(headerString.ToString()));
			// The encoded header may not exceed HEADER_SIZE. The payload is not included in this
			// limit.
			if (headerSByte.Length > TunnelConstants.HEADER_SIZE)
			{
				this.Logger.Error(" ***** ERROR: Header of the payload is to larger- assign more space to PACKET_HEADER_SIZE");
				throw new Exception("Header of the payload is to larger- assign more space to PACKET_HEADER_SIZE");
			}
			
			
			sbyte[] tempBuffer = new sbyte[headerSByte.Length + buffer.Length];
			Array.Copy(headerSByte, 0, tempBuffer, 0, headerSByte.Length);
			Array.Copy(buffer, 0, tempBuffer, headerSByte.Length, buffer.Length);
			
			
			return tempBuffer;

		}

        public string GetMethodNameToString()
		{
			
			if (method == OPEN) {
				return "OPEN";
			} else if (method == SEND) {
				return "SEND";
			} else if (method == CLOSE) {
				return "CLOSE";
			} else if (method == NOOP) {
				return "NOOP";
			} else if (method == REGISTER_CLIENT) {
				return "REGISTER_CLIENT";
			} else if (method == REGISTER_TARGET) {
				return "REGISTER_TARGET";
			} else if (method == REGISTERED_CLIENT) {
				return "REGISTERED_CLIENT";
			} else if (method == REGISTERED_TARGET) {
				return "REGISTERED_TARGET";
			} else if (method == KEEP_ALIVE) {
				return "KEEP_ALIVE";
			} else if (method == HAND_SHAKE) {
				return "HAND_SHAKE";
			} else if (method == ACK) {
				return "ACK";
			}else if (method == CLOSE_ALL_SESSIONS) {
				return "CLOSE_ALL_SESSIONS";
			}else {
				return "Unknown";
			}
		}

		/// <summary>
		/// Note the argument order: the client comes first in the result even though the target is
		/// the first parameter.
		/// </summary>
		public static string GenerateCompleteSessionUUID(string target, string client)
		{
			return client + ":" + target + ":" + Guid.NewGuid().ToString();
		}
	}
}
