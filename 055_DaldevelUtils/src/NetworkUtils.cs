/*
 * Keeps the host's public IPv4 address in a static cache that a background timer clears about once
 * an hour. The static constructor starts a one-minute timer whose ticks count up to 60 and then
 * reset the cache to null. GetPublicIPAddress serves the cached value when present and otherwise
 * fetches it from a web service. A failed fetch caches an empty string, which stays in place until
 * the next reset.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Timers;
using System.Text.RegularExpressions;

namespace Daldevel.Utils
{
    public static class NetworkUtils
    {
        private static string publicIP = null;

        static NetworkUtils()
        {
            Timer aTimer = new Timer();
            aTimer.Elapsed += new ElapsedEventHandler(PublicIPTimerTick);
            // 60000 ms is one minute, so sixty ticks make the hourly reset.
            aTimer.Interval = 60000;
            aTimer.Start();
        }

        private static int publicIPTimerCount { get; set; }

        /// <summary>
        /// Runs on a timer thread and shares publicIP with callers of GetPublicIPAddress.
        /// </summary>
        private static void PublicIPTimerTick(Object sender, EventArgs e)
        {
            publicIPTimerCount++;

            if (publicIPTimerCount < 60) //Wait for an hour 
                return;

            publicIPTimerCount = 0;
            publicIP = null;
        }

        /// <summary>
        /// Return the host public IP, fallback can add a delay while trying to retreive the information
        /// </summary>
        /// <param name="fallback">Try to retrieve value if not cached</param>
        /// <returns></returns>
        public static string GetPublicIPAddress(bool fallback = true)
        {
            if (publicIP != null)
                return publicIP;


            // With fallback false, nothing is downloaded and null tells the caller the cache is
            // empty.
            if (!fallback)
                return null;

            try
            {
                WebClient wc = new WebClient();
                var result = wc.DownloadString("https://daldevel.net/GetPublicIp.ashx");

                result = new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}").Matches(result)[0].ToString();

                publicIP = result;
                return result;
            }
            catch (Exception)
            {
                // An empty string is not null, so later calls return it at once until the timer
                // clears it.
                publicIP = string.Empty;
                return string.Empty;
            }
        }
    }
}
