using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using dradaria.agent.module.tunnel_common.ack;
using dradaria.agent.module.tunnel_common.encryption;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.util;

namespace dradaria.agent.module.tunnel_common.udp
{
	/// <summary>
	/// The datagram side of a UDP tunnel: sends packets to the peer (encrypted, or as they are when they
	/// were encrypted before, for resends), receives and decrypts the peer's packets, and paces the
	/// reading of the application (SentInterval grows while packets need resending and shrinks while
	/// they are acknowledged).
	/// </summary>
	public class UDPCommonUtil
	{
		public const int MAX_SENT_INTERVAL = 200;
		public const int SENT_INTERVAL_STEP = 5;
		/// <summary>How many uuids of received packets are remembered to recognise resent ones.</summary>
		public const int RECEIVED_HISTORY = 4096;

		private readonly UdpClient socket;
		private readonly IPEndPoint peer;
		private readonly TunnelDataEncryptor encryptor;
		private readonly TunnelLogger logger;
		private readonly CommandThreadPool threadPool = new CommandThreadPool();
		private readonly HashSet<string> received = new HashSet<string>();
		private readonly Queue<string> receivedOrder = new Queue<string>();
		private volatile int sentInterval;

		public UDPCommonUtil(UdpClient IN_socket, IPEndPoint IN_peer, TunnelDataEncryptor IN_encryptor, TunnelLogger IN_logger)
		{
			socket = IN_socket;
			peer = IN_peer;
			encryptor = IN_encryptor;
			logger = IN_logger;
		}

		/// <summary>Milliseconds to wait between two reads of the application.</summary>
		public int SentInterval
		{
			get { return sentInterval; }
		}

		public CommandThreadPool getThreadPool
		{
			get { return threadPool; }
		}

		public void imcrementPacketsSentInterval()
		{
			sentInterval = Math.Min(sentInterval + SENT_INTERVAL_STEP, MAX_SENT_INTERVAL);
		}

		public void decrementPacketsSentInterval()
		{
			sentInterval = Math.Max(sentInterval - SENT_INTERVAL_STEP, 0);
		}

		/// <summary>Encrypts the packet's payload (in the packet itself) and sends it.</summary>
		public void sendDataEncrypted(TunnelData tunnelData)
		{
			encryptor.encrypt(tunnelData);
			send(tunnelData);
			Statistics.incNumberOfSentDataPackets();
		}

		public void sendAckEncrypted(TunnelData tunnelData)
		{
			encryptor.encrypt(tunnelData);
			send(tunnelData);
			Statistics.incNumberOfACKSent();
		}

		/// <summary>Sends a packet whose payload is encrypted already (a resent one).</summary>
		public void sendDataNotEncrypted(TunnelData tunnelData)
		{
			send(tunnelData);
			Statistics.incNumberOfResentDataPackets();
		}

		private void send(TunnelData tunnelData)
		{
			byte[] datagram = SupportClass.ToByteArray(tunnelData.toByteArray());
			socket.Send(datagram, datagram.Length, peer);
		}

		/// <summary>
		/// Waits for the next packet of the peer that is for the application (OPEN, SEND, CLOSE ...): an
		/// acknowledgement goes to the ack manager's sent packets, a data packet is recorded there to be
		/// acknowledged, and one received before is acknowledged again but not handed on.
		/// </summary>
		public TunnelData receiveData(AckManager ackManager)
		{
			while (true)
			{
				IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
				byte[] datagram = socket.Receive(ref from);
				TunnelData tunnelData;
				try
				{
					tunnelData = new TunnelData(SupportClass.ToSByteArray(datagram));
					encryptor.decrypt(tunnelData);
				}
				catch (Exception e)
				{
					logger.Error(" *** ERROR: Dropped an unreadable datagram from " + from + ": " + e.Message);
					continue;
				}
				if (tunnelData.Method == TunnelDataUtil.TDATA_ACK)
				{
					Statistics.incNumberOfACKReceived();
					ackManager.recordReceivedPacket(tunnelData);
					continue;
				}
				if (tunnelData.Method == TunnelData.KEEP_ALIVE || tunnelData.Method == TunnelData.HAND_SHAKE)
				{
					return tunnelData;
				}
				ackManager.recordReceivedPacket(tunnelData);
				lock (received)
				{
					if (!received.Add(tunnelData.getTunnelDataUUID))
					{
						Statistics.incNumberOfDuplicateDataPackets();
						continue;
					}
					receivedOrder.Enqueue(tunnelData.getTunnelDataUUID);
					if (receivedOrder.Count > RECEIVED_HISTORY)
					{
						received.Remove(receivedOrder.Dequeue());
					}
				}
				Statistics.incNumberOfReceivedDataPackets();
				return tunnelData;
			}
		}
	}
}
