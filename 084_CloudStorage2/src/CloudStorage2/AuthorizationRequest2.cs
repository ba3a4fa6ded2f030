/*
 * Holds the settings for one authorization request and turns them into an authorization URL
 * through an attached OAuthSession. Callers fill the fields through the setters, then call
 * BuildRequestUrl, which applies the offline-access choice, copies the settings into the session
 * and returns the URL the session builds. Reset restores most defaults, so an instance can be
 * reused.
 */
namespace CloudStorage2
{
    internal sealed class AuthorizationRequest2 : AuthorizationRequestBase
    {
        private string redirectUri = "";
        private string nonce = "";
        private string scope = "";
        private string clientId = "";
        private string state = "";
        private int profile = 0;
        private int prompt = 0;
        private string loginHint = "";
        private string apiResource = "";
        private string tenant = "";
        private string realm = "";
        private bool offlineRequested = true;
        /// <summary>
        /// The default of 2 selects the scope-based offline option in BuildRequestUrl.
        /// </summary>
        private int accessType = 2;
        /// <summary>
        /// Stays null unless the second constructor is used; BuildRequestUrl then returns an empty
        /// string.
        /// </summary>
        private OAuthSession session = null;

        public AuthorizationRequest2()
            : base()
        {
        }

        public AuthorizationRequest2(OAuthSession session)
            : base()
        {
            this.session = session;
        }

        public string GetRedirectUri() { return this.redirectUri; }

        public string GetNonce() { return nonce; }

        public string GetScope() { return this.scope; }

        public string GetClientId() { return clientId; }

        public string GetState() { return state; }

        public int GetProfile() { return profile; }

        public int GetPrompt() { return prompt; }

        public string GetLoginHint() { return loginHint; }

        public string GetApiResource() { return apiResource; }

        public string GetTenant() { return tenant; }

        public string GetRealm() { return realm; }

        public bool IsOfflineRequested() { return this.offlineRequested; }

        public int GetAccessType() { return this.accessType; }

        /// <summary>
        /// Mutates both this object (scope) and the session before building, so the session
        /// reflects the latest settings on each call.
        /// </summary>
        public string BuildRequestUrl()
        {
            if (session == null) return "";
            // Profile 2 is rejected with code 202 before anything is written to the session.
            if (this.GetProfile() == 2)
            {
                throw new CodecException(202, "Unsupported client profile Device.");
            }
            if (IsOfflineRequested())
            {
                int type = this.GetAccessType();
                // Access type 0 and 1 each set a different session header; 2 edits the scope; any
                // other value adds nothing.
                if (type == 0)
                {
                    session.SetHeader("token_access_type", "offline");
                }
                else
                {
                    if (type == 1)
                    {
                        session.SetHeader("access_type", "offline");
                    }
                    else
                    {
                        if (type == 2)
                        {
                            string currentScope = this.GetScope();
                            // The substring check keeps repeated calls from prefixing the scope
                            // again, e.g. "files.read" becomes "offline_access files.read" once
                            // and then stays so.
                            if (!currentScope.Contains("offline_access"))
                            {
                                // Writes back through SetScope, so the stored scope keeps the
                                // prefix after this call.
                                SetScope("offline_access " + currentScope);
                            }
                        }
                    }
                }
            }
            (session).ClientId(GetClientId());
            (session).AuthUri(this.GetTenant());
            (session).GrantPhase(this.GetProfile());
            (session).GrantType(GetPrompt());
            (session).RefreshToken(GetApiResource());
            (session).Scope(this.GetScope());
            // Blocks the calling thread until the session's asynchronous URL build finishes.
            return TaskHelper.RunSync<string>((session).BuildAuthorizationUrlAsync());
        }

        public void SetRedirectUri(string value) { this.redirectUri = value; }

        public void SetNonce(string value) { nonce = value; }

        public void SetScope(string value) { this.scope = value; }

        public void SetClientId(string value) { clientId = value; }

        public void SetState(string value) { state = value; }

        public void SetProfile(int value) { profile = value; }

        public void SetPrompt(int value) { prompt = value; }

        public void SetLoginHint(string value) { loginHint = value; }

        public void SetApiResource(string value) { apiResource = value; }

        public void SetTenant(string value) { tenant = value; }

        public void SetRealm(string value) { realm = value; }

        public void SetOfflineRequested(bool value) { this.offlineRequested = value; }

        public void SetAccessType(int value) { this.accessType = value; }

        /// <summary>
        /// Restores the field defaults, including offlineRequested = true, but leaves accessType
        /// and the attached session unchanged.
        /// </summary>
        public void Reset()
        {
            this.redirectUri = "";
            nonce = "";
            this.scope = "";
            clientId = "";
            state = "";
            profile = 0;
            prompt = 0;
            loginHint = "";
            apiResource = "";
            tenant = "";
            realm = "";
            this.offlineRequested = true;
        }
    }
}
