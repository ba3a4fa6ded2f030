using System;

namespace Daldevel.Vnc.Native
{
    /// <summary>
    /// 008's zero-terminated UTF-8 string under this namespace.
    /// </summary>
    public class CString : Daldevel.Rdp.Native.CString
    {
        public CString(string str) : base(str)
        {
        }

        public static implicit operator CString(string str)
        {
            return new CString(str);
        }
    }

    public static class CStringExtensions
    {
        public static string FromCString(this IntPtr ptr, int length = 0)
        {
            return Daldevel.Rdp.Native.CStringExtensions.FromCString(ptr, length);
        }
    }
}
