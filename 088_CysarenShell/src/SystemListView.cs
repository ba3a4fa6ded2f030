using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Cysaren.Shell;

namespace Cysaren.Shell
{
	/// <summary>
	/// Base class for listview controls that can work in report view including the header control,
	/// i.e. displaying the column headers. This class also enables drag drop support.
	/// This class can also make use of the system provided visual styles and fonts to display itself
	/// like the Explorer components of Vista.
	/// </summary>
	[ToolboxItem(false)]
	public class SystemListView : ListView
	{
		/// <summary>
		/// The event arguments of the ItemShowToolTip event.
		/// </summary>
		public class ShowToolTipEventArgs : EventArgs
		{
			private readonly ListViewItem item;
			private readonly Int32 subItem;

			public Int32 SubItemIndex
			{
				get { return subItem; }
			}
			public ListViewItem Item
			{
				get { return item; }
			}


			/// <summary>
			/// Constructs a new instance.
			/// </summary>
			/// <param name="listViewItem">The list view item referencing the item that is used to show the tooltip.</param>
			/// <param name="subItemIndex">The zero based index of the subitem.</param>
			public ShowToolTipEventArgs(ListViewItem listViewItem, Int32 subItemIndex)
			{
				item = listViewItem;
				subItem = subItemIndex;
			}
		}

		/// <summary>
		/// The signature of an event handler that is invoked when an item in the control is hovered, so that the control can display a tooltip
		/// on that item with additional information if the application wants it to.
		/// </summary>
		public delegate void ShowToolTipEventHandler(object sender, ShowToolTipEventArgs e);

		/// <summary>
		/// The signature of an event handler that is invoked when the user right clicks the header part of the control.
		/// </summary>
		public delegate void HeaderRightClickHandler(object sender);

		protected bool m_UseSystemStyles;
		protected bool m_UseSystemFont;

		private ContextMenuStrip backContextMenu;
		private bool shellDragDrop;

		protected Rectangle m_headerRect;

		private const int NM_RCLICK = -5;
		private const int WM_NOTIFY = 0x4E;
		private const int TTN_GETDISPINFOW = -530;
		private const int LVM_SUBITEMHITTEST = 0x1039;

