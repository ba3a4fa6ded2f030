/*
 * Wraps either a legacy WebView or a WKWebView behind one API, so callers can run scripts and load
 * URLs without checking which engine they hold. Each constructor sets only one of the two fields,
 * so IsLegacyWebView decides every branch below.
 */
using System;
using Daldevel.RemoteDesktopManager.Services;
using Foundation;
using WebKit;

namespace Daldevel.RemoteDesktopManager
{
    public class ManagedWebView
    {
        private readonly WebView _webView;
        private readonly WKWebView _wkWebView;

        public ManagedWebView(WebView webView)
        {
            _webView = webView ?? throw new ArgumentNullException(nameof(webView));
        }

        public ManagedWebView(WKWebView webView)
        {
            _wkWebView = webView ?? throw new ArgumentNullException(nameof(webView));
        }

        public bool IsLegacyWebView => LegacyWebView != null;

        public WebView LegacyWebView => _webView;

        /// <summary>
        /// For a WKWebView this is null when the view has no URL.
        /// </summary>
        public string MainFrameUrl => IsLegacyWebView ? LegacyWebView.MainFrameUrl : WKWebView.Url?.AbsoluteString;

        public WKWebView WKWebView => _wkWebView;

        public void EvaluateWebScript(string script, Action<NSObject, bool> completionHandler = null)
        {
            if (IsLegacyWebView)
            {
                var result = LegacyWebView.WindowScriptObject.EvaluateWebScript(script);

                // The handler's flag is true only on this synchronous legacy path. The WKWebView
                // path passes false and drops the error.
                completionHandler?.Invoke(result, true);
                return;
            }

            WKWebView.EvaluateJavaScript(new NSString(script),
                (result, error) => completionHandler?.Invoke(result, false));
        }

        public void Navigate(string url)
        {
            if (IsLegacyWebView)
            {
                LegacyWebView.Navigate(url);
                return;
            }

            WKWebView.Navigate(url);
        }
    }
}
