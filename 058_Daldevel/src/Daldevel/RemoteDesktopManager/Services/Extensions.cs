/*
 * Extension methods that let both WebKit view types run a script or load a URL string. Each does
 * nothing when the view is null.
 */
using System;
using Foundation;
using WebKit;

namespace Daldevel.RemoteDesktopManager.Services
{
    public static class Extensions
    {
        public static void EvaluateWebScript(this WebView view, string script,
            Action<NSObject, bool> completionHandler = null)
        {
            // The legacy script result is discarded. The handler always gets null and false, and
            // it runs even when the view is null.
            view?.WindowScriptObject.EvaluateWebScript(script);

            completionHandler?.Invoke(null, false);
        }

        public static void EvaluateWebScript(this WKWebView view, string script,
            Action<NSObject, bool> completionHandler = null)
        {
            // Only the result reaches the handler; the evaluation error is ignored.
            view?.EvaluateJavaScript(new NSString(script), (result, error) => completionHandler?.Invoke(result, false));
        }

        public static void Navigate(this WKWebView view, string url)
        {
            if (url == null)
            {
                return;
            }

            // A string that NSUrl cannot parse yields null, so nothing is loaded.
            var nsUrl = NSUrl.FromString(url);

            if (nsUrl == null)
            {
                return;
            }

            view?.LoadRequest(new NSUrlRequest(nsUrl));
        }

        public static void Navigate(this WebView view, string url)
        {
            if (url == null)
            {
                return;
            }

            var nsUrl = NSUrl.FromString(url);

            if (nsUrl == null)
            {
                return;
            }

            view?.MainFrame.LoadRequest(new NSUrlRequest(nsUrl));
        }
    }
}