		/// <summary>
		/// Module constructor. Initializes the thread pool with LIFO (necessary to let the job
		/// shell extension become more efficient).
		/// </summary>
		static SystemListView()
		{			
			// Runs once per process, before the first SystemListView is created, and switches the
			// shared pool to LIFO for everyone who uses it.
			WorkerThreadPool.InstanceUsesLIFO = true;
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="SystemListView"/> class.
		/// </summary>
		public SystemListView()
		{			
			HideSelection = false;
			UseSystemStyles = true;
			UseSystemFont = true;
			ShellDragDrop = true;
			// Double buffering and painting only in WM_PAINT cut flicker; EnableNotifyMessage is
			// what routes WM_NOTIFY to OnNotifyMessage.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
		}


		void PerformLVHitTest(ref LVHitTestInfo para)
		{
			// The struct is copied to unmanaged memory because the list view writes its results
			// into the buffer it is given; the copy back reads those results out again.
			IntPtr pi = Marshal.AllocHGlobal(Marshal.SizeOf(para));


			// Passing true frees whatever the freshly allocated buffer is taken to hold before the
			// copy; nothing is freed again before FreeHGlobal at the end.
			Marshal.StructureToPtr(para, pi, true);
			IntPtr ret = NativeMenuMethods.MenuApi.SendMessage(Handle, LVM_SUBITEMHITTEST, IntPtr.Zero,  pi);
			para = (LVHitTestInfo) Marshal.PtrToStructure(pi, typeof(LVHitTestInfo));

			// If SendMessage or PtrToStructure throws, this line is never reached and the buffer
			// is not freed.
			Marshal.FreeHGlobal(pi);
		}
		protected virtual void OnItemShowToolTip(ShowToolTipEventArgs eventArgs)
		{
			if (null != ItemShowToolTip)
				ItemShowToolTip(this, eventArgs);
		}


		protected override void OnNotifyMessage(Message m)
		{			
			if (m.Msg == WM_NOTIFY)
			{
				// get the information we need
				NMHDR nm = (NMHDR)Marshal.PtrToStructure(m.LParam, typeof(NMHDR));

				// a tooltip text is requested: find the item and subitem under the mouse
				if (nm.code == TTN_GETDISPINFOW)
				{
					// Only the point is filled in before the hit test; the list view writes the
					// item and subitem indices back into the struct.
					LVHitTestInfo lvht = default(LVHitTestInfo);
					lvht.pt = PointToClient(MousePosition);

					PerformLVHitTest(ref lvht);

					// if we're not pointing at an item we leave
					if (lvht.iItem < 0 || lvht.iSubItem < 0)
						return;
					
					// The item index from the native hit test is used directly against Items, so
					// it assumes the native list and the managed Items collection are in step.
					ShowToolTipEventArgs eventArgs = new ShowToolTipEventArgs(Items[lvht.iItem], lvht.iSubItem);
					OnItemShowToolTip(eventArgs);				
				}
				else if (nm.code == NM_RCLICK)
				{
					// WParam holds the control ID of the sender; a zero ID is taken here as the
					// header, and a right click anywhere else does not raise HeaderRightClick.
					if (m.WParam.ToInt32() == 0)
					{
						OnHeaderRightClick();
					}
				}
			}
			// The base handler runs for every notification, including tooltip requests that were
			// handled above, except when the hit test misses and the method returns early.
			base.OnNotifyMessage(m);
		}

		protected Rectangle HeaderRectangle
		{
			get
			{
				return m_headerRect;
			}
			set
			{
				m_headerRect = value;
			}
		}

		/// <summary>
		/// If the user right clicks the header region of the control, we can react to it here and
		/// raise the <see cref="HeaderRightClick"/> event.
		/// </summary>
		protected virtual void OnHeaderRightClick()
		{
			if (null != HeaderRightClick)
				HeaderRightClick(this);
		}

		/// <summary>
		/// Enables explorer alike design elements and behaviour.
		/// Call this method if you want the control to behave exactly like the one provided by the explorer component.
		/// </summary>
		/// <remarks>
		/// The behaviour that is enabled with this method is also available via the properties <see cref="P:UseSystemStyles"/> and <see cref="P:UseSystemFont"/>.
		/// You can also use those properties to toggle this feature.
		/// </remarks>
		public void EnableSystemStyles()
		{			
			PreserveSystemStyle();
			// FullRowSelect can only be cleared here, never set: it stays on only if it was
			// already on, system styles are used and the system is Vista or later.
			FullRowSelect = FullRowSelect && UseSystemStyles && ShellBrowserBase.IsVistaOrLater;
		}		

		/// <summary>
		/// Preserves the current system style on the listview control.
		/// This method is necessary to work around Vista explorers explorer rendering behaviour.
		/// This method must be called from your derived classes if you set e.g. OwnerDraw to true.
		/// </summary>
		protected void PreserveSystemStyle()
		{
			// unfortunately this works only for vista - on XP many visual styles of the LV don't work
			// anymore (like the check boxes or selection). it seems that the system can't update
			// the visual style depending on the update style for explorer (or it's simply a bug, we don't know)			
			// -> see step 5 demo in MSDN about WM_THEMECHANGED
			if (UseSystemStyles)
			{
				// Gives the control the explorer theme; the extended style message below then
				// tells the control that its theme changed.
				NativeMethods.SetWindowTheme(Handle, "explorer", null);


				// also see demo step 5. it is necessary to update the listview styles here since we must notify
				// the control as well that a theme change happened			
				NativeMethods.SendMessage(
					Handle,
					WinMessageCodes.LVM_SETEXTENDEDLISTVIEWSTYLE,
					(IntPtr)LVS_EX_CONSTANTS.LVS_EX_DOUBLEBUFFER,
					(IntPtr)LVS_EX_CONSTANTS.LVS_EX_DOUBLEBUFFER);
			}
		}
		/// <summary>
		/// Raises the HandleCreated event.
		/// </summary>
		/// <param name="e">An <see cref="P:System.EventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// Setting the System Listview styles (<see cref="P:UseSystemStyles"/>) here for the first
		/// time because it is very important that the control actually has a handle (otherwise setting
		/// certain properties before the handle is created doesn't work and we can not turn on the Listview styles
		/// which is necessary to let the control look and feel like native vista listviews.
		/// </remarks>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Window theme and extended styles can only be applied once a native handle exists, so
			// this repeats the work that property setters do before creation.
			if (UseSystemStyles)
				EnableSystemStyles();
		}

