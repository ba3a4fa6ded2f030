/*
 * Finds the login controls of a page loaded in a WebKit frame: the user name box, the password
 * box, the submit control and the enclosing form, each reported by name or id. Discover first
 * scans every element of the document. It then makes a second pass through ExtractInputs and the
 * Get helpers, which prefer the first password input and the input just before it. If neither box
 * is found, it retries each child frame recursively. Status and message go to the batch action
 * result, and control identifiers go to the returned HtmlDiscoverResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Properties;
using WebKit;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class HtmlDiscoverHelper
	{
		#region Constructors

		public HtmlDiscoverHelper()
			: base()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// When no batch result is passed, a local one absorbs the status writes, so callers see
		/// the status only if they supply their own.
		/// </summary>
		public static HtmlDiscoverResult Discover(WebFrame webFrame, Connection connection, BatchActionResult batchActionResult = null, bool checkUserNameAsEmail = true)
		{
			DomDocument htmlDocument = webFrame.DomDocument;

			HtmlDiscoverResult result = new HtmlDiscoverResult();
			result.Discovered = false;

			if (batchActionResult == null)
			{ batchActionResult = new BatchActionResult(); }

			if (string.IsNullOrEmpty(connection.WebBrowserUrl))
			{
				batchActionResult.Status = BatchActionResultStatus.Warning;
				batchActionResult.Message = MsgResources.EmptyWebBrowserURL;
				return result;
			}

			// A document whose domain cannot be read is treated the same as one that did not load.
			if (htmlDocument == null || string.IsNullOrEmpty(GetDomain(htmlDocument)))
			{
				batchActionResult.Status = BatchActionResultStatus.Warning;
				batchActionResult.Message = MsgResources.CouldNotLoadTheHTMLDocument;
				return result;
			}

			string submitControlId = connection.Web.SubmitControlId;
			List<string> submitControlIds = new List<string>();

			DomHtmlElement userTextBox = null;
			DomHtmlElement passwordTextBox = null;

			// An exception while inspecting one element is swallowed, so that element is skipped
			// and the scan continues.
			foreach (DomHtmlElement domHtmlElement in htmlDocument.All<DomHtmlElement>())
			{
				try
				{
					if (string.Compare(domHtmlElement.LocalName, "input", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						if (string.Compare(domHtmlElement.Type(), "submit", StringComparison.InvariantCultureIgnoreCase) == 0) // if input.type = submit => don't include it
						{ continue; }

						switch (domHtmlElement.Type())
						{
							// The first text input is kept. An email input replaces it each time
							// one is seen, when email counts as user name, and the last password
							// input seen wins.
							case "text":
								if (userTextBox == null)
								{
									userTextBox = domHtmlElement;
								}
								break;
							case "email":
								if (checkUserNameAsEmail)
								{
									userTextBox = domHtmlElement;
								}
								break;
							case "password":
								passwordTextBox = domHtmlElement;
								break;
							case "submit":
								string id = GetDomHtmlElementIdOrName(domHtmlElement);

								if (!string.IsNullOrEmpty(id))
								{
									submitControlIds.Add(id);
								}
								break;
						}
					}
					else if (string.Compare(domHtmlElement.LocalName, "button", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						if (domHtmlElement.Type() == "submit")
						{
							string id = GetDomHtmlElementIdOrName(domHtmlElement);

							if (!string.IsNullOrEmpty(id))
							{
								submitControlIds.Add(id);
							}
						}
					}
					else if (string.Compare(domHtmlElement.LocalName, "span", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						// A span whose class contains "button", in any letter case, is collected
						// as a submit control.
						if (domHtmlElement.GetAttribute("class").ToUpper().Contains("button".ToUpper()))
						{
							string id = GetDomHtmlElementIdOrName(domHtmlElement);
							if (!string.IsNullOrEmpty(id))
							{
								submitControlIds.Add(id);
							}
						}
					}
				}
				catch
				{ }
			}

			// Every collected ID is returned. The chosen one is the first of them, or the
			// connection's configured submit ID when none was collected.
			result.SubmitControlIds = submitControlIds.ToArray();
			if (submitControlIds.Count == 0)
			{ result.SubmitControlId = submitControlId; }

			if (submitControlIds.Count > 0)
			{ result.SubmitControlId = submitControlIds[0]; }

			// The second pass looks only under the body; when it finds a password input, its
			// choices override those of the first pass.
			DomHtmlElement[] elements = ExtractInputs(webFrame.DomDocument, checkUserNameAsEmail);
			DomHtmlElement userTextBox2 = GetUserTextBox(elements);
			DomHtmlElement passwordTextBox2 = GetPasswordTextBox(elements);

			if (userTextBox2 != null)
			{
				userTextBox = userTextBox2;
			}

			if (passwordTextBox2 != null)
			{
				passwordTextBox = passwordTextBox2;
			}

			if (userTextBox != null)
			{
				result.UserNameControlId = GetDomHtmlElementIdOrName(userTextBox);
			}

			if (passwordTextBox != null)
			{
				result.PasswordControlId = GetDomHtmlElementIdOrName(passwordTextBox);
			}

			// Walks up from the user box, or from the password box when there is no user box, to
			// the nearest form ancestor. The walk ends when a parent is not an HTML element, which
			// leaves FormId unset.
			for (DomNode element = userTextBox ?? passwordTextBox; element != null; element = element.ParentElement as DomHtmlElement)
			{
				if (string.Compare(element.LocalName, "form", StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					result.FormId = GetDomHtmlElementIdOrName((DomHtmlElement)element);
					break;
				}
			}

			if (userTextBox != null || passwordTextBox != null)
			{
				batchActionResult.Status = BatchActionResultStatus.Success;
				batchActionResult.Message = string.Empty;
				result.Discovered = true;
				return result;
			}
			else
			{
				if (webFrame != null)
				{
					if (webFrame.ChildFrames != null)
					{
						foreach (WebFrame webFrameChild in webFrame.ChildFrames)
						{
							try
							{
								// Child frames are always searched with email inputs counted as
								// user names, and an exception in one child is ignored so the next
								// child is tried.
								result = Discover(webFrameChild, connection, batchActionResult, true);
								if (result.Discovered)
								{
									return result;
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}

			// If no child frame succeeds, this Warning overwrites any status the children wrote.
			// The returned fields then come from the last child tried, or from this frame when it
			// has no children.
			batchActionResult.Status = BatchActionResultStatus.Warning;
			batchActionResult.Message = MsgResources.CouldNotFindTheControls;

			return result;
		}

		/// <summary>
		/// Type comparisons here are exact and case-sensitive; email inputs are included only when
		/// emailAsUserName is set.
		/// </summary>
		public static DomHtmlElement[] ExtractInputs(DomDocument document, bool emailAsUserName = false)
		{
			if (document == null || document.body == null)
			{
				return new DomHtmlElement[] { };
			}

			List<DomHtmlElement> l = new List<DomHtmlElement>();

			foreach (DomHtmlElement element in document.body.All<DomHtmlElement>().ToArray())
			{
				if (string.Compare(element.LocalName, "input", StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					string type = element.Type();

					if (type == "text")
					{
						l.Add(element);
					}
					else if (type == "password")
					{
						l.Add(element);
					}
					else if (type == "email" && emailAsUserName)
					{
						l.Add(element);
					}
				}
			}

			return l.ToArray();
		}

		public static DomHtmlElement GetPasswordTextBox(DomHtmlElement[] inputs)
		{
			int passwordIndex = GetPasswordTextBoxIndex(inputs);

			if (passwordIndex < 0)
				return null;

			return inputs[passwordIndex];
		}

		public static int GetPasswordTextBoxIndex(DomHtmlElement[] inputs)
		{
			for (int i = 0; i < inputs.Length; i++)
			{
				if (inputs[i].Type() == "password")
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Picks the input right before the first password input. With [text A, text B, password C]
		/// the password index is 2, which gives B; a password at index 0, or no password at all,
		/// yields null.
		/// </summary>
		public static DomHtmlElement GetUserTextBox(DomHtmlElement[] inputs)
		{
			int passwordIndex = GetPasswordTextBoxIndex(inputs);

			if (passwordIndex < 1)
				return null;

			return inputs[passwordIndex - 1];
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Any exception while reading the domain is reported as an empty domain, which Discover
		/// treats as a document that did not load.
		/// </summary>
		static string GetDomain(DomDocument htmlDocument)
		{
			if (htmlDocument == null)
			{ return string.Empty; }

			try
			{ return htmlDocument.Domain; }
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Prefers the name attribute and falls back to id when name is empty; a null element gives
		/// an empty string.
		/// </summary>
		static string GetDomHtmlElementIdOrName(DomHtmlElement element)
		{
			if (element == null)
			{ return string.Empty; }

			if (string.IsNullOrEmpty(element.GetAttribute("name")))
			{ return element.GetAttribute("id"); }

			return element.GetAttribute("name");
		}

		#endregion
	}
}
