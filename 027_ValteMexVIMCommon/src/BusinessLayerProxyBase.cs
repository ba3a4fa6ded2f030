/*
 * Base class for client proxies that reach a business layer service on a polling engine over a WCF
 * net.tcp channel. The static CreateBusinessLayerProxy overloads read engine host and port rows
 * from dbo.Engines and pick the candidates to try. TryToConnect then builds the concrete
 * TBusinessLayer by reflection. That type's constructor checks its arguments and calls Connect.
 * Connect gets a channel factory from MakeTcpChannelFactory, then creates the channel, sets its
 * operation timeout and opens it. Close, Dispose and the finalizer shut the channel down, except
 * that Dispose and the finalizer leave it open when IsChannelCached is set.
 */
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using ValteMex.Logging;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Common;
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;
using System.IdentityModel.Selectors;
using ValteMex.Orion.Core.Models;

namespace ValteMex.VIM.Common
{
    /// <summary>
    /// The constraint lets default(TBusinessLayer) be stored in a TLayerInterface field. At run
    /// time the businessLayer field holds the WCF channel proxy returned by CreateChannel.
    /// </summary>
    public abstract class BusinessLayerProxyBase<TBusinessLayer, TLayerInterface> : IDisposable
        where TBusinessLayer : TLayerInterface
    {
        /// <summary>
        /// Static fields of a generic class are per closed type, so each
        /// TBusinessLayer/TLayerInterface pair gets its own Log instance.
        /// </summary>
        public static readonly Log _log = new Log();

        #region Fields

        /// <summary>
        /// Stays at its default (null for reference types) until Connect succeeds, and goes back to
        /// it after a failed Connect or after Close.
        /// </summary>
        protected TLayerInterface businessLayer = default(TBusinessLayer);
        /// <summary>
        /// The constructor guarantees this is non-null.
        /// </summary>
        protected HandleBusinessLayerException exceptionDelegate = null;
        protected string host = null;
        protected string port = null;


        /// <summary>
        /// business layer factory
        /// </summary>
        protected ChannelFactory<TLayerInterface> channelFactory = null;

        /// <summary>
        /// business layer binding configuration
        /// </summary>
        protected IBindingConfigurationElement bindingConfiguration = null;

        #endregion //Fields

        /// <summary>
        /// Named binding configuration used to build the NetTcpBinding when no bindingConfiguration
        /// is supplied.
        /// </summary>
        protected abstract string _DefaultBindingName
        {
            get;
        }
        /// <summary>
        /// Composite format string where {0} is the host and {1} is the port. The formatted result
        /// must be an absolute URI, because MakeTcpChannelFactory passes it to new Uri.
        /// </summary>
        protected abstract string _TcpChannelUrl
        {
            get;
        }
        
        /// <summary>
        /// Five-minute default, pushed onto every channel in Connect before it is opened.
        /// </summary>
        protected TimeSpan operationTimeout = TimeSpan.FromMinutes(5);

        /// <summary>
        /// The constructor opens the connection itself, so a failure in Connect escapes from
        /// construction. The abstract properties are read during this call, so derived overrides
        /// must not rely on fields that are set in a derived constructor body.
        /// </summary>
        protected BusinessLayerProxyBase(string host, string port, HandleBusinessLayerException exceptionDelegate, IBindingConfigurationElement bindingconfiguration)
        {
            if (host == null)
                throw new ArgumentNullException("host");
            if (host.Length == 0)
                throw new ArgumentException("host is empty", "host");
            if (port == null)
                throw new ArgumentNullException("port");
            if (port.Length == 0)
                throw new ArgumentException("port is empty", "port");
            if (exceptionDelegate == null)
                throw new ArgumentNullException("exceptionDelegate");

            this.host = host;
            this.port = port;
            this.exceptionDelegate = exceptionDelegate;
            IsChannelCached = false;
            // Null is allowed here and makes MakeTcpChannelFactory fall back to
            // _DefaultBindingName.
            this.bindingConfiguration = bindingconfiguration;
            Connect();
        }

        #region Timeout
        /// <summary>
        /// Does nothing when there is no channel, so setting OperationTimeout while disconnected
        /// only stores the value for the next Connect.
        /// </summary>
        private void SetOperationTimeoutForChannel(TimeSpan timeout)
        {
            var channel = businessLayer as IContextChannel;
            if (channel != null)
                channel.OperationTimeout = timeout;
        }

        /// <summary>
        /// When true, Dispose and the finalizer leave the channel open, and only an explicit Close
        /// shuts it down.
        /// </summary>
        public bool IsChannelCached { get; set; }

        /// <summary>
        /// Provides access to the channel object we used to create the business layer proxy. Useful for 
        /// checking the state of the channel.
        /// </summary>
        public System.ServiceModel.Channels.IChannel Channel
        {
            get
            {
                // Returns null after Close or after a failed Connect, because casting a null
                // reference succeeds.
                return (System.ServiceModel.Channels.IChannel)businessLayer;
            }
        }

        /// <summary>
        /// Gets or sets the WCF operation timeout.
        /// </summary>
        public TimeSpan OperationTimeout
        {
            get { return operationTimeout; }
            set
            {
                // The value is stored first so a later Connect reuses it, and it is then applied
                // to the live channel if there is one.
                operationTimeout = value;
                SetOperationTimeoutForChannel(value);
            }
        }
        #endregion

        /// <summary>
        /// Appends one entry per matching engine row without clearing either collection. When both
        /// collections are non-null and start equal in length, the same index pairs a host with its
        /// port. Either collection may be null to collect only the other. Rows with the highest
        /// KeepAlive value come first.
        /// </summary>
        public static void LookupPrimaryPollingEngines(StringCollection hosts, StringCollection ports)
        {
            const string sql = "SELECT ServerName, BusinessLayerPort " +
                               "FROM dbo.Engines " +
                               "WHERE ServerType = 'Primary' or ServerType like '%Hot-Standby%Active%' " +
                               "ORDER BY KeepAlive DESC";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        if (hosts != null)
                            hosts.Add(DatabaseFunctions.GetString(reader, "ServerName"));
                        if (ports != null)
                            ports.Add(DatabaseFunctions.GetInt32(reader, "BusinessLayerPort").ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so a derived proxy can build a different factory. The returned factory is not
        /// opened here.
        /// </summary>
        protected virtual ChannelFactory<TLayerInterface> MakeTcpChannelFactory(string host, string port, IBindingConfigurationElement bindingConfiguration)
        {
            _log.Debug("Creating binding");

            NetTcpBinding netTcpBinding;
            // Without an explicit configuration, the binding is read from the named section.
            // Otherwise a default NetTcpBinding is filled in by ApplyConfiguration.
            if (bindingConfiguration == null)
            {
                netTcpBinding = new NetTcpBinding(_DefaultBindingName);
            }
            else
            {
                netTcpBinding = new NetTcpBinding();
                bindingConfiguration.ApplyConfiguration(netTcpBinding);
            }

            _log.Debug("Done creating binding");

            string tcpChannelFactoryUri = string.Format(_TcpChannelUrl, host, port);

            _log.DebugFormat("Channel created to {0}", tcpChannelFactoryUri);

            // Throws UriFormatException if the formatted string is not an absolute URI.
            EndpointAddress endpointAddress = new EndpointAddress(new Uri(tcpChannelFactoryUri));

            var channelFactoryNetTcp = new ChannelFactory<TLayerInterface>(netTcpBinding, endpointAddress);

            //credentials
            channelFactoryNetTcp.Credentials.UserName.UserName = host;
            // The client authenticates with the engine's host name as user name and a password
            // derived from that same host name.
            channelFactoryNetTcp.Credentials.UserName.Password = MessageUtilities.GetPassword(host);

            // We need to ignore errors because we're using a self-signed cert that isn't trusted or valid yet.
            X509ChainPolicy certPolicy = new X509ChainPolicy();
            // With these flags the certificate chain is still built and checked, but a certificate
            // outside its validity period or rooted in an unknown authority does not fail
            // validation.
            certPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid |
                                           X509VerificationFlags.AllowUnknownCertificateAuthority;

            channelFactoryNetTcp.Credentials.ServiceCertificate.Authentication.CertificateValidationMode =
                X509CertificateValidationMode.Custom;
            // true makes the chain validator use the machine certificate stores rather than the
            // current user's.
            channelFactoryNetTcp.Credentials.ServiceCertificate.Authentication.CustomCertificateValidator =
                X509CertificateValidator.CreateChainTrustValidator(true, certPolicy);

            _log.Debug("Returning channel factory");
            return channelFactoryNetTcp;
        }

        /// <summary>
        /// Connect to the Orion Business Activation Service
        /// </summary>
        public void Connect()
        {
            // Each call builds a new factory and channel and overwrites the fields.
            _log.Debug("Connecting");

            bool success = false;

            try
            {
                channelFactory = MakeTcpChannelFactory(host, port, bindingConfiguration);
                businessLayer = channelFactory.CreateChannel();

                try
                {
                    // The timeout is set before Open so the first calls on the channel already use
                    // it.
                    SetOperationTimeoutForChannel(this.OperationTimeout);
                    ((System.ServiceModel.ICommunicationObject)businessLayer).Open();
                }
                catch (Exception)
                {
                    // Clean up so that we don't leak connections.
                    try
                    {
                        // Aborting the factory also tears down the channel created from it.
                        if (channelFactory != null)
                            channelFactory.Abort();
                    }
                    catch (Exception ex)
                    {
                        _log.DebugFormat("Caught Exception while aborting {0}", ex);
                    }
                    // Both fields are reset so Close and Channel treat the proxy as disconnected.
                    channelFactory = null;
                    businessLayer = default(TBusinessLayer);

                    // Rethrow the original exception so that it can be diagnosed as we receive bug reports about this.
                    throw;
                }

                success = true;
            }
            finally
            {
                // success is false only when an exception is propagating. That includes failures
                // in MakeTcpChannelFactory or CreateChannel, which the inner catch does not cover.
                // The warning is logged and the exception continues to the caller.
                if (!success)
                {
                    _log.WarnFormat("An error occured when connecting to the communication channel.");
                }
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~BusinessLayerProxyBase()
        {
            // The disposing flag is not consulted, so the finalizer path closes the channel
            // exactly as Dispose does.
            Dispose(false);
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because Dispose(true) has already done the same work.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disconnect from the business layer unless the channel is cached.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Both the explicit and the finalizer path close the channel, unless IsChannelCached
            // is set.
            if (!IsChannelCached)
                Close();
        }

        /// <summary>
        /// Close connection to the business layer
        /// </summary>
        public void Close()
        {
            // A null channel means the proxy was never connected or is already closed, so repeated
            // Close calls are harmless.
            if (businessLayer == null)
                return;

            MessageUtilities.ShutdownCommunicationObject((System.ServiceModel.ICommunicationObject)businessLayer);

            businessLayer = default(TBusinessLayer);
        }

        /// <summary>
        /// Creates a new business layer proxy.
        /// </summary>
        /// <param name="exceptionHandler">handler which will be called on exceptions</param>
        /// <returns>BusinessLayerClient object</returns>
        public static TBusinessLayer CreateBusinessLayerProxy(HandleBusinessLayerException exceptionHandler)
        {
            // Null here makes the binding come from _DefaultBindingName.
            return CreateBusinessLayerProxy(exceptionHandler, (IBindingConfigurationElement)null);
        }

        /// <summary>
        /// Creates a new business layer proxy.
        /// </summary>
        /// <param name="exceptionHandler">handler which will be called on exceptions</param>
        /// <param name="bindingConfiguration">business layer binding configuration</param>
        /// <returns>BusinessLayerClient object</returns>
        public static TBusinessLayer CreateBusinessLayerProxy(HandleBusinessLayerException exceptionHandler, IBindingConfigurationElement bindingConfiguration)
        {
            // Forwards null as the custom configuration file name.
            return CreateBusinessLayerProxy(exceptionHandler, bindingConfiguration, null);
        }

        /// <summary>
        /// Creates a new business layer proxy.
        /// </summary>
        /// <param name="exceptionHandler">handler which will be called on exceptions</param>
        /// <param name="bindingConfiguration">BusinessLayer binding configuration</param>
        /// <param name="customConfigFileName">custom configuration file name</param>
        /// <returns>BusinessLayerClient object</returns>
        public static TBusinessLayer CreateBusinessLayerProxy(HandleBusinessLayerException exceptionHandler, IBindingConfigurationElement bindingConfiguration, string customConfigFileName)
        {
            // Tries the engines from LookupPrimaryPollingEngines in order, with the local machine
            // moved to the front, and returns the first proxy whose constructor succeeds. Errors
            // from individual attempts are only logged.
            _log.Debug("Start creating business layer");
            try
            {
                var host = string.Empty;
                var port = string.Empty;

                var hosts = new StringCollection();
                var ports = new StringCollection();
                _log.Debug("Reading from the database");

                //try first activation engine (primary)
                LookupPrimaryPollingEngines(hosts, ports);

                _log.Debug("Done reading from the database");


                // Only the first host equal to Environment.MachineName (ordinal, case-insensitive)
                // is moved. Hosts and ports are swapped in lockstep, so [A, B, LOCAL] becomes
                // [LOCAL, B, A].
                for (int i = 0; i < hosts.Count; i++)
                {
                    if (hosts[i].Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        _log.DebugFormat("Trying local engine {0}:{1} first.", hosts[i], ports[i]);
                        string tmp = hosts[0];
                        hosts[0] = hosts[i];
                        hosts[i] = tmp;

                        tmp = ports[0];
                        ports[0] = ports[i];
                        ports[i] = tmp;
                        break;
                    }
                }
                _log.Debug("Done sorting hosts");


                // The first candidate is remembered for the final attempt. With no rows, host and
                // port stay empty strings.
                if (hosts.Count > 0)
                {
                    host = hosts[0];
                    port = ports[0];
                }

                // 3. Lets try all other possible pollers
                for (int i = 0; i < hosts.Count; i++)
                {
                    try
                    {
                        _log.DebugFormat("Connect attempt: {0}", i);
                        // Construction through Activator wraps constructor exceptions in
                        // TargetInvocationException. The bare catch handles that too and moves on
                        // to the next index.
                        return TryToConnect(hosts[i], ports[i], exceptionHandler, bindingConfiguration);
                    }
                    catch
                    {
                        _log.Debug(string.Format("Cannot connect to business layer with host={0} and port={1}", hosts[i], ports[i]));
                        if (i < hosts.Count)
                            _log.Debug("Trying to connect to another business layer");
                    }
                }

                _log.Debug("Final TryToConnect call");
                // Runs after every candidate has failed, or when there were none. With no rows,
                // the empty host makes the proxy constructor throw, and that exception reaches the
                // caller. Otherwise the first candidate is tried once more and its failure
                // propagates.
                return TryToConnect(host, port, exceptionHandler, bindingConfiguration);
                
            }
            finally
            {                
                // Logged whether a proxy was returned or an exception is leaving.
                _log.Debug("Finish creating business layer");
            }
        }

        /// <summary>
        /// Try to create connection to business layer
        /// </summary>
        /// <param name="host">business layer host</param>
        /// <param name="port">business layer port</param>
        /// <param name="exceptionHandler">handler which will be called on exceptions</param>
        /// <returns>business layer</returns>
        private static TBusinessLayer TryToConnect(string host, string port, HandleBusinessLayerException exceptionHandler)
        {
            // Uses the default named binding.
            return TryToConnect(host, port, exceptionHandler, null);
        }

        /// <summary>
        /// Empty host or port values are logged as errors but not rejected here; the proxy
        /// constructor rejects them. TBusinessLayer needs a public constructor taking (string,
        /// string, HandleBusinessLayerException, IBindingConfigurationElement), and that
        /// constructor connects.
        /// </summary>
        private static TBusinessLayer TryToConnect(string host, string port, HandleBusinessLayerException exceptionHandler, IBindingConfigurationElement bindignConfiguration)
        {
            _log.DebugFormat("Trying to connect to {0}:{1}", host, port);

            //log
            if (string.IsNullOrEmpty(host))
                _log.Error("Can not get host from the database");
            else
                _log.Debug(string.Format("host = {0}", host));
            if (string.IsNullOrEmpty(port))
                _log.Error("Can not get port from the database");
            else
                _log.Debug(string.Format("port = {0}", port));


            // A null binding configuration in the argument array still matches the reference-typed
            // fourth constructor parameter.
            return (TBusinessLayer)Activator.CreateInstance(typeof(TBusinessLayer), new object[] { host, port, exceptionHandler, bindignConfiguration });
        }

        /// <summary>
        /// Creates a new business layer proxy.
        /// </summary>
        /// <param name="exceptionHandler">handler which will be called on exceptions</param>
        /// <returns>BusinessLayerClient object</returns>
        public static TBusinessLayer CreateBusinessLayerProxy(HandleBusinessLayerException exceptionHandler, int engineId)
        {
            // Falls back to the general engine search if the requested engine cannot be reached.
            return CreateBusinessLayerProxy(exceptionHandler, engineId, true);
        }


        /// <summary>
        /// Creates a new business layer proxy.
        /// </summary>
        /// <param name="exceptionHandler">handler which will be called on exceptions</param>
        /// <param name="fallbackToAny">if true, first attempts to connect to the active engine specified by the engineId, and if that fails, fall back to system determined best guess</param>
        /// <returns>BusinessLayerClient object</returns>
        public static TBusinessLayer CreateBusinessLayerProxy(HandleBusinessLayerException exceptionHandler, int engineId, bool fallbackToAny)
        {
            // Looks up the single engine row for engineId and connects with the default binding.
            // If that fails and fallbackToAny is true, the general lookup is tried instead.
            _log.Debug("Start creating business layer specific engine ID");
            try
            {
                var host = string.Empty;
                var port = string.Empty;

                // Matches the engine itself, or a row whose ServerType contains 'Hot-Standby' and
                // 'Active' and also includes that engine's ServerName. Top 1 after ordering by
                // ServerType keeps whichever matched row sorts first by that text.
                const string query = "select Top 1 ServerName, BusinessLayerPort from dbo.Engines " +
                                     "where " +
                                     "EngineId = @engineId or " +
                                     "(ServerType like '%Hot-Standby%Active%' and ServerType like '%' + (select ServerName from dbo.Engines where EngineId = @engineId ) + '%') " +
                                     "order by servertype ";

                using (var cmd = SqlHelper.GetTextCommand(query))
                {
                    // A single int parameter serves both references to @engineId in the query.
                    cmd.Parameters.Add("@engineId", SqlDbType.Int);
                    cmd.Parameters["@engineId"].Value = engineId;
                    using (var reader = SqlHelper.ExecuteReader(cmd))
                    {
                        // When no row matches, host and port stay empty, so the following
                        // TryToConnect fails and the fallback decision applies.
                        if (reader.Read())
                        {
                            host = DatabaseFunctions.GetString(reader, "ServerName");
                            port = DatabaseFunctions.GetInt32(reader, "BusinessLayerPort").ToString();
                            _log.Debug(string.Format("Reading params from the database: host = {0} port = {1}", host, port));
                        }
                    }
                }

                try
                {
                    return TryToConnect(host, port, exceptionHandler);
                }
                catch // if request has failed, and we are allowed to fail back, lets "round robin it"
                {
                    // The fallback uses the parameterless-binding overload, so the engine list is
                    // read again from the database.
                    if (fallbackToAny)
                    {
                        return CreateBusinessLayerProxy(exceptionHandler);
                    }

                    // A bare throw rethrows the original exception with its stack trace when
                    // fallback is disabled.
                    throw;
                }
            }
            finally
            {                
                _log.Debug("Finish creating business layer");
            }
        }        
    }
}
