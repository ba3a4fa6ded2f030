/*
 * Hosts a native preview-handler window inside WPF layout, with the actual loading, showing and
 * resizing done by a factory built from a CLSID and a worker pool. Load hides the control and
 * registers a callback. When loading completes, OnCommonPreviewHandlerLoaded makes the control
 * visible and forwards the result to the element passed to the constructor. While a load is
 * pending, size changes don't trigger a resize.
 */
using System;
using System.Threading;
using System.Windows;


namespace Cysaren.Shell.WPF.Controls
{
    internal partial class ShellPreviewHost : CysarenBaseHwndHost, IShellPreviewHandler, ICommonPreviewHandlerHost
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_ERASEBKGND = 0x0014;

        private ShellFilePreview owner;
        private ICommonPreviewHandlerHost host;
        private bool isLoading;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            switch (msg)
            {
                // Paint and background-erase messages are flagged as handled, then still passed on
                // to the base procedure.
                case WM_PAINT: handled = true; break;
                case WM_ERASEBKGND: handled = true; break;
            }

            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        public ShellPreviewHost(FrameworkElement p_FrameworkElement, Guid p_CLSID, WorkerThreadPool p_WorkerThreadPool)
        {
            // The same element is cast two ways; either field is null if the element lacks that
            // type, and Unload and GetSynchronizationContext dereference owner.
            this.owner = p_FrameworkElement as ShellFilePreview;
            this.previewHandlerFactory = new ComPreviewHandlerFactory(p_CLSID, p_WorkerThreadPool);
            this.host = p_FrameworkElement as ICommonPreviewHandlerHost;
        }

        public bool Load(ICommonPreviewHandlerHost p_Parent, string p_Path, ItemIdList p_AbsolutePidl)
        {
            // Blocks OnRenderSizeChanged from resizing until the loaded callback clears this flag.
            this.isLoading = true;
            this.previewHandlerFactory.SetLoadedCallback(new ComPreviewHandlerFactory.LoadedCallback(this.OnCommonPreviewHandlerLoaded));
            // Stays hidden until OnCommonPreviewHandlerLoaded sets it visible.
            this.Visibility = Visibility.Hidden;
            // This control, not p_Parent, is given to the factory as host, so display-rect, handle
            // and callback queries come here.
            return ((IComPreviewHandler) this.previewHandlerFactory).Load((ICommonPreviewHandlerHost) this, p_Path, p_AbsolutePidl);
        }

        public void Unload()
        {
            if (this.previewHandlerFactory != null)
                ((IComPreviewHandler) this.previewHandlerFactory).Unload();
            // Runs even when no factory exists.
            this.owner.RemoveFromGrid(this);
        }

        public void Resize()
        {
            ((IComPreviewHandler) this.previewHandlerFactory).Resize();
        }

        public void Show()
        {
            Visibility visibility = this.Visibility;
            try
            {
                // The original visibility is restored in the finally block even if the handler's
                // Show throws.
                this.Visibility = Visibility.Hidden;
                ((IComPreviewHandler) this.previewHandlerFactory).Show();
            }
            finally
            {
                this.Visibility = visibility;
            }
        }

        public void OnCommonPreviewHandlerLoaded(IShellPreviewHandler sender, ItemIdList pItemIdList, Boolean succeeded, Exception loadException)
        {
            this.isLoading = false;
            this.Visibility = Visibility.Visible;
            // Forwarded with this control as sender, whether or not the load succeeded.
            this.host.OnCommonPreviewHandlerLoaded((IShellPreviewHandler) this, pItemIdList, succeeded, loadException);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // An unbounded dimension, such as height inside a vertical StackPanel, yields 0x0;
            // otherwise the control takes all available space.
            if (double.IsPositiveInfinity(availableSize.Height) || double.IsPositiveInfinity(availableSize.Width))
                return new Size(0.0, 0.0);
            return availableSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (this.host != null && !this.isLoading)
                ((IComPreviewHandler) this.previewHandlerFactory).Resize();
            base.OnRenderSizeChanged(sizeInfo);
        }

        public SynchronizationContext GetSynchronizationContext()
        {
            return this.owner.GetUiSyncContext();
        }

        RECT ICommonPreviewHandlerHost.GetDisplayRect()
        {
            // Sizes are truncated to whole pixels: an actual size of 120.7 by 80.2 gives a
            // rectangle of 120 by 80 at the origin.
            Rect rect = new Rect(0.0, 0.0, (double) (int) this.ActualWidth, (double) (int) this.ActualHeight);
            return new RECT((int) rect.Left, (int) rect.Top, (int) rect.Width, (int) rect.Height);
        }

        public IntPtr GetWindowHandle()
        {
            return this.Handle;
        }
    }
}
