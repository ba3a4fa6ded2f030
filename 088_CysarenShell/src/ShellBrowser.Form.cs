/*
 * Hosts a shell context menu: the form's window procedure hands draw, measure,
 * popup-initialisation and menu-character messages to the owner's menu message handler, then lets
 * the base form process every message except draw and measure.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cysaren.Shell.Com;
using INotifyPropertyChanged=System.ComponentModel.INotifyPropertyChanged;
namespace Cysaren.Shell
{
	internal	sealed	partial class	ContextMenuForm:Form
	{
		public	ContextMenuForm(IContextMenuOwner owner):base()
		{
			// The `as` cast leaves this null when the owner doesn't implement IMenuMessageHandler,
			// and the menu messages are then dropped.
			context_menu_strip=owner as IMenuMessageHandler;
		}
		protected	override	void		WndProc(ref Message	message)
		{
			try
			{
				switch((NativeMenuMethods.WM)message.Msg)
				{
					case	NativeMenuMethods.WM.DRAWITEM:
					case	NativeMenuMethods.WM.MEASUREITEM:
					case	NativeMenuMethods.WM.INITMENUPOPUP:
					case	NativeMenuMethods.WM.MENUCHAR:
					if(context_menu_strip!=null)
					{
						// WParam and LParam are cut to 32 bits without overflow checking, so on a
						// 64-bit process only their low halves reach the handler.
						context_menu_strip.HandleMenuMsg(message.Msg, unchecked((int)message.WParam.ToInt64()), unchecked((int)message.LParam.ToInt64()));	
					}
					return;	
					default:
					return;
				}	
			}
			finally
			{
				// The finally block also runs after the returns above, so every message except
				// draw and measure still gets default processing.
				if (message.Msg!=(int)NativeMenuMethods.WM.DRAWITEM && message.Msg!=(int)NativeMenuMethods.WM.MEASUREITEM)
				{					
					base.WndProc(ref message);
				}
			}
		}
	}
}
