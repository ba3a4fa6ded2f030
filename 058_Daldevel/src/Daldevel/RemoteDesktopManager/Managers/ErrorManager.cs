/*
 * Decides how the application reacts to an unhandled exception and builds the text used in error
 * reports. HandleError tries a fixed, ordered series of rules. Each rule uses IsException, which
 * searches the exception, its InnerException chain and the children of any AggregateException by
 * type and message fragment. A matching rule consumes the error by logging it, showing a message,
 * or routing it to ProcessConnectionException or ProcessSchemaException.
 * ProcessConnectionException runs on the thread ThreadManager.Invoke targets and chooses between
 * cancelling, going offline and prompting, through the shared ConnectionManager, DataSourceManager
 * and OfflineManager state. BuildErrorDetails and GetErrorReportContent only assemble text, and a
 * static flag stops HandleError from re-entering itself.
 */
using System;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using System.Resources;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All members are static; the reentrancy flag used by HandleError is the only state this class
    /// keeps itself.
    /// </summary>
    public static class ErrorManager
    {
        /// <summary>
        /// Returns the first exception of type T found by a depth-first search: the exception
        /// itself, then its InnerException chain, and for an AggregateException each of its
        /// InnerExceptions in order. With messages given, a T counts only if its Message contains
        /// at least one non-empty entry. Returns null when nothing matches or the input is null.
        /// </summary>
        public static T AsException<T>(Exception exception, params string[] messages) where T : Exception
        {
            if (exception == null)
            {
                return default(T);
            }
            // Empty message entries never match, while a null or empty array (as
            // ArrayUtils.IsNullOrEmpty reports it) accepts any T. Example: messages {"R011"}
            // matches a T whose Message is "Error R011 occurred"; messages {""} matches nothing.
            if (exception is T org1 && (ArrayUtils.IsNullOrEmpty(messages) || (org1 != null && messages != null && messages.Any(message => !String.IsNullOrEmpty(message) && org1.Message.Contains(message)))))
            {
                return org1;
            }
            // A non-aggregate that did not match recurses into its InnerException; the null check
            // at the top ends the chain.
            if (!(exception is AggregateException aggregateException))
            {
                return ErrorManager.AsException<T>(exception.InnerException, messages);
            }
            
            // An aggregate's children are searched in order and the first hit wins; the
            // aggregate's own InnerException is not walked as a separate branch.
            foreach (Exception innerException in aggregateException.InnerExceptions)
            {
                if ((org1 = ErrorManager.AsException<T>(innerException, messages)) != null)
                {
                    return org1;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Produces multi-line text for the exception and every nested exception, each section
        /// separated by "---". Sections for InnerException and for each AggregateException child
        /// are built recursively without extraMessage, so the extra text appears only in the top
        /// section.
        /// </summary>
        public static string BuildErrorDetails(Exception exception, string extraMessage = null)
        {
            string details = string.Empty;

            if (exception is WebException webException)
            {
                // The URI line is added only when the web exception carries a response; a null
                // ResponseUri leaves the line as "URI: " with nothing after it.
                if (webException.Response != null)
                {
                    details += "URI: " + webException.Response.ResponseUri?.ToString() + "\r\n";
                }
            }

            // The exception must not be null here, because its type and message are read directly.
            details += String.Format("Type: {0}\r\nMessage: {1}\r\nStacktrace: {2}", exception.GetType().Name, exception.Message, exception.StackTrace);

            if (!String.IsNullOrEmpty(extraMessage))
            {
                details += String.Format("\r\n\r\nExtra: {0}", extraMessage);
            }

            if (exception.InnerException != null)
            {
                // Recursion goes as deep as the exception nesting, and each level adds its own
                // Type, Message and Stacktrace block.
                details += "\r\n---\r\n" + BuildErrorDetails(exception.InnerException);
            }

            if (exception is AggregateException aggregateException)
            {
                foreach (Exception innerException in aggregateException.InnerExceptions)
                {
                    details += "\r\n---\r\n" + BuildErrorDetails(innerException);
                }
            }

            return details;
        }

        /// <summary>
        /// Builds the report body: data-source lines, registration lines, environment values, the
        /// caller's content, then optional details and an optional diagnostic report appended in
        /// that order.
        /// </summary>
        public static string GetErrorReportContent(string content, bool includeDiagnostic, string details = null)
        {
            string dsTypeText = string.Empty;
            string dsInfoText = string.Empty;

            // Without a current data source, both DS fields stay empty and their template lines
            // show only the labels.
            if (ConnectionManager.DataSource != null)
            {
                dsTypeText = ConnectionManager.DataSource.DataSourceType.ToString();
                dsInfoText = ConnectionManager.DataSource.GetErrorMessageInformation();

                if (!String.IsNullOrEmpty(dsInfoText))
                {
                    // The trailing newline keeps multi-line source information apart from the
                    // registration lines that follow in the template.
                    dsInfoText += "\r\n";
                }
            }

            string dupText = string.Empty;
            string rnText = string.Empty;
            string upExpText = string.Empty;

            // Only the enterprise edition fills the three registration placeholders; otherwise
            // {2}, {3} and {4} render as blank lines.
            if (RegistrationManager.IsEnterpriseEdition)
            {
                dupText = String.Format("Registration Name: {0}", OptionManager.Options.RegistrationName);

                string serial = RegistrationManager.Serial;

                // With a custom registration the actual serial is replaced by a fixed label, so
                // the report never shows the default serial in that case.
                if (!OptionManager.Options.UseDefaultRegistration)
                {
                    serial = "[Using Custom Registration]";
                }

                rnText = String.Format("Serial Number: {0}", serial);

                // The expiration line is added only when an upgrade expiration exists, and its
                // text comes from GetExpirationLabel rather than the raw value.
                if (RegistrationManager.UpgradeExpiration.HasValue)
                {
                    upExpText = String.Format("Upgrades Expire on: {0}", RegistrationManager.GetExpirationLabel());
                }
            }

            // Placeholder {11} is the caller's content, placed between the environment block and
            // the DPI block. "Is SBC" prints the lowercased bool, for example "true". Proxy prints
            // only the proxy setting type, not the proxy address.
            string fullContent = String.Format(@"DS Type: {0}
DS Info: {1}
{2}
{3}
{4}

Language: {5}
OS: {6}
RDM Running Since: {7}
RDM Memory Usage: {8}
{9} Embedded Sessions
Is SBC: {10}

{11}

DPI: {12}
ApplicationDirectory: {13}

Proxy: {14}", dsTypeText, dsInfoText, dupText, rnText, upExpText,
 System.Windows.Forms.Application.CurrentCulture.Name, SystemService.OSInfo, ApplicationManager.RunningSinceText, ApplicationManager.MemoryUsageText,
 EmbeddedViewService.ConnectionCount, SystemUtils.IsRunningInTerminalServices.ToString().ToLower(), content, DpiManager.ScalePercent, FileManager.ApplicationDirectory, OptionManager.Options.DefaultProxy.ProxySettingType.ToString());

            // Details are appended only when non-empty, under their own heading after the
            // template.
            if (!String.IsNullOrEmpty(details))
            {
                fullContent += "\r\n\r\nDetails:\r\n" + details;
            }

            // The diagnostic report is appended last, so it follows any details section.
            if (includeDiagnostic)
            {
                fullContent += "\r\n\r\n" + DiagnosticService.CreateDiagnosticReport();
            }

            return fullContent;
        }

        /// <summary>
        /// Reentrancy guard for HandleError. While it is set, a nested call returns true at once,
        /// so an error raised during handling is swallowed instead of processed.
        /// </summary>
        private static bool _handlingError;

        /// <summary>
        /// Returns true when a rule has consumed the error and false when none matched, leaving the
        /// exception to the caller. Rules are tried top to bottom and the first match wins, so
        /// order matters. For example, IsSqlConnectionTypeException and the SQL error-number rule
        /// run before the catch-all SqlException rule, so those cases get their own handling.
        /// </summary>
        public static bool HandleError(Exception exception)
        {
            // Protection reentrance
            if (_handlingError)
            {
                // A nested call reports success without logging anything.
                return true;
            }

            // The flag is set before the try block, so the finally block clears it on every return
            // path, including exceptions thrown by a rule.
            _handlingError = true;

            try
            {
                // Thread aborts are consumed silently, with no log entry or message.
                if (ErrorManager.IsException<ThreadAbortException>(exception))
                {
                    return true;
                }

                // Disposed-object errors are logged at debug level only, with no message shown to
                // the user.
                if (ErrorManager.IsException<ObjectDisposedException>(exception))
                {
                    LogManager.LogDebug(exception, false, true);
                    return true;
                }

                // Error with custom path
                if (ErrorManager.IsException<FileNotFoundException>(exception, "Fonts/Fonts.xml") ||
                    ErrorManager.IsException<Exception>(exception, "R011"))
                {
                    // The user sees the exception's own message here, not a resource string.
                    bool logged = LogManager.LogDebug(exception, false, true);
                    UIService.ShowErrorMessage(exception.Message, false);
                    return true;
                }

                if (ErrorManager.IsException<RDMSLoginException>(exception))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(exception.Message, false);
                    return true;
                }

                // Error for going offline
                if (ErrorManager.IsException<WebException>(exception, "The operation has timed out") ||
                    ErrorManager.IsException<WebException>(exception, "The request was aborted: The connection was closed unexpectedly.") ||
                    ErrorManager.IsException<WebException>(exception, "An error occurred while sending the request.") ||
                    ErrorManager.IsException<WebException>(exception, "Unable to connect to the remote server") ||
                    ErrorManager.IsException<WebException>(exception, "The underlying connection was closed: An unexpected error occurred on a send."))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);

                    // Wrapping keeps the original as InnerException, so later IsException searches
                    // still find it. The TryGoOfflineException at the top makes
                    // ProcessConnectionException skip its user-cancel early return.
                    exception = new TryGoOfflineException(exception.Message, exception);
                    ErrorManager.ProcessConnectionException(DataSourceManager.DataSource, exception);
                    return true;
                }

                // .Net 2, 3 or 4 not installed
                if (ErrorManager.IsException<WebException>(exception, "Fonts/Fonts.xml") ||
                    ErrorManager.IsException<FileNotFoundException>(exception, "Fonts/Fonts.xml") ||
                    ErrorManager.IsException<MissingMethodException>(exception))
                {
                    LogManager.LogDebug(exception, false, true);
                    // The resource message is formatted with the required framework versions as a
                    // single string argument.
                    UIService.ShowErrorMessage(String.Format(MsgResources.ApplicationRequiredDotNetFrameworkX, "3.5" + "/4"), true);
                    return true;
                }

                if (ErrorManager.IsException<InvalidOperationException>(exception, "Exe must be in 32 bit only"))
                {
                    bool result = UIService.ShowErrorMessage(MsgResources.AccessIn32BitOnly, true);
                    return true;
                }

                // This COM error is consumed silently, with no log entry.
                if (ErrorManager.IsException<InvalidComObjectException>(exception, "COM object that has been separated from its underlying RCW cannot be used"))
                {
                    return true;
                }

                // Canceled by the user during restart confirmation
                if (ErrorManager.IsException<SoapException>(exception, "Operation has been cancelled by the user. (-2147023673)") ||
                    ErrorManager.IsException<Exception>(exception, "The RPC server is unavailable. (0x800706BA)"))
                {
                    // Both cancellation cases are only logged at debug level.
                    bool result = LogManager.LogDebug(exception, false, true);
                    return true;
                }

                // Canceled by the user
                if (ErrorManager.IsException<Win32Exception>(exception, "The operation was canceled by the user.") ||
                    ErrorManager.IsException<Win32Exception>(exception, "El sistema no puede encontrar la ruta de acceso especificada.") ||
                    ErrorManager.IsException<Win32Exception>(exception, "El sistema no puede encontrar el archivo especificado.") ||
                    ErrorManager.IsException<Win32Exception>(exception, "Le système ne peut pas trouver le fichier spécifié") ||
                    ErrorManager.IsException<Win32Exception>(exception, "Der Befehl wird nicht unterstützt") ||
                    ErrorManager.IsException<Win32Exception>(exception, "Das System kann den angegebenen Pfad nicht finden") ||
                    ErrorManager.IsException<Win32Exception>(exception, "The system cannot find the path specified"))
                {
                    return true;
                }

                if (ErrorManager.IsException<AccessViolationException>(exception, "Attempted to read or write protected memory. This is often an indication that other memory is corrupt.") ||
                    ErrorManager.IsException<AccessViolationException>(exception, "Attempted to read or write protected memory. This is often an indication that other memory is corrupt. (Exception from HRESULT: 0x80029C6A (TYPE_E_WRONGTYPEKIND))") ||
                    ErrorManager.IsException<AccessViolationException>(exception, "Attempted to read or write protected memory. This is often an indication that other memory is corrupt. (0x80029C6A (TYPE_E_WRONGTYPEKIND))"))
                {
                    // Memory-corruption errors are logged through the silent logger and never
                    // shown to the user.
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    return true;
                }

                // Assembly-load failures reaching this point are ignored silently, with no log
                // entry.
                if (ErrorManager.IsException<FileNotFoundException>(exception, "Could not load file or assembly"))
                {
                    return true;
                }

                if (ErrorManager.IsException<SEHException>(exception, "Exception from HRESULT: 0x80004005 (E_FAIL)"))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    return true;
                }

                if (ErrorManager.IsException<FileNotFoundException>(exception, "The Web server is not configured to support HTTP Remote Procedure Calls (HTTP-RPC)"))
                {
                    LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(MsgResources.IISMustBeInstalledToAccessThisFeature, false);
                    return true;
                }

                // Checked before the catch-all SqlException rule, so these connection failures
                // carry the VPN hint message into the connection dialog.
                if (ErrorManager.IsSqlConnectionTypeException(exception))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    ErrorManager.ProcessConnectionException(DataSourceManager.DataSource, exception, MsgResources.UnableToAccessDatabaseCheckVPN);
                    return true;
                }

                if (ErrorManager.IsException<Exception>(exception, "XAML parser error:"))
                {
                    LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(MsgResources.AccessOnlyIn32Bit, false);
                    return true;
                }

                /////////////////////////////////
                // User Cancel Connection Exception
                if (ErrorManager.IsException<UserCancelConnectionException>(exception))
                {
                    ErrorManager.ProcessConnectionException(DataSourceManager.DataSource, exception);
                    return true;
                }

                if (ErrorManager.IsException<FileNotFoundException>(exception, "Unable to enter remote session"))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    // Shows an install prompt with an image instead of a plain error box.
                    UIService.ShowRequiredInstall(MsgResources.PleaseInstallPowerShell, "https://github.com/PowerShell/PowerShell/releases/", ImageResources.SessionPowerShellLarge);
                    return true;
                }

                ///////////////////////////////
                // FIPS
                if (ErrorManager.IsException<Exception>(exception, "The directive or command must be encoded in the native encoding of the solution's source control provider."))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(MsgResources.FIPSMustBeEnabled, false);
                    return true;
                }

                ///////////////////////////////
                if (ErrorManager.IsException<FileNotFoundException>(exception, "Make sure the file exists and is accessible."))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(MsgResources.PleaseInstallEvteToVSpherePowerCLI, false);
                    return true;
                }

                ///////////////////////////////
                // Unable to cast object of type 'System.Reflection.Emit.MonoCMethod' to type 'System.Reflection.Emit.MonoMethod'.
                if (ErrorManager.IsException<InvalidCastException>(exception, "System.Reflection.Emit.MonoCMethod") || ErrorManager.IsException<InvalidCastException>(exception, "System.Windows.Forms.PermissionSetAttribute"))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    // The resource text is followed by the original exception message, separated
                    // by a blank line.
                    bool result = UIService.ShowErrorMessage(MsgResources.AccessOnlyIn32Bit + "\r\n\r\n" + exception.Message, false);
                    return true;
                }

                ///////////////////////////////
                // Restart required (0x800736B3)
                if (ErrorManager.IsException<COMException>(exception, "Restart required"))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(MsgResources.UnableToCompleteOperationPendingRestart, false);
                    return true;
                }

                if (ErrorManager.IsException<InvalidOperationException>(exception, "Can't read from monitor To view the monitor, Horizon Client requires a graphics card that supports Shader Model 3.0"))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    return true;
                }


                // Matches a SqlException anywhere in the InnerException chain whose Number is one
                // of the listed values. These go to the schema dialog, not to connection handling,
                // because the catch-all SQL rule comes later.
                if (ErrorManager.IsSQLException(exception, 208, 515, 547, 2627, 8152))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    ErrorManager.ProcessSchemaException(DataSourceManager.DataSource, exception);
                    return true;
                }

                // Any other SQL Server or MySQL exception, and the "operation already in progress"
                // InvalidOperationException, is treated as a lost connection.
                if (ErrorManager.IsException<SqlException>(exception) || ErrorManager.IsException<MySqlException>(exception) || ErrorManager.IsException<InvalidOperationException>(exception, "An operation is already in progress."))
                {
                    ErrorManager.ProcessConnectionException(DataSourceManager.DataSource, exception);
                    return true;
                }

                if (ErrorManager.IsException<Exception>(exception, "Network error"))
                {
                    // Same routing as above, but with no custom message and largeMode set to true
                    // for the connection dialog.
                    ErrorManager.ProcessConnectionException(DataSourceManager.DataSource, exception, null, true);
                    return true;
                }

                /////////////////////////
                // No internet
                if (ErrorManager.IsException<NoInternetException>(exception))
                {
                    LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(MsgResources.NoInternetDetected, false);
                    return true;
                }

                /////////////////////////
                // User Security cant be connected
                if (ErrorManager.IsException<UserSecurityConnectionException>(exception))
                {
                    bool logged = LogManager.LogDebug(exception, false, true);
                    bool result = UIService.ShowErrorMessage(exception.Message, false);
                    return true;
                }

                // Exception who are not coming from us
                if(!ErrorManager.StackContainsApplicationCode(exception))
                {
                    bool logged = LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    return true;
                }

                ////////////////////////////////////////////////////////
                // ArgumentException in WindowsFormsUtils.SetSelectedPageIndex
                if (ErrorManager.CheckExceptionForTryingToGoOffline(exception))
                {
                    return true;
                }

                return false;
            }
            finally
            {
                // Clearing the flag in finally lets the next top-level error be handled even when
                // a rule returned early or threw.
                _handlingError = false;
            }
        }

        /// <summary>
        /// Same search as AsException, returning only whether a match exists: the exception itself,
        /// then its InnerException chain, or each AggregateException child in order. Message
        /// fragments are matched as case-sensitive substrings, and any non-empty fragment is
        /// enough.
        /// </summary>
        public static bool IsException<T>(Exception exception, params string[] messages) where T : Exception
        {
            if (exception == null)
            {
                return false;
            }
            else if (exception is T && (ArrayUtils.IsNullOrEmpty(messages) || (messages != null && messages.Any(message => !String.IsNullOrEmpty(message) && exception.Message.Contains(message)))))
            {
                return true;
            }
            // Non-aggregates continue down InnerException; aggregates are handled by the loop
            // below instead.
            if (!(exception is AggregateException aggregateException))
            {
                return ErrorManager.IsException<T>(exception.InnerException, messages);
            }
            
            foreach (Exception innerException in aggregateException.InnerExceptions)
            {
                if (ErrorManager.IsException<T>(innerException, messages))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when a SqlException anywhere in the chain contains any of seven known
        /// connection-failure fragments. The first six are tested together, and only when none of
        /// them matches does the seventh decide the result. Example: "The wait operation timed out"
        /// fails the negated test, so the method returns true.
        /// </summary>
        public static bool IsSqlConnectionTypeException(Exception exception)
        {
            if (!ErrorManager.IsException<SqlException>(exception, "A connection was successfully established with the server, but then an error occurred during the login process. (provider: Session Provider, error: 0 - Le délai d’attente de l’opération est dépassé.)") &&
                !ErrorManager.IsException<SqlException>(exception, "The wait operation timed out") &&
                !ErrorManager.IsException<SqlException>(exception, "Une erreur liée au réseau ou spécifique à l’instance s’est produite lors de l’établissement d’une connexion au serveur) SQL Server introuvable ou inaccessible.") &&
                !ErrorManager.IsException<SqlException>(exception, "A network-related or instance-specific error occurred while establishing a connection to SQL Server. The server was not found or was not accessible.)") &&
                !ErrorManager.IsException<SqlException>(exception, "The transaction log for database 'RDM' is full due to") &&
                !ErrorManager.IsException<SqlException>(exception, "Client unable to establish connection because an error was encountered during handshakes before login."))
            {
                return ErrorManager.IsException<SqlException>(exception, "A transport-level error has occurred when sending the request to the server. (provider: TCP Provider, error: 0 - The semaphore timeout period has expired.)");
            }
            return true;
        }

        /// <summary>
        /// Follows only the InnerException chain, not AggregateException children. Example: an
        /// InvalidOperationException wrapping a SqlException with Number 2627, queried with codes
        /// {2627}, returns true on the second level. Empty or null codes accept any SqlException.
        /// </summary>
        public static bool IsSQLException(Exception exception, params int[] errorCodes)
        {
            if (exception == null)
            {
                return false;
            }
            else if (exception is SqlException sqlException && (ArrayUtils.IsNullOrEmpty(errorCodes) || (errorCodes != null && errorCodes.Any(errorCode => sqlException.Number == errorCode))))
            {
                return true;
            }

            return ErrorManager.IsSQLException(exception.InnerException, errorCodes);
        }

        /// <summary>
        /// Runs its work through ThreadManager.Invoke. A user mismatch shows an error; a disconnect
        /// shows the schema dialog with a retry option; any other error goes to the offline and
        /// prompt logic. UserCancelled and IsReady on the shared managers are the state it changes.
        /// </summary>
        public static void ProcessConnectionException(BaseConnectionDataSource connectionDataSource, Exception e, string message = null, bool largeMode = false)
        {
            ThreadManager.Invoke(() =>
            {
                try
                {
                    // The mismatch case is checked first and shows both user names from the
                    // exception.
                    AdalUserMismatchConnectionException ex = ErrorManager.AsException<AdalUserMismatchConnectionException>(e);
                    if (ex != null)
                    {
                        //#5177 keep this flag just after the end of the connection of the dialog so the timer refresh don't get in when we loose the connection
                        ConnectionManager.IsReady = false;
                        // Marking the connection not ready before the dialog appears keeps a
                        // refresh from running while the user reads it.
                        ConnectionManager.DataSource.UserCancelled = true;

                        UIService.ShowErrorMessage(string.Format(MsgResources.ConnectionFailedDueToMismatchOfUsersDuringTheAuthenticationProcess, ex.RequestedUser, ex.ReturnedUser));

                    }
                    else if (ErrorManager.IsException<DisconnectConnectionException>(e))
                    {
                        //We should try to login this is normal on the login this is normal #6036
                        ConnectionManager.IsReady = false;
                        ConnectionManager.DataSource.UserCancelled = true;

                        //#4943
                        if (UIService.ShowSchemaError(e) == DialogResult.Retry)
                        {
                            ThreadManager.Push(() =>
                            {
                                //#6279 role permission changed, we need to refresh the datasource to update the user permissions #6279
                                DataSourceManager.DataSource.UserCancelled = false;
                                ActionService.RefreshConnections(false, false, true);

                            }, 100);
                        }
                    }
                    else
                    {
                        //#3717
                        if (UIService.DisablePromptGoOffline)
                        {
                            // Returning here still runs the finally block, so the UserCancelled
                            // reset is queued anyway.
                            return;
                        }
                        bool canGoOffline = OfflineManager.LoadSecurity(connectionDataSource);

                        //Check the dsconfig forceofflinemode
                        BaseOfflineEngine engine = DataSourceManager.DataSource.OfflineEngine;
                        CustomSecurity security = null;

                        if (engine != null)
                        {
                            // The ?. chain passes null when the engine has no user, user security
                            // or custom security string.
                            security = SerializationManager.LoadObjectFromString<CustomSecurity>(engine.User?.UserSecurity?.CustomSecurity, false);
                        }


                        // The offline branch runs only when the custom security does not set
                        // OfflineMode to Force or ForceOffline and offline mode is available. In
                        // every other case the else branch shows the dialog without an offline
                        // choice.
                        if ((security == null || (security.OfflineMode != Daldevel.RemoteDesktopManager.OfflineMode.Force && security.OfflineMode != Daldevel.RemoteDesktopManager.OfflineMode.ForceOffline)) && OfflineManager.OfflineModeAvailable(connectionDataSource))
                        {
                            // User cancel #2506
                            if (ErrorManager.IsException<UserCancelConnectionException>(e) && !ErrorManager.IsException<TryGoOfflineException>(e))
                            {
                                // Connection changed while current connection was going online
                                if (connectionDataSource.IsGoingOnline)
                                {
                                    // A data source still in the middle of going online when the
                                    // cancel arrives is put offline.
                                    OfflineManager.GoOffline(connectionDataSource, true);
                                }

                                ConnectionManager.DataSource.UserCancelled = true;
                                return;
                            }

                            GoOfflineException goOfflineEx = ErrorManager.AsException<GoOfflineException>(e);
                            // The data source goes offline without asking when the error carries a
                            // GoOfflineException, or when auto offline or KeepOfflineMode is set.
                            // A GoOfflineException with DisablePrompt skips GoOffline but still
                            // marks the connection ready.
                            if (goOfflineEx != null || (connectionDataSource.AutoGoOffline || RepositoryManager.KeepOfflineMode))
                            {
                                if (goOfflineEx == null || !goOfflineEx.DisablePrompt)
                                {
                                    OfflineManager.GoOffline(connectionDataSource, true);
                                }

                                ConnectionManager.IsReady = true;
                            }
                            else
                            {
                                // The main window is restored before the prompt, and the method
                                // returns without a prompt if offline mode is already active.
                                UIService.RestoreApplication(UIService.FrmMain, false);

                                if (OfflineManager.IsOffline)
                                {
                                    return;
                                }

                                // Message
                                switch (UIService.ShowUnableToConnectToDataSource(connectionDataSource, e, message, true, largeMode))
                                {
                                    case DialogResult.OK:
                                        ConnectionManager.IsReady = false;
                                        ConnectionManager.DataSource.UserCancelled = true;
                                        break;
                                    case DialogResult.Yes:
                                        ConnectionManager.IsReady = true;
                                        OfflineManager.GoOffline(connectionDataSource, true);
                                        break;
                                    default:
                                        break;
                                }                             
                            }
                        }
                        else
                        {
                            // User cancel #2506
                            if (ErrorManager.IsException<UserCancelConnectionException>(e) && !ErrorManager.IsException<TryGoOfflineException>(e))
                            {
                                connectionDataSource.UserCancelled = true;
                                return;
                            }

                            // Here the dialog is called with false for that argument, since no
                            // offline choice applies.
                            UIService.ShowUnableToConnectToDataSource(connectionDataSource, e, message, false, largeMode);

                            // No way to go offline, be sure connection is not ready
                            ConnectionManager.IsReady = false;
                            connectionDataSource.UserCancelled = true;
                        }
                    }
                }
                finally
                {
                    // UserCancelled on the given data source is cleared through ThreadManager.Push
                    // with a delay argument of 100. The flags set above therefore hold only
                    // briefly after the dialog.
                    ThreadManager.Push(() =>
                    {
                        // Wasn't asynchrone but wasn't set to false when we don't go in the first try catch
                        if (connectionDataSource != null)
                        {
                            connectionDataSource.UserCancelled = false;
                        }
                    }, 100);
                }
            }, false);
        }

        /// <summary>
        /// Shows the schema error dialog through ThreadManager.Invoke. Unlike the disconnect path,
        /// its result is ignored and no refresh follows.
        /// </summary>
        public static void ProcessSchemaException(BaseConnectionDataSource connectionDataSource, Exception e)
        {
            ThreadManager.Invoke(() =>
            {
                UIService.ShowSchemaError(e);
            }, false);
        }

        /// <summary>
        /// Lowercases the outer exception's stack trace and looks for three application markers, so
        /// the match ignores case. A null StackTrace becomes an empty string and gives false.
        /// </summary>
        public static bool StackContainsApplicationCode(Exception exception)
        {
            if (exception == null)
            {
                return false;
            }

            string stackTl = exception.StackTrace != null ? exception.StackTrace.ToLower() :  String.Empty;

            if (stackTl.Contains("daldevel.remotedesktopmanager") || stackTl.Contains(@"\daldevel\remote desktop manager") || stackTl.Contains(@"dvls"))
            {
                return true;
            }

            return false;
        }

        private static bool CheckExceptionForTryingToGoOffline(Exception exception)
        {
            // The ArgumentException may sit anywhere in the chain, but the method-name check reads
            // the outer exception's StackTrace.
            if (ErrorManager.IsException<ArgumentException>(exception) && exception.StackTrace.Contains("WindowsFormsUtils.SetSelectedPageIndex"))
            {
                LogManager.LogDebug(exception, false, true);
                // Wrapped and routed the same way as the offline WebExceptions in HandleError, so
                // the user-cancel early return in ProcessConnectionException is skipped.
                exception = new TryGoOfflineException(exception.Message, exception);
                ErrorManager.ProcessConnectionException(DataSourceManager.DataSource, exception);
                return true;
            }

            return false;
        }
    }
}
