/*
 * Connection-wide flow control built on FlowControlBase. Stream controllers forward their byte
 * counts here, and a connection update is queued through QueueMaxData(false, -1) once the receive
 * window runs low. Its RecordUpdateTime hides the base version and takes a window size instead of
 * a time.
 */
namespace CloudStorage2
{
  internal sealed class ConnectionFlowControl : FlowControlBase
   {
      internal static byte[]  ScratchBytes;

      public ConnectionFlowControl(QuicConnection connection, long receiveWindow, long maxReceiveWindow) : base(connection)
      {
         ReceiveWindow2     = receiveWindow;
         ReceiveWindowSize2 = receiveWindow;
         MaxReceiveWindow     = maxReceiveWindow;
      }

      public override void OnBytesRead(long count)
      {
         base.OnBytesRead(count);

         // Stays true on each read until GetWindowUpdate raises ReceiveWindow2, so an update can
         // be queued on every read until then.
         if (ShouldUpdateReceiveWindow())
         {
            LogFlowControl("On should update receive window");
            this.Connection.QueueMaxData(false,  -1);
         }
      }

      public override long GetWindowUpdate()
      {
         long windowUpdate = base.GetWindowUpdate();
         return windowUpdate;
      }

      /// <summary>
      /// Raises ReceiveWindowSize2 to windowSize, capped by MaxReceiveWindow, only when that is
      /// larger, then restarts the auto-tune measurement. Because it hides rather than overrides,
      /// only calls through a ConnectionFlowControl reference reach it.
      /// </summary>
      public new void RecordUpdateTime(long windowSize)
      {
         if (windowSize > ReceiveWindowSize2)
         {
            ReceiveWindowSize2 = System.Math.Min(windowSize, MaxReceiveWindow);
            base.RecordUpdateTime( ArrayHelper.NowMillis() );
         }
      }

      public override string ToString()
      {
         return "Connection "+base.ToString();

      }
   } // ConnectionFlowControl
}
