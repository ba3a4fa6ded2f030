using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
#if __MACOS__
using AppKit;
using Daldevel.Drawing;
#elif __WINDOWS__
using System.Drawing;
using Daldevel.Forms;
#endif


namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class GravatarManager
    {
        public static readonly string[] AvatarBackgroundColors =
        {
            "#F44336", "#FF4081", "#9C27B0", "#673AB7", "#3F51B5", "#2196F3", "#03A9F4", "#00BCD4", "#009688",
            "#4CAF50", "#8BC34A", "#CDDC39", "#FFEB3B", "#FFC107", "#FF9800", "#FF5722", "#795548", "#607D8B"
        };
        
        public static int DefaultSize { get; private set; } = 80;

        /// <summary>
        /// The avatar service (the program's -gravatar option points it elsewhere).
        /// </summary>
        public static string ServerUrl { get; set; } = "https://www.gravatar.com";

        public static Daldevel.Drawing.Image GetGravatar(string email, string displayName = null)
        {
            if (string.IsNullOrEmpty(email)) return null;

            string url = GetGravatarUrl(email, displayName);
          
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    using (Stream stream = webClient.OpenRead(url))
                    {
                        NSImage image = null;

                        if (stream != null)
                        {

                            image = NSImage.FromStream(stream);
                            stream.Flush();
                        }

                        return image;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
            }

            return null;
        }

        public static string GetGravatarUrl(string email, string displayName = null, int size = 0)
        {
            if (string.IsNullOrEmpty(email)) return null;
            if (string.IsNullOrEmpty(displayName)) displayName = email;

            if (size <= 0) size = DefaultSize;

            string normalizedEmail = MD5Hash(email.ToLowerInvariant());
            return String.Format(ServerUrl + "/avatar/{0}?s={1}&d={2}", normalizedEmail, size, GetDefaultGravatar(displayName, size));
        }

        private static string MD5Hash(string input)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes(input));
            return BitConverter.ToString(hash).ToLower().Replace("-", String.Empty);
        }

        private static string GetDefaultGravatar(string text, int size)
        {
            string escapedText = Uri.EscapeDataString(text);
            string backgroundColor = AvatarBackgroundColors[text.Sum(t => t) % AvatarBackgroundColors.Length];
            return string.Format("https://daldevel.net/gravatar-avatar-generator/%3Ftext={0}%26size={1}%26bc={2}%26fc={3}", escapedText, size, Uri.EscapeDataString(backgroundColor), "FFFFFF");
        }
    }
}
