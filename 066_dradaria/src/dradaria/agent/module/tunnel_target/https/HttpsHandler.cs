using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;		

using System.Net.Sockets;
using System.Text;
using System.Threading;

using log4net;

using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.io;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_target.common;



namespace dradaria.agent.module.tunnel_target.https
{
	/// <summary>
	/// Relays one session: a worker thread connects to the local application, writes server SEND
	/// data to it and posts whatever the application sends back to the server. Replies for other
	/// sessions are routed to their own handlers.
	/// </summary>
	internal class HttpsHandler:IHandler, ITargetHttps
	{

		private static TunnelLogger logger = new TunnelLogger(log4net.LogManager.GetLogger(typeof(HttpsHandler)));
        public static readonly int MAX_CONNECT_RETRY = 5;
		/// <summary>
		/// Milliseconds between connect attempts, so five failed attempts hold the worker for about
		/// 175 seconds before giving up.
		/// </summary>
		public static readonly int CONNECT_RETRY_DELAY = 35000;
		/// <summary>
		/// Milliseconds; used both as the socket receive timeout and as the idle sleep when no
		/// bytes are waiting, so each loop pass waits at most about this long.
		/// </summary>
		public static readonly int READ_TIMEOUT = 50;
		/// <summary>
		/// Static and unsynchronized; only feeds thread names, so a duplicate name under concurrent
		/// construction is harmless.
		/// </summary>
		private static short handlerCount = 0; //count handlers for debugging
		private volatile bool stopping;
		private string logPrefix;
		private Thread thread;
		private Session session;
        private HttpResponseQueue queue;
        private SessionManager sessionManager;
        private TunnelProperties tunnelProperties;
        
        // TcpClient and associated Read/Write Stream
		private TcpClient socket;
		private NetworkStream ns;

        private TunnelDataUtil tunnelDataUtil;
		private int retryCount;
		private volatile bool started = false;
		private volatile bool stopped = false;
		private volatile bool shutdownStarted = false;
		private bool shutdownFromUI = false;

        private object writeLocker = new Object();
		private object responseProcessingLocker = new Object();

        /// <summary>
        /// Stays true unless the remote control type is "Web". In that mode the loop blocks on Read
        /// and treats zero bytes as the peer closing.
        /// </summary>
        private bool checkDataAvailabilityBeforeRead = true;
		
        /// <summary>
        /// Hands inbound TunnelData to the session on its own thread, so the caller of
        /// processResponse never blocks on session.putData.
        /// </summary>
        public class HttpResponseQueue
        {
            private TunnelLogger logger;
            private Queue<TunnelData> queue = new Queue<TunnelData>();
            private Session session;
            private volatile bool stopping;
            private static short httpResponseQueueCount = 0; //count HttpResponseQueue for debugging
			

            public Thread worker;
            public HttpResponseQueue(TunnelLogger logger, Session session)
            {
                this.logger = logger;
                this.session = session;
                this.worker = new Thread(Work);
                httpResponseQueueCount++;
                worker.Name = "HttpResponseQueue: "+httpResponseQueueCount.ToString();
                worker.Start();
            }

            /// <summary>
            /// Runs until stopping is set. An abort triggers shutdown and is reset so the loop can
            /// see stopping and exit normally. Any other exception is swallowed and the loop
            /// resumes.
            /// </summary>
            private void Work()
            {
                while (true)
                {
                    try
                    {
                        while(!stopping)
                        {
                            dequeue();
                        }
                        break;
                    }
                    catch (ThreadAbortException abortException)
                    {
                        shutdown();
                        Thread.ResetAbort();
                    }
                    catch (System.Exception e)
                    {
                    }
                }
                // Cleared only after the worker has left its loop, so later enqueue or shutdown
                // calls on this instance will fail or skip.
                queue = null;
            }
            
