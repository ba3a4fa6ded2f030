/*
 * Part of HttpSession: WriteAsync appends bytes to RequestHeaders when it exists, adds a to
 * bytesReceived and passes the data on to WriteDataAsync. SendAsync and LogAsync raise the sink's
 * connected and disconnected events and do nothing without a sink.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class HttpSession : HttpClientBase
    {
        private async Task WriteAsync(int a, byte[] b)
        {
            if (this.RequestHeaders != null)
                this.RequestHeaders.AppendBytes(b, 0, b.Length);

            this.bytesReceived = (this.bytesReceived + a);

            await this.WriteDataAsync(a, b);
        }

        private async Task SendAsync(int a, string b)
        {
            if (this.eventSink != null)
                this.eventSink.FireConnected(a, b);
        }   
        
        private async Task LogAsync(int a, string b)
        {
            if (this.eventSink != null)
                this.eventSink.FireDisconnected(a, b);
        }
    }
}
