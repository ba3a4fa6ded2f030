/*
 * Wraps session-related operations of the urn:vim25 SOAP service as methods on a
 * SoapHttpClientProtocol subclass, offering each operation in up to three calling styles. The
 * blocking method calls Invoke and casts element 0 of the returned array. The Begin/End pair goes
 * through BeginInvoke and EndInvoke with an IAsyncResult. The ...Async overloads call InvokeAsync
 * with a lazily created SendOrPostCallback that raises a ...Completed event. Every style passes
 * the operation name as a string and the arguments as an object array in parameter order, and the
 * base class uses that name to find the method whose SoapDocumentMethodAttribute describes the
 * message.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public void LoginByTokenAsync(ManagedObjectReference _this, string locale, object userState) {
            // The callback delegate is built on the first event-based call and kept in this field,
            // so later LoginByToken calls reuse the same instance instead of allocating a new
            // delegate each time.
            if ((this.LoginByTokenOperationCompleted == null)) {
                this.LoginByTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginByTokenOperationCompleted);
            }
            // InvokeAsync finds the operation by the name "LoginByToken", serializes _this and
            // then locale in that order, and runs the callback when the call ends; userState
            // travels with the call and returns as UserState in the completed event.
            this.InvokeAsync("LoginByToken", new object[] {
                        _this,
                        locale}, this.LoginByTokenOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when an event-based LoginByToken call finishes. The framework hands over an
        /// InvokeCompletedEventArgs typed as object, and this handler unwraps it and reissues it as
        /// the operation's own event arguments.
        /// </summary>
        private void OnLoginByTokenOperationCompleted(object arg) {
            // With no handler attached, no event is raised, and the results, error and
            // cancellation flag of this call are dropped.
            if ((this.LoginByTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array goes into LoginByTokenCompletedEventArgs rather than an
                // unpacked value. Error and Cancelled are forwarded unchanged, so a handler can
                // tell a failed or cancelled call from a successful one.
                this.LoginByTokenCompleted(this, new LoginByTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The first argument is the SOAPAction value sent with the request. Literal use with the
        /// Wrapped style makes the body a single element named after the method in urn:vim25, with
        /// one child element per parameter; the returned value is read from the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale) {
            // Invoke blocks until the response arrives, and a SOAP fault surfaces as an exception
            // thrown from here. The object array must list arguments in the same order as this
            // method's parameters, because they are paired by position with the parameter
            // metadata.
            object[] results = this.Invoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale});
            // The response has one output part, the returnval element, so the deserialized
            // UserSession is at index 0 of the results array.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginLogin(ManagedObjectReference _this, string userName, string password, string locale, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the same Login request without blocking and returns an
            // IAsyncResult. The callback, if given, runs on completion, and asyncState is exposed
            // as that result's AsyncState.
            return this.BeginInvoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale}, callback, asyncState);
        }

        /// <remarks/>
        public UserSession EndLogin(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request started by BeginLogin if it is still running. It
            // rethrows any fault or transport error, so failures that happen while the request is
            // in flight surface here rather than in BeginLogin.
            object[] results = this.EndInvoke(asyncResult);
            // Result extraction matches the blocking Login: the UserSession is element 0 of the
            // deserialized array.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public void LoginAsync(ManagedObjectReference _this, string userName, string password, string locale) {
            // With this overload, userState is null, so the completed event's UserState is null
            // too. Callers with several Login calls pending at once use the other overload to tell
            // the completions apart.
            this.LoginAsync(_this, userName, password, locale, null);
        }

        /// <remarks/>
        public void LoginAsync(ManagedObjectReference _this, string userName, string password, string locale, object userState) {
            // Follows the same create-once pattern as the LoginByToken path but uses its own field
            // and handler, so Login completions are routed only to LoginCompleted.
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            // The argument order mirrors Login's parameter list. Swapping userName and password
            // here would swap them on the wire, because serialization is positional.
            this.InvokeAsync("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale}, this.LoginOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for event-based Login calls. It runs through the SendOrPostCallback,
        /// which the event-based pattern delivers on the synchronization context that was current
        /// when LoginAsync was called.
        /// </summary>
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied straight from the framework's
                // arguments into LoginCompletedEventArgs; no value is read here.
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Uses the same SOAP binding as Login; only the operation name and the parameter set
        /// differ. The token arrives as a string in base64Token.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession LoginBySSPI(ManagedObjectReference _this, string base64Token, string locale) {
            // The token string is placed into the request as given; this method does no encoding
            // or checking before the call.
            object[] results = this.Invoke("LoginBySSPI", new object[] {
                        _this,
                        base64Token,
                        locale});
            // Like Login, the UserSession is taken from index 0 of the results.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginLoginBySSPI(ManagedObjectReference _this, string base64Token, string locale, System.AsyncCallback callback, object asyncState) {
            // Starts LoginBySSPI asynchronously. The argument array must match the order in
            // LoginBySSPI's signature, because BeginInvoke reads the message layout from that
            // method.
            return this.BeginInvoke("LoginBySSPI", new object[] {
                        _this,
                        base64Token,
                        locale}, callback, asyncState);
        }

        /// <remarks/>
        public UserSession EndLoginBySSPI(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginLoginBySSPI; any error from the
            // request is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public void LoginBySSPIAsync(ManagedObjectReference _this, string base64Token, string locale) {
            // Forwards with a null userState, which is what the completed event will report.
            this.LoginBySSPIAsync(_this, base64Token, locale, null);
        }

        /// <remarks/>
        public void LoginBySSPIAsync(ManagedObjectReference _this, string base64Token, string locale, object userState) {
            // The delegate is created once and kept in LoginBySSPIOperationCompleted for reuse by
            // later calls.
            if ((this.LoginBySSPIOperationCompleted == null)) {
                this.LoginBySSPIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginBySSPIOperationCompleted);
            }
            // The completion for this request reaches OnLoginBySSPIOperationCompleted through the
            // cached delegate, and userState comes back in the event arguments.
            this.InvokeAsync("LoginBySSPI", new object[] {
                        _this,
                        base64Token,
                        locale}, this.LoginBySSPIOperationCompleted, userState);
        }

        /// <summary>
        /// Turns the framework's completion object into LoginBySSPICompletedEventArgs and raises
        /// LoginBySSPICompleted, if anything has subscribed.
        /// </summary>
        private void OnLoginBySSPIOperationCompleted(object arg) {
            if ((this.LoginBySSPICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array is passed through unopened, together with Error, Cancelled and
                // UserState.
                this.LoginBySSPICompleted(this, new LoginBySSPICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Logout declares no return value, so there is no returnval mapping, and the response has
        /// no output part to read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout(ManagedObjectReference _this) {
            // The array Invoke returns is discarded. Success is shown only by the call returning
            // without an exception.
            this.Invoke("Logout", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginLogout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts Logout without blocking. The only argument is the target reference, wrapped
            // in a one-element array.
            return this.BeginInvoke("Logout", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndLogout(System.IAsyncResult asyncResult) {
            // EndInvoke is still needed even though nothing is returned, because it is where the
            // outcome of the request, including any fault, is delivered.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void LogoutAsync(ManagedObjectReference _this) {
            // Uses a null userState, so concurrent Logout calls made this way cannot be told apart
            // in LogoutCompleted.
            this.LogoutAsync(_this, null);
        }

        /// <remarks/>
        public void LogoutAsync(ManagedObjectReference _this, object userState) {
            // Creates the cached completion delegate on first use.
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[] {
                        _this}, this.LogoutOperationCompleted, userState);
        }

        /// <summary>
        /// Raises LogoutCompleted when the event-based Logout call ends.
        /// </summary>
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no return value there is no operation-specific event-args type. A plain
                // AsyncCompletedEventArgs carries only Error, Cancelled and UserState, and
                // invokeArgs.Results is not passed on.
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns a SessionManagerLocalTicket read from the returnval element under the same SOAP
        /// binding as the other operations here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SessionManagerLocalTicket AcquireLocalTicket(ManagedObjectReference _this, string userName) {
            // Only the target reference and userName are sent; the reply is deserialized into a
            // SessionManagerLocalTicket.
            object[] results = this.Invoke("AcquireLocalTicket", new object[] {
                        _this,
                        userName});
            // The ticket object is element 0 of the results.
            return ((SessionManagerLocalTicket)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAcquireLocalTicket(ManagedObjectReference _this, string userName, System.AsyncCallback callback, object asyncState) {
            // Starts AcquireLocalTicket asynchronously; the result is collected with
            // EndAcquireLocalTicket.
            return this.BeginInvoke("AcquireLocalTicket", new object[] {
                        _this,
                        userName}, callback, asyncState);
        }

        /// <remarks/>
        public SessionManagerLocalTicket EndAcquireLocalTicket(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request started by BeginAcquireLocalTicket; otherwise it
            // yields the results array.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, taking element 0 as the ticket.
            return ((SessionManagerLocalTicket)(results[0]));
        }

        /// <remarks/>
        public void AcquireLocalTicketAsync(ManagedObjectReference _this, string userName) {
            // Forwards with a null userState.
            this.AcquireLocalTicketAsync(_this, userName, null);
        }

        /// <remarks/>
        public void AcquireLocalTicketAsync(ManagedObjectReference _this, string userName, object userState) {
            // The delegate is built once and kept in AcquireLocalTicketOperationCompleted.
            if ((this.AcquireLocalTicketOperationCompleted == null)) {
                this.AcquireLocalTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireLocalTicketOperationCompleted);
            }
            // Completion goes to OnAcquireLocalTicketOperationCompleted through the cached
            // delegate.
            this.InvokeAsync("AcquireLocalTicket", new object[] {
                        _this,
                        userName}, this.AcquireLocalTicketOperationCompleted, userState);
        }

        /// <summary>
        /// Raises AcquireLocalTicketCompleted from the framework's completion arguments, if a
        /// handler is attached.
        /// </summary>
        private void OnAcquireLocalTicketOperationCompleted(object arg) {
            if ((this.AcquireLocalTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw Results array into AcquireLocalTicketCompletedEventArgs together
                // with the error, cancel flag and user state.
                this.AcquireLocalTicketCompleted(this, new AcquireLocalTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes a structured request object instead of plain strings and returns a
        /// SessionManagerGenericServiceTicket.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SessionManagerGenericServiceTicket AcquireGenericServiceTicket(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec) {
            // spec is a complex type. The XML serializer writes it as a nested spec element whose
            // content comes from the members of SessionManagerServiceRequestSpec.
            object[] results = this.Invoke("AcquireGenericServiceTicket", new object[] {
                        _this,
                        spec});
            // The ticket is read from index 0 of the deserialized results.
            return ((SessionManagerGenericServiceTicket)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAcquireGenericServiceTicket(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts the ticket request without blocking. spec is serialized when the request is
            // sent, as in the blocking form.
            return this.BeginInvoke("AcquireGenericServiceTicket", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public SessionManagerGenericServiceTicket EndAcquireGenericServiceTicket(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows any error from the request.
            object[] results = this.EndInvoke(asyncResult);
            return ((SessionManagerGenericServiceTicket)(results[0]));
        }

        /// <remarks/>
        public void AcquireGenericServiceTicketAsync(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec) {
            // Forwards with a null userState.
            this.AcquireGenericServiceTicketAsync(_this, spec, null);
        }

        /// <remarks/>
        public void AcquireGenericServiceTicketAsync(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.AcquireGenericServiceTicketOperationCompleted == null)) {
                this.AcquireGenericServiceTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireGenericServiceTicketOperationCompleted);
            }
            // The same two arguments, in the same order as the blocking method.
            this.InvokeAsync("AcquireGenericServiceTicket", new object[] {
                        _this,
                        spec}, this.AcquireGenericServiceTicketOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for event-based AcquireGenericServiceTicket calls.
        /// </summary>
        private void OnAcquireGenericServiceTicketOperationCompleted(object arg) {
            if ((this.AcquireGenericServiceTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results in AcquireGenericServiceTicketCompletedEventArgs and
                // raises the event.
                this.AcquireGenericServiceTicketCompleted(this, new AcquireGenericServiceTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The XmlElement attribute on sessionId flattens the array: each string becomes its own
        /// sessionId element directly under the request wrapper, with no enclosing array element.
        /// For example, two ids produce two sibling sessionId elements, and an empty array produces
        /// none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TerminateSession(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("sessionId")] string[] sessionId) {
            // No return value is read. Completion without an exception is the only sign that the
            // request was accepted.
            this.Invoke("TerminateSession", new object[] {
                        _this,
                        sessionId});
        }

        /// <remarks/>
        public System.IAsyncResult BeginTerminateSession(ManagedObjectReference _this, string[] sessionId, System.AsyncCallback callback, object asyncState) {
            // This parameter lacks the XmlElement attribute, yet the array is still flattened into
            // repeated sessionId elements, because BeginInvoke uses the metadata of the
            // TerminateSession method named by the string.
            return this.BeginInvoke("TerminateSession", new object[] {
                        _this,
                        sessionId}, callback, asyncState);
        }

        /// <remarks/>
        public void EndTerminateSession(System.IAsyncResult asyncResult) {
            // Called only to complete the request and surface any error; there is no value to
            // return.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void TerminateSessionAsync(ManagedObjectReference _this, string[] sessionId) {
            // Forwards with a null userState.
            this.TerminateSessionAsync(_this, sessionId, null);
        }

        /// <remarks/>
        public void TerminateSessionAsync(ManagedObjectReference _this, string[] sessionId, object userState) {
            // The completion delegate is created once and kept in
            // TerminateSessionOperationCompleted.
            if ((this.TerminateSessionOperationCompleted == null)) {
                this.TerminateSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateSessionOperationCompleted);
            }
            // The array is serialized as repeated sessionId elements here too, because the layout
            // comes from the TerminateSession method.
            this.InvokeAsync("TerminateSession", new object[] {
                        _this,
                        sessionId}, this.TerminateSessionOperationCompleted, userState);
        }

        /// <summary>
        /// Raises TerminateSessionCompleted when the event-based call ends, if a handler is
        /// attached.
        /// </summary>
        private void OnTerminateSessionOperationCompleted(object arg) {
            if ((this.TerminateSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result type exists for this operation, so a plain AsyncCompletedEventArgs is
                // used and Results is left out.
                this.TerminateSessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Like Logout, SetLocale returns nothing, and success is the absence of an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetLocale(ManagedObjectReference _this, string locale) {
            // Sends the target reference and the locale string; the returned array is ignored.
            this.Invoke("SetLocale", new object[] {
                        _this,
                        locale});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSetLocale(ManagedObjectReference _this, string locale, System.AsyncCallback callback, object asyncState) {
            // Starts SetLocale without blocking. The completion is collected through EndSetLocale.
            return this.BeginInvoke("SetLocale", new object[] {
                        _this,
                        locale}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSetLocale(System.IAsyncResult asyncResult) {
            // Surfaces any error from the SetLocale request; there is nothing to return.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetLocaleAsync(ManagedObjectReference _this, string locale) {
            // Forwards with a null userState.
            this.SetLocaleAsync(_this, locale, null);
        }

        /// <remarks/>
        public void SetLocaleAsync(ManagedObjectReference _this, string locale, object userState) {
            // Creates the cached completion delegate on first use.
            if ((this.SetLocaleOperationCompleted == null)) {
                this.SetLocaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLocaleOperationCompleted);
            }
            // The argument order must match SetLocale's parameters.
            this.InvokeAsync("SetLocale", new object[] {
                        _this,
                        locale}, this.SetLocaleOperationCompleted, userState);
        }

        /// <summary>
        /// Raises SetLocaleCompleted from the framework's completion arguments.
        /// </summary>
        private void OnSetLocaleOperationCompleted(object arg) {
            if ((this.SetLocaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs is used because the operation has no result.
                this.SetLocaleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Another operation that returns a UserSession. Here the inputs are an extensionKey and a
        /// locale rather than a user name and password.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession LoginExtensionBySubjectName(ManagedObjectReference _this, string extensionKey, string locale) {
            // Sends the target reference, then extensionKey, then locale.
            object[] results = this.Invoke("LoginExtensionBySubjectName", new object[] {
                        _this,
                        extensionKey,
                        locale});
            // The UserSession is taken from element 0 of the results.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginLoginExtensionBySubjectName(ManagedObjectReference _this, string extensionKey, string locale, System.AsyncCallback callback, object asyncState) {
            // Starts the extension login without blocking.
            return this.BeginInvoke("LoginExtensionBySubjectName", new object[] {
                        _this,
                        extensionKey,
                        locale}, callback, asyncState);
        }

        /// <remarks/>
        public UserSession EndLoginExtensionBySubjectName(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request started by BeginLoginExtensionBySubjectName.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public void LoginExtensionBySubjectNameAsync(ManagedObjectReference _this, string extensionKey, string locale) {
            // Forwards with a null userState.
            this.LoginExtensionBySubjectNameAsync(_this, extensionKey, locale, null);
        }

        /// <remarks/>
        public void LoginExtensionBySubjectNameAsync(ManagedObjectReference _this, string extensionKey, string locale, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.LoginExtensionBySubjectNameOperationCompleted == null)) {
                this.LoginExtensionBySubjectNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginExtensionBySubjectNameOperationCompleted);
            }
            // Completion is routed to OnLoginExtensionBySubjectNameOperationCompleted.
            this.InvokeAsync("LoginExtensionBySubjectName", new object[] {
                        _this,
                        extensionKey,
                        locale}, this.LoginExtensionBySubjectNameOperationCompleted, userState);
        }

        /// <summary>
        /// Raises LoginExtensionBySubjectNameCompleted if anything has subscribed.
        /// </summary>
        private void OnLoginExtensionBySubjectNameOperationCompleted(object arg) {
            if ((this.LoginExtensionBySubjectNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results are wrapped unchanged in
                // LoginExtensionBySubjectNameCompletedEventArgs.
                this.LoginExtensionBySubjectNameCompleted(this, new LoginExtensionBySubjectNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Has the same parameters and return type as LoginExtensionBySubjectName; in this client
        /// only the operation name differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession LoginExtensionByCertificate(ManagedObjectReference _this, string extensionKey, string locale) {
            // The argument order is extensionKey, then locale, after the target reference.
            object[] results = this.Invoke("LoginExtensionByCertificate", new object[] {
                        _this,
                        extensionKey,
                        locale});
            // The UserSession is element 0 of the results.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginLoginExtensionByCertificate(ManagedObjectReference _this, string extensionKey, string locale, System.AsyncCallback callback, object asyncState) {
            // Starts the certificate-based extension login asynchronously.
            return this.BeginInvoke("LoginExtensionByCertificate", new object[] {
                        _this,
                        extensionKey,
                        locale}, callback, asyncState);
        }

        /// <remarks/>
        public UserSession EndLoginExtensionByCertificate(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows any request error.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public void LoginExtensionByCertificateAsync(ManagedObjectReference _this, string extensionKey, string locale) {
            // Forwards with a null userState.
            this.LoginExtensionByCertificateAsync(_this, extensionKey, locale, null);
        }

        /// <remarks/>
        public void LoginExtensionByCertificateAsync(ManagedObjectReference _this, string extensionKey, string locale, object userState) {
            // The delegate is created once and kept in
            // LoginExtensionByCertificateOperationCompleted.
            if ((this.LoginExtensionByCertificateOperationCompleted == null)) {
                this.LoginExtensionByCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginExtensionByCertificateOperationCompleted);
            }
            // The completion reaches OnLoginExtensionByCertificateOperationCompleted through the
            // cached delegate.
            this.InvokeAsync("LoginExtensionByCertificate", new object[] {
                        _this,
                        extensionKey,
                        locale}, this.LoginExtensionByCertificateOperationCompleted, userState);
        }

        /// <summary>
        /// Raises LoginExtensionByCertificateCompleted from the framework's completion data.
        /// </summary>
        private void OnLoginExtensionByCertificateOperationCompleted(object arg) {
            if ((this.LoginExtensionByCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded so a handler can check them before using the
                // results.
                this.LoginExtensionByCertificateCompleted(this, new LoginExtensionByCertificateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns a UserSession for the named user. The request carries only userName and locale
        /// besides the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession ImpersonateUser(ManagedObjectReference _this, string userName, string locale) {
            // Sends the target reference, userName and locale, in that order.
            object[] results = this.Invoke("ImpersonateUser", new object[] {
                        _this,
                        userName,
                        locale});
            // The new UserSession is element 0 of the results.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginImpersonateUser(ManagedObjectReference _this, string userName, string locale, System.AsyncCallback callback, object asyncState) {
            // Starts ImpersonateUser without blocking.
            return this.BeginInvoke("ImpersonateUser", new object[] {
                        _this,
                        userName,
                        locale}, callback, asyncState);
        }

        /// <remarks/>
        public UserSession EndImpersonateUser(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the ImpersonateUser request.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public void ImpersonateUserAsync(ManagedObjectReference _this, string userName, string locale) {
            // Forwards with a null userState.
            this.ImpersonateUserAsync(_this, userName, locale, null);
        }

        /// <remarks/>
        public void ImpersonateUserAsync(ManagedObjectReference _this, string userName, string locale, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.ImpersonateUserOperationCompleted == null)) {
                this.ImpersonateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImpersonateUserOperationCompleted);
            }
            // Completion goes to OnImpersonateUserOperationCompleted.
            this.InvokeAsync("ImpersonateUser", new object[] {
                        _this,
                        userName,
                        locale}, this.ImpersonateUserOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ImpersonateUserCompleted if a handler is attached.
        /// </summary>
        private void OnImpersonateUserOperationCompleted(object arg) {
            if ((this.ImpersonateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results pass unopened into ImpersonateUserCompletedEventArgs.
                this.ImpersonateUserCompleted(this, new ImpersonateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike most operations here, the result is a value type, so returnval is deserialized
        /// into a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool SessionIsActive(ManagedObjectReference _this, string sessionID, string userName) {
            // sessionID and userName are sent in this order, both as plain string elements.
            object[] results = this.Invoke("SessionIsActive", new object[] {
                        _this,
                        sessionID,
                        userName});
            // Element 0 holds a boxed bool, which this cast unboxes.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSessionIsActive(ManagedObjectReference _this, string sessionID, string userName, System.AsyncCallback callback, object asyncState) {
            // Starts the session check without blocking.
            return this.BeginInvoke("SessionIsActive", new object[] {
                        _this,
                        sessionID,
                        userName}, callback, asyncState);
        }

        /// <remarks/>
        public bool EndSessionIsActive(System.IAsyncResult asyncResult) {
            // Rethrows any request failure before the bool is read.
            object[] results = this.EndInvoke(asyncResult);
            // The same unboxing as the blocking form.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void SessionIsActiveAsync(ManagedObjectReference _this, string sessionID, string userName) {
            // Forwards with a null userState.
            this.SessionIsActiveAsync(_this, sessionID, userName, null);
        }

        /// <remarks/>
        public void SessionIsActiveAsync(ManagedObjectReference _this, string sessionID, string userName, object userState) {
            // The completion delegate is created once and kept for reuse.
            if ((this.SessionIsActiveOperationCompleted == null)) {
                this.SessionIsActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionIsActiveOperationCompleted);
            }
            // The argument order must match SessionIsActive's parameters.
            this.InvokeAsync("SessionIsActive", new object[] {
                        _this,
                        sessionID,
                        userName}, this.SessionIsActiveOperationCompleted, userState);
        }

        /// <summary>
        /// Raises SessionIsActiveCompleted when the event-based call ends.
        /// </summary>
        private void OnSessionIsActiveOperationCompleted(object arg) {
            if ((this.SessionIsActiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool stays inside the Results array passed to
                // SessionIsActiveCompletedEventArgs.
                this.SessionIsActiveCompleted(this, new SessionIsActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes only the target reference and returns a string from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AcquireCloneTicket(ManagedObjectReference _this) {
            // The request carries just the target reference.
            object[] results = this.Invoke("AcquireCloneTicket", new object[] {
                        _this});
            // Element 0 is cast to string.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAcquireCloneTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts AcquireCloneTicket without blocking.
            return this.BeginInvoke("AcquireCloneTicket", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public string EndAcquireCloneTicket(System.IAsyncResult asyncResult) {
            // Rethrows any failure before returning the string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void AcquireCloneTicketAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.AcquireCloneTicketAsync(_this, null);
        }

        /// <remarks/>
        public void AcquireCloneTicketAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.AcquireCloneTicketOperationCompleted == null)) {
                this.AcquireCloneTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCloneTicketOperationCompleted);
            }
            // Completion goes to OnAcquireCloneTicketOperationCompleted.
            this.InvokeAsync("AcquireCloneTicket", new object[] {
                        _this}, this.AcquireCloneTicketOperationCompleted, userState);
        }

        /// <summary>
        /// Raises AcquireCloneTicketCompleted if a handler is attached.
        /// </summary>
        private void OnAcquireCloneTicketOperationCompleted(object arg) {
            if ((this.AcquireCloneTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results are wrapped in AcquireCloneTicketCompletedEventArgs.
                this.AcquireCloneTicketCompleted(this, new AcquireCloneTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes a ticket string and returns a UserSession.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession CloneSession(ManagedObjectReference _this, string cloneTicket) {
            // Sends the target reference and then cloneTicket.
            object[] results = this.Invoke("CloneSession", new object[] {
                        _this,
                        cloneTicket});
            // The UserSession is element 0 of the results.
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCloneSession(ManagedObjectReference _this, string cloneTicket, System.AsyncCallback callback, object asyncState) {
            // Starts CloneSession without blocking.
            return this.BeginInvoke("CloneSession", new object[] {
                        _this,
                        cloneTicket}, callback, asyncState);
        }

        /// <remarks/>
        public UserSession EndCloneSession(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the CloneSession request.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        public void CloneSessionAsync(ManagedObjectReference _this, string cloneTicket) {
            // Forwards with a null userState.
            this.CloneSessionAsync(_this, cloneTicket, null);
        }

        /// <remarks/>
        public void CloneSessionAsync(ManagedObjectReference _this, string cloneTicket, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.CloneSessionOperationCompleted == null)) {
                this.CloneSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneSessionOperationCompleted);
            }
            // Completion goes to OnCloneSessionOperationCompleted.
            this.InvokeAsync("CloneSession", new object[] {
                        _this,
                        cloneTicket}, this.CloneSessionOperationCompleted, userState);
        }

        /// <summary>
        /// Raises CloneSessionCompleted if anything has subscribed.
        /// </summary>
        private void OnCloneSessionOperationCompleted(object arg) {
            if ((this.CloneSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into
                // CloneSessionCompletedEventArgs.
                this.CloneSessionCompleted(this, new CloneSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// arguments is flattened the same way as sessionId in TerminateSession: each string
        /// becomes its own arguments element, and an empty array sends none. The reply is a single
        /// string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string ExecuteSimpleCommand(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("arguments")] string[] arguments) {
            // Sends the target reference followed by the flattened argument list.
            object[] results = this.Invoke("ExecuteSimpleCommand", new object[] {
                        _this,
                        arguments});
            // The reply string is returned as received, without parsing.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginExecuteSimpleCommand(ManagedObjectReference _this, string[] arguments, System.AsyncCallback callback, object asyncState) {
            // Here too the array is flattened into repeated arguments elements, because
            // BeginInvoke reads the layout from the ExecuteSimpleCommand method.
            return this.BeginInvoke("ExecuteSimpleCommand", new object[] {
                        _this,
                        arguments}, callback, asyncState);
        }

        /// <remarks/>
        public string EndExecuteSimpleCommand(System.IAsyncResult asyncResult) {
            // Waits for the request if needed and rethrows any error from it.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the reply string, cast without conversion.
            return ((string)(results[0]));
        }
    }
}
