namespace Daldevel.Hub.Interoperability.Entities.Authentication
{
    using System;

    public class LucidContext
    {
        private const string TokenEndPointRoute = "/connect/token";

        private LucidTokens tokens;

        public LucidContext(string clientID, LucidTokens tokens, string authority)
        {
            this.ClientID = clientID;
            this.tokens = tokens;
            this.LucidTokenEndPoint = string.IsNullOrEmpty(authority) ? null : authority.TrimEnd('/') + TokenEndPointRoute;
        }

        public event EventHandler<LucidTokens> OnUpdateLucidTokens;

        public string ClientID { get; set; }

        public string LucidTokenEndPoint { get; set; }

        /// <summary>
        /// Setting new tokens tells the subscribers, so they can keep them.
        /// </summary>
        public LucidTokens Tokens
        {
            get
            {
                return this.tokens;
            }

            set
            {
                this.tokens = value;
                this.OnUpdateLucidTokens?.Invoke(this, value);
            }
        }
    }
}
