using System;
using System.Net;

using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.util;

namespace dradaria.agent.module.tunnel_target.https
{

    /// <summary>
    /// This class just connects and disconnects the HttpServerConnection.  
    /// </summary>
    public class TargetDataSubmitter : ICommand, ISubject
    {

        /// <summary>
        /// 0 means the request ran; 1 means it threw. An HTTP status other than OK still leaves
        /// state at its default of 0.
        /// </summary>
        public virtual int State
        {
            get
            {
                return state;
            }
        }

        public virtual HttpResponseWrapper HttpResponse
        {
            get
            {
                return httpResponse;
            }
        }

        public virtual TunnelData TunnelData
        {
            get
            {
                return tunnelData;
            }
        }


        private int state;
        private HttpResponseWrapper httpResponse;
        private TunnelData tunnelData;
        private ISubject subject;
        private ITargetHttps iTarget;

        public TargetDataSubmitter(TunnelData IN_tunnelData, ITargetHttps IN_iTarget)
        {
            if (IN_tunnelData == null)
                throw new System.ArgumentNullException("Argument can not be null TunnelData: IN_tunnelData");

            if (IN_iTarget == null)
                throw new System.ArgumentNullException("Argument can not be null ITargetHttps: IN_iTarget");

            iTarget = IN_iTarget;
            tunnelData = IN_tunnelData;
            subject = new SubjectImpl();
        }

        private void WriteToLog(sbyte[] b)
        {
            try
            {
                System.IO.FileStream currentFile = System.IO.File.Open("c:\\tunnel.log", System.IO.FileMode.Append, System.IO.FileAccess.Write);

                byte[] ByteArray = new System.Text.UTF8Encoding(true).GetBytes(StringUtility.byteArrayToString(b));

                currentFile.Write(ByteArray, 0, ByteArray.Length);
                currentFile.Close();
            }
            catch (System.Exception err)
            {
            }
        }


        /// <summary>
        /// Method for executing this command.
        /// </summary>
        public virtual void execute()
        {
            // Opens a new server connection for every submission and closes it once the reply has
            // been read.
            try
            {
                HttpServerConnection httpServerConnection = new HttpServerConnection();
                // Use the secure server URL
                httpServerConnection.ServerURL = iTarget.PropertiesLoader.ServerURLSecure;

                httpServerConnection.connectToServer(false);
                if (tunnelData.Method != TunnelConstants.METHOD_KEEPALIVE)
                {
                    iTarget.getLogger().Debug("Submitter submitting:SequenceNumber=" + tunnelData.Sequence + ",DataSize=" + tunnelData.toByteArray().Length);
                }
                httpServerConnection.sendRequest(tunnelData, "target");

                httpResponse = httpServerConnection.HttpResponse;
                httpServerConnection.disconnectFromServer();

                if (httpResponse != null &&
                    httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    state = 0;
                }

                // Any request that completes without throwing resets the shared failure count,
                // whatever its HTTP status.
                NetworkInterruptsHandler.ResetNumberOfHttpConnectionAttempts();

            }
            catch (System.Exception connectException)
            {
                state = 1;
                iTarget.getLogger().Debug(" *** ERROR: Communication with the server was interrupted." + connectException.Message);
                // Sleeps one second before returning, so a failed post delays the calling thread.
                NetworkInterruptsHandler.HandleHttpCallInterruption(iTarget);
            }

            // Observers are notified on both success and failure.
            notify1();
        }

        public void breakCommand()
        {
        }


        public virtual void notify1()
        {
            subject.notify1();
        }

        public virtual void removeObservers1()
        {
            subject.removeObservers1();
        }

        public virtual void register1(IObserver observer)
        {
            if (observer == null)
                throw new System.ArgumentNullException("Argument can not be null observer");

            subject.register1(observer);
        }

        public virtual void removeObserver1(IObserver observer)
        {
            if (observer == null)
                throw new System.ArgumentNullException("Argument can not be null observer");

            subject.removeObserver1(observer);
        }

    }
}
