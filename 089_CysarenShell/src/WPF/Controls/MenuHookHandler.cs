/*
 * Relays four menu-related window messages from a hook on the window source to the context menu,
 * which measures, draws, initialises and answers keyboard mnemonics for its items.
 */
using System;
using Cysaren.Shell.Windows;
using System.Windows;
using System.Windows.Interop;

namespace Cysaren.Shell.WPF.Controls
{
    internal partial class MenuHookHandler : IContextMenuMessageHandler, IDisposable
    {
        /// <summary>
        /// Always returns zero and never sets handled, so every message still goes on to default
        /// processing.
        /// </summary>
        private IntPtr HookProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch((Interop2.Msgs)msg)
            {
                case Interop2.Msgs.WM_MEASUREITEM :
                case Interop2.Msgs.WM_DRAWITEM :
                case Interop2.Msgs.WM_INITMENUPOPUP :
                case Interop2.Msgs.WM_MENUCHAR :
                    // A null menu, as after Dispose, lets these messages pass untouched.
                    if(m_ContextMenu == null)
                        return IntPtr.Zero;
                    // unchecked truncates each 64-bit value to its low 32 bits instead of
                    // throwing.
                    m_ContextMenu.HandleMenuMsg(msg, unchecked((int)wParam.ToInt64()), unchecked((int)lParam.ToInt64()));
                    break;
            }

            return IntPtr.Zero;
        }

        public void Dispose()
        {
            // Unhooking first stops messages reaching HookProc while the source is torn down.
            m_Source.RemoveHook(HookProc);
            m_Source.Dispose();
            m_ContextMenu = null;
        }

        public IntPtr Handle => m_Source.Handle;
    }
}
