/*
 * Holds internal interop definitions: a bit-flag set of header states, plus COM declarations for
 * input-object activation, focus and accelerator handling, and for drop-target callbacks. Every
 * COM member here keeps PreserveSig, so each returns its raw HRESULT instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cysaren.Shell
{
    /// <summary>
    /// Each member is a distinct power of two, so states combine with bitwise OR and are tested
    /// with AND. For example, Visible | Sortable is 3 and Folder | Cut is 0x280.
    /// </summary>
    [Flags]
    internal enum HeaderFlags
    {
        Visible = 1,
        Sortable = 2,
        Resizable = 4,
        Draggable = 8,
        Editable = 0x10,
        Frozen = 0x20,
        Loaded = 0x40,
        Folder = 0x80,
        Enumerable = 0x100,
        Cut = 0x200,
        Marked = 0x400,
        AccessDenied = 0x800,
        BrowserCreated = 0x1000
    }

    [ComImport]
    [Guid("68284faa-6a48-11d0-8c78-00c04fd918b4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IInputObject
    {
        [PreserveSig]
        int UIActivateIO(bool fActivate, ref Message pMsg);

        [PreserveSig]
        int HasFocusIO();

        [PreserveSig]
        int TranslateAcceleratorIO(ref Message pMsg);
    }

    [ComImport]
    [Guid("00000122-0000-0000-c000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDropTarget
    {
        /// <summary>
        /// pdwEffect is passed by reference, so the target can write back the effect it accepts,
        /// while the point is passed by value.
        /// </summary>
        [PreserveSig]
        int DragEnter(System.Runtime.InteropServices.ComTypes.IDataObject pDataObj, int grfKeyState, ScreenPoint pt, ref DragDropEffects pdwEffect);
        [PreserveSig]
        int DragOver(int grfKeyState, ScreenPoint pt, ref DragDropEffects pdwEffect);
        [PreserveSig]
        int DragLeave();
        [PreserveSig]
        int Drop(System.Runtime.InteropServices.ComTypes.IDataObject pDataObj, int grfKeyState, ScreenPoint pt, ref DragDropEffects pdwEffect);
    }
}
