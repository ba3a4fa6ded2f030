/*
 * Runs one TCP connection on top of BufferedConnection: setters record options under SyncRoot and
 * push them to a socket that is already connected, while ApplySocketOptions pushes the recorded
 * values once a connect succeeds. Host names are resolved on background threads while the calling
 * thread waits for an address or an error on the owner. StartConnect picks or creates the socket,
 * and ConnectSocket binds and connects it on a background thread before OnConnected starts
 * processing. NotifyReady issues asynchronous receives that finish in OnReceiveCompleted, and
 * SendCore sends in a loop, handing would-block waits to worker threads that run WaitForWritable.
 * Many paths compare a saved socket reference with the current socket to notice that the
 * connection was replaced.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
namespace CloudStorage2
{
  internal sealed class TcpConnection2 : BufferedConnection
  {
    /// <summary>
    /// A new object is created for each name resolution in ParseLong; ResolveRemoteHost only works
    /// when the token it receives is this same object, and ParseLong clears it once its wait ends.
    /// </summary>
    private object remoteResolveToken = (object) null;
    private IPAddress remoteAddress = (IPAddress) null;
    private object localResolveToken = (object) null;
    private IPAddress localAddress = (IPAddress) null;
    /// <summary>
    /// Created only by SetIPVersion(3) and dropped by any other SetIPVersion call; it caches which
    /// address pair last worked for the current host strings.
    /// </summary>
    private TcpConnection2.HappyEyeballsSelector happyEyeballs = (TcpConnection2.HappyEyeballsSelector) null;
    private string remoteHost = "";
    private int remotePort = 0;
    /// <summary>
    /// useIPv6 picks the family for wildcard local addresses and for choosing among resolved
    /// addresses; ipVersion 1 or 2 turns it on, and with 2 it follows the remote address family.
    /// </summary>
    private bool useIPv6 = false;
    private int ipVersion = 0;
    private string localHost = "";
    private int localPort = 0;
    /// <summary>
    /// Defaults depend on the OS major version: below 6 both buffers are 65536 bytes, otherwise
    /// receive is 1048576 and send is 262144.
    /// </summary>
    private int receiveBufferSize = EnvironmentInfo.GetOsMajorVersion() < 6 ? 65536 : 1048576;
    private int sendBufferSize = EnvironmentInfo.GetOsMajorVersion() < 6 ? 65536 : 262144;
    private bool linger = true;
    private int lingerTime = 0;
    private bool debug = false;
    private bool keepAlive = false;
    private int keepAliveTime = 0;
    private int keepAliveInterval = 0;
    /// <summary>
    /// True while ConnectSocket runs; ClearHandlerState uses it to skip shutting down a socket
    /// whose connect has not finished.
    /// </summary>
    private bool connecting = false;
    /// <summary>
    /// Selects the Send overload that reports a SocketError in sendError instead of throwing.
    /// </summary>
    private bool useSendErrorCode = false;
    private SocketError sendError = SocketError.Success;
    /// <summary>
    /// Built once in the constructor so every BeginReceive in NotifyReady reuses the same delegate.
    /// </summary>
    private AsyncCallback receiveCallback = (AsyncCallback) null;
    /// <summary>
    /// Microseconds passed to Socket.Poll for each writability check in SendCore; when PollInterval
    /// is above zero SendCore sleeps that long between polls, otherwise it calls
    /// owner.WaitRemaining.
    /// </summary>
    public int PollTimeout = 1000;
    public int PollInterval = -1;

    internal TcpConnection2(SecureSocketClient client, Socket acceptedSocket, object context)
      : base(client, acceptedSocket, context)
    {
      this.receiveCallback = new AsyncCallback(this.OnReceiveCompleted);
    }

    public override void DisposeCore(bool disposing)
    {
      base.DisposeCore(disposing);
    }

    /// <summary>
    /// Prefers the address of the connected peer and falls back to the configured host string,
    /// which stays empty until ParseLong sets one; endpoint failures are rethrown as
    /// CryptoException.
    /// </summary>
    public string GetRemoteHost()
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.RemoteEndPoint != null)
        {
          try
          {
            return ((IPEndPoint) this.socket.RemoteEndPoint).Address.ToString();
          }
          catch (Exception ex)
          {
            throw new CryptoException(ex);
          }
        }
        return this.remoteHost;
      }
    }

    /// <summary>
    /// Stores the remote host and derives remoteAddress: a literal is parsed at once, while a name
    /// is resolved by ResolveRemoteHost on a background thread as this caller waits holding
    /// SyncRoot. Null or empty leaves remoteAddress null, so StartConnect later fails with code
    /// 102.
    /// </summary>
    public void ParseLong(string host)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null)
          throw new CryptoException(101, "Cannot change the RemoteHost at this time. A connection is in progress.");
        this.remoteHost = host == null ? "" : host;
        this.remoteAddress = (IPAddress) null;
        if (this.remoteHost.Length == 0)
          return;
        if (IPAddress.TryParse(this.remoteHost, out this.remoteAddress))
        {
          // With ipVersion 2 the family follows the parsed address, and a local address of the
          // other family is dropped so StartConnect picks a matching wildcard.
          if (this.ipVersion == 2)
          {
            this.useIPv6 = this.remoteAddress.AddressFamily == AddressFamily.InterNetworkV6;
            if (this.localAddress != (IPAddress) null && this.localAddress.AddressFamily != this.remoteAddress.AddressFamily)
              this.localAddress = (IPAddress) null;
          }
        }
        else
        {
          this.remoteAddress = (IPAddress) null;
          this.remoteResolveToken = new object();
          try
          {
            this.owner.ResetSession();
            new Thread(new ThreadStart(this.RunResolveRemote)).Start();
            // This loop stops either on a resolved address or on an error recorded by
            // ResolveRemoteHost.
            while (this.remoteAddress == (IPAddress) null && this.owner.Error == null)
              this.owner.WaitRemaining();
          }
          finally
          {
            this.remoteResolveToken = (object) null;
          }
        }
      }
    }

    /// <summary>
    /// Falls back from the bound local endpoint to the configured local host, then to the machine's
    /// host name when neither is set.
    /// </summary>
    public string GetLocalHost()
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.LocalEndPoint != null)
        {
          try
          {
            return ((IPEndPoint) this.socket.LocalEndPoint).Address.ToString();
          }
          catch (Exception ex)
          {
            throw new CryptoException(ex);
          }
        }
        if (this.localHost.Length > 0)
          return this.localHost;
        return Dns.GetHostName();
      }
    }

    /// <summary>
    /// Same flow as ParseLong for the local side, but with no family adjustment for ipVersion 2; an
    /// empty host leaves localAddress null so StartConnect uses a wildcard.
    /// </summary>
    public void SetLocalHost(string host)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null)
          throw new CryptoException(1119, "Cannot change the LocalHost at this time. A connection is in progress.");
        if (host == null)
          host = "";
        this.localHost = host;
        this.localAddress = (IPAddress) null;
        if (this.localHost.Length == 0)
          return;
        if (IPAddress.TryParse(this.localHost, out this.localAddress))
          return;
        this.localResolveToken = new object();
        try
        {
          this.owner.ResetSession();
          new Thread(new ThreadStart(this.RunResolveLocal)).Start();
          while (this.localAddress == (IPAddress) null && this.owner.Error == null)
            this.owner.WaitRemaining();
        }
        finally
        {
          this.localResolveToken = (object) null;
        }
      }
    }

    /// <summary>
    /// Returns the port actually bound once a local endpoint exists, else the configured localPort,
    /// where 0 leaves the choice to ConnectSocket's binding.
    /// </summary>
    public int GetMessageTag()
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.LocalEndPoint != null)
        {
          try
          {
            return ((IPEndPoint) this.socket.LocalEndPoint).Port;
          }
          catch (Exception ex)
          {
            throw new CryptoException(ex);
          }
        }
        return this.localPort;
      }
    }

    /// <summary>
    /// Sets remotePort; like the other endpoint setters it refuses while any socket object exists,
    /// connected or not.
    /// </summary>
    public void SetCodePage(int port)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null)
          throw new CryptoException(100, "Cannot change the RemotePort at this time. A connection is in progress.");
        this.remotePort = port;
      }
    }

    public void SetLocalPort(int port)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null)
          throw new CryptoException(106, "Cannot change the LocalPort at this time. A connection is in progress.");
        this.localPort = port;
      }
    }

    /// <summary>
    /// Maps onto ipVersion 1 or 0 without the lock and without touching happyEyeballs, so a
    /// selector made by SetIPVersion(3) is kept though ipVersion is no longer 3.
    /// </summary>
    public void SetUseIPv6(bool value)
    {
      this.useIPv6 = value;
      this.ipVersion = value ? 1 : 0;
    }

    public bool GetCodePage()
    {
      return this.useIPv6;
    }

    /// <summary>
    /// Accepts 0 to 3: 1 and 2 turn useIPv6 on, 0 and 3 turn it off, and 3 creates a fresh
    /// HappyEyeballsSelector, dropping any cached candidates.
    /// </summary>
    public void SetIPVersion(int version)
    {
      if (version < 0 || version > 3)
        throw new Exception("Invalid IPVersion value.");
      this.ipVersion = version;
      this.useIPv6 = version == 1 || version == 2;
      this.happyEyeballs = this.ipVersion == 3 ? new TcpConnection2.HappyEyeballsSelector() : (TcpConnection2.HappyEyeballsSelector) null;
    }

    public int GetIPVersion()
    {
      return this.ipVersion;
    }

    /// <summary>
    /// Returns the ring buffer length; ConnectSocket's platform check calls
    /// CryptoBase.IsMonoRuntime, not this method.
    /// </summary>
    public int IsMonoRuntime()
    {
      lock (this.SyncRoot)
      {
        return this.ringBuffer.Length;
      }
    }

    /// <summary>
    /// Unlike SetBufferSize, this reallocates ringBuffer and handlerBuffer to the new size, so it
    /// is refused once connected; on an unconnected socket the option is set directly and a failure
    /// there propagates to the caller.
    /// </summary>
    public void SetReceiveBufferSize(int size)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.Connected)
          throw new CryptoException(0, "Cannot change the RecvBufferSize at this time. A connection is in progress.");
        if (this.socket != null)
          this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, size);
        this.receiveBufferSize = size;
        this.ringBuffer = new byte[size];
        this.handlerBuffer = new byte[size];
      }
    }

    /// <summary>
    /// Records the receive buffer size and, when connected, applies it only above 2048 bytes,
    /// ignoring failures; ApplySocketOptions uses the same threshold on the next connect, and the
    /// in-memory buffers keep their size.
    /// </summary>
    public void SetBufferSize(int size)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.Connected)
        {
          try
          {
            if (size > 2048)
              this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, size);
          }
          catch
          {
          }
        }
        this.receiveBufferSize = size;
      }
    }

    /// <summary>
    /// Returns the recorded receive size, which ApplySocketOptions overwrites with the socket's
    /// real value when setting it fails.
    /// </summary>
    public int IsFlowControlled()
    {
      lock (this.SyncRoot)
      {
        return this.receiveBufferSize;
      }
    }

    /// <summary>
    /// Send-side counterpart of SetBufferSize with the same 2048-byte threshold.
    /// </summary>
    public void SetStatus(int size)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.Connected)
        {
          try
          {
            if (size > 2048)
              this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, size);
          }
          catch
          {
          }
        }
        this.sendBufferSize = size;
      }
    }

    /// <summary>
    /// Returns sendBufferSize; ConnectSocket calls base.IsAutoReconnect explicitly, which is the
    /// base class member, not this method.
    /// </summary>
    public int IsAutoReconnect()
    {
      lock (this.SyncRoot)
      {
        return this.sendBufferSize;
      }
    }

    /// <summary>
    /// Translates the flag into a LingerOption: true with lingerTime 5 gives LingerOption(true, 5),
    /// true with lingerTime 0 gives LingerOption(false, 0), and false gives LingerOption(true, 0).
    /// The flag is stored even when no socket is connected or applying it fails.
    /// </summary>
    public void SetLinger(bool value)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.Connected)
        {
          try
          {
            LingerOption lingerOption = (LingerOption) null;
            if (value)
            {
              lingerOption = this.lingerTime != 0 ? new LingerOption(true, this.lingerTime) : new LingerOption(false, 0);
            }
            else
            {
              lingerOption = new LingerOption(true, 0);
            }
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, (object) lingerOption);
          }
          catch
          {
          }
        }
        this.linger = value;
      }
    }

    public bool GetCharsetName()
    {
      lock (this.SyncRoot)
      {
        return this.linger;
      }
    }

    /// <summary>
    /// Re-applies the current linger flag so a connected socket picks up the new time at once.
    /// </summary>
    public void SetLingerTime(int time)
    {
      this.lingerTime = time;
      this.SetLinger(this.linger);
    }

    /// <summary>
    /// Returns lingerTime; StartConnect calls base.IsKeepAlive explicitly to reach the base class
    /// member of this name.
    /// </summary>
    public int IsKeepAlive()
    {
      lock (this.SyncRoot)
      {
        return this.lingerTime;
      }
    }

    /// <summary>
    /// When CryptoBase.IsWindowsPlatform() is true and keep-alive is being enabled with a custom
    /// time or interval, IOControl KeepAliveValues gets a 12-byte buffer of three uints: on flag,
    /// time, interval. A zero falls back to 7200000 for time and 1000 for interval, so time 0 with
    /// interval 5000 sends 7200000 and 5000. Otherwise only the plain KeepAlive option is set.
    /// </summary>
    public void SetEnabled(bool value)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.Connected)
        {
          try
          {
            if (CryptoBase.IsWindowsPlatform() & value && (this.keepAliveTime > 0 || this.keepAliveInterval > 0))
            {
              byte[] optionValue = new byte[12];
              BitConverter.GetBytes(value ? 1U : 0U).CopyTo((Array) optionValue, 0);
              BitConverter.GetBytes(this.keepAliveTime > 0 ? (uint) this.keepAliveTime : 7200000U).CopyTo((Array) optionValue, 4);
              BitConverter.GetBytes(this.keepAliveInterval > 0 ? (uint) this.keepAliveInterval : 1000U).CopyTo((Array) optionValue, 8);
              this.socket.IOControl(IOControlCode.KeepAliveValues, optionValue, (byte[]) null);
            }
            else
              this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, value ? 1 : 0);
          }
          catch
          {
          }
        }
        this.keepAlive = value;
      }
    }

    public bool GetSyncRoot()
    {
      lock (this.SyncRoot)
      {
        return this.keepAlive;
      }
    }

    /// <summary>
    /// Any positive time or interval, or keep-alive already on, turns keep-alive on; the nested
    /// lock in SetEnabled is re-entrant on the same thread. Setting 0 while the interval is 0 and
    /// keep-alive is off calls SetEnabled(false).
    /// </summary>
    public void SetKeepAliveTime(int time)
    {
      lock (this.SyncRoot)
      {
        this.keepAliveTime = time;
        this.SetEnabled(time > 0 || this.keepAliveInterval > 0 || this.keepAlive);
      }
    }

    /// <summary>
    /// Returns keepAliveTime; SetEnabled's platform check calls CryptoBase.IsWindowsPlatform, not
    /// this method.
    /// </summary>
    public int IsWindowsPlatform()
    {
      lock (this.SyncRoot)
      {
        return this.keepAliveTime;
      }
    }

    /// <summary>
    /// Mirror of SetKeepAliveTime for the probe interval.
    /// </summary>
    public void SetKeepAliveInterval(int interval)
    {
      lock (this.SyncRoot)
      {
        this.keepAliveInterval = interval;
        this.SetEnabled(this.keepAliveTime > 0 || interval > 0 || this.keepAlive);
      }
    }

    public int ThrowPendingErrors()
    {
      lock (this.SyncRoot)
      {
        return this.keepAliveInterval;
      }
    }

    public void SetDebug(bool value)
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null && this.socket.Connected)
        {
          try
          {
            this.socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, value);
          }
          catch
          {
          }
        }
        this.debug = value;
      }
    }

    public bool GetDebug()
    {
      lock (this.SyncRoot)
      {
        return this.debug;
      }
    }

    /// <summary>
    /// Applies blocking mode to the socket only when IsConnectedState reports a connection;
    /// sendBlocking is what ApplySocketOptions uses after the next connect.
    /// </summary>
    public void SetBlocking(bool value)
    {
      lock (this.SyncRoot)
      {
        if (this.IsConnectedState())
          this.socket.Blocking = value;
        this.sendBlocking = value;
      }
    }

    /// <summary>
    /// Reads the live socket mode whenever a socket object exists, even before it connects.
    /// </summary>
    public bool GetBlocking()
    {
      lock (this.SyncRoot)
      {
        if (this.socket != null)
          return this.socket.Blocking;
        return this.sendBlocking;
      }
    }

    public bool HasPendingReceive()
    {
      return this.HasPendingData();
    }

    /// <summary>
    /// Starts the next read when receivedData is set and the ring buffer has free space. With a
    /// handler holding decoded data, that data is copied straight into the ring buffer at writeEnd
    /// and processing is requested with no socket read; otherwise BeginReceive fills the whole
    /// handlerBuffer when a handler exists, or the ring buffer's free space at writeEnd when none
    /// does.
    /// </summary>
    public override void NotifyReady()
    {
      if (!this.receivedData)
        return;
      int length = this.GetFreeSpace();
      if (length <= 0)
        return;
      // Clearing the flag stops a second call from issuing another receive until the flag is set
      // again, as the handler branch below does after copying data.
      this.receivedData = false;
      byte[] buffer = this.ringBuffer;
      int offset = this.writeEnd;
      if (this.handler != null)
      {
        if (this.handler.HasPendingAppData())
        {
          int produced = this.handler.ReadAppData(buffer, offset, length);
          this.owner.RecordCommand(1, buffer, offset, produced);
          this.writeEnd = this.AdvanceIndex(this.writeEnd, produced);
          this.receivedData = true;
          this.RequestProcessing();
          return;
        }
        buffer = this.handlerBuffer;
        offset = 0;
        length = this.handlerBuffer.Length;
      }
      try
      {
        this.socket.BeginReceive(buffer, offset, length, SocketFlags.None, this.receiveCallback, (object) this.socket);
      }
      catch (Exception ex)
      {
        // A failed BeginReceive is reported and the connection dropped, unless a close was
        // requested while HasPendingReceive is true, in which case the close is deferred through
        // closePending.
        this.ReportError(new CryptoException(ex));
        try
        {
          if (this.closeRequested && this.HasPendingReceive())
            this.closePending = true;
          else
            this.SetConnection(false, false);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Sends count bytes from offset, looping over partial sends when blocking and making one Send
    /// when not; messageTag ends up holding the bytes sent by this call. closing and ioThread tell
    /// ClearHandlerState that a send is running and on which thread, and sendSocket lets the loop
    /// notice a replaced socket.
    /// </summary>
    public override void SendCore(byte[] data, int offset, int count, int mode, bool blocking)
    {
      this.messageTag = 0;
      try
      {
        this.closing = true;
        this.ioThread = ThreadWaiter.CurrentThread();
        Socket sendSocket = this.socket;
        while (count > 0)
        {
          lock (this.SyncRoot)
          {
            // Before each blocking Send, polls for writability for PollTimeout microseconds,
            // sleeping or waiting between polls, and stops early on a recorded error or a replaced
            // or closed socket.
            while (this.lastError == null & blocking && (this.socket != null && object.ReferenceEquals((object) sendSocket, (object) this.socket)))
            {
              if (this.socket.Poll(this.PollTimeout, SelectMode.SelectWrite))
                break;
              if (this.PollInterval > 0)
                this.owner.SleepFor(this.PollInterval);
              else
                this.owner.WaitRemaining();
            }
            if (this.lastError != null)
              throw this.lastError;
            this.ThrottleRead();
            // A send that started on one socket never continues on a replacement; it fails with
            // 1117 instead.
            if (!object.ReferenceEquals((object) sendSocket, (object) this.socket) || this.socket == null)
              throw new CryptoException(1117, "Action impossible while not connected.");
          }
          try
          {
            int sent = 0;
            if (this.useSendErrorCode)
            {
              this.sendError = SocketError.Success;
              sent = this.socket.Send(data, offset, count, SocketFlags.None, out this.sendError);
              // A hard send error tears the connection down and is thrown; it then reaches the
              // catch below, which wraps it again without reporting a second disconnect.
              if (this.sendError != SocketError.Success)
              {
                if (this.sendError != SocketError.WouldBlock)
                {
                  CryptoException error = new CryptoException((int) this.sendError, "Send error");
                  lock (this.SyncRoot)
                  {
                    this.closing = false;
                    if (this.socket != null && this.socket.Connected)
                    {
                      this.ClearHandlerState();
                      this.ReportDisconnect(error);
                    }
                  }
                  throw error;
                }
                // On would-block a thread-pool worker polls until the socket is writable and sets
                // wouldBlock. A non-blocking send returns here with nothing sent after
                // OnWouldBlock; a blocking send sleeps in 10 ms steps until the worker reports
                // writability, then retries the same remaining bytes.
                lock (this.SyncRoot)
                {
                  TcpConnection2.PollWaitWorker worker = new TcpConnection2.PollWaitWorker();
                  worker.Owner = this;
                  worker.State = new TcpConnection2.SocketWaitState(this.socket, blocking);
                  ThreadPool.QueueUserWorkItem(new WaitCallback(worker.RunAsyncWait), (object) null);
                  if (!blocking)
                  {
                    this.OnWouldBlock();
                    return;
                  }
                  while (!this.wouldBlock)
                  {
                    try
                    {
                      this.owner.SleepFor(10);
                    }
                    catch (Exception ex)
                    {
                      // Clearing KeepWaiting makes the worker call Activate once writable instead
                      // of only pulsing a sender that has already left.
                      worker.State.KeepWaiting = false;
                      throw ex;
                    }
                  }
                  this.wouldBlock = false;
                  continue;
                }
              }
            }
            else
              sent = this.socket.Send(data, offset, count, SocketFlags.None);
            this.owner.Refresh(sent);
            if (mode != 1)
            {
              // Only the bytes actually sent go to SendMessage, and the array itself is passed
              // only when sent whole: 100-byte data at offset 0 with 60 sent passes a 60-byte
              // copy, and offset 20 with 80 sent also passes a copy because 80 is less than 100.
              byte[] message;
              if (sent < data.Length)
              {
                message = ByteArrayHelper.CopyBytes(data, offset, sent);
              }
              else
              {
                message = data;
              }
              this.SendMessage(sent, message);
            }
            this.messageTag += sent;
            offset += sent;
            count -= sent;
            lock (this.SyncRoot)
            {
              this.lastWindowReset = ArrayHelper.NowMillis();
              this.bytesThisWindow += sent;
            }
            // A non-blocking send makes one Send call; a partial result returns with messageTag
            // holding the count.
            if (!blocking)
              break;
          }
          catch (Exception ex)
          {
            // Any exception other than a SocketException with code 10035 tears the connection down
            // and is rethrown wrapped in a CryptoException.
            if (!(ex is SocketException) || CryptoException.CodeOf(ex) != 10035)
            {
              CryptoException error = new CryptoException(ex);
              lock (this.SyncRoot)
              {
                this.closing = false;
                if (this.socket != null && this.socket.Connected)
                {
                  this.ClearHandlerState();
                  this.ReportDisconnect(error);
                }
              }
              throw error;
            }
            else
            {
              // For code 10035 the wait runs on a dedicated background thread; a non-blocking send
              // fails with code 135, and a blocking send waits until the worker sets wouldBlock,
              // then the outer loop retries.
              lock (this.SyncRoot)
              {
                TcpConnection2.ThreadWaitWorker worker = new TcpConnection2.ThreadWaitWorker();
                worker.Owner = this;
                worker.State = new TcpConnection2.SocketWaitState(this.socket, blocking);
                new Thread(new ThreadStart(worker.RunThreadWait)).Start();
                if (!blocking)
                {
                  this.OnWouldBlock();
                  throw new CryptoException(135, "Operation would block.");
                }
                while (!this.wouldBlock)
                {
                  try
                  {
                    this.owner.WaitRemaining();
                  }
                  catch (Exception waitError)
                  {
                    worker.State.KeepWaiting = false;
                    throw waitError;
                  }
                }
                this.wouldBlock = false;
              }
            }
          }
        }
        // Leaving wouldBlock set makes any worker still in WaitForWritable leave its poll loop.
        this.wouldBlock = true;
      }
      finally
      {
        // Cleared even on failure so ClearHandlerState stops waiting for this thread.
        this.closing = false;
        this.ioThread = null;
      }
    }

    /// <summary>
    /// Resets buffer indices and state, settles the local and remote addresses, then uses a
    /// pre-supplied socket, one the HappyEyeballsSelector already connected, or a new socket, and
    /// finishes the connect on a background thread unless the socket is already connected.
    /// </summary>
    protected override void StartConnect()
    {
      this.owner.Error = (CryptoException) null;
      this.readStart = this.readCursor = this.writeEnd = 0;
      this.state = 0;
      // A null remoteAddress means no usable host was set or its resolution failed; the message
      // names the firewall host when owner.IsFirewallActive() is true.
      if (this.remoteAddress == (IPAddress) null)
      {
        if (this.owner.IsFirewallActive())
          throw new CryptoException(102, "The FirewallHost address is invalid.");
        throw new CryptoException(102, "The RemoteHost address is invalid.");
      }
      else
      {
        // A missing local address becomes the wildcard of the family useIPv6 selects, and a
        // wildcard of the other family is swapped; a specific local address is kept as given.
        if (this.localAddress == (IPAddress) null)
          this.localAddress = !this.useIPv6 ? IPAddress.Any : IPAddress.IPv6Any;
        if (this.localAddress == IPAddress.IPv6Any && !this.useIPv6)
          this.localAddress = IPAddress.Any;
        else if (this.localAddress == IPAddress.Any && this.useIPv6)
          this.localAddress = IPAddress.IPv6Any;
        // A socket already handed to the connection is used as-is, skipping HappyEyeballs
        // selection, socket creation and the ReuseAddress option.
        if (this.remoteSocket != null)
        {
          this.socket = this.remoteSocket;
          this.remoteSocket = (Socket) null;
        }
        else
        {
          if (this.GetIPVersion() == 3)
          {
            this.owner.FireLog(3, "HappyEyeballs: Local Address: " + this.localHost + ", Remote Address: " + this.remoteHost, "Info");
            this.happyEyeballs.Prepare(this.localHost, this.remoteHost);
            // HasCandidate is true when Prepare saw a literal address or an earlier connect with
            // the same host strings succeeded. Candidate addresses are only set by TryConnect, so
            // after a literal the addresses from ParseLong and SetLocalHost stay in use.
            if (this.happyEyeballs.HasCandidate())
            {
              if (this.happyEyeballs.GetRemoteCandidate() != (IPAddress) null)
              {
                this.remoteAddress = this.happyEyeballs.GetRemoteCandidate();
                this.localAddress = this.happyEyeballs.GetLocalCandidate();
              }
              this.owner.FireLog(3, "HappyEyeballs: Connect to remote host with " + (this.happyEyeballs.IsPreferIPv6() ? "IPv6" : "IPv4"), "Info");
            }
            else
            {
              // Without a candidate, TryConnect resolves and connects synchronously, and on
              // success the connected socket goes straight to OnConnected below. On failure the
              // addresses are resolved again, the local one only when a local host is set, and if
              // that throws the earlier addresses remain.
              this.socket = this.happyEyeballs.TryConnect(this.localPort, this.remotePort, base.IsKeepAlive());
              if (this.socket == null)
              {
                this.owner.FireLog(3, "HappyEyeballs: Failed to connected to remote host with IPv6", "Info");
                try
                {
                  IPAddress fallbackLocal = ByteArrayHelper.IsEmptyText(this.localHost) ? IPAddress.Any : ThreadWaiter.Resolve(this.localHost, false);
                  IPAddress fallbackRemote = ThreadWaiter.Resolve(this.remoteHost, false);
                  this.remoteAddress = fallbackRemote;
                  this.localAddress = fallbackLocal;
                }
                catch (Exception ex)
                {
                }
              }
              else
                this.owner.FireLog(3, "HappyEyeballs: Connected to remote host with IPv6 successfully", "Info");
            }
          }
          if (this.socket == null || !this.socket.Connected)
            this.socket = new Socket(this.remoteAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
          // ReuseAddress is set before binding when the base class's IsKeepAlive is true.
          if (base.IsKeepAlive())
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
        }
        if (this.socket.Connected)
          this.OnConnected((object) this.socket);
        else
          new Thread(new ThreadStart(this.RunConnect)).Start();
      }
    }

    /// <summary>
    /// Runs on the RunConnect thread: gives up if the socket was replaced since the thread started,
    /// binds, connects, and hands the outcome to OnConnected, which reads socket.Connected and
    /// lastError. For ipVersion 3 the result is then cached in, or cleared from, the
    /// HappyEyeballsSelector.
    /// </summary>
    private void ConnectSocket(object target)
    {
      lock (this.SyncRoot)
      {
        if (!object.ReferenceEquals(target, (object) this.socket))
          return;
        this.connecting = true;
      }
      CryptoException connectError = (CryptoException) null;
      try
      {
        if (!this.socket.Connected)
        {
          // With no fixed port and the base class's IsAutoReconnect true, ports are tried upward
          // from 512 plus the current milliseconds modulo 300, stopping before 1000: when the
          // modulo is 250, ports 762 to 999 are tried, 238 in all, each failure calling
          // owner.Refresh(0).
          if (this.localPort == 0 && base.IsAutoReconnect())
          {
            bool bound = false;
            int port = 512 + (int) (ArrayHelper.NowMillis() % 300L);
            while (!bound && port < 1000)
            {
              try
              {
                this.socket.Bind((EndPoint) new IPEndPoint(this.localAddress, port));
                bound = true;
              }
              catch (SocketException ex)
              {
                this.owner.Refresh(0);
              }
              ++port;
            }
            if (!bound)
              this.lastError = new CryptoException(5001, "All addresses are in use at this moment.");
          }
          else
          {
            try
            {
              this.socket.Bind((EndPoint) new IPEndPoint(this.localAddress, this.localPort));
            }
            catch (Exception ex)
            {
              // When CryptoBase.IsMonoRuntime() is true and the port is 0, a bind failure is
              // ignored and the connect proceeds; otherwise it becomes lastError with code 5001
              // and the connect is skipped.
              if (!CryptoBase.IsMonoRuntime() || this.localPort != 0)
              {
                if (this.localPort == 0)
                {
                  this.lastError = new CryptoException(ex, 5001, string.Format("Could not bind to LocalAddress ({0}). Error: {1}", (object) this.localAddress, (object) ex.Message));
                }
                else
                {
                  this.lastError = new CryptoException(ex, 5001, string.Format("Could not bind to LocalAddress or LocalPort ({0}:{1}). Error: {2}", (object) this.localAddress, (object) this.localPort, (object) ex.Message));
                }
              }
            }
          }
          if (this.lastError == null)
          {
            try
            {
              this.socket.Connect((EndPoint) new IPEndPoint(this.remoteAddress, this.remotePort));
            }
            catch (Exception ex)
            {
              this.lastError = new CryptoException(ex, 700, "Connection failed: " + ex.Message);
            }
          }
        }
        // With reduceMemoryAllocation set, a buffer the size of the ring buffer is allocated;
        // otherwise directBuffer is null.
        this.directBuffer = !this.owner.reduceMemoryAllocation ? (byte[]) null : new byte[this.ringBuffer.Length];
        // Captured before OnConnected, which clears lastError on its failure path.
        connectError = this.lastError;
        this.OnConnected((object) this.socket);
      }
      catch
      {
        connectError = connectError ?? this.lastError;
      }
      // Only ipVersion 3 updates the selector: success marks a candidate and records the family
      // actually used so the next StartConnect with the same hosts skips TryConnect, and failure
      // resets the cache.
      if (this.GetIPVersion() != 3)
        return;
      if (connectError == null)
      {
        this.happyEyeballs.SetCandidate(true);
        this.happyEyeballs.SetPreferIPv6(this.remoteAddress.AddressFamily == AddressFamily.InterNetworkV6);
        this.owner.FireLog(3, "HappyEyeballs: Connected to remote host with " + (this.happyEyeballs.IsPreferIPv6() ? "IPv6" : "IPv4") + " successfully", "Info");
      }
      else
      {
        this.owner.FireLog(3, "Failed to connect to the remote host", "Info");
        this.happyEyeballs.Reset();
      }
    }

    /// <summary>
    /// Pushes the recorded options onto a newly connected socket, running from OnConnected under
    /// SyncRoot. Each option is set on its own, and when setting debug or a buffer size fails the
    /// field is overwritten with the socket's current value so the getters report what is in
    /// effect; buffer sizes of 2048 or less are not applied.
    /// </summary>
    private void ApplySocketOptions()
    {
      this.socket.Blocking = this.sendBlocking;
      try
      {
        this.socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, this.debug ? 1 : 0);
      }
      catch
      {
        try
        {
          this.debug = (int) this.socket.GetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug) == 1;
        }
        catch
        {
        }
      }
      try
      {
        this.SetEnabled(this.keepAlive);
      }
      catch
      {
        try
        {
          this.keepAlive = (int) this.socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive) == 1;
        }
        catch
        {
        }
      }
      try
      {
        if (this.receiveBufferSize > 2048)
          this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, this.receiveBufferSize);
      }
      catch
      {
        try
        {
          this.receiveBufferSize = (int) this.socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
        }
        catch
        {
        }
      }
      try
      {
        if (this.sendBufferSize > 2048)
          this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, this.sendBufferSize);
      }
      catch
      {
        try
        {
          this.sendBufferSize = (int) this.socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
        }
        catch
        {
        }
      }
      // Same linger mapping as SetLinger; a failure leaves the field unchanged.
      LingerOption optionValue = (LingerOption) null;
      try
      {
        if (this.linger)
        {
          optionValue = this.lingerTime != 0 ? new LingerOption(true, this.lingerTime) : new LingerOption(false, 0);
        }
        else
        {
          optionValue = new LingerOption(true, 0);
        }
        this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, (object) optionValue);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Tears the socket down and resets buffer indices and state to 0. When the socket is connected
    /// or ConnectSocket is not running, it shuts down receiving, waits while a SendCore is active
    /// and state is neither 0 nor 2, then shuts down sending before closing; each socket error is
    /// reported, not thrown.
    /// </summary>
    protected override void ClearHandlerState()
    {
      this.receivedData = this.autoFlush = false;
      if (this.socket != null)
      {
        if (!this.connecting || this.socket.Connected)
        {
          try
          {
            this.socket.Shutdown(SocketShutdown.Receive);
          }
          catch (Exception ex)
          {
            this.ReportError(new CryptoException(ex));
          }
          while (this.closing && this.state != 0 && this.state != 2)
          {
            // A call from the thread running SendCore would otherwise wait on its own send.
            if (object.ReferenceEquals((object) this.ioThread, (object) ThreadWaiter.CurrentThread()))
              break;
            this.owner.WaitRemaining();
          }
          try
          {
            this.socket.Shutdown(SocketShutdown.Send);
          }
          catch (Exception ex)
          {
            this.ReportError(new CryptoException(ex));
          }
        }
        try
        {
          this.socket.Close();
        }
        catch (Exception ex)
        {
          this.ReportError(new CryptoException(ex));
        }
        this.socket = (Socket) null;
      }
      this.readStart = this.readCursor = this.writeEnd = 0;
      this.state = 0;
    }

    /// <summary>
    /// Takes the first resolved address, then the first whose family matches useIPv6: with
    /// addresses [IPv6, IPv4] and useIPv6 false the IPv4 one wins, and with no match the first
    /// stays. Errors, including an empty address list, go to owner.Error, which ends SetLocalHost's
    /// wait loop.
    /// </summary>
    private void ResolveLocalHost(object token)
    {
      lock (this.SyncRoot)
      {
        if (!object.ReferenceEquals(token, this.localResolveToken))
          return;
        try
        {
          IPHostEntry hostEntry = Dns.GetHostEntry(this.localHost);
          this.localAddress = hostEntry.AddressList[0];
          for (int index = 0; index < hostEntry.AddressList.Length; ++index)
          {
            if (hostEntry.AddressList[index].AddressFamily == (this.useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
            {
              this.localAddress = hostEntry.AddressList[index];
              break;
            }
          }
        }
        catch (Exception ex)
        {
          this.owner.Error = new CryptoException(ex);
        }
        // Clearing the token and pulsing SyncRoot lets SetLocalHost's loop recheck localAddress
        // and owner.Error.
        this.localResolveToken = (object) null;
        ThreadWaiter.PulseAll(this.SyncRoot);
      }
    }

    /// <summary>
    /// Same selection as ResolveLocalHost for the remote name, plus the ipVersion 2 family
    /// adjustment from ParseLong; ParseLong, not this method, clears the token.
    /// </summary>
    private void ResolveRemoteHost(object token)
    {
      lock (this.SyncRoot)
      {
        if (!object.ReferenceEquals(token, this.remoteResolveToken))
          return;
        try
        {
          IPHostEntry hostEntry = Dns.GetHostEntry(this.remoteHost);
          this.remoteAddress = hostEntry.AddressList[0];
          for (int index = 0; index < hostEntry.AddressList.Length; ++index)
          {
            if (hostEntry.AddressList[index].AddressFamily == (this.useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
            {
              this.remoteAddress = hostEntry.AddressList[index];
              break;
            }
          }
          if (this.ipVersion == 2)
          {
            this.useIPv6 = this.remoteAddress.AddressFamily == AddressFamily.InterNetworkV6;
            if (this.localAddress != (IPAddress) null && this.localAddress.AddressFamily != this.remoteAddress.AddressFamily)
              this.localAddress = (IPAddress) null;
          }
        }
        catch (Exception ex)
        {
          this.owner.Error = new CryptoException(ex);
        }
        ThreadWaiter.PulseAll(this.SyncRoot);
      }
    }

    /// <summary>
    /// Completion of a BeginReceive from NotifyReady. It first applies the owner's culture settings
    /// to the callback thread, using the string from ((ExpectSession)owner).GetError() as UI
    /// culture and GetThreadCulture as culture and ignoring failures; a completion for a socket
    /// other than the current one is dropped.
    /// </summary>
    private void OnReceiveCompleted(IAsyncResult result)
    {
      lock (this.SyncRoot)
      {
        try
        {
          if (!ByteArrayHelper.IsEmptyText(((ExpectSession) this.owner).GetError()))
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(((ExpectSession) this.owner).GetError());
          if (!ByteArrayHelper.IsEmptyText(this.owner.GetThreadCulture()))
            Thread.CurrentThread.CurrentCulture = new CultureInfo(this.owner.GetThreadCulture());
        }
        catch
        {
        }
        if (!result.AsyncState.Equals((object) this.socket))
          return;
        int received = 0;
        try
        {
          received = this.socket.EndReceive(result);
        }
        catch (Exception ex)
        {
          // When IsEnabled is true and no send is closing, socket error 995 or 10052 to 10054 is
          // treated as zero bytes with no error; any other failure is kept in lastError, and
          // either way OnDataReceived gets 0.
          if (this.IsEnabled() && ex is SocketException)
          {
            int code = CryptoException.CodeOf(ex);
            if ((code == 995 || code >= 10052 && code <= 10054) && !this.closing)
              ex = (Exception) null;
          }
          if (ex != null)
            this.lastError = new CryptoException(ex);
        }
        this.OnDataReceived(received);
      }
    }

    /// <summary>
    /// Worker body for SendCore's would-block paths: polls until wouldBlock is set, returning early
    /// if the socket was replaced or closed, and retries after poll errors. Once writable it sets
    /// wouldBlock, calls Activate when the sender is no longer waiting, and pulses SyncRoot to wake
    /// a blocked sender.
    /// </summary>
    private void WaitForWritable(object stateObject)
    {
      TcpConnection2.SocketWaitState waitState = (TcpConnection2.SocketWaitState) stateObject;
      object target = waitState.Target;
      lock (this.SyncRoot)
      {
        while (!this.wouldBlock)
        {
          if (this.socket == null || !target.Equals((object) this.socket))
            return;
          try
          {
            // The error-code path polls for 100 microseconds per pass; the other path polls for
            // 1000, then calls ThreadWaiter.WaitOn(SyncRoot, 10), and sleeps 1 more when
            // KeepWaiting is false.
            if (this.useSendErrorCode)
            {
              this.wouldBlock = this.socket.Poll(100, SelectMode.SelectWrite);
            }
            else
            {
              this.wouldBlock = this.socket.Poll(1000, SelectMode.SelectWrite);
              ThreadWaiter.WaitOn(this.SyncRoot, 10);
              if (!waitState.KeepWaiting)
                this.owner.SleepFor(1);
            }
          }
          catch (Exception ex)
          {
          }
        }
        if (!target.Equals((object) this.socket))
          return;
        this.wouldBlock = true;
        if (!waitState.KeepWaiting)
          this.Activate();
        ThreadWaiter.PulseAll(this.SyncRoot);
      }
    }

    /// <summary>
    /// Finishes a connect under SyncRoot, called from ConnectSocket or directly by StartConnect for
    /// an already connected socket. On success it applies options, sets state 1, sets wouldBlock
    /// and receivedData, the latter letting NotifyReady start the first read, then runs
    /// CloseCleanup and requests processing; on failure it resets the handler and reports lastError
    /// through FailWith. Any exception is caught here and not passed on.
    /// </summary>
    private void OnConnected(object target)
    {
      try
      {
        lock (this.SyncRoot)
        {
          this.connecting = false;
          if (this.socket != null && this.socket.Connected)
          {
            this.ApplySocketOptions();
            this.state = 1;
            this.wouldBlock = this.receivedData = true;
            try
            {
              this.CloseCleanup();
            }
            catch (CryptoException ex)
            {
              // Any error here, such as 303 for a configured path that does not exist, is reported
              // as a connect failure, not thrown.
              try
              {
                this.ResetHandler();
              }
              catch
              {
              }
              this.FailWith(ex);
              return;
            }
            // If the socket changed while CloseCleanup ran, this returns without requesting
            // processing or pulsing waiters.
            if (!object.ReferenceEquals(target, (object) this.socket))
              return;
            this.RequestProcessing();
          }
          else
          {
            this.ResetHandler();
            this.FailWith(this.lastError);
            this.lastError = (CryptoException) null;
          }
          ThreadWaiter.PulseAll(this.SyncRoot);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Background threads do not keep the process alive; the token read here is passed on so
    /// ResolveRemoteHost can check it still matches.
    /// </summary>
    private void RunResolveRemote()
    {
      Thread.CurrentThread.IsBackground = true;
      this.ResolveRemoteHost(this.remoteResolveToken);
    }

    private void RunResolveLocal()
    {
      Thread.CurrentThread.IsBackground = true;
      this.ResolveLocalHost(this.localResolveToken);
    }

    /// <summary>
    /// Passes the socket current at thread start so ConnectSocket can detect a replacement.
    /// </summary>
    private void RunConnect()
    {
      Thread.CurrentThread.IsBackground = true;
      this.ConnectSocket((object) this.socket);
    }

    /// <summary>
    /// Shared between SendCore and a WaitForWritable worker: Target is the socket being waited on,
    /// and KeepWaiting starts as SendCore's blocking flag and is cleared when a blocked sender's
    /// wait throws.
    /// </summary>
    private sealed class SocketWaitState
    {
      public object Target = (object) null;
      public bool KeepWaiting = false;

      public SocketWaitState(object target, bool keepWaiting)
      {
        this.Target = target;
        this.KeepWaiting = keepWaiting;
      }
    }

    /// <summary>
    /// Caches, per pair of local and remote host strings, whether a usable address pair is known
    /// and which family to prefer. Prepare decides from the strings alone, TryConnect records
    /// addresses after a successful connect, and Reset forgets the decision after a failed connect.
    /// </summary>
    private sealed class HappyEyeballsSelector
    {
      private string localHost = "";
      private string remoteHost = "";
      private bool hasCandidate = false;
      private bool preferIPv6 = false;
      public IPAddress LocalCandidate = (IPAddress) null;
      public IPAddress RemoteCandidate = (IPAddress) null;

      public bool HasCandidate()
      {
        return this.hasCandidate;
      }

      public void SetCandidate(bool value)
      {
        this.hasCandidate = value;
      }

      public bool IsPreferIPv6()
      {
        return this.preferIPv6;
      }

      public void SetPreferIPv6(bool value)
      {
        this.preferIPv6 = value;
      }

      public IPAddress GetLocalCandidate()
      {
        return this.LocalCandidate;
      }

      public IPAddress GetRemoteCandidate()
      {
        return this.RemoteCandidate;
      }

      /// <summary>
      /// Keeps cached state when both strings are unchanged. Otherwise it clears the candidates and
      /// sets hasCandidate when an empty local host meets a literal remote, or a non-empty local
      /// host meets a literal on either side, with preferIPv6 following whether the remote is an
      /// IPv6 literal; any other pair gives no candidate with preferIPv6 true.
      /// </summary>
      public void Prepare(string local, string remote)
      {
        if (this.localHost.Equals(local) && this.remoteHost.Equals(remote))
          return;
        this.localHost = local;
        this.remoteHost = remote;
        this.LocalCandidate = (IPAddress) null;
        this.RemoteCandidate = (IPAddress) null;
        bool localEmpty = local.Length == 0;
        bool localIPv4 = this.IsIPv4Literal(local);
        bool localIPv6 = this.IsIPv6Literal(local);
        bool remoteIPv4 = this.IsIPv4Literal(remote);
        bool remoteIPv6 = this.IsIPv6Literal(remote);
        if (localEmpty & remoteIPv4 || localEmpty & remoteIPv6)
        {
          this.hasCandidate = true;
          this.preferIPv6 = remoteIPv6;
        }
        else if (!localEmpty && (localIPv4 || localIPv6 || (remoteIPv4 || remoteIPv6)))
        {
          this.hasCandidate = true;
          this.preferIPv6 = remoteIPv6;
        }
        else
        {
          this.hasCandidate = false;
          this.preferIPv6 = true;
        }
      }

      /// <summary>
      /// Clearing the host strings makes the next Prepare recompute unless it is again given two
      /// empty strings; the candidate addresses are left until that recompute.
      /// </summary>
      public void Reset()
      {
        this.hasCandidate = false;
        this.preferIPv6 = false;
        this.localHost = "";
        this.remoteHost = "";
      }

      /// <summary>
      /// Resolves both hosts with ThreadWaiter.Resolve and connects synchronously, binding to
      /// IPv6Any when no local host is set. Success records both addresses as candidates and sets
      /// preferIPv6 and hasCandidate true whatever family was used; any failure clears preferIPv6
      /// and returns null.
      /// </summary>
      public Socket TryConnect(int localPort, int remotePort, bool reuseAddress)
      {
        IPAddress address = IPAddress.IPv6Any;
        IPAddress ipAddress = (IPAddress) null;
        try
        {
          if (!ByteArrayHelper.IsEmptyText(this.localHost))
            address = ThreadWaiter.Resolve(this.localHost, true);
          ipAddress = ThreadWaiter.Resolve(this.remoteHost, true);
          Socket socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
          if (reuseAddress)
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
          socket.Bind((EndPoint) new IPEndPoint(address, localPort));
          socket.Connect((EndPoint) new IPEndPoint(ipAddress, remotePort));
          this.preferIPv6 = true;
          this.hasCandidate = true;
          this.LocalCandidate = address;
          this.RemoteCandidate = ipAddress;
          return socket;
        }
        catch (Exception ex)
        {
          this.preferIPv6 = false;
          return (Socket) null;
        }
      }

      /// <summary>
      /// Empty strings and host names count as neither literal.
      /// </summary>
      private bool IsIPv6Literal(string host)
      {
        if (host.Length == 0)
          return false;
        IPAddress address = (IPAddress) null;
        if (!IPAddress.TryParse(host, out address))
          return false;
        return address.AddressFamily == AddressFamily.InterNetworkV6;
      }

      private bool IsIPv4Literal(string host)
      {
        if (host.Length == 0)
          return false;
        IPAddress address = (IPAddress) null;
        if (!IPAddress.TryParse(host, out address))
          return false;
        return address.AddressFamily == AddressFamily.InterNetwork;
      }
    }

    /// <summary>
    /// Thread-pool entry that runs WaitForWritable for the error-code send path.
    /// </summary>
    private sealed class PollWaitWorker
    {
      public TcpConnection2.SocketWaitState State;
      public TcpConnection2 Owner;

      internal void RunAsyncWait(object unused)
      {
        this.Owner.WaitForWritable((object) this.State);
      }
    }

    /// <summary>
    /// Dedicated background-thread entry that runs WaitForWritable for the exception-based
    /// would-block path.
    /// </summary>
    private sealed class ThreadWaitWorker
    {
      public TcpConnection2.SocketWaitState State;
      public TcpConnection2 Owner;

      internal void RunThreadWait()
      {
        Thread.CurrentThread.IsBackground = true;
        this.Owner.WaitForWritable((object) this.State);
      }
    }
  }
}
