/*
 * Declares, on one part of the partial VimService SOAP client proxy, public completion events for
 * key, crypto-host, KMIP server and client-certificate operations. The compiler merges these
 * members with the other parts of VimService, and the SoapHttpClientProtocol base supplies the
 * HTTP and SOAP transport. Callers subscribe with handlers of each event's own delegate type.
 */
namespace VimApi
{
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Field-like event, so the compiler generates add and remove accessors. The backing
        /// delegate stays null until the first handler is attached, so any code that raises it must
        /// check for null first.
        /// </summary>
        public event AddKeysCompletedEventHandler AddKeysCompleted;
        
        public event RemoveKeyCompletedEventHandler RemoveKeyCompleted;
        
        public event RemoveKeysCompletedEventHandler RemoveKeysCompleted;
        
        public event ListKeysCompletedEventHandler ListKeysCompleted;
        
        /// <summary>
        /// Each event has its own delegate type, even where the names share a prefix. A handler
        /// written for one event cannot be attached to another unless a delegate of the matching
        /// type is built.
        /// </summary>
        public event CryptoManagerHostPrepareCompletedEventHandler CryptoManagerHostPrepareCompleted;
        
        public event CryptoManagerHostEnableCompletedEventHandler CryptoManagerHostEnableCompleted;
        
        public event ChangeKey_TaskCompletedEventHandler ChangeKey_TaskCompleted;
        
        public event CryptoManagerHostDisableCompletedEventHandler CryptoManagerHostDisableCompleted;
        
        public event GetCryptoKeyStatusCompletedEventHandler GetCryptoKeyStatusCompleted;
        
        /// <summary>
        /// The KMIP server events continue down to the status-retrieval event.
        /// </summary>
        public event RegisterKmipServerCompletedEventHandler RegisterKmipServerCompleted;
        
        public event MarkDefaultCompletedEventHandler MarkDefaultCompleted;
        
        public event UpdateKmipServerCompletedEventHandler UpdateKmipServerCompleted;
        
        public event RemoveKmipServerCompletedEventHandler RemoveKmipServerCompleted;
        
        public event ListKmipServersCompletedEventHandler ListKmipServersCompleted;
        
        public event RetrieveKmipServersStatus_TaskCompletedEventHandler RetrieveKmipServersStatus_TaskCompleted;
        
        public event GenerateKeyCompletedEventHandler GenerateKeyCompleted;
        
        public event RetrieveKmipServerCertCompletedEventHandler RetrieveKmipServerCertCompleted;
        
        public event UploadKmipServerCertCompletedEventHandler UploadKmipServerCertCompleted;
        
        /// <summary>
        /// The client-certificate events run from here down to the upload event.
        /// </summary>
        public event GenerateSelfSignedClientCertCompletedEventHandler GenerateSelfSignedClientCertCompleted;
        
        public event GenerateClientCsrCompletedEventHandler GenerateClientCsrCompleted;
        
        public event RetrieveSelfSignedClientCertCompletedEventHandler RetrieveSelfSignedClientCertCompleted;
        
        public event RetrieveClientCsrCompletedEventHandler RetrieveClientCsrCompleted;
        
        public event RetrieveClientCertCompletedEventHandler RetrieveClientCertCompleted;
        
        public event UpdateSelfSignedClientCertCompletedEventHandler UpdateSelfSignedClientCertCompleted;
        
        public event UpdateKmsSignedCsrClientCertCompletedEventHandler UpdateKmsSignedCsrClientCertCompleted;
        
        public event UploadClientCertCompletedEventHandler UploadClientCertCompleted;
        
        /// <summary>
        /// Last event in this part of the class.
        /// </summary>
        public event IsKmsClusterActiveCompletedEventHandler IsKmsClusterActiveCompleted;
    }
}
