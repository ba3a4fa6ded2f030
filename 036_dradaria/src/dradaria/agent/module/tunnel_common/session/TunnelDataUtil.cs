using System;

using TunnelLogger = dradaria.agent.module.tunnel_common.util.TunnelLogger;
using AckPacket = dradaria.agent.module.tunnel_common.ack.Report;

namespace dradaria.agent.module.tunnel_common.session
{
    /// <summary>
    /// Builds packets of each type. Session-bound packets must carry a three-part
    /// client:target:guid id.
    /// </summary>
    public class TunnelDataUtil
    {
        /// <summary>The method of an acknowledgement report packet.</summary>
        public const int TDATA_ACK = TunnelData.ACK;

        //
        // This method creates the send type of TunnelData from the specified
		// byte array, and returns the created TunnelData object to the caller.  
		// If failed, this method throws an exception.
		//
		// Parameters:
		// IN_bufer - a byte array containing the received bytes
		// IN_session - the session that the received bytes belongs to
		//
		public virtual TunnelData createSendTunnelData(sbyte[] buffer, int dataSize, Session session)
		{
            TunnelData ret = new TunnelData();
			
			ret.Method = TunnelData.SEND;
			// This consumes a sequence number before the id is checked, so a failed check still
			// advances the session's counter.
			ret.Sequence = session.NextSequenceNumber;
			ret.CompleteSessionUUID = session.SessionUUID;
			String[] sID = ret.CompleteSessionUUID.Split(':');
			if (sID.Length != 3)
			{
				throw new System.Exception("Invalid Session ID - no. of colon are not 3.");
			}
			

			// The data is copied only when dataSize is smaller than the buffer, so the packet
			// carries exactly dataSize bytes. Otherwise the caller's array is shared, not copied.
			if (buffer.Length != dataSize)
			{
				sbyte[] temp = new sbyte[dataSize];
                System.Array.Copy(buffer, 0, temp, 0, dataSize);
				ret.Buffer = temp;
			}
			else
			{
				ret.Buffer = buffer;
			}
			
			return ret;
		}
		
		
		//
		// This method creates a close type of TunnelData from the passed session
		// object, and returns the created TunnelData object to the caller
		// with an empty buffer.  If failed, this method throws an exception.
		//
		// Parameters:
		// IN_session - a session that will generate a close type of TunnelData
		//
		public virtual TunnelData createCloseTunnelData(Session session)
		{
			
			TunnelData ret = new TunnelData();
			
			ret.Method = TunnelData.CLOSE;
			ret.CompleteSessionUUID = session.SessionUUID;
			String[] sID = ret.CompleteSessionUUID.Split(':');
			if (sID.Length != 3)
			{
				throw new System.Exception("Invalid Session ID - no. of colon are not 3.");
			}
			
			// Here the id is checked first, so an invalid id uses up no sequence number.
			ret.Sequence = session.NextSequenceNumber;
			ret.Buffer = SupportClass.ToSByteArray(SupportClass.ToByteArray(""));
			return ret;
		}

		/// Creates a TunnelData carrying the passed report.
		public static TunnelData createTunnelDataWithReport(AckPacket report, int typeOfPacket, string completeSessionUUID)
		{
            TunnelData tunnel = new TunnelData();
			tunnel.Method = typeOfPacket;
			tunnel.CompleteSessionUUID = completeSessionUUID;
			// Report packets always carry sequence 0.
			tunnel.Sequence = 0;
			tunnel.Buffer = report.toByteArray();
			return tunnel;
		}
				

		//
		// This method creates a "no operation" type of TunnelData from the passed session
		// object, and returns the created TunnelData object to the caller
		// with an empty buffer.  If failed, this method throws an exception.
		//
		// Parameters:
		// IN_session - a session that will generate a "no operation" type of TunnelData
		//
		public virtual TunnelData createNOOPTunnelData(Session session)
		{
			
			TunnelData ret = new TunnelData();
			
			ret.Method = TunnelData.NOOP;
			ret.CompleteSessionUUID = session.SessionUUID;
			String[] sID = ret.CompleteSessionUUID.Split(':');
			if (sID.Length != 3)
			{
				throw new System.Exception("Invalid Session ID - no. of colon are not 3.");
			}

			// NOOP uses sequence 0 and does not advance the session counter.
			ret.Sequence = 0;
			ret.Buffer = SupportClass.ToSByteArray(SupportClass.ToByteArray(""));
			return ret;
		}
		
		/// <summary>
		/// Creates a keep alive type of TunnelData with a generated session name.
		/// </summary>
		/// <returns>tunnel data without real targetID and session names</returns>
        public static TunnelData createKeepAliveTunnelData()
		{
			TunnelData tunnelData = new TunnelData();
			tunnelData.Method = TunnelData.KEEP_ALIVE;
			// A random three-part id, so the packet belongs to no real session.
			string sessionName = System.Guid.NewGuid() + ":" + System.Guid.NewGuid() + ":" + System.Guid.NewGuid();
			tunnelData.CompleteSessionUUID = sessionName;
			tunnelData.Sequence = 0;
			tunnelData.Buffer = SupportClass.ToSByteArray(SupportClass.ToByteArray(""));
			return tunnelData;
		}

        public static TunnelData createAckTunnelData()
        {
            TunnelData tunnelData = new TunnelData();
            tunnelData.Method = TunnelData.ACK;
            string sessionName = System.Guid.NewGuid() + ":" + System.Guid.NewGuid() + ":" + System.Guid.NewGuid();
            tunnelData.CompleteSessionUUID = sessionName;
            tunnelData.Sequence = 0;
            tunnelData.Buffer = SupportClass.ToSByteArray(SupportClass.ToByteArray(""));

            return tunnelData;
        }

		/// <summary>
		/// Creates the hand shake tunnel data, it sets type of tunnel data as hand shake
		/// </summary>
		/// <returns>tunnel data without real targetID and session names</returns>
		public static TunnelData createHandShakeTunnelData(string fromWhom)
		{
			TunnelData tunnelData = new TunnelData();
			tunnelData.Method = TunnelData.HAND_SHAKE;
			string sessionName = System.Guid.NewGuid() + ":" + System.Guid.NewGuid() + ":" + System.Guid.NewGuid();
			tunnelData.CompleteSessionUUID = sessionName;
			tunnelData.Sequence = 0;
			// The caller's text is the payload.
			tunnelData.Buffer = SupportClass.ToSByteArray(SupportClass.ToByteArray(fromWhom));
			return tunnelData;
		}
    }
}
