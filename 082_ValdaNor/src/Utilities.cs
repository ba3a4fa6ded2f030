/*
 * Static helpers that format byte counts as readable sizes, hash strings to hex MD5, append
 * timestamped lines to a log file, and check whether Windows reports a Server Core product type.
 * The methods keep no state of their own. The logger reads its file name from varglobal on every
 * call. The core check passes the running OS version to the kernel32 GetProductInfo export and
 * compares the returned code with the constants below.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ValdaNor
{
    public class Utilities
    {
        #region helpers
        /// <summary>
        /// Native import used by IsCoreOs. Its bool result is ignored there, and only the product
        /// code written to the out parameter is used.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool GetProductInfo(
         int dwOSMajorVersion,
         int dwOSMinorVersion,
         int dwSpMajorVersion,
         int dwSpMinorVersion,
         out int pdwReturnedProductType);

        /// <summary>
        /// Product type codes from GetProductInfo. IsCoreOs reads only the three *_SERVER_CORE
        /// values.
        /// </summary>
        private const uint PRODUCT_BUSINESS = 0x00000006;
        private const uint PRODUCT_BUSINESS_N = 0x0000000A;
        private const uint PRODUCT_CLUSTER_SERVER = 0x0000000C;
        private const uint PRODUCT_DATACENTER_SERVER = 0x00000008;
        private const uint PRODUCT_DATACENTER_SERVER_CORE = 0x0000000C;
        private const uint PRODUCT_ENTERPRISE = 0x00000004;
        private const uint PRODUCT_ENTERPRISE_N = 0x0000001B;
        private const uint PRODUCT_ENTERPRISE_SERVER = 0x0000000A;
        private const uint PRODUCT_ENTERPRISE_SERVER_CORE = 0x0000000E;
        private const uint PRODUCT_ENTERPRISE_SERVER_IA64 = 0x0000000F;
        private const uint PRODUCT_HOME_BASIC = 0x00000002;
        private const uint PRODUCT_HOME_BASIC_N = 0x00000005;
        private const uint PRODUCT_HOME_PREMIUM = 0x00000003;
        private const uint PRODUCT_HOME_PREMIUM_N = 0x0000001A;
        private const uint PRODUCT_HOME_SERVER = 0x0000000D;
        private const uint PRODUCT_SERVER_FOR_SMALLBUSINESS = 0x00000012;
        private const uint PRODUCT_SMALLBUSINESS_SERVER = 0x00000009;
        private const uint PRODUCT_SMALLBUSINESS_SERVER_PREMIUM = 0x00000013;
        private const uint PRODUCT_STANDARD_SERVER = 0x00000007;
        private const uint PRODUCT_STANDARD_SERVER_CORE = 0x0000000D;
        private const uint PRODUCT_STARTER = 0x0000000B;
        private const uint PRODUCT_STORAGE_ENTERPRISE_SERVER = 0x00000011;
        private const uint PRODUCT_STORAGE_EXPRESS_SERVER = 0x0000000E;
        private const uint PRODUCT_STORAGE_STANDARD_SERVER = 0x0000000F;
        private const uint PRODUCT_STORAGE_WORKGROUP_SERVER = 0x00000010;
        private const uint PRODUCT_UNDEFINED = 0x00000000;
        private const uint PRODUCT_ULTIMATE = 0x00000001;
        private const uint PRODUCT_ULTIMATE_N = 0x0000001C;
        private const uint PRODUCT_WEB_SERVER = 0x0000000B;
        private const uint PRODUCT_UNLICENSED = 0xABCDABCD;

        /// <summary>
        /// Returns an empty string for null. The sign is kept, since the shifts below use i rather
        /// than its absolute value. The unit is chosen by the absolute value.
        /// </summary>
        public static string GetBytesReadable(long? i)
        {
            if (i == null) return "";
            // Get absolute value
            long absolute_i = (i < 0 ? -i : i) ?? default(long);
            // Determine the suffix and readable value
            string suffix;
            double readable;
            // Each branch shifts the value down by 10 bits less than its unit needs, and the
            // shared division by 1024 supplies the last 10 bits as a fraction. For example,
            // 1,572,864 passes the MB test, 1,572,864 >> 10 = 1536, and 1536 / 1024 gives "1.5
            // MB".
            if (absolute_i >= 0x1000000000000000) // Exabyte
            {
                suffix = "EB";
                readable = (double)(i >> 50);
            }
            else if (absolute_i >= 0x4000000000000) // Petabyte
            {
                suffix = "PB";
                readable = (double)(i >> 40);
            }
            else if (absolute_i >= 0x10000000000) // Terabyte
            {
                suffix = "TB";
                readable = (double)(i >> 30);
            }
            else if (absolute_i >= 0x40000000) // Gigabyte
            {
                suffix = "GB";
                readable = (double)(i >> 20);
            }
            else if (absolute_i >= 0x100000) // Megabyte
            {
                suffix = "MB";
                readable = (double)(i >> 10);
            }
            else if (absolute_i >= 0x400) // Kilobyte
            {
                suffix = "KB";
                // Kilobytes need a total shift of 10, so i is used unshifted and only the later
                // division by 1024 applies.
                readable = (double)i;
            }
            else
            {
                // Values below 1024 are printed as whole bytes, such as "512 B", with no fraction.
                return i?.ToString("0 B") ?? ""; // Byte
            }
            // Divide by 1024 to get fractional value
            readable = (readable / 1024);
            // Return formatted number with suffix
            return readable.ToString("0.### ") + suffix;
        }
        /// <summary>
        /// Returns 32 uppercase hex digits, two for each of the 16 hash bytes.
        /// </summary>
        internal static string HashMD5(string input)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // ASCII encoding means characters outside ASCII do not keep their own bytes, so
            // different non-ASCII strings can produce the same hash.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)  // For each byte in the computed list
                sb.Append(hash[i].ToString("X2")); // Hex format -> string (each byte will be two hex digits)
            return sb.ToString();                  // Return the full hex string (should be 32 digits in length)
        }

        /// <summary>
        /// Appends one line, timestamp then message, to the file named by
        /// varglobal.default_log_filename.
        /// </summary>
        internal static void log(string msg)
        {
            string log_file_name = varglobal.default_log_filename;
            DateTime dtNow = DateTime.Now;
            // The format gives day-month-year with an unpadded 24-hour hour, for example
            // "05-03-2021 9:07:42".
            string log_msg = dtNow.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
            try
            {
                // The second argument opens the file in append mode, so the file is created if
                // missing and earlier entries are kept.
                System.IO.StreamWriter f = new System.IO.StreamWriter(log_file_name, true);
                f.WriteLine(log_msg);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                // avoid problems with locked file   
                return;
            }
        }

        /// <summary>
        /// Returns true only when the product code equals one of the three core constants.
        /// </summary>
        internal static bool IsCoreOs()
        {
            try
            {
                //get version
                var _MajorVersion = Environment.OSVersion.Version.Major;
                var _MinorVersion = Environment.OSVersion.Version.Minor;

                int res;
                // Both service pack numbers are passed as 0, and only the major and minor OS
                // versions come from the running system.
                GetProductInfo(_MajorVersion, _MinorVersion, 0, 0, out res);

                // The signed result is cast to uint so it can be compared with the unsigned
                // constants.
                switch ((uint)res)
                {
                    case PRODUCT_DATACENTER_SERVER_CORE:
                        return true;
                    case PRODUCT_ENTERPRISE_SERVER_CORE:
                        return true;
                    case PRODUCT_STANDARD_SERVER_CORE:
                        return true;
                    default:
                        return false;
                }
            }
            catch
            {
                // Any failure, including a failed native call, is reported as not core.
                return false;
            }
        }
        #endregion
    }
}
