using System;
using System.Text;

namespace CloudStorage2
{
    internal partial class StringUtil
    {
        /// <summary>
        /// RFC 4716 text (the SSH2 key files): "---- BEGIN label ----" with dashes of the count, a
        /// quoted Comment header when the comment is not empty, the base64 body in lines of
        /// lineLength, and "---- END label ----".
        /// </summary>
        public static byte[] Q(byte[] data, string label, int dashes, int lineLength, string comment)
        {
            string dash = new string('-', dashes);
            StringBuilder text = new StringBuilder(dash + " BEGIN " + label + " " + dash + "\r\n");
            if (!string.IsNullOrEmpty(comment)) text.Append("Comment: \"" + comment + "\"\r\n");
            text.Append(Encoding.ASCII.GetString(ByteArrayHelper.Base64Lines(data, 0, data.Length, true, lineLength))).Append("\r\n");
            text.Append(dash + " END " + label + " " + dash + "\r\n");
            return Encoding.ASCII.GetBytes(text.ToString());
        }
    }
}