            public void shutdown() 
            {
				Queue<TunnelData> temp;
				if (queue != null) 
				{
					lock ((temp = queue))
					{
                        if (logger.IsDebugEnabled)
                            logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: Before Pulse in shutdown().");
						// Wakes a worker blocked in Monitor.Wait so it can see the stop request.
						System.Threading.Monitor.Pulse(queue);
                        if (logger.IsDebugEnabled)
                            logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: After Pulse in shutdown().");
					}
				}
				// Set after the pulse and outside the lock, so a worker woken by that pulse may
				// wait again until another enqueue pulses it.
				stopping = true;
            }

            private void dequeue()
            {
            	TunnelData tunnelData;
        		Queue<TunnelData> temp;

                lock ((temp = queue))
                {

                    // The loop guards against spurious wakeups. It leaves early only when
                    // stopping, and the Count check below then skips the dequeue.
                    while (queue.Count == 0)
                    {
                        if (logger.IsDebugEnabled) {
                            logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: Before Wait in dequeue().");
                        }
                        if (stopping)
                        {
                            if (logger.IsDebugEnabled) {
                                logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: Breaking out of dequeue loop");
                            }
                            break;
                        }
                        System.Threading.Monitor.Wait(queue);
                        if (logger.IsDebugEnabled) {
                            logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: After Wait in dequeue().");
                        }
                    }

                    if (queue.Count > 0)
                    {
                        try
                        {
                            tunnelData = (TunnelData) queue.Dequeue();
                            // Dequeues one item per call, in FIFO order. A failure in putData is
                            // logged and that item is dropped.
                            session.putData(tunnelData);
                            
                            logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"HttpResponseQueue:Added data to session:Seq#" + tunnelData.Sequence);
                        }
                        catch (System.Exception e)
                        {
                            logger.Error("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"HttpResponseQueue:error:" + e.Message);
                        }
                    }
                    if (logger.IsDebugEnabled) {
                        logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: Before Pulse in dequeue().");
                    }
                    // Passes the wake-up on to any other waiter on the same monitor.
                    System.Threading.Monitor.Pulse(queue);
                    if (logger.IsDebugEnabled) {
                        logger.Debug("HttpResponseQueue: "+httpResponseQueueCount.ToString()+"  IN HttpResponseQueue: After Pulse in dequeue().");
                    }
                }
            }
            
            /// <summary>
            /// Called from network threads. The pulse wakes the worker if it is waiting on an empty
            /// queue.
            /// </summary>
            public void enqueue(TunnelData s)
            {
            	Queue<TunnelData> temp;
            	
                lock ((temp = queue))
                {
                    queue.Enqueue(s);
                    System.Threading.Monitor.Pulse(queue);
                }
            }
        }

		private object _lockObject = new Object();
		private object shutdownLocker = new Object();

		public HttpsHandler(Session s, SessionManager sm, TunnelProperties hp)
		{
			// Wraps the counter before it would overflow a short, so thread names stay positive.
			if (handlerCount == Int16.MaxValue)
			{
				handlerCount = 0;
			}
			handlerCount++;
			session = s;
			sessionManager = sm;
            tunnelProperties = hp;
			logPrefix = "";
			thread = new Thread(work);
            thread.Name = "TunnelHttpsHandler:" + handlerCount.ToString();
            tunnelDataUtil = new TunnelDataUtil();
            // The response queue thread starts here, before start() is called, so replies can be
            // buffered before the connection exists.
            queue = new HttpResponseQueue(logger, s);
            checkDataAvailabilityBeforeRead = !hp.RemoteControlType.Equals("Web");
		}

        // ITargetCommon Implementation.
        
        public virtual TargetIdentification TargetIdentification
        {
			get
			{
                return new TargetIdentification(tunnelProperties.getTARGET_UUID());
            }
		}

        // ITargetCommon Implementation.
        
        public virtual ClientIdentification ClientIdentification
        {
			get
			{
            	return new ClientIdentification(tunnelProperties.getCLIENT_UUID());
			}
		}
        
