/*
 * Fetches token details from a token info URL and keeps the top-level JSON fields as two
 * index-aligned lists of names and values. It also routes many named settings through one get/set
 * dispatcher that falls back to the base class for any name it does not handle. It builds the HTML
 * result page from a title, a message and optional image and link settings. It overrides
 * ProcessAsync so the poller is pumped on the owner thread after the base work. The field lists
 * are filled by ValidateTokenInfoAsync and read by index through the TokenInfoField* settings, and
 * the Response* settings write the fields that BuildResultPageAsync reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using CloudStorage2;
namespace CloudStorage2
{
    internal partial class AsyncOAuthClient : HttpSession
    {
        /// <summary>
        /// Requests the token info URL and records every top-level field of the JSON reply. A
        /// CodecException from the request is held rather than thrown at once, so an error reply
        /// body can still be read. If the body is null or empty, the first held exception is
        /// rethrown unchanged. If a body was read, a new exception with the held code and the
        /// reply's "error" text is thrown, with an empty message when the reply has no such field.
        /// </summary>
        private async Task ValidateTokenInfoAsync()
        {
            // Holds request failures so that parsing of the reply body can still run after a
            // transport error.
            List<CodecException> errors = new List<CodecException>();
            // Both lists are cleared together so that names and values stay paired by index and no
            // fields from an earlier call remain after this one.
            this.extraEntries.Clear();
            this.scopeEntries.Clear();
            try
            {
                // The request has an empty body, and its address is idToken followed by an
                // access_token query parameter taken from UserName().
                this.SetBody(CryptoProviderBase.emptyBytes);
                this.SetUrl2(this.idToken + "?access_token=" + this.UserName());
                await this.DrainResponseAsync(1);
            }
            catch (CodecException ex)
            {
                errors.Add(ex);
            }
            // The output bytes are read even after a failure, because a failed request can still
            // leave an error body that explains the cause.
            string payload = this.settings.C(this.GetOutputBytes());
            // Rethrows the original exception only when the request failed and nothing was read.
            // When the request succeeded but returned an empty body, the trimmed text does not
            // start with "{", so code 811 is thrown below.
            if (errors.Count > 0 && AsyncOAuthClient.IsNullOrEmpty(payload))
                throw errors[0];
            string errorText = "";
            string trimmed = payload.Trim();
            // Only a JSON object is parsed. Anything else, such as an array or an HTML page,
            // throws CodecException 811 with the trimmed text, and this replaces any held request
            // failure.
            if (trimmed.StartsWith("{", StringComparison.Ordinal))
            {
                // The shared cursor is reset and set to build a DOM before parsing, because the
                // loop below walks that tree through Current.
                this.jsonCursor.Reset();
                this.jsonCursor.SetBuildDom(true);
                this.jsonCursor.SetKeepEmpty(true);
                await this.jsonCursor.ParseAsync(trimmed);
                // Selects the root so that FirstChild and Next visit only the object's direct
                // members. A nested object counts as one field, with the value that Text() reports
                // for it.
                this.jsonCursor.SetXPath("/");
                JsonNode node = this.jsonCursor.Current.FirstChild();
                while (node != null)
                {
                    // Lowercasing with the invariant culture lets "Error" or "ERROR" match "error"
                    // in the same way under any locale.
                    string name = node.Name().ToLower(CultureInfo.InvariantCulture);
                    string text = node.Text();
                    // If the reply has more than one field that lowercases to "error", the last
                    // one wins.
                    if (name.Equals("error"))
                        errorText = text;
                    // The name and the value are added at the same index. For example,
                    // {"aud":"x","scope":"y"} gives names [aud, scope] and values [x, y].
                    this.scopeEntries.Add((object) name);
                    this.extraEntries.Add((object) text);
                    node = node.Next();
                }
            }
            else
                throw new CodecException(811, "Unexpected response: " + trimmed);
            // A held failure is rethrown only after parsing, keeping its code but using the
            // reply's error text. For example, {"error":"invalid_token"} after a failed request
            // gives that code with the message "invalid_token".
            if (errors.Count > 0)
                throw new CodecException(errors[0].GetCode(), errorText);
        }

        /// <summary>
        /// Gets or sets a setting named by the request.
        /// </summary>
        /// <param name="request">The request naming the setting and, for a set, carrying the new value</param>
        /// <returns>The setting value as a string, or an empty string after a set</returns>
        protected internal override async Task<string> GetSettingAsync(ApiRequest request)
        {
            // The checks run in order and the first matching name wins. A get returns the stored
            // value, and a set stores it and returns "".
            if (request.Matches("AuthorizationURL"))
            {
                if (request.IsGet())
                    return this.pendingCode;
                // A non-empty AuthorizationURL clears redirectEnabled, and an empty or null value
                // sets it.
                this.pendingCode = request.Value();
                this.redirectEnabled = AsyncOAuthClient.IsNullOrEmpty(this.pendingCode);
                return "";
            }
            if (request.Matches("WebServerHost"))
            {
                if (request.IsGet())
                    return this.redirectHost;
                this.redirectHost = request.Value();
                return "";
            }
            if (request.Matches("ReUseWebServer"))
            {
                // bool.ToString gives "True" or "False", the same text that
                // IncludeEmptyRedirectURI writes out by hand.
                if (request.IsGet())
                    return this.sslVerify.ToString();
                this.sslVerify = request.BoolValue();
                return "";
            }
            if (request.Matches("AuthorizationTokenType"))
            {
                if (request.IsGet())
                    return this.TokenTypeName();
                this.SetTokenType(request.Value());
                return "";
            }
            if (request.Matches("WebServerResponse"))
            {
                if (request.IsGet())
                    return this.SuccessPage();
                this.SuccessPage(request.Value());
                return "";
            }
            if (request.Matches("WebServerFailedResponse"))
            {
                if (request.IsGet())
                    return this.FailurePage();
                this.FailurePage(request.Value());
                return "";
            }
            if (request.Matches("PollingInterval"))
            {
                if (request.IsGet())
                    return this.retryCount.ToString();
                this.retryCount = request.IntValue();
                return "";
            }
            if (request.Matches("BrowserResponseTimeout"))
            {
                if (request.IsGet())
                    return this.pendingStep.ToString();
                this.pendingStep = request.IntValue();
                return "";
            }
            // DeviceUserCode can only be read. A set request matches none of these branches and
            // reaches the base handler at the end.
            if (request.Matches("DeviceUserCode") && request.IsGet())
                return this.GetHeaderValue("user_code");
            if (request.Matches("TokenInfoURL"))
            {
                // A null idToken is reported as an empty string.
                if (request.IsGet())
                    return this.idToken ?? "";
                this.idToken = request.TextValue();
                return "";
            }
            if (request.Matches("ValidateToken"))
            {
                // ValidateToken runs CheckTokenInfoAsync on both get and set, and always returns
                // "".
                await this.CheckTokenInfoAsync();
                return "";
            }
            // The count and the indexed reads come from the lists filled during token validation.
            // A set request is ignored and returns "".
            if (request.Matches("TokenInfoFieldCount"))
                return request.IsGet() ? this.scopeEntries.Count.ToString() : "";
            // The index is not range-checked here, so a value outside 0..count-1 makes the List
            // indexer throw ArgumentOutOfRangeException. A null entry is returned as "".
            if (request.Matches("TokenInfoFieldName"))
                return request.IsGet() ? this.scopeEntries[request.Index()]?.ToString() ?? "" : "";
            if (request.Matches("TokenInfoFieldValue"))
                return request.IsGet() ? this.extraEntries[request.Index()]?.ToString() ?? "" : "";
            if (request.Matches("JWTCertStoreType"))
            {
                if (request.IsGet())
                    return this.keyFormat.ToString();
                this.keyFormat = request.IntValue();
                return "";
            }
            if (request.Matches("JWTCertStore"))
            {
                if (request.IsGet())
                    return this.privateKeyPem;
                this.privateKeyPem = request.Value();
                return "";
            }
            if (request.Matches("JWTCertStorePassword"))
            {
                if (request.IsGet())
                    return this.privateKeyPassword;
                this.privateKeyPassword = request.Value();
                return "";
            }
            if (request.Matches("JWTCertSubject"))
            {
                if (request.IsGet())
                    return this.keyUsage;
                this.keyUsage = request.Value();
                return "";
            }
            if (request.Matches("JWTIssuer"))
            {
                if (request.IsGet())
                    return this.clientEmail;
                this.clientEmail = request.Value();
                return "";
            }
            if (request.Matches("JWTAudience"))
            {
                if (request.IsGet())
                    return this.tokenAudience;
                this.tokenAudience = request.Value();
                return "";
            }
            if (request.Matches("JWTSubject"))
            {
                if (request.IsGet())
                    return this.state2;
                this.state2 = request.Value();
                return "";
            }
            if (request.Matches("JWTSignatureAlgorithm"))
            {
                if (request.IsGet())
                    return this.SigningAlgorithmName();
                this.SetSigningAlgorithmName(request.Value());
                return "";
            }
            if (request.Matches("JWTValidityTime"))
            {
                if (request.IsGet())
                    return this.tokenLifetimeSeconds.ToString();
                this.tokenLifetimeSeconds = request.IntValue();
                return "";
            }
            if (request.Matches("JWTId"))
            {
                if (request.IsGet())
                    return this.ServiceAccountJson();
                this.ServiceAccountJson(request.Value());
                return "";
            }
            if (request.Matches("JWTServiceProvider"))
            {
                if (request.IsGet())
                    return this.signingMode.ToString();
                this.signingMode = request.IntValue();
                return "";
            }
            // JWTPayload can only be read. It returns lastResponse, and a set request changes
            // nothing.
            if (request.Matches("JWTPayload"))
                return request.IsGet() ? this.lastResponse : "";
            if (request.Matches("JWTXPath"))
            {
                // Setting JWTXPath moves responseCursor. JWTXText, JWTXChildCount and the other
                // JWTX reads then report on the node that the path selects.
                if (request.IsGet())
                    return this.responseCursor.GetXPath();
                this.responseCursor.SetXPath(request.Value());
                return "";
            }
            if (request.Matches("JWTXText"))
                return request.IsGet() ? this.responseCursor.GetXText() : "";
            if (request.Matches("JWTXChildCount"))
                return request.IsGet() ? this.responseCursor.GetChildCount().ToString() : "";
            if (request.Matches("JWTXChildName"))
            {
                if (request.IsGet())
                {
                    int index1 = request.Index();
                    // Unlike the TokenInfoField reads, the index is checked against the child
                    // count. For example, index 3 with three children returns "" and does not
                    // throw.
                    if (index1 >= 0 && index1 < this.responseCursor.GetChildCount())
                        return ((JsonNode) this.responseCursor.GetChildren()[index1]).Name();
                }
                return "";
            }
            if (request.Matches("JWTXChildXText"))
            {
                if (request.IsGet())
                {
                    int index2 = request.Index();
                    if (index2 >= 0 && index2 < this.responseCursor.GetChildCount())
                        return ((JsonNode) this.responseCursor.GetChildren()[index2]).Text();
                }
                return "";
            }
            if (request.Matches("JWTXElement"))
                return request.IsGet() ? this.responseCursor.GetXElement() : "";
            if (request.Matches("JWTXParent"))
                return request.IsGet() ? this.responseCursor.GetXParent() : "";
            if (request.Matches("JWTXSubTree"))
                return request.IsGet() ? this.responseCursor.GetXSubTree() : "";
            if (request.Matches("FormVarCount"))
            {
                if (request.IsGet())
                    return this.paramNames.Count().ToString();
                // FormVarCount resizes the name list and the value list to the same count so that
                // each form variable keeps both a name and a value.
                int index3 = request.IntValue();
                this.paramNames.SetCount(index3);
                this.paramValues.SetCount(index3);
                return "";
            }
            if (request.Matches("FormVarValue"))
            {
                int index4 = request.Index();
                // An index at or past the current count returns "" for a get and drops the value
                // for a set. The count must be raised through FormVarCount first.
                if (index4 >= this.paramValues.Count())
                    return "";
                if (request.IsGet())
                    return this.paramValues.Get(index4);
                this.paramValues.Set(index4, request.Value());
                return "";
            }
            if (request.Matches("FormVarName"))
            {
                int index5 = request.Index();
                if (index5 >= this.paramNames.Count())
                    return "";
                if (request.IsGet())
                    return this.paramNames.Get(index5);
                this.paramNames.Set(index5, request.Value());
                return "";
            }
            if (request.Matches("Office365Resource"))
            {
                if (request.IsGet())
                    return this.GetResource();
                this.SetResource(request.Value());
                return "";
            }
            if (request.Matches("Office365ServiceCapability"))
            {
                if (request.IsGet())
                    return this.redirectLocation;
                this.redirectLocation = request.Value();
                return "";
            }
            if (request.Matches("Office365ServiceAPIVersion"))
            {
                if (request.IsGet())
                    return this.state;
                this.state = request.Value();
                return "";
            }
            // Office365ServiceEndpoint can only be read. A set request returns "" and leaves
            // oauthCode unchanged.
            if (request.Matches("Office365ServiceEndpoint"))
                return request.IsGet() ? this.oauthCode : "";
            if (request.Matches("IncludeEmptyRedirectURI"))
            {
                if (request.IsGet())
                    return this.closeWindow ? "True" : "False";
                this.closeWindow = request.BoolValue();
                return "";
            }
            // AccessTokenExp can only be read. It returns PollIntervalMs() as text, and a set
            // request reaches the base handler.
            if (request.Matches("AccessTokenExp") && request.IsGet())
                return this.PollIntervalMs().ToString() ?? "";
            if (request.Matches("AuthMethod"))
            {
                if (request.IsGet())
                    return this.pendingRequests.ToString();
                this.pendingRequests = request.IntValue();
                return "";
            }
            // CodeChallengeMethod and PKCEChallengeEncoding are two names for the same pkceMethod
            // integer.
            if (request.Matches("CodeChallengeMethod") || request.Matches("PKCEChallengeEncoding"))
            {
                if (request.IsGet())
                    return this.pkceMethod.ToString();
                this.pkceMethod = request.IntValue();
                return "";
            }
            if (request.Matches("DeviceGrantType"))
            {
                if (request.IsGet())
                    return this.deviceGrantType;
                this.deviceGrantType = request.Value();
                return "";
            }
            if (request.Matches("CreateNoWindow"))
            {
                if (request.IsGet())
                    return this.validateIdToken.ToString();
                this.validateIdToken = request.BoolValue();
                return "";
            }
            if (request.Matches("EncodeBearerToken"))
            {
                if (request.IsGet())
                    return this.fetchUserInfo ? "True" : "False";
                this.fetchUserInfo = request.BoolValue();
                return "";
            }
            if (request.Matches("ResponseSuccessHeading"))
            {
                // Changing a heading or message also clears the stored page string, so a page
                // built from the earlier text is not kept.
                if (request.IsGet())
                    return this.successTitle;
                this.successTitle = request.TextValue();
                this.successPage = "";
                return "";
            }
            if (request.Matches("ResponseSuccessMessage"))
            {
                if (request.IsGet())
                    return this.successBody;
                this.successBody = request.TextValue();
                this.successPage = "";
                return "";
            }
            if (request.Matches("ResponseFailureHeading"))
            {
                if (request.IsGet())
                    return this.failureTitle;
                this.failureTitle = request.TextValue();
                this.failurePage = "";
                return "";
            }
            if (request.Matches("ResponseFailureMessage"))
            {
                if (request.IsGet())
                    return this.failureBody;
                this.failureBody = request.TextValue();
                this.failurePage = "";
                return "";
            }
            if (request.Matches("ResponseHelpURL"))
            {
                // Each of these six link and image settings also calls ResetTokens() on a set.
                // These are the same fields that BuildResultPageAsync reads.
                if (request.IsGet())
                    return this.userInfoPath;
                this.userInfoPath = request.TextValue();
                this.ResetTokens();
                return "";
            }
            if (request.Matches("ResponseLicenseURL"))
            {
                if (request.IsGet())
                    return this.deviceVerifyUrl;
                this.deviceVerifyUrl = request.TextValue();
                this.ResetTokens();
                return "";
            }
            if (request.Matches("ResponseCompanyURL"))
            {
                if (request.IsGet())
                    return this.serviceUrl;
                this.serviceUrl = request.TextValue();
                this.ResetTokens();
                return "";
            }
            if (request.Matches("ResponseProductURL"))
            {
                if (request.IsGet())
                    return this.revokeUrl;
                this.revokeUrl = request.TextValue();
                this.ResetTokens();
                return "";
            }
            if (request.Matches("ResponseProductImage"))
            {
                if (request.IsGet())
                    return this.redirectPath;
                this.redirectPath = request.TextValue();
                this.ResetTokens();
                return "";
            }
            if (request.Matches("ResponseCompanyImage"))
            {
                if (request.IsGet())
                    return this.loginHint;
                this.loginHint = request.TextValue();
                this.ResetTokens();
                return "";
            }
            // The three Microsoft365AdminConsent names can only be read. A set request for any of
            // them reaches the base handler.
            if (request.Matches("Microsoft365AdminConsentTenant") && request.IsGet())
                return this.tokenSecret;
            if (request.Matches("Microsoft365AdminConsentError") && request.IsGet())
                return this.userCode;
            if (request.Matches("Microsoft365AdminConsentErrorDesc") && request.IsGet())
                return this.verificationUrl;
            // Username and PasswordGrantUsername both read and write customHeader.
            if (request.Matches("Username") || request.Matches("PasswordGrantUsername"))
            {
                if (request.IsGet())
                    return this.customHeader;
                this.customHeader = request.TextValue();
                return "";
            }
            if (request.Matches("IncludeClientCredsInBody"))
            {
                if (request.IsGet())
                    return this.isDisposed.ToString();
                this.isDisposed = request.BoolValue();
                return "";
            }
            if (request.Matches("PKCEVerifier"))
            {
                if (request.IsGet())
                    return this.CodeVerifier();
                this.CodeVerifier(request.Value());
                return "";
            }
            // Any name not handled above goes to GetBaseSettingAsync, and so does a set request
            // for a name that is only handled on get.
            return await this.GetBaseSettingAsync(request);
        }

        /// <summary>
        /// Returns a full HTML document with the title in both the page title and the header, and
        /// the message in a paragraph. The product icon block is added only when redirectPath is
        /// non-empty, and the company logo block only when loginHint is non-empty. Help and License
        /// links are added only for non-empty userInfoPath and deviceVerifyUrl. All values are
        /// inserted into the markup as given.
        /// </summary>
        private async Task<string> BuildResultPageAsync(string title, string message)
        {
            string productIconHtml = "";
            string logoHtml = "";
            // A non-empty path gives a whole anchor line, and an empty path leaves the link out.
            // For example, userInfoPath "h" gives a Help link to "h" that opens in a new tab.
            string helpLinkHtml = this.userInfoPath.Length > 0 ? "            <a href=\"" + this.userInfoPath + "\" target=\"_blank\">Help</a>\n" : "";
            string licenseLinkHtml = this.deviceVerifyUrl.Length > 0 ? "            <a href=\"" + this.deviceVerifyUrl + "\" target=\"_blank\">License</a>\n" : "";
            // The icon is shown whenever redirectPath is set. Its link target is revokeUrl, which
            // is used even when it is empty.
            if (this.redirectPath.Length > 0)
            {
                string productUrl = this.revokeUrl;
                string productImage = await this.ProductImageTagAsync();
                productIconHtml = "            <div class=\"product-icon\">\n              <a href=\"" + productUrl + "\">\n                " + productImage + "\n              </a>\n            </div>\n";
            }
            // The logo is shown whenever loginHint is set. Its image comes from
            // CompanyLogoTagAsync and its link from serviceUrl.
            if (this.loginHint.Length > 0)
            {
                string companyUrl = this.serviceUrl;
                string companyLogo = await this.CompanyLogoTagAsync();
                logoHtml = "            <div class=\"logo\">\n              <a href=\"" + companyUrl + "\">\n                " + companyLogo + "\n              </a>\n            </div>\n";
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("<!DOCTYPE html>\n");
            builder.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\n");
            builder.Append("<head>\n");
            builder.Append("  <title>" + title + "</title>\n");
            builder.Append("  <style>\n");
            // A fixed stylesheet that centers the result box. The C# "\\9" writes a single
            // backslash followed by 9 into the CSS.
            builder.Append("      body {\n        font: 16px \"Segoe UI\", \"Helvetica Neue\", Tahoma, Arial, Verdana, sans-serif;\n        color: #373f43;\n        margin: 0;\n        padding: 0;\n        width: 100%;\n        height: 100%;\n      }\n      img {\n        width: 100%;\n      }\n      #header_container {\n        height: 70px;\n        position: fixed;\n        top: 0;\n        border-bottom: solid 1px gainsboro;\n        background-color: #fff;\n        z-index: 900;\n      }\n      #main .container {\n        width: 100vw;\n        height: 100vh;\n        text-align: center;\n      }\n      .menu-row {\n        display: flex;\n        align-items: center;\n        justify-content: space-between;\n        flex-flow: wrap;\n        min-height: 70px;\n        padding: 0 15px;\n        position: relative;\n      }\n      .row *,\n      .row ::after,\n      .row ::before {\n        -webkit-box-sizing: border-box;\n        -moz-box-sizing: border-box;\n        box-sizing: border-box;\n      }\n      .section-menu {\n        width: 100%;\n      }\n      .section-menu .row,\n      #submenu_container .row {\n        margin: 0;\n      }\n      .menu-logo-column {\n        width: 20% \\9;\n      }\n      a {\n        color: #177cb8;\n        text-decoration: none;\n      }\n      #footer {\n        position: absolute;\n        bottom: 0;\n        width: 100%;\n        height: 2.5rem;\n      }\n      .fixed-footer {\n        width: 100%;\n        position: fixed;\n        bottom: 0;\n        border-top: solid 1px #f1f1f1;\n        padding: 1em 0;\n      }\n      .result {\n        width: calc(100% - 40px);\n        max-width: 500px;\n        left: 0;\n        right: 0;\n        margin-left: auto;\n        margin-right: auto;\n        position: absolute;\n        top: calc(50% - 50px);\n        -ms-transform: translateY(-50%);\n        transform: translateY(-50%);\n        padding: 20px;\n      }\n      @media screen and (max-width: 901px) {\n        .result {\n          top: 50%;\n        }\n      }\n      .result-container {\n        width: 100%;\n        height: 100%;\n        border-radius: 5px;\n        border: 1px #cecece solid;\n      }\n      .result-header {\n        padding: 15px 30px;\n        border-bottom: 1px #cecece solid;\n        text-align: center;\n        font-weight: bolder;\n      }\n      .result-body {\n        padding: 50px 30px 30px;\n      }\n      .product-icon {\n        width: 150px;\n        height: auto;\n        margin: 30px auto 60px;\n      }\n      .result-body p {\n        font-size: 15px;\n        text-align: center;\n        margin: 0 0 5px 0;\n      }\n      .result-legal {\n        padding: 10px;\n        font-size: 13px;\n      }\n      .result-legal .left {\n        float: left;\n      }\n      .result-legal .left .logo {\n        width: 120px;\n        display: block;\n      }\n      .result-legal .left .logo > svg {\n        width: 100%;\n      }\n      .result-legal .right {\n        text-align: right;\n      }\n      .result-legal .right a {\n        color: #aeaeae;\n        margin: 0 5px;\n      }\n    </style>\n</head>\n");
            builder.Append("<body>\n  <div id=\"main\">\n    <div class=\"container\">\n      <div class=\"result\">\n        <div class=\"result-container\">\n          <div class=\"result-header\">" + title + "</div>\n          <div class=\"result-body\">\n");
            // Parts are appended in page order: the header, then the optional product icon, then
            // the message, then the legal row with the logo on the left and the links on the
            // right.
            builder.Append(productIconHtml);
            builder.Append("            <div class=\"result-text\">\n              <p>" + message + "</p>\n            </div>\n          </div>\n        </div>\n        <div class=\"result-legal\">\n          <div class=\"left\">\n");
            builder.Append(logoHtml);
            builder.Append("          </div>\n          <div class=\"right\">\n");
            builder.Append(helpLinkHtml);
            builder.Append(licenseLinkHtml);
            builder.Append("          </div>\n        </div>\n      </div>\n    </div>\n  </div>\n</body>\n</html>");
            return builder.ToString();
        }

        /// <summary>
        /// Lets pending work run as the base does, then, on the owning thread, replays the queued
        /// redirect requests (as the older OAuthClient.SleepFor does).
        /// </summary>
        internal override async Task ProcessAsync(int resourceId)
        {
            // An exception from the base processing is held so that the poller can still be pumped
            // before it is rethrown.
            Exception caughtException = null;
            try
            {
                await base.ProcessAsync(resourceId);
            }
            catch (Exception ex)
            {
                caughtException = ex;
            }
            // Pumps only when called on ownerThread, compared by reference, and only when the
            // poller is not already pumping. This keeps pumping from nesting when ProcessAsync is
            // reached again during a pump.
            if ((object) NetHelpers.GetCurrentThread() == (object) this.ownerThread && !this.poller.IsPumping())
                await this.poller.PumpAsync();
            // ExceptionDispatchInfo rethrows the held exception with its original stack trace
            // after the pump has run. If no exception was caught, the method simply returns.
            if (caughtException != null)
                ExceptionDispatchInfo.Capture(caughtException).Throw();
        }
    }
}
