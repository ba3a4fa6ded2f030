/*
 * Declares COM interop contracts for shell drag-and-drop. A source-side helper sets up a drag
 * image either from a bitmap described by ShDragImage or from a window. A target-side helper is
 * told of enter, over, leave and drop events and can show or hide the image, and a drop-source
 * interface declares the callbacks for continuing the drag and giving feedback. Each interface is
 * bound by its GUID with an IUnknown layout, so the runtime calls members by declaration order and
 * reordering them would break the calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cysaren.Shell.Com
{
    [ComImport]
    [ComVisible(true)]
    [Guid("83E07D0D-0C5F-4163-BF1A-60B274051E40")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragSourceHelper2
    {
        /// <summary>
        /// This member is not PreserveSig, so a failing HRESULT from the native side reaches .NET
        /// as an exception rather than a return value.
        /// </summary>
        void InitializeFromBitmap([In][MarshalAs(UnmanagedType.Struct)] ref ShDragImage dragImage, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject);

        void InitializeFromWindow([In] IntPtr hwnd, [System.Runtime.InteropServices.In] ref Point pt, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject);

        void SetFlags([System.Runtime.InteropServices.In] int dwFlags);
    }

    /// <summary>
    /// A C# struct is laid out sequentially by default, so the order of these fields is the order
    /// the native side reads them in.
    /// </summary>
    public struct ShDragImage
    {
        public Size sizeDragImage;

        public Point ptOffset;

        public IntPtr hbmpDragImage;

        public Color crColorKey;
    }

    [ComImport]
    [ComVisible(true)]
    [Guid("4657278B-411B-11D2-839A-00C04FD918D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDropTargetHelper
    {
        /// <summary>
        /// Each helper call returns the raw HRESULT, and no exception is thrown on failure, so
        /// callers must check the result themselves.
        /// </summary>
        [PreserveSig]
        int DragEnter([System.Runtime.InteropServices.In] IntPtr hwndTarget, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject, [System.Runtime.InteropServices.In] ref Point pt, [System.Runtime.InteropServices.In] System.Windows.Forms.DragDropEffects effect);

        [PreserveSig]
        int DragLeave();

        [PreserveSig]
        int DragOver([System.Runtime.InteropServices.In] ref Point pt, [System.Runtime.InteropServices.In] System.Windows.Forms.DragDropEffects effect);

        [PreserveSig]
        int Drop([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject, [System.Runtime.InteropServices.In] ref Point pt, [System.Runtime.InteropServices.In] System.Windows.Forms.DragDropEffects effect);

        [PreserveSig]
        int Show([System.Runtime.InteropServices.In] bool show);
    }

    /// <summary>
    /// These two members keep PreserveSig, so their return codes cross to the native caller as-is.
    /// </summary>
    [ComImport]
    [ComVisible(true)]
    [Guid("00000121-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDropSource
    {
        [PreserveSig]
        int QueryContinueDrag(bool pEscapePressed, int pKeyState);

        [PreserveSig]
        int GiveFeedback(int dwEffect);
    }
}
