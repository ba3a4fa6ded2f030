/*
 * Hosts a WPF WebBrowser in a window that serves as an authentication browser. The interface
 * methods show the window and navigate, swap the scripting object, and close it, each run on the
 * window's dispatcher. Every navigation start is passed to OnNavigating subscribers on a
 * thread-pool thread, and window closing is passed to the privately stored closing handlers.
 * Before any instance exists, the static constructor checks the per-user browser-emulation
 * registry value for this executable's file name and, when none is recognised, writes one chosen
 * from the installed Internet Explorer major version. Registry and COM failures are written to the
 * console and swallowed rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Linq;
using System.Reflection;
using System.IO;
using Microsoft.Win32;

namespace Daldevel.IdentityModel.Windows
{
    public partial class AuthenticationWindow : Window, IDaldevelAuthenticationBrowser
    {
        /// <summary>
        /// Opened under CurrentUser; its values are named by executable file name and select the
        /// document mode the hosted browser control uses in that process.
        /// </summary>
        private const string RegBrowserEmulationKey = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
        /// <summary>
        /// Opened under LocalMachine, and only read, to find the installed Internet Explorer
        /// version.
        /// </summary>
        private const string RegInternetExplorerRootKey = @"Software\Microsoft\Internet Explorer";

        // ReSharper disable once InconsistentNaming
        private enum IEBrowserEmulationMode
        {
            Default = 0,
            IE7 = 7000,
            IE8 = 8000,
            IE9 = 9000,
            IE10 = 10000,
            IE11 = 11000,
            EDGE = 11001
        }
        
        // ReSharper disable once InconsistentNaming
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool InternetSetOption(int hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);

        /// <summary>
        /// A static constructor runs once, before the first instance is created, so the emulation
        /// value is already in the registry when this process creates its first browser control.
        /// </summary>
        static AuthenticationWindow()
        {
            SetIEBrowserEmulation();
        }

        public System.Windows.Controls.WebBrowser Browser => browser;

        public AuthenticationWindow()
        {
            InitializeComponent();
            // Default scripting object; callers can replace it through SetObjectForScripting.
            browser.ObjectForScripting = new LucidCryptoProvider();
            browser.Navigating += Browser_Navigating;
            browser.Navigated += Browser_Navigated;
        }

        private void Browser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // SetSilent returns without effect while Document is not yet a COM document, so it is
            // reapplied after every load; calling it in the constructor would do nothing.
            SetSilent(browser, true);
        }

        /// <summary>
        /// Private backing field for the explicitly implemented interface event, so closing
        /// notifications reach only subscribers added through the interface.
        /// </summary>
        event DaldevelAuthenticationBrowserClosingEventHandler onClosing;
        
        event DaldevelAuthenticationBrowserClosingEventHandler
            IDaldevelAuthenticationBrowser.OnClosing
        {
            add { onClosing += value; }
            remove { onClosing -= value; }
        }

        public event DaldevelAuthenticationBrowserNavigatingEventHandler OnNavigating;

        void IDaldevelAuthenticationBrowser.Close()
        {
            // Dispatcher.Invoke blocks the caller until the UI thread has run the action, so these
            // methods can be called from the thread-pool threads that OnNavigating handlers run
            // on.
            Dispatcher.Invoke(() => Close());
        }
        
        void IDaldevelAuthenticationBrowser.Open(string url)
        {
            Dispatcher.Invoke(() =>
            {
                Show();
                browser.Navigate(url);
            });  
        }
        
        void IDaldevelAuthenticationBrowser.SetObjectForScripting(object forScripting)
        {
            Dispatcher.Invoke(() =>
            {
                browser.ObjectForScripting = forScripting;
            });
        }

        private void Browser_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            Console.WriteLine($"Navigating to: {e.Uri}");

            // Handlers run on a thread-pool thread and receive only the target URI. The navigation
            // itself is not cancelled here, and because the task is not awaited, a handler
            // exception stays on the discarded task.
            Task.Run(() => OnNavigating?.Invoke(this, e.Uri));
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Runs after base.OnClosing, which raises the window's public Closing event, so
            // interface subscribers are notified after those handlers, and always with true.
            onClosing?.Invoke(this, true);
        }

        /// <summary>
        /// Local COM declaration of the service-provider interface that the document is cast to;
        /// PreserveSig makes QueryService return its HRESULT instead of throwing.
        /// </summary>
        [ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"),
         InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IOleServiceProvider
        {
            [PreserveSig]
            int QueryService([In] ref Guid guidService, [In] ref Guid riid, [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);
        }

        public static void SetSilent(System.Windows.Controls.WebBrowser browser, bool silent)
        {
            if (browser == null)
                throw new ArgumentNullException(nameof(browser));

            // get an IWebBrowser2 from the document
            if (!(browser.Document is IOleServiceProvider sp)) return;
            var IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
            var IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");

            // The HRESULT is ignored; if the query fails, webBrowser can be null, which the
            // null-conditional call below tolerates.
            sp.QueryService(ref IID_IWebBrowserApp, ref IID_IWebBrowser2, out var webBrowser);
            // IWebBrowser2 is not declared here, so Silent is set by a late-bound IDispatch
            // property put; true suppresses the control's dialog boxes, such as script error
            // prompts.
            webBrowser?.GetType().InvokeMember("Silent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.PutDispProperty, null, webBrowser, new object[] { silent });
        }

        /// <summary>
        /// With option 5, four bytes of unmanaged memory hold the value 5 and a size of 4 is
        /// passed; with null, a zero pointer and size 0 are passed. The memory is freed after the
        /// call whether or not it succeeded.
        /// </summary>
        private static bool SetOption(int settingCode, int? option)
        {
            IntPtr optionPtr = IntPtr.Zero;
            int optionSize = 0;

            if (option != null)
            {
                optionSize = sizeof(int);
                optionPtr = Marshal.AllocCoTaskMem(optionSize);
                Marshal.WriteInt32(optionPtr, option.Value);
            }

            // A handle of 0 applies the option to the whole process rather than to one internet
            // handle.
            var success = InternetSetOption(0, settingCode, optionPtr, optionSize);

            if (optionPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(optionPtr);
            }

            return success;
        }

        public static void SetIEBrowserEmulation()
        {
            // A recognised nonzero mode that is already stored is kept. Only a missing, unreadable
            // or unrecognised value leads to a new write.
            if (GetIEBrowserEmulationMode() != IEBrowserEmulationMode.Default) return;

            var ieVersion = GetIEMajorVersion();

            // Examples: version 11 gives IE11 (11000), 10 gives 10000, and 9 gives 9000. Any other
            // value, including 0 when the version can't be read, falls to the final branch and
            // gets IE10.
            if (ieVersion > 10)
            {
                SetIEBrowserEmulationMode(IEBrowserEmulationMode.IE11);
            }
            else if (ieVersion == 10)
            {
                SetIEBrowserEmulationMode(IEBrowserEmulationMode.IE10);
            }
            else if (ieVersion == 9)
            {
                SetIEBrowserEmulationMode(IEBrowserEmulationMode.IE9);
            }
            else
            {
                SetIEBrowserEmulationMode(IEBrowserEmulationMode.IE10);
            }
        }

        private static void DeleteValue(RegistryKey registryKey, string subKey, string name)
        {
            if (registryKey == null) throw new ArgumentNullException(nameof(registryKey));

            RegistryKey openedSubKey = null;

            try
            {
                openedSubKey =
                    registryKey.OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

                // OpenSubKey returns null when the key is absent. Deleting a value that does not
                // exist throws, which the catch below logs.
                openedSubKey?.DeleteValue(name);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Closes the handle whether or not the deletion succeeded.
                openedSubKey?.Close();
            }
        }
        
        private static IEBrowserEmulationMode GetIEBrowserEmulationMode()
        {
            try
            {
                // The value name is only the entry executable's file name, for example App.exe,
                // not its full path.
                var browserEmulationMode = GetIntegerValue(Registry.CurrentUser, RegBrowserEmulationKey,
                    Path.GetFileName(Assembly.GetEntryAssembly().Location));

                if (browserEmulationMode == null) browserEmulationMode = 0;

                if (browserEmulationMode.HasValue)
                    switch (browserEmulationMode.Value)
                    {
                        case (int) IEBrowserEmulationMode.IE7:
                            return IEBrowserEmulationMode.IE7;
                        case (int) IEBrowserEmulationMode.IE8:
                            return IEBrowserEmulationMode.IE8;
                        case (int) IEBrowserEmulationMode.IE9:
                            return IEBrowserEmulationMode.IE9;
                        case (int) IEBrowserEmulationMode.IE10:
                            return IEBrowserEmulationMode.IE10;
                        case (int) IEBrowserEmulationMode.IE11:
                            return IEBrowserEmulationMode.IE11;
                        // EDGE and any unlisted number map to Default, which makes
                        // SetIEBrowserEmulation replace the stored value.
                        default:
                            return IEBrowserEmulationMode.Default;
                    }

                return IEBrowserEmulationMode.Default;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return IEBrowserEmulationMode.Default;
            }
        }

        private static int GetIEMajorVersion()
        {
            var ieMajorVersion = 0;

            try
            {
                using (var registryKey = Registry.LocalMachine.OpenSubKey(RegInternetExplorerRootKey))
                {
                    if (registryKey == null) return 0;

                    // svcVersion is preferred, with Version as the fallback. For "11.0.9600.17843"
                    // the first dot is at index 2, the prefix "11" parses to 11; with no dot, or a
                    // non-numeric prefix, the result stays 0.
                    var svcVersionString = registryKey.GetValue("svcVersion", null);

                    if (svcVersionString == null)
                    {
                        svcVersionString = registryKey.GetValue("Version", null);
                    }

                    if (svcVersionString != null)
                    {
                        var versionString = svcVersionString.ToString();
                        var firstDotPosition = versionString.IndexOf('.');

                        if (firstDotPosition != -1)
                            int.TryParse(versionString.Substring(0, firstDotPosition), out ieMajorVersion);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return ieMajorVersion;
        }

        private static int? GetIntegerValue(RegistryKey registryKey, string subKey, string name)
        {
            var value = GetValue(registryKey, subKey, name);

            int result;

            // Only a DWORD value comes back boxed as int; strings, QWORDs and missing values give
            // null.
            if (value is int i)
            {
                result = i;
            }
            else
            {
                return null;
            }

            return result;
        }

        private static object GetValue(RegistryKey registryKey, string subKey, string name)
        {
            if (registryKey == null) return null;

            try
            {
                using (var openedSubKey = registryKey.OpenSubKey(subKey))
                {
                    // Null when either the subkey or the value is missing; the using block closes
                    // the key.
                    return openedSubKey?.GetValue(name, null);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
        
        private static void SetIEBrowserEmulationMode(IEBrowserEmulationMode iebrowserEmulationMode)
        {
            var ieMode = 0;

            // EDGE and Default match no case and leave ieMode at 0, which deletes the value
            // instead of writing one.
            switch (iebrowserEmulationMode)
            {
                case IEBrowserEmulationMode.IE7:
                    ieMode = (int) iebrowserEmulationMode;
                    break;
                case IEBrowserEmulationMode.IE8:
                    ieMode = (int) iebrowserEmulationMode;
                    break;
                case IEBrowserEmulationMode.IE9:
                    ieMode = (int) iebrowserEmulationMode;
                    break;
                case IEBrowserEmulationMode.IE10:
                    ieMode = (int) iebrowserEmulationMode;
                    break;
                case IEBrowserEmulationMode.IE11:
                    ieMode = (int) iebrowserEmulationMode;
                    break;
            }

            try
            {
                if (ieMode == 0)
                {
                    DeleteValue(Registry.CurrentUser, RegBrowserEmulationKey,
                        Path.GetFileName(Assembly.GetEntryAssembly().Location));
                }
                else
                {
                    SetIntegerValue(Registry.CurrentUser, RegBrowserEmulationKey,
                        Path.GetFileName(Assembly.GetEntryAssembly().Location), ieMode);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        
        private static void SetIntegerValue(RegistryKey registryKey, string subKey, string name, int value)
        {
            SetValue(registryKey, subKey, name, value, RegistryValueKind.DWord);
        }
        
        private static void SetValue(RegistryKey registryKey, string subKey, string name, object value, RegistryValueKind registryValueKind)
        {
            // A missing key, subkey or value name returns silently without writing anything.
            if (registryKey == null || string.IsNullOrEmpty(subKey) || string.IsNullOrEmpty(name))
                return;

            RegistryKey openedSubKey = null;

            try
            {
                // CreateSubKey opens the key or creates it. That handle is closed and the key is
                // reopened writable, and the finally block closes whichever handle is open last.
                openedSubKey = registryKey.CreateSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

                openedSubKey?.Close();
                openedSubKey = registryKey.OpenSubKey(subKey, true);
                openedSubKey?.SetValue(name, value, registryValueKind);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                openedSubKey?.Close();
            }
        }
    }
}
