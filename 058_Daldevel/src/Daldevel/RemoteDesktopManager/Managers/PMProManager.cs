/*
 * Wraps a password-manager REST API and the auth tokens saved in the user settings. Most lookups
 * share one path. A RestClient is built for the host and port, one of the Get...Request builders
 * supplies the GET request, and Newtonsoft deserializes the JSON body. The code then checks
 * Operation and Result.Status before reading Details. Failures are swallowed and turned into null,
 * an empty string or an empty array, usually after a silent log entry. The token helpers read
 * DataSourceManager.UserSettings, and ResolveLocalToken maps a token saved for another workstation
 * to one usable on this machine, falling back to asking the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.PasswordManagers;
using Daldevel.RemoteDesktopManager.Kernel;
using Newtonsoft.Json;
using RestSharp;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public class PMProManager
	{
		#region Constructors
		/// <summary>
		/// Holds no state; every member is static, so no instance is needed to call anything.
		/// </summary>
		public PMProManager()
		{
		
		}
        #endregion

		#region Properties
		/// <summary>
		/// Rebuilt on each read, so changes to the settings show up immediately. Keeps settings
		/// order and compares workstation names case-insensitively by upper-casing both sides.
		/// </summary>
		public static PMProToken[] PMProTokensForCurrentWorkstation 
		{
			get
			{
				var pmproTokensForCurrentWorkstation = new List<PMProToken>();
				foreach (var token in DataSourceManager.UserSettings.PMProTokenArray)
				{
					if (token.Workstation.ToUpper() == Environment.MachineName.ToUpper())
					{
                        pmproTokensForCurrentWorkstation.Add(token);
					}
				}
				return pmproTokensForCurrentWorkstation.ToArray();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Pre-fills the editor with the user name already saved for authToken (empty if none),
		/// this machine's name and a blank token. Returns null, saving nothing, when the editor
		/// returns null.
		/// </summary>
		public static string AskForNewAuthToken(string authToken)
		{
			var newToken = new PMProToken();
			newToken.UserName = GetSavedUsernameForToken(authToken);
			newToken.Workstation = Environment.MachineName;
			newToken.Token = String.Empty;

			// The editor's result replaces newToken, so the object saved is whatever the editor
			// returns, not the pre-filled instance.
			if ((newToken = UIService.ShowPMProAccountEditor(null, newToken, false, true)) == null)
				return null;

			// The new token is added and persisted before returning, so later calls see it for
			// this workstation.
			DataSourceManager.UserSettings.PMProTokenList.Add(newToken);

            DataSourceManager.SaveUserSettings();

            return newToken.Token;
		}

		/// <summary>
		/// The base URL is host plus port via AddPortToHost. Returns null on a transport error, a
		/// body without Operation, a non-successful status or any exception.
		/// </summary>
		public static PMProResourceAccountDetail GetAccountDetails(string host, int port, string resourceID, string accountID, string authToken)
		{	
			try
			{
				var client = new RestClient(BusinessHelper.AddPortToHost(host, port));
				var request = GetResourceAccountDetailsRequest(resourceID, accountID, authToken);
				var response = client.Execute(request);
				if (response.ErrorException != null)
				{
					LogManager.LogSilentError(response.ErrorException);
					return null;
				}

				PMProResourceAccountDetailsResponse temp = JsonConvert.DeserializeObject<PMProResourceAccountDetailsResponse>(response.Content);
				// A body that deserializes without an Operation object returns null here without
				// any log entry.
				if (temp.Operation == null)
				{
					return null;
				}

                // Only the exact, case-sensitive string "Successful" counts as success. Any other
                // status, including a missing one, is logged and its message shown to the user.
                if (temp.Operation.Result.Status != "Successful")
                {
                    LogManager.LogSilentError(temp.Operation.Result.Message, true);
                    var showMessage = UIService.ShowErrorMessage(temp.Operation.Result.Message, false);
                    return null;
                }

				return temp.Operation.Details;
			}
			catch (Exception e)
			{
                LogManager.LogSilentError(e);
                return null;
			}
		}

		/// <summary>
		/// Lists the accounts of the connection's resource and returns the name of the first
		/// account whose AccountID equals PMProAccountID (case-sensitive). Returns an empty string
		/// when nothing matches or anything fails.
		/// </summary>
		public static string GetAccountName(CredentialsConnection connection)
		{
			try
			{
				var client = new RestClient(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort));
                		var request = GetResourceAccountListRequest(connection.PMProResourceID, connection.PMProAuthToken);
                		var response = client.Execute(request);
                		if (response.ErrorException != null)
                		{
					LogManager.LogSilentError(response.ErrorException);
					return String.Empty;
                		}

				PMProResourceAccountListResponse temp = JsonConvert.DeserializeObject<PMProResourceAccountListResponse>(response.Content);
				if (temp.Operation == null)
				{
					return String.Empty;
				}

				if (temp.Operation.Result.Status != "Successful")
                		{
                    			LogManager.LogSilentError(temp.Operation.Result.Message, true);
                    			var showMessage = UIService.ShowErrorMessage(temp.Operation.Result.Message, false);
                    			return String.Empty;
                		}

                		if (temp.Operation.Details == null)
                		{
                    			return String.Empty;
                		}

                		// If Details has no Accounts collection, the enumeration throws and the
                		// catch below turns that into an empty string.
                		foreach (PMProAccount tempDetail in temp.Operation.Details.Accounts)
                		{
                    			if (connection.PMProAccountID == tempDetail.AccountID)
                    			{
                        			return tempDetail.AccountName;
                    			}
                		}
			}
			catch (Exception e)
			{
				LogManager.LogSilentError(e);
			}
			
			return String.Empty;
		}

		/// <summary>
		/// Unlike the other overload, returns null rather than an empty array for a null
		/// connection. It folds the port into the URL before delegating.
		/// </summary>
		public static KeyValuePair<string, string>[] GetAccounts(CredentialsConnection connection)
		{
			if (connection == null)
			{
				return null;
			}

			return GetAccounts(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort), connection.PMProResourceID, connection.PMProAuthToken);		
		}

		/// <summary>
		/// host must already include any port, since it is passed straight to RestClient. Pairs are
		/// (AccountID, AccountName) in server order.
		/// </summary>
		public static KeyValuePair<string, string>[] GetAccounts(string host, string resourceID, string authToken)
		{
			var accounts = new List<KeyValuePair<string, string>>();
			try
			{
				var client = new RestClient(host);
                		var request = GetResourceAccountListRequest(resourceID, authToken);
                		var response = client.Execute(request);
                		if (response.ErrorException != null)
                		{
					LogManager.LogSilentError(response.ErrorException);
					return accounts.ToArray();
                		}

                		PMProResourceAccountListResponse temp = JsonConvert.DeserializeObject<PMProResourceAccountListResponse>(response.Content);
                		if (temp.Operation == null)
                		{
					return accounts.ToArray();
                		}

                		if (temp.Operation.Result.Status != "Successful")
                		{
                    			LogManager.LogSilentError(temp.Operation.Result.Message, true);
                    			var showMessage = UIService.ShowErrorMessage(temp.Operation.Result.Message, false);
                    			return accounts.ToArray();
                		}

                		if (temp.Operation.Details == null)
                		{
                    			return accounts.ToArray();
                		}

                		foreach (PMProAccount tempDetail in temp.Operation.Details.Accounts)
                		{
                            		accounts.Add(new KeyValuePair<string, string>(tempDetail.AccountID, tempDetail.AccountName));
                		}	
			}
			catch (Exception e)
			{
				// An exception thrown midway through the loop still returns the pairs collected so
				// far.
				LogManager.LogSilentError(e);
			}

			return accounts.ToArray();
		}

		/// <summary>
		/// Orders tokens for a selection list: the saved token first, then one token per user for
		/// this workstation, then one per remaining user. Example: saved T1 belongs to user A on
		/// another machine, this machine has A/T2 and B/T3, and elsewhere C/T4 exists. The result
		/// is [T1, T3, T4]; T2 is dropped because user A is already listed.
		/// </summary>
		public static PMProToken[] GetPMProTokenComboArray(string savedToken)
		{
			var combo = new List<PMProToken>();

			// Add previously saved token
			foreach (var token in DataSourceManager.UserSettings.PMProTokenArray)
            {
                // Exact, case-sensitive match, unlike the upper-cased comparisons elsewhere. Only
                // the first match is taken.
                if (token.Token == savedToken)
                {
                    combo.Add(token);
                    break;
                }
            }

			// Add token for current workstation
			AddTokensOfNewUsers(combo, PMProTokensForCurrentWorkstation);

			// Add tokens of the remaining users
			AddTokensOfNewUsers(combo, DataSourceManager.UserSettings.PMProTokenArray);

			return combo.ToArray();
		}

		/// <summary>
		/// Same request and validation path as the other lookups. If the successful response has no
		/// Details, the property access throws and the catch returns null.
		/// </summary>
		public static string GetPassword(CredentialsConnection connection)
		{
			try
			{
				var client = new RestClient(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort));
                		var request = GetPasswordRequest(connection.PMProResourceID, connection.PMProAccountID, connection.PMProAuthToken);
                		var response = client.Execute(request);
                		if (response.ErrorException != null)
				{
					LogManager.LogSilentError(response.ErrorException);
					return null;
                		}

                		PMProPasswordResponse temp = JsonConvert.DeserializeObject<PMProPasswordResponse>(response.Content);
                		if (temp.Operation == null)
				{
					return null;
                		}

                		if (temp.Operation.Result.Status != "Successful")
                		{
                    			LogManager.LogSilentError(temp.Operation.Result.Message, true);
                    			var showMessage = UIService.ShowErrorMessage(temp.Operation.Result.Message, false);
                    			return null;
                		}
	
				return temp.Operation.Details.Password;
			}

			catch (Exception e)
			{
				LogManager.LogSilentError(e);
				return null;
			}
		}

		/// <summary>
		/// All values are sent as query-string parameters of the resource path.
		/// </summary>
		public static RestSharp.RestRequest GetPasswordRequest(string resourceID, string accountID, string authToken)
        {
            // Among the four request builders, only this one also sends the application name.
            var request = new RestRequest(Method.GET)
            {
                Resource = "PWMP/API/v20/GetPasswordValue"
            };

            request.AddParameter(DefaultParameters.ResourceID, resourceID, ParameterType.QueryString);
            request.AddParameter(DefaultParameters.AccountID, accountID, ParameterType.QueryString);
            request.AddParameter(DefaultParameters.AuthToken, authToken, ParameterType.QueryString);
            request.AddParameter(DefaultParameters.ApplicationName, ApplicationService.ApplicationName, ParameterType.QueryString);

            return request;
		}

		/// <summary>
		/// Same query parameters as the password request but without the application name.
		/// </summary>
		public static RestRequest GetResourceAccountDetailsRequest(string resourceID, string accountID, string authToken)
		{
			var request = new RestRequest(Method.GET)
            {
                Resource = "PWMP/API/v20/GetResourceAccountDetails"
            };

            request.AddParameter(DefaultParameters.ResourceID, resourceID, ParameterType.QueryString);
            request.AddParameter(DefaultParameters.AccountID, accountID, ParameterType.QueryString);
			request.AddParameter(DefaultParameters.AuthToken, authToken, ParameterType.QueryString);

			return request;
		}

		/// <summary>
		/// Needs only the resource and token; the server returns every account of that resource.
		/// </summary>
		public static RestRequest GetResourceAccountListRequest(string resourceID, string authToken)
		{
			var request = new RestRequest(Method.GET)
            {
                Resource = "PWMP/API/v20/GetResourceAccountList"
            };

            request.AddParameter(DefaultParameters.ResourceID, resourceID, ParameterType.QueryString);
            request.AddParameter(DefaultParameters.AuthToken, authToken, ParameterType.QueryString);

			return request;
		}

		/// <summary>
		/// Fetches every resource visible to the token and picks the one whose ResourceID matches
		/// the connection (case-sensitive).
		/// </summary>
		public static string GetResourceName(CredentialsConnection connection)
		{
			try
			{
				var client = new RestClient(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort));
                		var request = GetResourcesRequest(connection.PMProAuthToken);
                		var response = client.Execute(request);
					if (response.ErrorException != null)
					{
						LogManager.LogSilentError(response.ErrorException);
						return String.Empty;
                		}

                		PMProResourcesResponse temp = JsonConvert.DeserializeObject<PMProResourcesResponse>(response.Content);
                		if (temp.Operation == null)
                		{
					return String.Empty;
                		}

                		if (temp.Operation.Result.Status != "Successful")
                		{
                    			LogManager.LogSilentError(temp.Operation.Result.Message, true);
                    			var showMessage = UIService.ShowErrorMessage(temp.Operation.Result.Message, false);
                    			return String.Empty;
                		}
	
                		if (temp.Operation.Details == null)
                		{
                    			return String.Empty;
                		}

                		foreach (PMProResourcesDetail tempDetail in temp.Operation.Details)
                		{
                    			if (connection.PMProResourceID == tempDetail.ResourceID)
                    			{
                        			// A label with a description gets it in parentheses: name
                        			// "Web01" with description "DMZ" gives "Web01 (DMZ)". An empty
                        			// description gives just "Web01".
                        			return String.IsNullOrEmpty(tempDetail.ResourceDescription) ? tempDetail.ResourceName : tempDetail.ResourceName + " (" + tempDetail.ResourceDescription + ")";
                    			}
                		}
			}
			catch (Exception e)
			{
				LogManager.LogSilentError(e);
			}

			return String.Empty;
		}

		/// <summary>
		/// Keys are ResourceIDs and values use the same "Name (Description)" label as
		/// GetResourceName. host must already include the port.
		/// </summary>
		public static KeyValuePair<string, string>[] GetResources(string host, string authToken)
		{
			var resources = new List<KeyValuePair<string, string>>();
			try
			{
				var client = new RestClient(host);
                		var request = GetResourcesRequest(authToken);
				var response = client.Execute(request);
                		if (response.ErrorException != null)
                		{
					LogManager.LogSilentError(response.ErrorException);
					return resources.ToArray();
                		}

                		PMProResourcesResponse temp = JsonConvert.DeserializeObject<PMProResourcesResponse>(response.Content);
                		if (temp.Operation == null)
                		{
					return resources.ToArray();
                		}

                		if (temp.Operation.Result.Status != "Successful")
                		{
                    			LogManager.LogSilentError(temp.Operation.Result.Message, true);
                    			var showMessage = UIService.ShowErrorMessage(temp.Operation.Result.Message, false);
                    			return resources.ToArray();
                		}

                		if (temp.Operation.Details == null)
                		{
                    			return resources.ToArray();
                		}

                		foreach (PMProResourcesDetail tempDetail in temp.Operation.Details)
                		{
                    			string completeName = String.IsNullOrEmpty(tempDetail.ResourceDescription) ? tempDetail.ResourceName : tempDetail.ResourceName + " (" + tempDetail.ResourceDescription + ")";
                    			resources.Add(new KeyValuePair<string, string>(tempDetail.ResourceID, completeName));
                		}	
			}
			catch (Exception e)
			{
				LogManager.LogSilentError(e);
			}

			return resources.ToArray();		
		}

		/// <summary>
		/// Sends only the token, so the resource list depends entirely on what that token may see.
		/// </summary>
		public static RestSharp.RestRequest GetResourcesRequest(string authToken)
		{
			var request = new RestRequest(Method.GET)
            {
                Resource = "PWMP/API/v20/GetResources"
            };

            request.AddParameter(DefaultParameters.AuthToken, authToken, ParameterType.QueryString);

			return request;
		}

		/// <summary>
		/// token and every saved Token must be non-null, since ToUpper is called on both. Returns
		/// the first case-insensitive match's user name, or an empty string.
		/// </summary>
		public static string GetSavedUsernameForToken(string token)
		{
			foreach (var pmToken in DataSourceManager.UserSettings.PMProTokenArray)
			{
				if (pmToken.Token.ToUpper() == token.ToUpper())
				{
					return pmToken.UserName;
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Uses the same case-insensitive comparison and the same non-null requirement as
		/// GetSavedUsernameForToken.
		/// </summary>
		public static bool IsAuthTokenAlreadyInSettings(string token)
		{
			foreach (PMProToken savedToken in DataSourceManager.UserSettings.PMProTokenArray)
            {
                if (savedToken.Token.ToUpper() == token.ToUpper())
                {
                    return true;
                }
            }

            return false;
		}

		/// <summary>
		/// Returns a token valid for this workstation, or null. A token already saved for this
		/// machine is returned unchanged.
		/// </summary>
		public static string ResolveLocalToken(string storedToken)
		{
			if (String.IsNullOrEmpty(storedToken))
			{
				return null;
			}

			foreach (var token in PMProTokensForCurrentWorkstation)
			{
				if (token.Token.ToUpper() == storedToken.ToUpper())
				{
					return storedToken;
				}
			}

			var sTokenUser = String.Empty;

			// Otherwise the token identifies its owner. Only the first saved entry with that token
			// (any workstation) decides the user name.
			foreach (var token in DataSourceManager.UserSettings.PMProTokenArray)
			{
				if (token.Token.ToUpper() == storedToken.ToUpper())
				{
					sTokenUser = token.UserName;
					break;
				}
			}

			// Neither an unknown token nor a saved entry with an empty user name can be mapped;
			// the user sees an error and the result is null.
			if (String.IsNullOrEmpty(sTokenUser))
			{
				var showError = UIService.ShowErrorMessage(I18N.Strings.HostedPasswordNotFoundMessage, false);
				return null;
			}
		
			// Swaps in this workstation's token for the same user, compared case-insensitively.
			// Example: stored T1 is user "Ann" on another machine, and this machine has "ANN"/T5,
			// so T5 is returned.
			foreach (var token in PMProTokensForCurrentWorkstation)
			{	
				if (token.UserName.ToUpper() == sTokenUser.ToUpper())
				{
					return token.Token;
				}
			}
	
			// With no local token for that user, the editor opens pre-filled with the owner's
			// name; a cancelled editor yields null.
			return AskForNewAuthToken(storedToken);
		}

		/// <summary>
		/// Appends each token whose UserName (case-sensitive) is not yet in combo. Because combo
		/// grows during the loop, duplicate users within tokens are also skipped, and the first one
		/// wins.
		/// </summary>
		private static void AddTokensOfNewUsers(ICollection<PMProToken> combo, IEnumerable<PMProToken> tokens)
		{
			foreach (var token in tokens)
			{
				bool userFound = false;
				foreach (var existingToken in combo)
				{
					if (token.UserName == existingToken.UserName)
					{
						userFound = true;
						break;
					}
				}

				if (!userFound)
				{
					combo.Add(token);
				}
			}
		}
		#endregion
	}
}
