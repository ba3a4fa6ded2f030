using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows;
using Cysaren.Shell.Interfaces;
using Cysaren.Shell.WPF;
using Cysaren.Shell.WPF.Resources;
using System.Windows.Media;
using System.ComponentModel;
using Drawing = System.Drawing;

namespace Cysaren.Shell.WPF.Controls
{
#pragma warning disable 1591

	public class NamespaceDoc { }

	/// <summary>
	/// Abstract host for a native child window; its region is clipped to the viewport of the
	/// nearest enclosing ScrollViewer so it does not paint over content scrolled out of view.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class CysarenBaseHwndHost : HwndHost
	{
		public CysarenBaseHwndHost()
			: base()
		{
			LicenseGuard<ShellLicenseChecker>.GetInstance().CheckDemoLicense();
		}

		private ScrollViewer m_Scroller = null;
		private Window m_MainWindow = null;

		public Window MainWindow
		{
			get
			{
				// Resolved once and cached; if read before the control is in a window, the null
				// result is not cached and the lookup repeats on the next read.
				if (this.m_MainWindow == null)
					this.m_MainWindow = Window.GetWindow(this);

				return this.m_MainWindow;
			}
		}

		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			base.OnVisualParentChanged(oldParent);

			// Locate Scroller in logical tree, storing reference for later
			FrameworkElement parent = this.Parent as FrameworkElement;
			// Reset first, so a control moved out of a ScrollViewer stops clipping instead of
			// keeping the old reference.
			this.m_Scroller = null;

			while (parent != null)
			{
				if (parent is ScrollViewer)
				{
					// found it
					this.m_Scroller = (ScrollViewer)parent;
					break;
				}
				else
				{
					parent = parent.Parent as FrameworkElement;
				}
			}
		}

		protected override void OnWindowPositionChanged(Rect rcBoundingBox)
		{
			base.OnWindowPositionChanged(rcBoundingBox);

			// If we are part of a ScrollViewer, we have to explicitly clip, since WM_NCPAINT can bleed through the parent
			if (m_Scroller == null) return;

			// get the visible area of the ScrollViewer
			GeneralTransform transform = m_Scroller.TransformToAncestor(this.MainWindow);
			// The viewport starts at the ScrollViewer's own origin, so width and height alone
			// describe the visible area before it is mapped into window coordinates.
			Rect scrollArea = new Rect(new Size(m_Scroller.ViewportWidth, m_Scroller.ViewportHeight));

			scrollArea = transform.TransformBounds(scrollArea);

			// An empty intersection means the host is fully scrolled out of view; the empty rect
			// is passed on to Clip unchanged.
			Rect hwndBoundingBox = Rect.Intersect(scrollArea, rcBoundingBox);


			//Change the value of rcBoundingBox to
			//not be outside the visible part of the parent control. 
			if (!hwndBoundingBox.IsEmpty)
			{
				//Map the visible area back relative to this control, so it can be used for clipping.
				hwndBoundingBox = this.MainWindow.TransformToDescendant(this).TransformBounds(hwndBoundingBox);
			}

			// Runs even when no part is visible, so the region shrinks to nothing rather than
			// keeping a stale visible area.
			Clip(hwndBoundingBox);

		}

		#region DrawingCode4ClippingInHWHost
		private void Clip(Rect hwndBoundingBox)
		{


			// The Graphics object is needed only to turn the Region into an HRGN for this window
			// handle, and it is disposed as soon as the call returns.
			Drawing.Graphics g = Drawing.Graphics.FromHwnd(this.Handle);

			try
			{
				// Clip the region
				NativeMethods.SetWindowRgn(this.Handle, new Drawing.Region(hwndBoundingBox.ToRectangleF()).GetHrgn(g), true);
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}

		}

		#endregion




		//******************************************************************************************************************************
		//Hosting child window is created in the Build WindowCore method. Since we are wrapping a window, we have to override 
		//Build WindowCore. In the BuildWindowCore method, the procedure is simple: create a window with CreateWindowEx, and return a HandleRef 
		//that wraps the HWND for the newly created window.
		protected override HandleRef BuildWindowCore(HandleRef hwndParent)
		{
			IntPtr hwndParrent = IntPtr.Zero;

			// A zero-size "static" child window; its real size and position are set later by
			// HwndHost layout.
			hwndParrent = NativeMethods.CreateWindowEx(
					0,
					"static",
					string.Empty,
					0x50000000, // WS_CHILD | WS_VISIBLE
					0, 0,
					0, 0,
					hwndParent.Handle,
					(IntPtr)2,
					IntPtr.Zero,
					0);

			return new HandleRef(this, hwndParrent);
		}

		protected override void DestroyWindowCore(HandleRef hwnd)
		{
			NativeMethods.CloseWindow(hwnd.Handle);
		}

		protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			base.WndProc(hwnd, msg, wParam, lParam, ref handled);
			// The base result is ignored and every message still goes to DefWindowProc, even when
			// handled is set.
			return NativeMethods.DefWindowProc(hwnd, (UInt32)msg, wParam, lParam);
		}

	}

	internal static class RectangleExtensions
	{
		internal static System.Drawing.RectangleF ToRectangleF(this Rect p_System_Windows_Rect)
		{
			// Narrowing double to float can lose precision for very large coordinates; for
			// on-screen sizes this is normally harmless.
			return new System.Drawing.RectangleF((float)p_System_Windows_Rect.X, (float)p_System_Windows_Rect.Y, (float)p_System_Windows_Rect.Width, (float)p_System_Windows_Rect.Height);
		}
	}
#pragma warning restore 1591
}
