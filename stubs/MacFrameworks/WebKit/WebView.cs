// Stand-in for the WebKit web views (the legacy WebView with its DOM, and WKWebView). There is no
// browser engine here: a view loads a page over HTTP (a cookie container per view), parses it
// with HtmlAgilityPack into a DOM of elements, inputs and forms whose attributes and values can be
// read and set; a form's submission (or a click on its submit input or button) sends its inputs
// to the form's action (GET or POST) and loads the answer. Nothing is drawn and no script runs:
// evaluating a script gives no result (WKWebView hands its completion an error). A closed view lets
// go of its page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Foundation;
using HtmlAgilityPack;

namespace Foundation
{
	public class NSUrlRequest : NSObject
	{
		public NSUrlRequest(NSUrl url)
		{
			Url = url;
		}

		public NSUrl Url { get; }
	}

	public partial class NSUrl
	{
		public static NSUrl FromString(string url)
		{
			return Uri.TryCreate(url, UriKind.Absolute, out _) ? new NSUrl(url) : null;
		}

		public string AbsoluteString => Path;
	}
}

namespace WebKit
{
	public class DomNode : NSObject
	{
		readonly DomDocument document;

		internal DomNode(DomDocument document, HtmlNode node)
		{
			this.document = document;
			Node = node;
		}

		internal DomDocument Document => document ?? (DomDocument)this;

		internal HtmlNode Node { get; }

		public string LocalName => Node.Name;

		public DomNode ParentNode => Node.ParentNode == null || Node.ParentNode.NodeType == HtmlNodeType.Document ? null : Document.Wrap(Node.ParentNode);

		public DomElement ParentElement => ParentNode as DomElement;

		public string TextContent => WebUtility.HtmlDecode(Node.InnerText);

