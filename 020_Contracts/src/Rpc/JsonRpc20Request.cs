using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Contracts.Rpc
{
    /// <summary>
    /// Represents an JSON-RPC-2.0 message.
    /// </summary>
    public class JsonRpc20Request
    {
        /// <summary>
        /// Default page of 1,048,576 characters; the setter accepts any value, including zero or
        /// negative.
        /// </summary>
        private int _pageLength = 1024*1024; // default to 1MB

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public JsonRpc20Request()
        {
            // A fresh Guid string gives each request a distinct Id for matching its response.
            this.Id = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="method">The name of the method to be invoked.</param>
        /// <param name="parameters">The parameter values to be used during the invocation of the method.</param>
        public JsonRpc20Request(string method, object parameters) : this()
        {
            this.Method = method;
            this.Params = parameters;
        }

        /// <summary>
        /// a String specifying the version of the JSON-RPC protocol. MUST be exactly "2.0".
        /// </summary>
        public string Jsonrpc
        {
            // Fixed and read-only, so every serialized request carries "2.0" without any caller
            // setting it.
            get { return "2.0"; }
        }

        /// <summary>
        /// a String containing the name of the method to be invoked. Method names that begin with the word rpc followed by a period character (U+002E or ASCII 46) are reserved for rpc-internal methods and extensions and MUST NOT be 
        /// used for anything else.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// a Structured value that holds the parameter values to be used during the invocation of the method. This member MAY be omitted.
        /// </summary>
        public object Params { get; set; }

        /// <summary>
        /// an identifier established by the Client that MUST contain a String, Number, or NULL value if included. If it is not included it is assumed to be a notification. The value SHOULD normally not be Null
        /// Numbers SHOULD NOT contain fractional parts
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The number of characters to return. Default value: 1048576 (1MB)
        /// </summary>
        public int PageLength {
            get
            {
                return _pageLength;
            }
            set
            {
                _pageLength = value;
            }
        }

        /// <summary>
        /// Used for servers like PME.Service who pass strongly-type KEY=VALUE args using JSON-RPC 2.0 params.
        /// </summary>
        /// <returns>A dictionary with params as KEY=VALUE pairs.</returns>
        public Dictionary<string, string> GetParams()
        {
            var parms = new Dictionary<string, string>();

            // Only a JArray of params is read; an object, null or any other shape yields an empty
            // dictionary.
            var pjarray = Params as JArray;
            if (pjarray != null)
            {
                foreach (var itoken in pjarray)
                {
                    // The explicit string conversion is applied to each token; null or empty
                    // results are skipped.
                    var s = (string)itoken;
                    if (!string.IsNullOrEmpty(s))
                    {
                        // is this filecontent params  <fileName>=<value> or ending parameters= // ending parameters
                        // Splitting on the first index of "="
                        // let the subsequent ones remain, base64 have = padding.
                        int index = s.IndexOf("=", StringComparison.InvariantCultureIgnoreCase);
                        // Entries with no '=' are dropped; "key=" gives an empty value.
                        if (index >= 0)
                        {
                            // Keys and values are trimmed, so " a = b " becomes "a" and "b".
                            string key = s.Substring(0, index).Trim();
                            string value = s.Substring(index+1).Trim();
                            // Add throws on a repeated key, so the same key twice in the params
                            // makes the whole call fail.
                            parms.Add(key, value);
                        }
                    }
                }
            }

            return parms;
        }
    }
}
