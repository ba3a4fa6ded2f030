/*
 * Extends WebClient with UTF-8 text, a 15-minute request timeout and uniform error handling. On a
 * WebException, DownloadString and UploadString try to read an error_description from the JSON
 * error body. They then turn connection failures into UnableToConnectException and otherwise throw
 * a new WebException wrapping the original. These methods hide the base ones with new rather than
 * overriding them, so callers reach them only through a PassManWebClient-typed reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace PassMan.Client {
    public class PassManWebClient : WebClient {

        public PassManWebClient() {
            Encoding = System.Text.Encoding.UTF8;
        }

        protected override WebRequest GetWebRequest(Uri address) {
            WebRequest request = base.GetWebRequest(address);
            // A null request from the base is passed back as is, without setting a timeout.
            if (request == null) {
                return null;
            }

            request.Timeout = 900000; // 15 minutes

            return request;
        }

        public new string DownloadString(string address) {
            try {
                return base.DownloadString(address);
            }
            catch (WebException ex) {
                // Try getting an error description out of the OAuth response
                HttpWebResponse res = (HttpWebResponse)ex.Response;
                // Stays null when the response is absent, has no body, is not JSON, or lacks
                // error_description, because every failure in the block below is swallowed. For
                // example, a 400 with body {"error_description":"bad login"} yields "bad login".
                string realMessage = null;
                try {
                    using (Stream stream = res.GetResponseStream()) {
                        if (stream != null) {
                            using (var reader = new StreamReader(stream)) {
                                realMessage = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd())["error_description"];
                            }
                        }
                    }
                } catch (Exception) {
                    // oh well, IDGAF
                }

                // Check for connection refused error
                CheckConnectionRefused(ex);

                // Since OAuth failures return a 400, don't hide the actual meaning behind an HTTP error.
                if (res != null) {
                    // Prefers the server's description over the HTTP status text. The original
                    // exception becomes the inner exception, which PassManClient inspects for the
                    // response and its headers.
                    string statusDesc = realMessage ?? res.StatusDescription;
                    throw new WebException(statusDesc, ex);
                }

                // No actual HTTP response
                throw new WebException(ex.Message, ex);
            }
        }

        public new string UploadString(string address, string method, string data) {
            try {
                return base.UploadString(address, method, data);
            }
            catch (WebException ex) {
                // Try getting an error description out of the OAuth response
                HttpWebResponse res = (HttpWebResponse)ex.Response;
                // Same handling as DownloadString: use error_description if readable, then run the
                // connection checks, then throw a wrapping WebException.
                string realMessage = null;
                try {
                    using (Stream stream = res.GetResponseStream()) {
                        if (stream != null) {
                            using (var reader = new StreamReader(stream)) {
                                realMessage = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd())["error_description"];
                            }
                        }
                    }
                } catch (Exception) {
                    // oh well, IDGAF
                }

                // Since OAuth failures return a 400, don't hide the actual meaning behind an HTTP error.
                // Check for connection refused error
                CheckConnectionRefused(ex);
                
                if (res != null) {
                    string statusDesc = realMessage ?? res.StatusDescription;
                    throw new WebException(statusDesc, ex);
                }

                // No actual HTTP response
                throw new WebException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Throws UnableToConnectException, keeping the original as inner, for a socket error code
        /// of 10061 or for connect and name-resolution failures. For any other failure it returns,
        /// and the caller throws its own WebException.
        /// </summary>
        private void CheckConnectionRefused(WebException ex) {
            if (ex.InnerException != null) {
                var socketException = ex.InnerException as System.Net.Sockets.SocketException;
                if (socketException != null && socketException.ErrorCode == 10061) {
                    throw new UnableToConnectException(ex.Message, ex);
                }
            }

            if (ex.Status == WebExceptionStatus.ConnectFailure || ex.Status == WebExceptionStatus.NameResolutionFailure) {
                throw new UnableToConnectException(ex.Message, ex);
            }
        }
    }
}
