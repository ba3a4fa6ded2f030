/*
 * Per-stream flow control that also drives the connection's controller. Bytes read and sent are
 * counted on the stream and then forwarded to the connection, and the usable send window is the
 * smaller of the two. Stream updates are queued through QueueMaxData(true, streamId). Growth of
 * the stream window pushes the connection window toward 1.5 times the new stream size.
 */
namespace CloudStorage2
{
  internal sealed class StreamFlowControl : FlowControlBase
   {
      private ConnectionFlowControl connectionFlowControl = null;
      private long streamId = 0;
      private bool isClosed = false;

      public StreamFlowControl(QuicConnection connection, long streamId, long receiveWindow, long maxReceiveWindow, long sendWindow) : base(connection)
      {
         connectionFlowControl = connection.ConnectionFlow();
         this.streamId = streamId;
         isClosed = false;

         ReceiveWindow2     = receiveWindow;
         ReceiveWindowSize2 = receiveWindow;
         MaxReceiveWindow     = maxReceiveWindow;
         SendWindow2 = sendWindow;
      }

      public override void OnBytesRead(long count)
      {
         base.OnBytesRead(count);

         if (ShouldUpdateStreamWindow())
         {
            LogFlowControl("On should update receive window");
            this.Connection.QueueMaxData(true, streamId);
         }

         // Forwarded after the stream's own check, so the connection may queue its own update in
         // the same call.
         connectionFlowControl.OnBytesRead(count);
      }

      public override void OnBytesSent(long count)
      {
         base.OnBytesSent(count);
         connectionFlowControl.OnBytesSent(count);
      }

      public override long GetAvailableSendWindow()
      {
         // Example: 500 bytes left on the stream and 200 on the connection allow 200.
         return System.Math.Min(base.GetAvailableSendWindow(), connectionFlowControl.GetAvailableSendWindow());
      }

      public bool ShouldUpdateStreamWindow()
      {
         return !isClosed && base.ShouldUpdateReceiveWindow();
      }

      public override long GetWindowUpdate()
      {
         if (isClosed)
            return 0;

         long previousSize = ReceiveWindowSize2;

         long windowUpdate = base.GetWindowUpdate();

         if (ReceiveWindowSize2 > previousSize)
         {
            // Resolves to ConnectionFlowControl.RecordUpdateTime, which treats the value as a
            // window size. A stream grown to 2000 asks for 3000, which is taken only if larger
            // than the connection's current size and is capped by its maximum.
            connectionFlowControl.RecordUpdateTime( (long) (1.5 * ReceiveWindowSize2) );
         }

         return windowUpdate;
      }

      public override string ToString()
      {
         return "StreamID("+streamId+"), "+base.ToString();
      }
   } // StreamFlowControl
}
