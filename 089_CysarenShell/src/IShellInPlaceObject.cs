/*
 * Declares a COM interface that derives directly from IUnknown, with methods for activation, focus
 * queries and accelerator translation.
 */
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Cysaren.Shell
{
    [ComImport]
    [Guid("68284fAA-6A48-11D0-8c78-00C04fd918b4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IShellInPlaceObject
    {
        /// <summary>
        /// PreserveSig makes each method return its raw HRESULT as an int instead of throwing.
        /// </summary>
        [PreserveSig]
        int UIActivateIO(bool fActivate, ref MSG pMsg);

        [PreserveSig]
        int HasFocusIO();

        [PreserveSig]
        int TranslateAcceleratorIO(ref MSG pMsg);
    }
}
