/*
 * Declares blittable structures that mirror the native SendInput input records so mouse, keyboard
 * and hardware events can be marshalled to native code. It also declares a dispatcher contract
 * that receives a batch of these records.
 */
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager
{

    //////////////////////////////////////////////////////////////////////////////
    // SendInput structures

    [StructLayout(LayoutKind.Sequential)]
    public struct INPUT
    {
        /// <summary>
        /// Chooses which member of Data is read. The field order must stay sequential so that
        /// native code finds Data right after Type.
        /// </summary>
        public uint Type;
        public MOUSEKEYBDHARDWAREINPUT Data;
    }

    /// <summary>
    /// All three members start at offset zero, so they overlap and only the one matching INPUT.Type
    /// holds meaningful data. The union is as large as its largest member.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MOUSEKEYBDHARDWAREINPUT
    {
        [FieldOffset(0)]
        public MOUSEINPUT Mouse;

        [FieldOffset(0)]
        public KEYBDINPUT Keyboard;

        [FieldOffset(0)]
        public HARDWAREINPUT Hardware;
    } // MouseKeybdHardwareInputUnion

    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEINPUT
    {
        public int X;
        public int Y;

        public uint MouseData;
        public uint Flags;
        public uint Time;
        /// <summary>
        /// IntPtr changes size with the process bitness, so the marshalled struct size differs
        /// between 32-bit and 64-bit processes.
        /// </summary>
        public System.IntPtr ExtraInfo;
    } // MOUSEINPUT

    [StructLayout(LayoutKind.Sequential)]
    public struct KEYBDINPUT
    {
        public ushort KeyCode;
        public ushort Scan;
        public uint Flags;
        public uint Time;
        public System.IntPtr ExtraInfo;
    } // KEYBDINPUT

    [StructLayout(LayoutKind.Sequential)]
    public struct HARDWAREINPUT
    {
        public uint Msg;
        public ushort ParamL;
        public ushort ParamH;
    } // HARDWAREINPUT

    
    //////////////////////////////////////////////////////////////////////////////
    //interface

    public interface IInputMessageDispatcher
    {
        uint DispatchInput(INPUT[] inputs);
    }
}
