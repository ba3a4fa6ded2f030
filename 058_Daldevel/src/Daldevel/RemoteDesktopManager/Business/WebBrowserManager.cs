/*
 * Fills login forms inside a WebKit WebView, clicks submit controls, works out one-time-password
 * codes from stored credentials, and runs simple HTTP reads and posts through ProxyManager.
 * FillAutoLogin calls SetElementValue for each configured field and then ClickElement for the
 * submit control. Both look for an element by id, then by name, then by class name, and keep a
 * match only if CheckNameStack finds it inside the configured form or table. GetAttributeEx
 * reports a missing attribute on an input as text, which affects all of that matching. The HTTP
 * helpers share GetWebResponse, which returns error responses instead of throwing so callers can
 * read 304, 403 and 404 status codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using WebKit;

namespace Daldevel.RemoteDesktopManager.Business
{
	public static class WebBrowserManager
	{	
		private static readonly List<string>    s_HtmlInputTypes;
		
		private const int c_responseTimeout = 21;
		private const int c_maxResponseTry = 2;

		static WebBrowserManager()
		{	
			// Filled once by the static constructor with nine input type names; no method here
			// reads it.
			s_HtmlInputTypes = new List<string>();
			s_HtmlInputTypes.Add("color");
			s_HtmlInputTypes.Add("date");
			s_HtmlInputTypes.Add("datetime");
			s_HtmlInputTypes.Add("datetime-local");
			s_HtmlInputTypes.Add("email");
			s_HtmlInputTypes.Add("file");
			s_HtmlInputTypes.Add("hidden");
			s_HtmlInputTypes.Add("image");
			s_HtmlInputTypes.Add("month");
		}

		/// <summary>
		/// Returns true as soon as one click or form submit happens. A control id of __VIEWSTATE,
		/// in any case, first tries the form's first button. If that finds nothing it falls through
		/// to the id, name and class lookups in that order, so the first kind that matches wins.
		/// </summary>
		public static bool ClickElement(WebView webView, string controlId, string formId)
		{
            var webFrameMainFrame = webView.MainFrame;
            if (webFrameMainFrame == null) return false;

            if (controlId.ToUpper() == "__VIEWSTATE")
			{
				if (ClickElementById(webFrameMainFrame, formId))
				{
					return true;
				}
			}
			
			if (ClickWithControlId(Constants.Id, webView, controlId, formId)) return true;
			if (ClickWithControlId(Constants.Name, webView, controlId, formId)) return true;
			if (ClickWithControlId(Constants.ClassName, webView, controlId, formId)) return true;
			return false;
		}

		/// <summary>
		/// Drops at most one leading space or tab, so two leading spaces leave one. It then keeps
		/// only the text before the first semicolon, for example "a;b" gives "a". Null or empty
		/// input comes back unchanged.
		/// </summary>
		public static string ExtractUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return url;

			if (url.StartsWith(" ") || url.StartsWith("\t"))
				url = url.Substring(1);
			
			if (url.Contains(";"))
				return url.Split(';').FirstOrDefault();

			return url;
		}
		
		/// <summary>
		/// Returns whether a username or a password was written, not whether a submit happened;
		/// submitting is reported through submited. SetElementValue returns false for an empty
		/// value, so an empty stored username or password counts as not filled.
		/// </summary>
		public static bool FillAutoLogin(WebView webBrowser, IWebConnection connection, bool alreadySubmited, out bool submited)
		{
            var webFrameMainFrame = webBrowser.MainFrame;
            var webConnection = connection;
            submited = false;
			if (webFrameMainFrame == null || webConnection == null) return false;

			bool canSubmit = false;
			bool usernameHasBeenValued = false;
			bool passwordHasBeenValued = false;

			if (!string.IsNullOrEmpty(webConnection.UserNameControlId))
			{
				// The username is tried as a text input, then email, then tel, and the first input
				// type that matches is used.
				usernameHasBeenValued = SetElementValue(webFrameMainFrame, webConnection.UserNameControlId, webConnection.WebBrowserUserName, webConnection.FormId, Constants.Text);

				if (!usernameHasBeenValued)
				{
					usernameHasBeenValued = SetElementValue(webFrameMainFrame, webConnection.UserNameControlId, webConnection.WebBrowserUserName, webConnection.FormId, Constants.Email);
				}
				if (!usernameHasBeenValued)
				{
					usernameHasBeenValued = SetElementValue(webFrameMainFrame, webConnection.UserNameControlId, webConnection.WebBrowserUserName, webConnection.FormId, Constants.Tel);
				}	
			}

			if (!string.IsNullOrEmpty(webConnection.PasswordControlId))
			{
				passwordHasBeenValued = SetElementValue(webFrameMainFrame, webConnection.PasswordControlId, webConnection.WebBrowserPassword, webConnection.FormId, Constants.Password);	
			}
			
			if (!string.IsNullOrEmpty(webConnection.DomainControlId))
			{
				if (!SetElementValue(webFrameMainFrame, webConnection.DomainControlId, webConnection.WebBrowserDomain, webConnection.FormId, Constants.Text))
				{
					SetElementValue(webFrameMainFrame, webConnection.DomainControlId, webConnection.WebBrowserDomain, webConnection.FormId, Constants.Password);
				}
			}

			if (webConnection.CustomAutoFillHtmlItems != null)
			{
				foreach (var item in webConnection.CustomAutoFillHtmlItems)
				{
					if (!string.IsNullOrEmpty(item.HtmlControlID))
					{
                        // The result of filling a custom item is not used; custom items never
                        // change canSubmit.
                        var hasBeenValued =
                            SetElementValue(webFrameMainFrame, item.HtmlControlID, item.GetResolvedValue(), item.FormID, item.InputType);
					}
				}
			}

			canSubmit = usernameHasBeenValued || passwordHasBeenValued;

			// A click needs a submit control id, a filled username (or SubmitWithoutUserName), a
			// filled password (or no password control configured), no earlier submit, and
			// AutoSubmit turned on.
			if (!string.IsNullOrEmpty(webConnection.SubmitControlId))
			{
				if (usernameHasBeenValued || webConnection.SubmitWithoutUserName)
				{
					if (passwordHasBeenValued || string.IsNullOrEmpty(webConnection.PasswordControlId))
					{
						if (!alreadySubmited)
						{
							if (connection.AutoSubmit)
							{
								// A submit id of FORM returns before any click, so submited stays
								// false even when canSubmit is true.
								if (webConnection.SubmitControlId.ToUpper() == "FORM") return canSubmit;

								if (ClickElement(webBrowser, webConnection.SubmitControlId, webConnection.FormId))
								{
									submited = true;
								}
							}
						}
					}
				}
			}
			
			return canSubmit;
		}
		
		/// <summary>
		/// Looks up a private vault entry by the search string. When the id comes back blank or
		/// equal to the empty Guid string, it asks the user whether to pick another entry. The
		/// choice list holds only WebBrowser connections whose credentials are stored in the
		/// database. If the user answers No, the result is null.
		/// </summary>
		public static Connection FindOTPPrivateVaultSearch(IWebConnection webConnection)
		{
			Connection connection = null;
			string search = webConnection.OTPPrivateVaultSearchString;

			string privateVaultSearchId = PrivateConnectionService.FindConnectionIDByName(search);
			if (string.IsNullOrWhiteSpace(privateVaultSearchId) || privateVaultSearchId == Guid.Empty.ToString())
			{
				if (UIService.ShowYesNoQuestionMessage(string.Format(MsgResources.UnableToFindThePrivateVaultCredentialXDoYouWantToSelectAnotherCredential, search)) == DialogResult.Yes)
				{
					var privateCredentials = PrivateConnectionService.Connections.Where((c) => c.ConnectionType == ConnectionType.WebBrowser && c.Credentials.CredentialType == CredentialResolverConnectionType.Database).ToArray();
					connection = UIService.ShowSelectEntry(privateCredentials);
				}
			}
			else
			{
				connection = PrivateConnectionService.FindConnection(privateVaultSearchId);
			}

			return connection;
		}

		/// <summary>
		/// Takes the key from the first source that is set: a credential id, then a private vault
		/// search, then a key on the connection itself. Once a source is chosen the others are not
		/// tried, so a credential id that finds no connection gives null even if an inline key
		/// exists. Null also comes back when generation does not report Success.
		/// </summary>
		public static OtpResult GetOtpResult(IWebConnection webConnection)
		{
			string otpKey = string.Empty;
			int timeStep = 30;
			OTPHashAlgorithm otpAlgorith = OTPHashAlgorithm.Sha1;
			OTPCodeSize otpCodeSize = OTPCodeSize.Six;

			if (!string.IsNullOrEmpty(webConnection.OTPCredentialId))
			{
				var connection = ConnectionService.FindConnection(webConnection.OTPCredentialId);
				if (connection != null)
				{
					otpKey = connection.Credentials.OTPKey;
					timeStep = connection.Credentials.OTPTimeStep;
					otpAlgorith = connection.Credentials.OTPHashAlgorithm;
					otpCodeSize = connection.Credentials.OTPCodeSize;
				}
			}
			else if (!string.IsNullOrEmpty(webConnection.OTPPrivateVaultSearchString))
			{
				var connection = FindOTPPrivateVaultSearch(webConnection);
				if (connection != null)
				{
					otpKey = connection.Credentials.OTPKey;
					timeStep = connection.Credentials.OTPTimeStep;
					otpAlgorith = connection.Credentials.OTPHashAlgorithm;
					otpCodeSize = connection.Credentials.OTPCodeSize;
				}
			}
			else if (!string.IsNullOrEmpty(webConnection.OTPKey))
			{
				otpKey = webConnection.OTPKey;
				timeStep = webConnection.OTPTimeStep;
				otpAlgorith = webConnection.OTPHashAlgorithm;
				otpCodeSize = webConnection.OTPCodeSize;
			}

			if (!string.IsNullOrEmpty(otpKey))
			{
				var otpResult = OtpHelper.Generate(otpKey, timeStep, otpAlgorith, otpCodeSize);

				return otpResult.Status == OTPResultStatus.Success ? otpResult : null;
			}

			return null;
		}

		public static bool HtmlInputExists(string controlId, WebFrame mainFrame)
		{
			if (mainFrame == null) return false;
			// GetAttributeEx makes an input without an id read as text, so a controlId of "text"
			// matches any such input. Name is compared directly, without that default.
			if (mainFrame.GetAllElements<DomHtmlInputElement>().Where(element => String.Compare(GetAttributeEx(element, Constants.Id), controlId, StringComparison.InvariantCultureIgnoreCase) == 0).ToList().Count > 0) return true;
			if (mainFrame.GetAllElements<DomHtmlInputElement>().Where(element => String.Compare(element.Name, controlId, StringComparison.InvariantCultureIgnoreCase) == 0).ToList().Count > 0) return true;
			return false;
		}

		/// <summary>
		/// When any item is marked Prompt, the user is asked for those items. The answers are
		/// copied back onto the matching items by Name, changing both Value and SecureValue. If the
		/// prompt returns null, nothing changes. With no items to prompt for, the connection is
		/// left as it is.
		/// </summary>
		public static void ResolveCustomAutoFillSettings(Connection connection)
		{
			if (connection == null) return;

			var customAutoFill = new List<WebCustomAutoFillHtmlItem>();
			var customAutoFillToPrompt = new List<WebCustomAutoFillHtmlItem>();
			
			foreach (var item in connection.Web.CustomAutoFillHtmlItems)
			{
				customAutoFill.Add(item);

				if (item.Prompt)
				{
					customAutoFillToPrompt.Add(item);
				}
			}

			if (customAutoFillToPrompt.Count > 0)
			{
				var items = UIService.ShowWebCustomAutoFillPrompt(customAutoFillToPrompt.ToArray());
				if (items == null) return;
				foreach (var item in customAutoFill)
				{
					var filled = items.FirstOrDefault(promptedItem => promptedItem.Name == item.Name);
					if (filled != null)
					{
						item.Value = filled.Value;
						item.SecureValue = filled.SecureValue;
					}
				}

				connection.Web.CustomAutoFillHtmlItems = customAutoFill.ToArray();
			}
		}
		
		/// <summary>
		/// An empty value returns false at once. Otherwise environment variables in the value are
		/// expanded, so "%USERNAME%" becomes the current user's name. Any exception is logged at
		/// debug level and reported as false.
		/// </summary>
		public static bool SetElementValue(WebFrame mainFrame, string controlId, string value, string formId, string inputType)
		{
			try
			{
				if (mainFrame == null || string.IsNullOrEmpty(value)) return false;

				value = Environment.ExpandEnvironmentVariables(value);

				// __VIEWSTATE writes the value into the first password input inside the form.
				if (controlId.ToUpper() == "__VIEWSTATE")
				{
					if (SetElementValueWithId(mainFrame, value, formId))
					{
						return true;
					}
				}

				// The special id "__VIEW " ends with a space. It writes the value into the input
				// just before the first password input inside the form.
				if (controlId.ToUpper() == "__VIEW ")
				{
					if (SetElementValueViewHack(mainFrame, value, formId))
					{
						return true;
					}
				}

				if (SetElementValueWithControlId(Constants.Id, mainFrame, controlId, value, formId, inputType))
					return true;

				if (SetElementValueWithControlId(Constants.Name, mainFrame, controlId, value, formId, inputType))
					return true;

				if (SetElementValueWithControlId(Constants.ClassName, mainFrame, controlId, value, formId, inputType))
					return true;

				return false;
			}
			catch (Exception ex)
			{
				LogService.LogDebug(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Returns the first FormElement parent of child element
		/// </summary>
		/// <param name="child"> Child DomElement</param>
		/// <returns> FormElement of child </returns>
		private static DomHtmlFormElement GetParentFormElement(DomElement child)
		{
			DomHtmlFormElement nextFormElement = null;
			while (child != null)
			{
				// Checks the starting element itself first, so a form passed in is returned as it
				// is.
				nextFormElement = child as DomHtmlFormElement;
				if (nextFormElement != null)
					return nextFormElement;

				// The cast gives null once the parent is not an element, for example the document,
				// and that ends the walk.
				child = child.ParentNode as DomElement;
			}

			return null;
		}
		
        /// <summary>
        /// Any HTML element whose attribute matches controlId, ignoring case, is a candidate, and
        /// the first one inside the form is clicked. The list is a snapshot taken before the click,
        /// so changes the click makes to the page do not affect which elements were found.
        /// </summary>
        private static bool ClickWithControlId(string controlIdLocal, WebView webBrowser, string controlId, string formId)
        {
            var nextElement = webBrowser.MainFrame;
            if (nextElement == null) return false;
            foreach (var element in nextElement.GetAllElements<DomHtmlElement>().Where(e => String.Compare(GetAttributeEx(e, controlIdLocal), controlId, StringComparison.InvariantCultureIgnoreCase) == 0).ToList())
            {
                if (CheckNameStack(element, formId))
                {
                    element.Click(webBrowser);
                    return true;
                }
            }
            return false;
		}
		/// <summary>
		/// Sets the value of the first password input of the given form.
		/// </summary>
		/// <returns>True if successful, False otherwise</returns>
		private static bool SetElementValueWithId(WebFrame webFrameMainFrame, string value, string formId)
		{
			if (webFrameMainFrame == null) return false;
			foreach (DomHtmlInputElement htmlElement in webFrameMainFrame.GetAllElements<DomElement>().Where(e => e.LocalName == Constants.Input))
			{
				// Through GetAttributeEx an input without a type reads as text, so it is skipped
				// here.
				if ((htmlElement).GetAttributeEx(Constants.Type) != Constants.Password) continue;
				if (!CheckNameStack(htmlElement, formId)) continue;
				htmlElement.Value = value;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// The first pass clicks the first input of button type inside the form. The second pass
		/// submits the enclosing form of the first matching button element instead of clicking it.
		/// A button element without a type attribute reads as empty and is skipped.
		/// </summary>
		private static bool ClickElementById(WebFrame domHtmlElement, string formId)
		{
			if (domHtmlElement == null) return false;
			foreach (DomHtmlInputElement htmlElement in domHtmlElement.GetAllElements<DomElement>().Where(e => e.LocalName == Constants.Input))
			{
				if (htmlElement.GetAttributeEx(Constants.Type) != Constants.Button) continue;
				if (!CheckNameStack(htmlElement, formId)) continue;
				htmlElement.Click();
				return true;
			}
			
			foreach (DomHtmlElement htmlElement in domHtmlElement.GetAllElements<DomElement>().Where(e => e.LocalName == Constants.button))
			{
				if (htmlElement.GetAttributeEx(Constants.Type) != Constants.Button) continue;
				if (!CheckNameStack(htmlElement, formId)) continue;
				var formElement = GetParentFormElement(htmlElement);
				if (formElement != null)
				{
					formElement.Submit();
					return true;
				}
			}
			return false;
		}
		
		private static bool SetElementValueViewHack(WebFrame mainFrame, string value, string formId)
		{
			if (mainFrame == null) return false;
			var htmlElements = mainFrame.GetAllElements<DomElement>().Where(e => e.LocalName == Constants.Input).ToList();
			// Starts at index 1 because index 0 has no input before it. For inputs [user, pass],
			// i=1 finds pass and writes the value into user.
			int i = 1;
			while (i < htmlElements.Count)
			{
				var htmlElement = (DomHtmlInputElement) htmlElements[i];

				if (htmlElement.GetAttributeEx(Constants.Type) == Constants.Password)
				{
					if (CheckNameStack(htmlElement, formId))
					{
						((DomHtmlInputElement) htmlElements[(i - 1)]).Value = value;
						return true;
					}
				}
				i++;
			}
			return false;
		}

		private static bool SetElementValueWithControlId(string controlIdLocal, WebFrame nextElement, string controlId, string value, string formId, string inputType)
		{
			// The attribute, the local name input and the input type must all match, ignoring
			// case. An input without a type attribute reads as text, so requests for
			// Constants.Text also match untyped inputs.
			foreach (var element in nextElement.GetAllElements<DomElement>().Where(e => String.Compare(GetAttributeEx(e, controlIdLocal), controlId, StringComparison.InvariantCultureIgnoreCase) == 0 && String.Compare(e.LocalName, Constants.Input, StringComparison.InvariantCultureIgnoreCase) == 0 && String.Compare(GetAttributeEx(e, Constants.Type), inputType, StringComparison.InvariantCultureIgnoreCase) == 0))
			{
				if (CheckNameStack(element, formId))
				{
					var htmlElement = element as DomHtmlInputElement;
					if (htmlElement != null)
					{
						htmlElement.Value = value;
						// Adds Constants.dl to any existing data attribute instead of replacing
						// it.
						htmlElement.SetAttribute(Constants.data, (element.GetAttributeEx(Constants.data) ?? string.Empty) + Constants.dl);
						return true;
					}

					// When the element is not a DomHtmlInputElement, the value is set as an
					// attribute rather than through the Value property.
					element.SetAttribute(Constants.value, value);
					element.SetAttribute(Constants.data, (element.GetAttributeEx(Constants.data) ?? string.Empty) + Constants.dl );
					return true;
				}
			}

			return false;
		}
		
		private static bool CheckNameStack(DomElement child, string formid)
		{	
			// With no form id every element is accepted.
			if (string.IsNullOrEmpty(formid))
				return true;

			if (child != null && String.Compare(child.GetAttributeEx(Constants.id), Constants.Input, StringComparison.InvariantCultureIgnoreCase) == 0 && String.Compare(child.GetAttributeEx(Constants.Type), Constants.Hidden, StringComparison.InvariantCultureIgnoreCase) == 0)
				return false;

			// Walks from the element itself up through its ancestors. An ancestor whose id or name
			// matches is accepted only if it is a form or table element, so a matching div does
			// not stop the walk. Reaching the top with no match returns false.
			while (child != null)
			{
				if (String.Compare(child.GetAttributeEx(Constants.Id), formid, StringComparison.InvariantCultureIgnoreCase) == 0 || String.Compare(child.GetAttributeEx(Constants.Name), formid, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					if (String.Compare(child.LocalName, Constants.form, StringComparison.InvariantCultureIgnoreCase) == 0 || String.Compare(child.LocalName, Constants.table, StringComparison.InvariantCultureIgnoreCase) == 0)
						return true;
				}
				child = child.ParentNode as DomElement;
			}

			return false;
		}

		private static string GetAttributeEx(this DomElement element, string attributeName)
		{
			// An attribute that is null or empty on an input element falls back to Constants.Text.
			// This applies to every attribute, not just type; on other elements the fallback is an
			// empty string.
			string value = element.GetAttribute(attributeName);

			if (!string.IsNullOrEmpty(value))
				return value;

			switch (element.LocalName.ToLower())
			{
				case Constants.Input: 
					return Constants.Text;
				default:
					return string.Empty;
			}
		}
		
		/// <summary>
		/// Sends a HEAD request and parses the length header. It returns 0 for an empty url, a
		/// missing header or one that does not parse, including sizes above int.MaxValue. It
		/// returns -1 after logging any exception.
		/// </summary>
		public static int GetWebFileSize(string url)
		{
            if (string.IsNullOrEmpty(url))
				return 0;
			
			try
			{
				WebRequest webRequest = WebRequest.Create(url);
				ProxyManager.ApplyProxy(webRequest);
				webRequest.Method = "HEAD";

				using (WebResponse response = webRequest.GetResponse())
				{
					int byteSize;
					return int.TryParse(response.Headers.Get(Constants.LenghtHeaders), out byteSize) ? byteSize : 0;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogSilentError(ex);
				return -1;
			}
		}
		
		/// <summary>
		/// Returns null for an empty url or when no response was obtained. For 304, 404 and 403
		/// only the status is filled in. Any other status, including an error such as 500 passed
		/// back by GetWebResponse, gets its LastModified recorded and its whole body read into
		/// ByteArray.
		/// </summary>
		public static ModifiedSinceResponse ReadBytesFromWebIfModifiedSince(string url, DateTime lastModifiedUtc)
		{
			if (string.IsNullOrEmpty(url))
				return null;

			LogManager.LogDebug("Start IfModifiedSince:" + url);

			var modifiedSinceResponse = new ModifiedSinceResponse();

			var response = GetWebResponse(url, lastModifiedUtc);
			if (response == null)
				return null;
			modifiedSinceResponse.StatusCode = response.StatusCode;

			//Not modified or WebResource doesn't exit, return status code without reading the webresponse
			if (response.StatusCode == HttpStatusCode.NotModified || response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.Forbidden)
			{
				response.Close();
				return modifiedSinceResponse;
			}

			modifiedSinceResponse.LastModified = response.LastModified;

			using (Stream inputStream = response.GetResponseStream())
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					StreamUtils.Copy(inputStream, memoryStream);
					modifiedSinceResponse.ByteArray = memoryStream.ToArray();
				}
			}
			
			return modifiedSinceResponse;
		}
		
		/// <summary>
		/// Keep-alive is turned off and no exception is caught, so a bad url or a failed request
		/// reaches the caller. A null response stream gives null.
		/// </summary>
		public static string ReadFileContentFromWeb(string filenameUrl)
		{
			if (string.IsNullOrEmpty(filenameUrl))
				return null;
            var httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(new Uri(filenameUrl));
            httpWebRequest.KeepAlive = false;
            ProxyManager.ApplyProxy(httpWebRequest);
			using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					if (stream != null)
						using (StreamReader sr = new StreamReader(stream))
						{
							return sr.ReadToEnd();
						}
				}
			}
			return null;
		}

		/// <summary>
		/// Copies the whole body into memory, so the returned stream still works after the response
		/// is disposed. Position is reset to 0 so reading starts at the beginning, and the caller
		/// owns the MemoryStream.
		/// </summary>
		public static Stream ReadFileStreamFromWeb(string filenameUrl)
		{
			if (string.IsNullOrEmpty(filenameUrl))
				return null;
			var httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(new Uri(filenameUrl));
			httpWebRequest.KeepAlive = false;
			ProxyManager.ApplyProxy(httpWebRequest);
			using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					if (stream != null)
					{
						var ms = new MemoryStream();
						StreamUtils.Copy(stream, ms);
						ms.Position = 0;
						return ms;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Posts the content as UTF-8 and sends no-cache. Error statuses make GetResponse throw.
		/// The returned response is not disposed here, so the caller must dispose it.
		/// </summary>
		public static HttpWebResponse SaveFileStreamToWeb(string url, string content)
        {
            var httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));
            ProxyManager.ApplyProxy(httpWebRequest);
            var dataArray = Encoding.UTF8.GetBytes(content);
            httpWebRequest.Method = "POST";
            // ContentLength must be set before GetRequestStream; setting it afterwards throws.
            httpWebRequest.ContentLength = dataArray.Length;
            httpWebRequest.Headers.Add("Cache-Control", "no-cache");

            using (var dataStream = httpWebRequest.GetRequestStream())
            {
                dataStream.Write(dataArray, 0, dataArray.Length);
            }

            return (HttpWebResponse) httpWebRequest.GetResponse();
        }

        private static HttpWebResponse GetWebResponse(string url, DateTime lastModifiedUtc)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
                        
            try
            {
                LogManager.LogDebug("Start GetWebResponse:" + url);
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));

                // DateTime.MinValue means no previous copy, so the If-Modified-Since header is
                // left off.
                if (lastModifiedUtc != DateTime.MinValue)
                {
                    httpRequest.IfModifiedSince = lastModifiedUtc;
                }

                ProxyManager.ApplyProxy(httpRequest);
                return (HttpWebResponse)httpRequest.GetResponse();
            }
            catch (WebException ex)
            {
                //Process Not Modified Response
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    return (HttpWebResponse)ex.Response;
                }
                // Other web failures, such as timeouts or name resolution errors, are rethrown.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a malformed url rejected by new Uri, is logged and
                // ends in null.
                LogManager.LogSilentError(ex);
            }

            return null;
        }        
	}

}
