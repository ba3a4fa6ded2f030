using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What the client does around opening an entry: here the password that the typing macro
    /// after the connection types ({POST-TYPING-MACRO-PASSWORD}).
    /// </summary>
    public class ConnectionEvents
    {
        public string AfterConnectionTypingMacroPassword { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The tokens of a typing macro (as the macro editor writes them; matched in upper case).
    /// </summary>
    public static class KeyStringConstants
    {
        public const string Delay = "{DELAY}";
        public const string Enter = "ENTER}";
        public const string Tab = "{TAB}";
        public const string PlaceHolder = "{TAB}";
        public const string Space = " ";
        public const string Focus = "{FOCUS}";
        public const string FocusOld = "{SETFOCUS}";
        public const string CtrlAltDelete = "{CTRL-ALT-DEL}";
        public const string CtrlAltDeleteOld = "{CAD}";
        public const string SendFocusPreviousWindows = "{WINDOW:";
    }

    /// <summary>
    /// The windows of the desktop, to bring one to the front. This client runs with no window
    /// system: the list is empty and nothing comes to the front.
    /// </summary>
    public static class WindowManager
    {
        public static List<WindowInfo> List { get; } = new List<WindowInfo>();

        public static void Refresh()
        {
            List.Clear();
        }

        public static bool ForceForegroundWindow(WindowInfo windowInfo)
        {
            return false;
        }

        public static bool InternalSendFocusPreviousWindows()
        {
            return false;
        }

        public class WindowInfo
        {
            public string Title { get; set; }

            public bool IsVisible { get; set; }
        }
    }

    /// <summary>
    /// The embedded terminal of the other engine (PuTTY kind); this client has none, so its
    /// macros are typed as keys.
    /// </summary>
    public static class RebexHelper
    {
        public static bool IsTerminalScriptSupported(Connection connection)
        {
            return false;
        }

        public static void ExecuteTerminalsScript(Connection connection, string[] commands)
        {
            DaldevelTerminalManager.ExecuteTerminalScript(connection, commands, 0);
        }
    }
}
