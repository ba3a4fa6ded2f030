using System;
using System.Collections;

using TunnelLogger = dradaria.agent.module.tunnel_common.util.TunnelLogger;
using log4net;
using TcpClient = System.Net.Sockets.TcpClient;

namespace dradaria.agent.module.tunnel_common.session
{
	/// <summary>  This class is a singleton and it contains a list of <code>Session</code>'s.
	/// 
	/// </summary>
	public sealed class SessionManager
	{
		private bool closeAllSessionsMessageReceived;
		/// <summary>
		/// Lazily creates the single instance under a static lock, so concurrent first calls share
		/// one object.
		/// </summary>
		public static SessionManager Instance {
			get {
				lock (_instanceLock)
				{
					if (instance == null)
						instance = new SessionManager();
					return instance;
				}
			}
			
		}
		public bool CloseAllSessionsMessageReceived {
			get {
				lock (this._lockObject)
				{
					return closeAllSessionsMessageReceived;
				}
			}
			set {
				lock (this._lockObject)
				{
					closeAllSessionsMessageReceived = value;
				}
			}
		}
		public int SessionCount {
			get {
				lock (this._lockObject)
				{
					return sessionMap.Count;
				}
			}
		}
		/// <summary>
		/// Returns a snapshot array. Sessions added or removed later do not change it.
		/// </summary>
		public Session[] SessionList {
			get {
				lock (this._lockObject)
				{
					//Convert the hoards of objects into Session and return the array.
					int j = 0;
					Session[] sList = new Session[sessionMap.Count];
					System.Collections.IEnumerator i = sessionMap.Values.GetEnumerator();
					while (i.MoveNext())
					{
						sList[j++] = (Session) i.Current;
					}
					return sList;
				}
			}
		}

		private object locker = new object();
		private DateTime lastUpdated;
		public void Update() {
			// Uses its own lock, separate from the session map lock.
			lock (locker)
			{
				lastUpdated = DateTime.Now;
			}
		}
		public DateTime LastUpdated {
			get {
				lock (locker)
				{
					return lastUpdated;
				}
			}
		}

		private Hashtable sessionMap;
		private static SessionManager instance;
		private static readonly object _instanceLock = new object();
		
		private SessionManager()
		{
			instance = this;
			sessionMap = new System.Collections.Hashtable();
		}
		
		private readonly object _lockObject = new object();
		
		/// <summary>  Inserts the passed <code>Session</code> into the session list.
		/// 
		/// </summary>
		/// <param name="IN_session">The new Session to insert into the list.
		/// </param>
		public void  putSession(Session IN_session)
		{
			lock (this._lockObject)
			{
				if (IN_session == null)
					throw new System.ArgumentNullException("Argument can not be null IN_session");
				// Keyed by SessionUUID, so a second session with the same id replaces the first.
				sessionMap[IN_session.SessionUUID] = IN_session;
			}
		}
		
		/// <summary>  Returns the session based on passed sessionName.
		/// 
		/// </summary>
		/// <param name="sessionName">
		/// </param>
		public Session getSession(string sessionName)
		{
			lock (this._lockObject)
			{
				if ((System.Object) sessionName == null || sessionName.Equals(""))
					throw new System.Exception("Invalid argument was provided. sessionName");
				return (Session) sessionMap[sessionName];
			}
		}
		
		/// <summary>  Removes the passed <code>Session</code> from the session list.
		/// 
		/// </summary>
		/// <param name="IN_session">The Session to remove from the list.
		/// </param>
		public void  removeSession(Session IN_session)
		{
			lock (this._lockObject)
			{
				// Throws on a null argument because SessionUUID is read before anything else.
				// Removing an id that is not present does nothing.
				string sessionUUID = IN_session.SessionUUID;
				sessionMap.Remove(sessionUUID);

			}
		}
		
		/// <summary>  This method returns true if the passed <code>Session</code> exists in
		/// the session list.
		/// 
		/// </summary>
		/// <param name="IN_session">The Session object being examined
		/// </param>
		/// <returns> True if the Session exists
		/// </returns>
		public bool sessionExists(Session IN_session)
		{
			lock (this._lockObject)
			{
				if (IN_session == null)
					throw new System.ArgumentNullException("Argument can not be null IN_session");
				// Matches by value with a scan of the whole map, not by key lookup.
				return (sessionMap.ContainsValue(IN_session));
			}
		}
		
		/// <summary>  This method returns true if the passed <code>Session.SessionUUID()</code> exists in
		/// the session list.
		/// 
		/// </summary>
		/// <param name="sessionName">The Session object being examined
		/// </param>
		/// <returns> True if the Session exists
		/// </returns>
		public bool sessionExists(System.String sessionName)
		{
			lock (this._lockObject)
			{
				if (string.IsNullOrEmpty(sessionName))
					throw new System.ArgumentNullException("Invalid argument was provided. sessionName");
				return (sessionMap.ContainsKey(sessionName));
			}
		}
	}
}