        // ITargetCommon Implementation.
        
        public virtual TunnelProperties PropertiesLoader
        {
			get
			{
            	return tunnelProperties;
			}
		}
		
		
		/// <summary>
		/// Makes up to MAX_CONNECT_RETRY attempts, sleeping after each failure. retryCount is never
		/// reset, so a handler gets only one set of retries in its lifetime.
		/// </summary>
		private bool init()
		{
			bool stat = false;

            while (retryCount < MAX_CONNECT_RETRY)
            {
            	
                if (connect())
                {
                    stat = true;
                    break;
                }
				
                try
                {
                    Thread.Sleep(CONNECT_RETRY_DELAY);
                }
				catch (System.Exception)
                {
                }

                retryCount++;
                if (logger.IsInfoEnabled)
                {
                    logger.Info(logPrefix + "   retrying connect, attempt:" + retryCount);
                }
            }
			
            if (logger.IsInfoEnabled)
            {
                logger.Info(logPrefix + "   connected?:" + stat);
            }
			return stat;
		}
		
		
		/// <summary>
		/// Returns false instead of throwing so init can retry. The session gets the socket so
		/// endLocalSession can close it.
		/// </summary>
		private bool connect()
		{
		    try
		    {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(logPrefix + "   Attempting connect to:" + tunnelProperties.TargetHost + ":" + tunnelProperties.TargetPort);
                }
                socket = new TcpClient(tunnelProperties.TargetHost, tunnelProperties.TargetPort);
                socket.ReceiveTimeout = READ_TIMEOUT; //Sets the socket timeout.
                
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(logPrefix + "   Successfully opened socket(" + socket.Client.LocalEndPoint + ") to:" + tunnelProperties.TargetHost + ":" + tunnelProperties.TargetPort);
                }
                ns = socket.GetStream();
                session.Socket = socket;
		    }
            catch(System.Exception connectFailed)
            {
                logger.Info(logPrefix + connectFailed.Message);
                return false;
            }
            return true;
		}
		
		
		/// <summary>
		/// Each pass first writes at most one pending session item to the application, then reads
		/// from it once. The loop ends on CLOSE, a write failure, end of stream or stopping.
		/// </summary>
		private void execute()
		{
            byte[] socketBuffer = new byte[TunnelConstants.BUFSIZE_HTTP];
            while (stopping == false)
            {
				TunnelData tunnelData;
            	
                try
                {
					// A Busy session is skipped until sendToApplication clears the flag after a
					// completed write.
					if (session.Busy != true && session.hasNextTunnelData())
					{
						try
						{
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(logPrefix + "About to query session for data.");
                            }
                            tunnelData = session.NextTunnelData;
                            if (tunnelData != null)
                            {
                                if (tunnelData.Method == TunnelConstants.METHOD_SEND)
                                {
                                    try
                                    {
                                        sendToApplication(tunnelData);
                                    }
                                    catch (System.Exception e)
                                    {
                                        if (logger.IsDebugEnabled)
                                        {
                                            logger.Debug(logPrefix + "Exiting- write failed.");
                                        }
                                        break;
                                    }
                                }
                                else if (tunnelData.Method == TunnelConstants.METHOD_CLOSE)
                                {
                                    if (logger.IsDebugEnabled)
                                    {
                                        logger.Debug(logPrefix + "Received CLOSE.");
                                    }
                                    // A close requested by the server must not be echoed back, so
                                    // endAllSession skips endRemoteSession.
                                    shutdownFromUI = true;
                                    break;
                                }
                                else
                                {
                                    if (logger.IsDebugEnabled)
                                    {
                                        logger.Debug(logPrefix + "Received unexpected packet:." + tunnelData.GetMethodNameToString());
                                    }
                                }
                            }
						}
						catch (System.IO.IOException e)
						{
                            logger.Error(logPrefix + " *** ERROR: Exception when processing session data:" + e.Message);
						}
					}
				}
                catch (System.Exception e)
                {
                    logger.Error(logPrefix + " *** ERROR: Exception:" + e.Message);
					
                }

                int bytesRead = 0;
                // Clearing is not needed for correctness, since only the first bytesRead bytes are
                // copied out.
                Array.Clear(socketBuffer, 0, socketBuffer.Length);
                try
                {
                    if (this.checkDataAvailabilityBeforeRead == true)
                    {
                        if (ns.DataAvailable)
                        {
                            bytesRead = ns.Read(socketBuffer, 0, socketBuffer.Length);
                        }
                        else
                        {
                            try
                            {
                                Thread.Sleep(READ_TIMEOUT);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        // NetworkStream.Read never returns -1, so in this mode a closed peer,
                        // which reads zero bytes, does not leave the loop here.
                        if (bytesRead == -1)
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(logPrefix + "Exiting -Read received:" + bytesRead);
                            }
                            break;
                        }
                    }
                    else
                    {
                        bytesRead = ns.Read(socketBuffer, 0, socketBuffer.Length);
                        if (bytesRead <= 0)
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(logPrefix + "Exiting -Read received:" + bytesRead);
                            }
                            break;
                        }
                    }
                }
                catch (System.IO.IOException e)
                {
                    bool exitWhile = true;
                    SocketException socketException;
                    if ((socketException = e.InnerException as SocketException) != null)
                    {
                        // Timeouts (10060) and would-block (10035) only mean no data arrived
                        // within READ_TIMEOUT, so the loop continues. Any other socket error is
                        // rethrown to work().
                        if (socketException.ErrorCode == 10060 /* Connection timed out */ ||
                            socketException.ErrorCode == 10035)
                        {
                            exitWhile = false;
                        }
                    }

                    if (exitWhile)
                    {
                        logger.Error("*** Error: Code:" + (socketException != null ? socketException.ErrorCode.ToString() : "") + " Message:" + e.Message);
                        throw e;
                    }
                }
                
                if (bytesRead > 0)
                {
                	sbyte[] socketData;
                	
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(logPrefix + "*** READ data of size:" + bytesRead);
                    }

                    // Copies exactly bytesRead bytes. For example, a 300-byte read sends a
                    // 300-byte payload, not a full buffer.
                    socketData = new sbyte[bytesRead]; 
					System.Buffer.BlockCopy(socketBuffer, 0, socketData, 0, bytesRead);
                    
                    createResponse(socketData, bytesRead, session);
                }
            }
		}
		
		

		
		// Main loop method for this thread.
		private void work()
		{
			started = true;
			try
			{

                if (!init())
                {
                    endAllSession(session);
                    stopped = true;
                    return;
                }

                if (logger.IsInfoEnabled)
                {
                    logger.Info(logPrefix + " init completed.");
                }

                execute();

                if (logger.IsInfoEnabled)
                {
                    logger.Info(logPrefix + " main loop exited.");
                }
            }
            catch (ThreadAbortException abortException)
            {
                // Resets the abort so the cleanup below still runs on this thread.
                Thread.ResetAbort();
            }
            catch (System.Exception e)
			{
                logger.Error(logPrefix + " *** ERROR: Main Loop Warning:" + e.Message);
			}
			stopped = true;
			shutdown();
		}
		
		// called by HttpsHandlerFactory to add data for this session
		public void add(TunnelData s)
		{
            if (logger.IsDebugEnabled)
            {
                logger.Debug(logPrefix + "HttpResponseQueue:Adding new data to queue..");
            }

			// Keepalives carry nothing for the application, so they never reach the queue.
			if (s.Method != TunnelConstants.METHOD_KEEPALIVE)
			{
				queue.enqueue(s);
			}
		}
		
		/// <summary>
		/// Serialized by writeLocker so that concurrent callers cannot interleave writes on the
		/// stream. Errors are logged and rethrown, which makes execute() end the session.
		/// </summary>
		public void sendToApplication(TunnelData tunnelData)
		{
			lock(writeLocker)
			{
				try
				{
					if (tunnelData != null &&
					    tunnelData.Method == TunnelConstants.METHOD_SEND)
					{
						String log = logPrefix + "*** WRITING:[" + tunnelData.Buffer.Length+ "]Sequence:"+tunnelData.Sequence;
						try
						{
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(log);
                            }
                            
                            byte[] bufwrite = new byte[tunnelData.Buffer.Length];
                            System.Buffer.BlockCopy(tunnelData.Buffer, 0, bufwrite, 0, tunnelData.Buffer.Length);
                            
                            ns.Write(bufwrite, 0, bufwrite.Length);
                            ns.Flush();
                            
							session.clearBusy();
						}
						catch (System.Exception e)
						{
                            logger.Error(logPrefix + " *** ERROR: Error Message:" + e.Message);
							throw e;
						}
					}
				}
				catch (System.Exception e)
				{
                    logger.Error(logPrefix + " *** ERROR: sendToApplication failed:"+e.Message);
					throw e;
				}
			}
		}

		/// <summary>
		/// One server reply may carry items for several sessions. Items are processed in list order
		/// under a lock, so replies from different submitters are never interleaved.
		/// </summary>
		public virtual void processResponse(System.Object response)
		{
			lock(responseProcessingLocker)
			{
				ArrayList tunnelDataList = ((HttpResponseWrapper) response).TunnelDataList;
				foreach(Object obj in tunnelDataList)
				{
					if (obj != null)
					{
						TunnelData data = (TunnelData) obj;
						process(data);
					}
				}
			}
		}
		
		
        /// <summary>
        /// Routes one item. Items for this session go to its queue. Items for another session go to
        /// that session's handler, creating a handler on OPEN or SEND if none exists. Items without
        /// a session id are dropped.
        /// </summary>
        private void process(TunnelData tunnelData)
		{
			int method = tunnelData.Method;
            if (logger.IsDebugEnabled)
            {
                logger.Debug("processResponse: tunnelData.Method=" + tunnelData.GetMethodNameToString());
            }
			
			String completeSessionUUID = tunnelData.CompleteSessionUUID;
			if (completeSessionUUID == null)
			{
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(" **** ERROR: Received CompleteSessionUUID as null for method-" + tunnelData.Method);
                }
				return ;
			}
			
			//When we receive this signal, we shutdown all the open sessions. 
			//This way, we get into a clear state. 
			if (method == TunnelConstants.METHOD_CLOSE_ALL)
			{
				// On CLOSE_ALL every handler, this one included, is shut down, and then normal
				// routing still goes on for this item.
				sessionManager.CloseAllSessionsMessageReceived = true;
                logger.Info("Close all session being called...");
                foreach (Session curSession in sessionManager.SessionList)
                {
                    try
                    {
                        if (curSession != null)
                        {
                            curSession.Handler.shutdown();
                        }
                    }
                    catch (Exception closeAllSessionSwitchException)
                    {
                        logger.Error(" *** ERROR: Failed to shutdown session:" + closeAllSessionSwitchException.Message);
                    }
                }
			}
			
			if (session.SessionUUID.CompareTo(completeSessionUUID) == 0)
			{
                sessionManager.Update();
                add(tunnelData);
			}
			else
			{
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(logPrefix + " **** Data received is for another session: expected:" + session.SessionUUID + " got:" + completeSessionUUID);
                }
                sessionManager.Update();
                
                Session s = null;
                
                s = sessionManager.getSession(completeSessionUUID);
                
                if (s != null)
                {
                    s.Handler.add(tunnelData);
                    // A handler created by an earlier SEND is not started until it sees more data
                    // or its OPEN.
                    if (!s.Handler.isStarted())
                    {
                        // Start the thread if the OPEN command was not received prior to the SEND command.
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(logPrefix + "SEND is received prior to OPEN case - starting handler thread.");
                        }
                        s.Handler.start();
                    }
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(logPrefix + ":" + completeSessionUUID + " doesn't exist in session manager.");
                    }
                    if (method == TunnelConstants.METHOD_OPEN)
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(logPrefix + "Open received for session:" + completeSessionUUID);
                        }
                        Session ns = new Session(completeSessionUUID);
                        sessionManager.putSession(ns);
                        
                        ns.Handler = (IHandler) new HttpsHandler(ns, sessionManager, this.PropertiesLoader);

                        ns.Handler.start();
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(logPrefix + "Session:" + completeSessionUUID + " started.");
                        }
                    }
                    else if (method == TunnelConstants.METHOD_SEND)
                    {
                        // To handle the case when SEND is received before OPEN,
                        // we create a new TunnelHttpHandler thread non-null
                        // session for the case when we receive a SEND and session
                        // doesn't exist in the session manager yet.
                        
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(logPrefix + "Null session case - SEND is received prior to OPEN");
                        }
                        
                        Session ns = new Session(completeSessionUUID);
                        sessionManager.putSession(ns);

                        ns.Handler = (IHandler) new HttpsHandler(ns, sessionManager, this.PropertiesLoader);
                        // Queued but not started; the thread starts when a later item for this
                        // session arrives.
                        ns.Handler.add(tunnelData);
                    }
                    else
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(logPrefix + "Unexpected packet - session doesn't exist & packet is of type:" + tunnelData.GetMethodNameToString());
                        }
                    }
                }
			}
		}


		public bool isStarted()
		{
			bool isStart = false;
			lock (_lockObject)
			{
				isStart = started;
			}
			return isStart;
		}
		
		public bool isStopped()
		{
			bool isStop = false;
			lock (_lockObject)
			{
				isStop = stopped;
			}
			return isStop;
		}
		
		public virtual void  stop()
		{
			shutdown();
		}
		
		public virtual TunnelLogger getLogger()
		{
			return logger;
		}
	    
        /// <summary>
        /// Sends application bytes to the server as SEND data, in the same thread. State 1 means
        /// the post failed, and then the reply is not processed.
        /// </summary>
        public virtual void createResponse(sbyte[] buffer, int dataSize, Session session)
        {
            TunnelData tunnelData = tunnelDataUtil.createSendTunnelData(buffer, dataSize, session);
            TargetDataSubmitter targetDataSubmitter = new TargetDataSubmitter(tunnelData, this);
            targetDataSubmitter.execute();

            if (targetDataSubmitter.State == 1)
            {
                logger.Error(logPrefix + "createResponse failed to send data:" + session.SessionUUID);
            }
            else
            {
				processResponse(targetDataSubmitter.HttpResponse);
			}
		}
        
        /// <summary>
        /// Local cleanup runs first, so the socket is closed even if notifying the server fails.
        /// </summary>
        public virtual void endAllSession(Session session)
        {
            try
            {
                endLocalSession(session);
                if (!shutdownFromUI)
                {
                    endRemoteSession(session);
                }
            }
            catch (System.Exception exception)
            {
                logger.Info(logPrefix + "Failed when calling endAllSession:" + exception.Message);
            }
        }
        
        public virtual void endRemoteSession(Session session)
        {
            try
            {
                logger.Debug(logPrefix + "Closing session:" + session.SessionUUID);

                TunnelData tunnelData = tunnelDataUtil.createCloseTunnelData(session);
                TargetDataSubmitter targetDataSubmitter = new TargetDataSubmitter(tunnelData, this);
                targetDataSubmitter.execute();
                
                if (targetDataSubmitter.State == 1)
                {
                    logger.Error(logPrefix + "endRemoteSession failed for:" + session.SessionUUID);
				}
				else
				{
					processResponse(targetDataSubmitter.HttpResponse);
				}
				
            }
            catch (System.Exception exception)
            {
                logger.Info(logPrefix + "Failed when calling endRemoteSession:" + exception.Message);
            }
        }
        
		public virtual void endLocalSession(Session session)
		{
			try
			{
				TcpClient srcSocket = session.Socket;
				

				if (ns != null)
				{
					try
					{
						ns.Close();
					}
					catch (System.Exception e)
					{
                        logger.Error(logPrefix + "endLocalSession failed when calling stream close:" + e.Message);
					}
				}
				
				if (srcSocket != null)
				{
					try
					{
						srcSocket.Close();
					}
					catch (System.IO.IOException ex)
					{
                        logger.Error(logPrefix + "endLocalSession failed when calling socket close:" + ex.Message);
					}
				}
				
				session.close();
				
				//For whatever reason, we do not receive the response for close command, hence adding a delay here
				//to allow it to update the session state before we remove it from the session manager
				try
				{
					// Fixed 100 ms pause before the session is removed from the manager.
					System.Threading.Thread.Sleep(100);
				}
				catch (System.Exception ex)
				{
				}
				
				
				sessionManager.removeSession(session);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(logPrefix + " Removed session from session manager.");
                }
			}
			catch (System.Exception e)
			{
                logger.Error(logPrefix + "endLocalSession failed:" + e.Message); 
			}
		}
		
		public void start()
		{
            if (logger.IsDebugEnabled)
            {
                logger.Debug(logPrefix + "starting HttpHandler..");
            }

            if (thread.IsAlive == false)
            {
                thread.Start();
            }
            else
            {
                logger.Info(logPrefix + "HttpHandler already started..");
            }
		}
		
		/// <summary>
		/// Runs its cleanup at most once. Repeat calls only clear the fields, and after any call
		/// queue, socket and ns are null.
		/// </summary>
		public void shutdown()
		{
			lock (shutdownLocker)
			{
				if (shutdownStarted != true)
				{
                    if (logger.IsDebugEnabled)
                    {
						// Uses queue.worker, so this throws if a previous call already set queue
						// to null.
						logger.Debug("IN shutdown() Entring if (shutdownStarted != true) for queue: "+queue.worker.Name);
					}
					stopping = true;
					shutdownStarted = true;
					queue.shutdown();
					endAllSession(session);
                    if (logger.IsDebugEnabled)
                    {
						logger.Debug("IN shutdown() Exited if (shutdownStarted != true)  for queue: "+queue.worker.Name);
					}
                }
				else
				{
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Shutdown already in progress for session:" + session.SessionUUID);
                    }
				}

				queue = null;
				socket = null;
				ns = null;

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(logPrefix + " Shuting down handler.");
                }
            }
		}
		
		
		// This method is not used at the moment.
		public virtual void startReceivingHTTPSPackets()
		{
		}
		
		// This method is not used at the moment.
		public virtual void setRegisteredWithServer(bool registrationWithServer)
		{
		}
		
		// This method is not used at the moment.
        public virtual void checkNextData(Session session)
        {
        }

		// This method is not used at the moment.
        public virtual void startSessionWithApplication(Session session)
        {
        }
        
        // This method is not used at the moment.
        public virtual void submitDataToApplication(Session session)
        {
        }

		// This method is not used at the moment.
		private void  startConnectToApplication()
		{
		}

		// This method is not used at the moment.
		private void  startReceiver(Session session)
		{
		}
		
	    private void WriteToLog(int size, string name)
	    {
		    try
		    {
			    System.IO.FileStream currentFile = System.IO.File.Open("c:\\Temp\\" + name, System.IO.FileMode.Append, System.IO.FileAccess.Write);
			
			    byte[] ByteArray = new System.Text.UTF8Encoding(true).GetBytes(size.ToString() + System.Environment.NewLine);
			
			    currentFile.Write(ByteArray, 0,ByteArray.Length);
			    currentFile.Close();
		    }
		    catch (System.Exception err)
		    {
                logger.Error(" *** ERROR: Failed to write log: " + err.Message);
		    }
		}
	}
}
