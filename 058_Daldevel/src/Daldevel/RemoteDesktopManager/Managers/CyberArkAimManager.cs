/*
 * Collects the body of a web request into a caller-owned NSMutableData buffer, using a nested
 * NSUrlSession delegate. The delegate answers client-certificate challenges with a supplied
 * identity and certificate. It signals a ManualResetEvent when the session becomes invalid, the
 * task completes or caching is offered, so a waiting thread can then read the buffer and Error.
 */
using System;
using Foundation;
using Security;
using System.Threading;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class CyberArkAimManager
    {
        /// <summary>
        /// Slots fill positionally: server base, AppID, Safe, Folder, Object, then {5} is appended
        /// directly after the Object value with no separator.
        /// </summary>
        private const string cyberArkAimUrl = "{0}/AIMWebService/api/Accounts?AppID={1}&Safe={2}&Folder={3}&Object={4}{5}";

        #region Nested

        private class UrlSessionDelegate : NSObject, INSUrlSessionDelegate, INSUrlSessionDataDelegate, INSUrlSessionTaskDelegate
        {
            private readonly SecCertificate publicKey;
            /// <summary>
            /// Owned by the caller and only appended to here; the caller reads it after the event
            /// is set.
            /// </summary>
            private readonly NSMutableData data;
            private readonly SecIdentity identity;
            /// <summary>
            /// Set by the completion, invalidation and cache callbacks; once set it stays set, so
            /// later Set calls change nothing until Reset.
            /// </summary>
            private readonly ManualResetEvent manualEvent;
            /// <summary>
            /// Overwritten by each completion or invalidation callback; null means that callback
            /// reported no error.
            /// </summary>
            public NSError Error { get; private set; }
            
            public UrlSessionDelegate(NSMutableData data, SecIdentity identity, SecCertificate publicKey, ManualResetEvent manualEvent)
            {
                this.data = data;
                this.identity = identity;
                this.publicKey = publicKey;
                this.manualEvent = manualEvent;
            }

            [Export("URLSession:didBecomeInvalidWithError:")]
            public void DidBecomeInvalid(NSUrlSession session, NSError? error)
            {
                Error = error;
                manualEvent.Set();
            }

            [Export("URLSession:task:didCompleteWithError:")]
            public void DidCompleteWithError(NSUrlSession session, NSUrlSessionTask task, NSError? error)
            {
                Error = error;
                manualEvent.Set();
            }

            [Export("URLSession:didReceiveChallenge:completionHandler:")]
            public void DidRecieveAuthenticationChallenge(NSUrlSession session, NSUrlAuthenticationChallenge challenge, Action<NSUrlSessionAuthChallengeDisposition, NSUrlCredential> completionHandler)
            {
                // Server trust keeps the system's default evaluation; only client-certificate
                // challenges receive the stored identity.
                if(challenge.ProtectionSpace.AuthenticationMethod == NSUrlProtectionSpace.AuthenticationMethodServerTrust)
                {
                    completionHandler(NSUrlSessionAuthChallengeDisposition.PerformDefaultHandling, null);
                }
                else if(challenge.ProtectionSpace.AuthenticationMethod == NSUrlProtectionSpace.AuthenticationMethodClientCertificate)
                {
                    // ForSession persistence keeps this credential for the current session only.
                    var credential = NSUrlCredential.FromIdentityCertificatesPersistance(identity, new[] { publicKey }, NSUrlCredentialPersistence.ForSession);
                    completionHandler(NSUrlSessionAuthChallengeDisposition.UseCredential, credential);
                }
                else
                {
                    completionHandler(NSUrlSessionAuthChallengeDisposition.PerformDefaultHandling, null);
                }
            }

            [Export("URLSession:dataTask:didReceiveData:")]
            public void DataTaskDidReceiveData(NSUrlSession session, NSUrlSessionDataTask dataTask, NSData data)
            {
                // Data can arrive over several callbacks; appending keeps the chunks in arrival
                // order.
                this.data.AppendData(data);
            }

            [Export("URLSession:dataTask:willCacheResponse:completionHandler:")]
            public void DataTaskWillCacheResponse(NSUrlSession session, NSUrlSessionDataTask dataTask, NSCachedUrlResponse proposedResponse, Action<NSCachedUrlResponse> completionHandler)
            {
                // Passing null tells the session not to cache this response.
                completionHandler(null);
                // Releases the waiting thread here, possibly before the task-completion callback
                // has set Error.
                manualEvent.Set();
            }
        }
        #endregion
    }
}
