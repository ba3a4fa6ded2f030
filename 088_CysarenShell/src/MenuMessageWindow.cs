/*
 * Creates a hidden native window whose procedure forwards four message codes to the owner, but
 * only when the owner also implements the menu message handler. After that, every message goes on
 * to default processing except two of those codes. Dispose destroys the handle that the
 * constructor created.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Cysaren.Shell.Com;
using Cysaren.Shell.Controls;

namespace Cysaren.Shell
{
    internal sealed partial class MenuMessageWindow : NativeWindow, IMessageHandler, IDisposable
    {
        public MenuMessageWindow(IContextMenuOwner owner)
        {
            // The as-cast yields null when the owner lacks the handler interface, and in that case
            // no message is ever forwarded.
            menuMessageHandler = owner as IMenuMessageHandler;
            CreateHandle(new CreateParams());
        }

        public void Dispose()
        {
            DestroyHandle();
        }

        protected override void WndProc(ref Message message)
        {
            try
            {
                switch (message.Msg)
                {
                    case 43:
                    case 44:
                    case 279:
                    case 288:
                        {
                            if (menuMessageHandler != null)
                            {
                                // unchecked truncates WParam and LParam to their low 32 bits, so
                                // values wider than an int on 64-bit do not throw.
                                menuMessageHandler.HandleMenuMsg(message.Msg, unchecked((int)message.WParam.ToInt64()), unchecked((int)message.LParam.ToInt64()));
                            }
                            break;
                        }
                }
            }
            finally
            {
                // Running this in finally means default processing still happens if the handler
                // throws. Codes 43 and 44 are the only ones withheld from base.WndProc.
                switch (message.Msg)
                {
                    case 43:
                    case 44:
                        {
                            break;
                        }

                    default:
                        {
                            base.WndProc(ref message);
                            break;
                        }
                }
            }
        }
    }
}
