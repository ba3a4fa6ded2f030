using System;
using System.Net.Sockets;
using TcpClient = System.Net.Sockets.TcpClient;

using IHandler     = dradaria.agent.module.tunnel_common.interfaces.IHandler;
using TunnelLogger = dradaria.agent.module.tunnel_common.util.TunnelLogger;

namespace dradaria.agent.module.tunnel_common.session
{
	/// <summary>  This class represents a single session that record information about a single virtual connection between
	/// two machines.
	/// 
	/// 
	/// </summary>
	public sealed class Session
	{
		/// <summary>
		/// Each read hands out the current receive sequence and advances it under the lock. The
		/// first read returns 0. Once the counter reaches 9999 it is reset, so the value returned
		/// after 9998 is 0 and the range stays 0..9998, matching the 9999 slots of dataArray.
		/// </summary>
		public int NextSequenceNumber {
			// fetches the sequence number and returns it to the callee
			get {
				int temp;
				
				lock (this._lockObject)
				{
					if (receiveSequence == 9999)
						receiveSequence = 0;
					receiveSequence++;
					temp = receiveSequence - 1;
				}
				
				return temp;
			}
		}
		/// <returns> receiveSequence for Session.
		/// </returns>
		public int SequenceNumber {
			get {
				return receiveSequence;
			}
		}
		/// <returns> sessionUUID for Session.
		/// </returns>
		public string SessionUUID {
			get {
				return sessionUUID;
			}
		}
		/// <returns> busy for Session.
		/// </returns>
		public bool Busy {
			get {
				return busy;
			}
		}
		/// <summary>
		/// Takes the packet in the slot for sendSequence, clears that slot and advances. It wraps
		/// from 9998 to 0, like NextSequenceNumber. The result is null if that packet has not
		/// arrived yet, and the session is still marked busy.
		/// </summary>
		public TunnelData NextTunnelData {
			get {
				TunnelData ret;
				
				lock (this._lockObject)
				{
					ret = (TunnelData) dataArray[sendSequence];
					busy = true;
					dataArray[sendSequence] = null;
					sendSequence++;
					if (sendSequence == 9999)
						sendSequence = 0;
				}
				
				return ret;
			}
		}
		/// <returns> The socket connection used by this Session.
		/// </returns>
		public TcpClient Socket {
			get {
				return socket;
			}
			// Giving the session a socket marks it not busy.
			set {
				socket = value;
				busy = false;
			}
		}
		
		public bool Closed {
			get {
				bool isClosed;
				
				lock (this._lockObject)
				{
					isClosed = closed;
				}
				
				return isClosed;
			}
		}
		public IHandler Handler {
			get {
				return handler;
			}
			set {
				handler = value;
			}
		}
		public string RemoteControlTaskId {
			get {
				return remoteControlTaskId;
			}
			set {
				remoteControlTaskId = value;
			}
		}
		private TcpClient socket;
		private int receiveSequence;
		private int sendSequence;
		private System.Object[] dataArray;
		private string sessionUUID;
		private bool busy;
		private System.Object _lockObject = new System.Object();
		private bool closed;
		
		private IHandler handler;
		
		private string remoteControlTaskId;
		
		/// <summary>  Creates a <code>Session</code>.
		/// 
		/// </summary>
		/// <param name="IN_sessionUUID">1:1:1
		/// </param>
		public Session(string IN_sessionUUID)
		{
			// The id must be non-empty. Sessions built this way start busy and have no socket.
			if ((System.Object) IN_sessionUUID == null || IN_sessionUUID.Equals(""))
				throw new System.Exception("Invalid argument was provided. IN_sessionUUID");
			sessionUUID = IN_sessionUUID;
			receiveSequence = 0;
			sendSequence = 0;
			// One slot for each sequence number 0..9998. A packet is stored at the index equal to
			// its sequence, so packets sent out of order are held until their turn.
			dataArray = new System.Object[9999];
			for (int i = 0; i < 9999; i++)
				dataArray[i] = null;
			busy = true;
			closed = false;
		}
		
		/// <summary>  Creates a <code>Session</code>.
		/// 
		/// </summary>
		/// <param name="IN_socket">The socket that this session will represent
		/// </param>
		public Session(TcpClient IN_socket, string IN_clientUUID, string IN_targetUUID)
		{
			if (IN_socket == null)
				throw new System.ArgumentNullException("Argument can not be null IN_socket");
			if (IN_clientUUID == null || IN_clientUUID.Equals(""))
				throw new System.ArgumentNullException("Invalid argument was provided. IN_clientUUID");
			if (IN_targetUUID == null || IN_targetUUID.Equals(""))
				throw new System.ArgumentNullException("Invalid argument was provided. IN_targetUUID");

			socket = IN_socket;
			receiveSequence = 0;
			sendSequence = 0;
			dataArray = new System.Object[9999];
			for (int i = 0; i < 9999; i++)
				dataArray[i] = null;
			busy = false;
			closed = false;
			
			// The id has the form client:target:guid. The sending helpers in TunnelDataUtil need
			// exactly three colon-separated parts, so neither uuid may contain ':'.
			this.sessionUUID = IN_clientUUID + ":" + IN_targetUUID + ":" + System.Guid.NewGuid();
		}
		
		/// <summary>  Adds a <code>TunnelData</code> to TunnelData array.
		/// 
		/// </summary>
		/// <param name="tunnelData">A new TunnelData to add
		/// </param>
		public void  putData(TunnelData tunnelData)
		{
			lock (this._lockObject)
			{
				if (tunnelData == null)
					throw new System.Exception("Argument can not be null tunnelData");
				if (tunnelData.Sequence < 0 || tunnelData.Sequence >= dataArray.Length)
					throw new System.Exception("Invalid argument was provided. tunnelData sequence out of range: " + tunnelData.Sequence);
				// A packet with the same sequence overwrites one that has not yet been taken.
				dataArray[tunnelData.Sequence] = tunnelData;
			}
		}
		
		/// <summary>  Checks if queue still busy(still have data to send) the session's ID.
		/// 
		/// </summary>
		/// <returns> true if there is another tunneldata
		/// </returns>
		public bool hasNextTunnelData()
		{
			//checks if the head of the queue is emtpy
			//if empty returns false or else true
			if (dataArray[sendSequence] != null)
				return true;
			else
				return false;
		}
		
		/// <summary>  This method clear the busy flag.
		/// 
		/// </summary>
		public void  clearBusy()
		{
			lock (this._lockObject)
			{
				busy = false;
			}
		}
		
		/// <summary>  Closes the <code>Session</code> by marking it as closed.
		/// 
		/// </summary>
		public void  close()
		{
			lock (this._lockObject)
			{
				closed = true;
			}
		}
	}
}
