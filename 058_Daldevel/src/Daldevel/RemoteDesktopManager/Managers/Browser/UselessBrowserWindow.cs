/*
 * Stands in for the authentication browser interface without doing anything: subscribing to or
 * unsubscribing from either event, and calling Close, SetObjectForScripting or Open, each throws
 * NotSupportedException. Code holding this type must not call any of its members.
 */
using System;
using Foundation;
using AppKit;
using ObjCRuntime;
using Daldevel.IdentityModel;

namespace Daldevel.RemoteDesktopManager.Managers.Browser
{
    public class UselessBrowserWindow : IDaldevelAuthenticationBrowser
    {
        /// <summary>
        /// Even a += on OnClosing or OnNavigating throws, so a caller cannot attach a handler to
        /// this browser.
        /// </summary>
        public event DaldevelAuthenticationBrowserClosingEventHandler OnClosing
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }

        public event DaldevelAuthenticationBrowserNavigatingEventHandler OnNavigating
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }

        public void Close()
        {
            throw new NotSupportedException();
        }

        public void SetObjectForScripting(object forScripting)
        {
            throw new NotSupportedException();
        }

        public void Open(string url)
        {
            throw new NotSupportedException();
        }
    }
}
