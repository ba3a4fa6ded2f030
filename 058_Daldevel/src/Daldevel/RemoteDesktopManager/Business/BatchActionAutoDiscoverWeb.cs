/*
 * Loads a web connection's URL in a hidden WebView and drives a modal session until the page stops
 * loading or a tick limit is reached. It then asks HtmlDiscoverHelper to find the login form
 * fields and retries once after a further wait. Any control IDs it finds are copied onto the
 * connection and saved. The timer and _count are shared between Execute and the Elapsed handler:
 * Execute resets and starts them, the handler counts ticks, and the wait loops read the count to
 * bound how long they run.
 */
using System;
using System.Timers;
using WebKit;
using Foundation;
using AppKit;
using CoreGraphics;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionAutoDiscoverWeb : BaseBatchAction
    {
        public BatchActionAutoDiscoverWeb() : base()
        {
            this.SmallImage = ImageResources.BatchActionAutoDiscoverAutofillWebSmall;
            this.LargeImage = ImageResources.BatchActionAutoDiscoverAutofillWebLarge;

            // Each tick is 500 ms, so 10 ticks allow about 5 s for the first wait and 5 ticks
            // about 2.5 s for the second.
            _loopTimer.Interval = 500;
            _loopTimer.Elapsed += LoopTimerOnElapsed;
        }

        private int _count; 
        private readonly Timer _loopTimer = new Timer();

        /// <summary>
        /// Runs on a timer callback, not on the modal loop. The timer stops itself at 10 ticks so
        /// the count stops growing past the largest bound.
        /// </summary>
        void LoopTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            _count++;
            if (_count >= 10)
            {
                _loopTimer.Stop();
            }
        }

        public override BatchActionCategory Category
        {
            get { return BatchActionCategory.Web; }
        }

        public override string Name
        {
            get
            {
                return UIResources.mnuAutoDiscoverAutofillWeb;
            }
        }

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            return (connection.ConnectionType == ConnectionType.WebBrowser);
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            var result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            // Starts as Skipped; this method never changes the status itself, but the result
            // object is handed to HtmlDiscoverHelper.Discover.
            result.Status = BatchActionResultStatus.Skipped;

            // Paired with EndBatch in the finally block, so the batch is closed even if loading or
            // discovery throws.
            Kernel.ConnectionService.DataSource.BeginBatch();

            WebView webView = new WebView();
            // A zero-size borderless window gives the WebView a host so it can load pages without
            // taking visible screen space. ReleasedWhenClosed lets the Close call in finally
            // dispose of it.
            var window = new NSWindow(new CGRect(0, 0, 0, 0), NSWindowStyle.Borderless, NSBackingStore.Nonretained, false)
            {
                ReleasedWhenClosed = true
            };

            try
            {
                window.ContentView = webView;

                // The modal session lets RunModalSession process events for this window while
                // Execute keeps control of the loop.
                nint sessionWindow = NSApplication.SharedApplication.BeginModalSession(window);

                webView.Navigate(connection.WebBrowserUrl);
                _count = 0;
                _loopTimer.Start();

                NSRunResponse response = NSRunResponse.Continues;
                // The loop ends on whichever comes first: 10 ticks, the page finishing its load,
                // or the session reporting that it should stop.
                while (_count < 10 && webView.IsLoading && response.CanContinue())
                {
                    response = (NSRunResponse)(int)NSApplication.SharedApplication.RunModalSession(sessionWindow);
                    NSRunLoop.Current.RunUntil(NSRunLoopMode.Default, NSDate.DistantFuture);
                }

                _loopTimer.Stop();

                HtmlDiscoverResult discoverResult = HtmlDiscoverHelper.Discover(webView.MainFrame, connection, result, true);
                // The second wait runs for up to 5 ticks without checking IsLoading, then
                // discovery runs again on the same main frame.
                if (!discoverResult.Discovered)
                {
                    _count = 0;
                    _loopTimer.Start();
                    response = NSRunResponse.Continues;
                    while (_count < 5 && response.CanContinue())
                    {
                        response = (NSRunResponse)(int)NSApplication.SharedApplication.RunModalSession(sessionWindow);
                        NSRunLoop.Current.RunUntil(NSRunLoopMode.Default, NSDate.DistantFuture);
                    }

                    _loopTimer.Stop();

                    discoverResult = HtmlDiscoverHelper.Discover(webView.MainFrame, connection, result, true);
                }
                // The session is ended before the results are saved. An exception thrown earlier
                // skips this call, while the finally block still closes the window.
                NSApplication.SharedApplication.EndModalSession(sessionWindow);

                //if we have a sucessfull discover result save it to the connection
                if (discoverResult.Discovered == true)
                {
                    // The four discovered IDs overwrite the connection's web settings only when
                    // discovery succeeded.
                    connection.Web.SubmitControlId = discoverResult.SubmitControlId;
                    connection.Web.UserNameControlId = discoverResult.UserNameControlId;
                    connection.Web.PasswordControlId = discoverResult.PasswordControlId;
                    connection.Web.FormId = discoverResult.FormId;

                    Kernel.ConnectionService.SaveConnection(Kernel.ConnectionService.DataSource, connection, null, ConnectionDataSourceDestination.Default, true);
                }
            }
            finally
            {
                // The view and the window are closed on every path, so no hidden window outlives
                // the call.
                webView.Close();
                window.Close();

                Kernel.ConnectionService.DataSource.EndBatch();
            }

            ((IConnectionSource)Kernel.UIService.FrmMain).RefreshView(false);

            return result;
        }
    }

}