		/// <summary>
		/// Sets the column bitmap for a specified column.
		/// </summary>
		/// <param name="pColIndex">Index of the columns whose bitmap is to be changed.</param>
		/// <param name="pSortOrder">One of the <see cref="T:System.Windows.Forms.SortOrder"/> values.</param>
		protected void SetColumnBitmap(int pColIndex, SortOrder pSortOrder)
		{
			ListViewHelper.SetColumnSortArrow(this, pColIndex, pSortOrder);
		}

		/// <summary>
		/// Returns an array of integers representing the current display order of the columns of the listview.
		/// </summary>
		/// <returns>An array of integers.</returns>
		public int[] GetColumnOrder()
		{
			IntPtr res;
			int[] order = null;
			// One Int32 slot per column. With zero columns the buffer is empty and the result is
			// an empty array.
			IntPtr pOrder = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)) * Columns.Count);
			res = NativeMenuMethods.MenuApi.SendMessage(Handle, ListViewMessage.LVM_GETCOLUMNORDERARRAY, (IntPtr)Columns.Count, pOrder);
			order = new int[Columns.Count];
			// On failure the array is still returned, filled with zeros rather than a real order,
			// so callers never get null from this method.
			if (res.ToInt32() == 0)
			{
				Marshal.FreeHGlobal(pOrder);
				return order;
			}
			Marshal.Copy(pOrder, order, 0, Columns.Count);
			Marshal.FreeHGlobal(pOrder);

			return order;
		}

		/// <summary>
		/// Sets the columns' order.
		/// </summary>
		/// <param name="newOrder">The new order.</param>
		/// <returns>True if succeeded, else false.</returns>
		protected bool SetColumnOrder(int[] newOrder)
		{
			bool res;
			// Redraw is held off while the columns are rearranged, and the finally block turns it
			// back on even if the call throws.
			BeginUpdate();

			try
			{
				res = NativeMenuMethods.MenuApi.SendMessage(
					Handle,
					ListViewMessage.LVM_SETCOLUMNORDERARRAY,
					(IntPtr)newOrder.Length,
					newOrder).ToInt32() != 0;
			}
			finally
			{
				EndUpdate();
			}

			return res;
		}

		/// <summary>
		/// Retrieves the bounding rectangle for a specified subitem.
		/// </summary>
		/// <param name="pItem">The item for which the subitem's bounds is requested.</param>
		/// <param name="pSubItem">The index of the subitem.</param>
		/// <returns>The bounding rectangle.</returns>
		protected Rectangle GetSubItemBounds(ListViewItem pItem, int pSubItem)
		{
			int offset = 0;
			ColumnHeader colHdr;
			int order;
			int[] colOrder = null;
			Rectangle itemRect = new Rectangle();

			if (pItem == null) throw new ArgumentNullException("pItem");

			colOrder = GetColumnOrder();
			if (colOrder == null) return itemRect;
			// A subitem index below zero passes this check, is never matched in the loop and fails
			// with the exception below.
			if (pSubItem >= colOrder.Length) throw new IndexOutOfRangeException("SubItem " + pSubItem + " out of range");

			Rectangle r = pItem.GetBounds(ItemBoundsPortion.Entire);
			offset = r.Left;

			//Calculate the bounds by iterating through all the cloumns
			//from the first column till find the column whose bounds are required
			//the left edge of the column becomes the offset for the next column
			order = 0;
			// The columns are walked in display order, adding their widths up to the wanted
			// column. With display order [2,0,1], widths 50/80/60 and subitem 1, offset = left +
			// 60 + 50 and the width is 80.
			while (order < colOrder.Length)
			{
				colHdr = Columns[colOrder[order]];
				if (colHdr.Index == pSubItem)
					break;
				offset += colHdr.Width;
				++order;
			}

			if (order < colOrder.Length)
				colHdr = Columns[colOrder[order]];
			else
				throw new IndexOutOfRangeException("SubItem " + pSubItem + " out of range");

			// Return the calcualted bounds
			itemRect = new Rectangle(offset, r.Top, colHdr.Width, r.Height);
			return itemRect;
		}

		/// <summary>
		/// Raises the <see cref="BeforeInvokeCommandOnSelected"/> event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <returns>True if a handler processed the invocation, else false.</returns>
		internal bool RaiseBeforeInvokeCommand(InvokeCommandEventArgs e)
		{
			bool processed = false;
			if (null != BeforeInvokeCommandOnSelected)
			{
				BeforeInvokeCommandOnSelected(this, e);
				// Only the flag left on the args after the last handler counts; with no handler
				// the invocation is reported as not processed.
				processed = e.InvocationProcessed;
			}
			return processed;
		}

		protected override CreateParams CreateParams
		{
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				// This demand runs on every read, on top of the link demand, so every caller up
				// the stack must hold unmanaged code permission.
				new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Demand();
				CreateParams cp = base.CreateParams;
				// WS_VISIBLE
				cp.Style |= 0x10000000;
				return cp;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the selected item in the control remains highlighted when the control loses focus.
		/// </summary>
		[DescriptionAttribute("Gets or sets a value indicating whether the selected item in the control remains highlighted when the control loses focus."),
		DefaultValueAttribute(false)]
		public new bool HideSelection
		{
			get { return base.HideSelection; }
			set { base.HideSelection = value; }
		}

		/// <summary>
		/// Gets or sets the context menu that is shown if the user right clicks where no item is located.
		/// </summary>
		[DescriptionAttribute("Gets or sets the ContextMenuStrip that is displayed if no item of the listview is under the cursor if the user clicks the right mouse button."),
		CategoryAttribute("ShellBrowser"),
		DefaultValueAttribute((string)null)]
		public virtual ContextMenuStrip BackgroundContextMenu
		{
			get { return backContextMenu; }
			set { backContextMenu = value; }
		}

		/// <summary>
		/// Activates or deactivates the internal drag drop handling.
		/// </summary>
		[DescriptionAttribute("Activates/deactivates the internal drag drop handling of the component."),
		CategoryAttribute("ShellBrowser"),
		DefaultValueAttribute(true)]
		public bool ShellDragDrop
		{
			get { return shellDragDrop; }
			set { shellDragDrop = value; }
		}

		/// <summary>
		/// Turns the usage of the system specific design on or off.
		/// </summary>
		[DescriptionAttribute("Use this property to turn on or off the usage of the system specific design, i.e. enable Vista visual styles of the explorer components."),
		CategoryAttribute("ShellBrowser"),
		DefaultValueAttribute(true)]
		public bool UseSystemStyles
		{
			get { return m_UseSystemStyles; }
			set
			{
				// Repeat assignments are ignored, so the designer defaults are applied only when
				// the value really changes.
				if (value == m_UseSystemStyles)
					return;
				m_UseSystemStyles = value;
				// The font and full-row defaults are forced only in the designer, so property
				// values loaded at run time are not overwritten.
				if (m_UseSystemStyles && DesignMode)
				{
					UseSystemFont = true;
					FullRowSelect = true;
				}
			}
		}

		/// <summary>
		/// Indicates whether the default system font is used.
		/// </summary>
		[DescriptionAttribute("Set this property to true if you want the component to utilize the default system font. It is also set to true if the UseSystemStyles property is set."),
		CategoryAttribute("ShellBrowser"),
		DefaultValueAttribute(true)]
		public bool UseSystemFont
		{
			get { return m_UseSystemFont; }
			set
			{
				// Setting it to false keeps the current font; it does not go back to an earlier
				// one.
				m_UseSystemFont = value;
				if (value)
					SetFont(SystemFonts.IconTitleFont);
			}
		}

		/// <summary>
		/// Sets the font of the control.
		/// </summary>
		/// <param name="value">The new font.</param>
		protected void SetFont(Font value)
		{
			base.Font = value;
		}

		#region Events

		/// <summary>
		/// Raised when an item or subitem requests a tooltip, so that the application can display
		/// additional information on it.
		/// </summary>
		public event ShowToolTipEventHandler ItemShowToolTip;

		/// <summary>
		/// Notifies the user of this component if the user right clicked the header area of the listview.
		/// Use this event to show a context menu.
		/// </summary>
		public event HeaderRightClickHandler HeaderRightClick;

		/// <summary>
		/// This event is invoked whenever the user double clicks an item of the list view to
		/// perform a simple action (which is by default the file/folder/program's action specified
		/// with the verb 'open').
		/// </summary>
		[DescriptionAttribute("Assign this event to be able to control the behaviour of the control when the user double-clicks on an item to start the default action"),
		CategoryAttribute("ShellBrowser"),
		Obsolete("Use BeforeShellCommand instead", false)]
		public event EventHandler<InvokeCommandEventArgs> BeforeInvokeCommandOnSelected;

		#endregion
	}
}
