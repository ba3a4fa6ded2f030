using System;
using System.Net;

namespace dradaria.agent.module.RemediationModule
{
    /// <summary>
    /// class that fix the "Some pipelined connections were closed" exception on .NET Framework
    /// </summary>
    class NAStorageAdministrationService : dradaria.agent.framework.amt.StorageAdministrationService
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // The cast assumes the base returns an HttpWebRequest; any other type throws.
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
            // Keep-alive is turned off so every call opens a new connection.
            request.KeepAlive = false;
            return request;
        }
    }
}