		/// <summary>
		/// The elements below this node, in document order.
		/// </summary>
		public IEnumerable<DomElement> Descendants => Node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element).Select(n => (DomElement)Document.Wrap(n));
	}

	public class DomElement : DomNode
	{
		internal DomElement(DomDocument document, HtmlNode node)
			: base(document, node)
		{
		}

		public string GetAttribute(string name)
		{
			return WebUtility.HtmlDecode(Node.GetAttributeValue(name, string.Empty));
		}

		public void SetAttribute(string name, string value)
		{
			Node.SetAttributeValue(name, value ?? string.Empty);
		}
	}

	public class DomHtmlElement : DomElement
	{
		internal DomHtmlElement(DomDocument document, HtmlNode node)
			: base(document, node)
		{
		}

		/// <summary>
		/// A click on a submit input or button sends its form.
		/// </summary>
		public void Click()
		{
			var type = GetAttribute("type").ToLowerInvariant();
			if ((LocalName == "button" && type != "button" && type != "reset") || (LocalName == "input" && (type == "submit" || type == "image")))
			{
				Form?.Submit();
			}
		}

		internal DomHtmlFormElement Form
		{
			get
			{
				for (var node = ParentNode; node != null; node = node.ParentNode)
				{
					if (node is DomHtmlFormElement form)
					{
						return form;
					}
				}

				return null;
			}
		}
	}

	public class DomHtmlInputElement : DomHtmlElement
	{
		internal DomHtmlInputElement(DomDocument document, HtmlNode node)
			: base(document, node)
		{
		}

		public string Name => GetAttribute("name");

		public string Value
		{
			get { return GetAttribute("value"); }
			set { SetAttribute("value", value); }
		}
	}

	public class DomHtmlFormElement : DomHtmlElement
	{
		internal DomHtmlFormElement(DomDocument document, HtmlNode node)
			: base(document, node)
		{
		}

		/// <summary>
		/// Sends the named inputs of the form to its action and loads the answer in the frame.
		/// </summary>
		public void Submit()
		{
			var fields = Descendants.OfType<DomHtmlInputElement>().Where(i => i.Name.Length > 0 && i.GetAttribute("type").ToLowerInvariant() != "submit")
				.Select(i => Uri.EscapeDataString(i.Name) + "=" + Uri.EscapeDataString(i.Value));
			var query = string.Join("&", fields);
			var action = new Uri(new Uri(Document.Url), GetAttribute("action").Length == 0 ? Document.Url : GetAttribute("action"));
			if (string.Equals(GetAttribute("method"), "post", StringComparison.OrdinalIgnoreCase))
			{
				Document.Frame.Load(action.ToString(), "POST", query);
			}
			else
			{
				Document.Frame.Load(new UriBuilder(action) { Query = query }.Uri.ToString(), "GET", null);
			}
		}
	}

	public class DomDocument : DomNode
	{
		readonly Dictionary<HtmlNode, DomNode> nodes = new Dictionary<HtmlNode, DomNode>();

		internal DomDocument(WebFrame frame, string url, HtmlDocument document)
			: base(null, document.DocumentNode)
		{
			Frame = frame;
			Url = url;
		}

		internal WebFrame Frame { get; }

		internal string Url { get; }

		public string Domain => new Uri(Url).Host;

		public string Title => WebUtility.HtmlDecode(Node.SelectSingleNode("//title")?.InnerText ?? string.Empty);

		public DomHtmlElement body => Node.SelectSingleNode("//body") is HtmlNode body ? (DomHtmlElement)Wrap(body) : null;

		internal DomNode Wrap(HtmlNode node)
		{
			if (!nodes.TryGetValue(node, out var wrapped))
			{
				switch (node.Name)
				{
					case "input":
						wrapped = new DomHtmlInputElement(this, node);
						break;
					case "form":
						wrapped = new DomHtmlFormElement(this, node);
						break;
					default:
						wrapped = new DomHtmlElement(this, node);
						break;
				}

				nodes.Add(node, wrapped);
			}

			return wrapped;
		}
	}

	public class WebFrame : NSObject
	{
		readonly CookieContainer cookies;

		internal WebFrame(CookieContainer cookies)
		{
			this.cookies = cookies;
		}

		public DomDocument DomDocument { get; internal set; }

		public WebFrame[] ChildFrames => new WebFrame[0];

		public string Url => DomDocument?.Url;

		public void LoadRequest(NSUrlRequest request)
		{
			Load(request.Url.AbsoluteString, "GET", null);
		}

		internal void Load(string url, string method, string form)
		{
			var request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = method;
			request.CookieContainer = cookies;
			if (form != null)
			{
				var body = Encoding.UTF8.GetBytes(form);
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = body.Length;
				using (var stream = request.GetRequestStream())
				{
					stream.Write(body, 0, body.Length);
				}
			}

			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException ex) when (ex.Response is HttpWebResponse error)
			{
				response = error;
			}

			using (response)
			using (var reader = new StreamReader(response.GetResponseStream()))
			{
				var document = new HtmlDocument();
				document.LoadHtml(reader.ReadToEnd());
				DomDocument = new DomDocument(this, response.ResponseUri.ToString(), document);
			}
		}
	}

	public class WebScriptObject : NSObject
	{
		/// <summary>
		/// No script engine: there is no result.
		/// </summary>
		public NSObject EvaluateWebScript(string script)
		{
			return null;
		}
	}

	public class WebView : AppKit.NSView
	{
		readonly CookieContainer cookies = new CookieContainer();

		public WebView()
		{
			MainFrame = new WebFrame(cookies);
		}

		public WebFrame MainFrame { get; }

		public string MainFrameUrl => MainFrame.Url;

		/// <summary>
		/// A page is loaded by the call that asks for it: none is loading afterwards.
		/// </summary>
		public bool IsLoading => false;

		public WebScriptObject WindowScriptObject { get; } = new WebScriptObject();

		public void Close()
		{
			MainFrame.DomDocument = null;
		}
	}

	public class WKWebView : NSObject
	{
		readonly WebFrame frame = new WebFrame(new CookieContainer());

		public NSUrl Url => frame.Url == null ? null : NSUrl.FromString(frame.Url);

		public void LoadRequest(NSUrlRequest request)
		{
			frame.LoadRequest(request);
		}

		public void EvaluateJavaScript(NSString script, Action<NSObject, NSError> completionHandler)
		{
			completionHandler?.Invoke(null, new NSError("No script engine."));
		}
	}
}
