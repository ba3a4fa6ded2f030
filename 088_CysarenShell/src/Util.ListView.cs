/*
 * Sends list-view and header messages to draw a column's sort arrow, set or read item state bits,
 * and count items.
 */
using System;
using System.Windows.Forms;
namespace Cysaren.Shell
{	
	internal static class ListViewHelper
	{
		public static void SetColumnSortArrow(ListView listView, int column, SortOrder order)
		{
			if (listView == null)
			{
				throw new ArgumentNullException("listView");
			}
			// The header control is a separate window, so its handle is fetched first and the item
			// messages go to it.
			IntPtr   ptr1 = NativeMenuMethods.MenuApi.SendMessage(listView.Handle, ListViewMessage.LVM_GETHEADER,IntPtr.Zero, IntPtr.Zero);	
		    	
			_HDITEMW hdItem = new _HDITEMW();        
			hdItem.mask = HeaderItemFlags.HDI_FORMAT;
			// The current format is read first so that the bits changed below keep the column's
			// other format settings.
			NativeMenuMethods.MenuApi.SendMessage(ptr1, HeaderMessage.HDM_GETITEMW, new IntPtr(column), ref hdItem);
			hdItem.fmt |= HeaderItemFlags.HDF_BITMAP_ON_RIGHT;
			switch (order)
			{
				case SortOrder.Ascending:
					hdItem.fmt |= (HeaderItemFlags.HDF_SORTUP);
					hdItem.fmt &= ~HeaderItemFlags.HDF_SORTDOWN;
					break;
				
				case SortOrder.Descending:
					hdItem.fmt |= (hdItem.fmt | HeaderItemFlags.HDF_SORTDOWN);
					hdItem.fmt &= ~HeaderItemFlags.HDF_SORTUP;
				break;			

			// Any order other than ascending or descending clears both arrows.
			default:
				hdItem.fmt = hdItem.fmt & (~(HeaderItemFlags.HDF_SORTDOWN | HeaderItemFlags.HDF_SORTUP));
				break;
			}
			NativeMenuMethods.MenuApi.SendMessage(ptr1, HeaderMessage.HDM_SETITEMW, new IntPtr(column), ref hdItem);
		}
		internal static void SetColumnItem(IntPtr ptr, int index, LvItemState state, LvItemState stateMask)
		{			
			// The struct carries only the new state and mask; LVM_SETITEMSTATE applies the state
			// to the bits selected by the mask.
			ShellRegistrationInfo item1 = new ShellRegistrationInfo();
			item1.state = (uint)state;
			item1.stateMask = (uint)stateMask;
			NativeMenuMethods.MenuApi.SendMessage(ptr, ListViewMessage.LVM_SETITEMSTATE, new IntPtr(index), ref item1);
		}
		internal static int SendListViewMessage(IntPtr e, int i, LvItemState state)
		{
			// Returns the item's state bits, limited to those in the mask passed as lParam.
			return ((int) NativeMenuMethods.MenuApi.SendMessage(e, ListViewMessage.LVM_GETITEMSTATE, new IntPtr(i), new IntPtr((int) state)));
		}
		internal static int GetItemCount(IntPtr e)
		{
			return ((int) NativeMenuMethods.MenuApi.SendMessage(e, ListViewMessage.LVM_GETITEMCOUNT, IntPtr.Zero, IntPtr.Zero));
		}
	}
}
