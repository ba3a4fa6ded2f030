/*
 * Pairs a byte array with the HttpWebResponse it came from. The parameterless constructor leaves
 * both null until they are set.
 */
using System;
using System.Net;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WebBrowserStreamBytesResult
    {
        public WebBrowserStreamBytesResult()
        {
        }

        public WebBrowserStreamBytesResult(Byte[] byteArray, HttpWebResponse httpResponse)
        {
            this.ByteArray = byteArray;
            this.HttpResponse = httpResponse;
        }
        
        private byte[] _byteArray;
        public byte[] ByteArray
        {
            get { return _byteArray; }
            set { _byteArray = value; }
        }

        private HttpWebResponse _httpResponse;
        public HttpWebResponse HttpResponse
        {
            get { return _httpResponse; }
            set { _httpResponse = value; }
        }

    }
}
