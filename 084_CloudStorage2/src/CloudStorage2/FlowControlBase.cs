/*
 * Shared flow-control arithmetic for connection and stream controllers. On the send side, bytes
 * sent are compared with the peer's limit SendWindow2, which UpdateSendWindow only raises. On the
 * receive side, bytes read are compared with the advertised absolute limit ReceiveWindow2, and
 * ReceiveWindowSize2 is added on each update. GetWindowUpdate both decides and applies an update,
 * and it doubles the size when much of a window was read within a few round trips. Subclasses
 * decide when to queue updates.
 */
namespace CloudStorage2
{
  internal partial class FlowControlBase
   {
      protected internal long BytesSent2;
      protected internal long SendWindow2;
      /// <summary>
      /// The send limit at which blocking was last reported.
      /// </summary>
      protected internal long BlockedOffset2;
      protected internal long BytesRead2;
      protected internal long PendingWindowOffset;
      protected internal long ReceiveWindow2;
      protected internal long ReceiveWindowSize2;
      protected internal long MaxReceiveWindow;
      protected internal long LastUpdateTime;
      protected internal long LastUpdateBytesRead;
      protected internal RttEstimator Rtt;
      protected internal QuicConnection Connection;

      public FlowControlBase(QuicConnection connection)
      {
         BytesSent2 = 0;
         SendWindow2 = 0;
         BlockedOffset2 = 0;
         BytesRead2 = 0;
         PendingWindowOffset = 0;
         ReceiveWindow2 = 0;
         ReceiveWindowSize2 = 0;
         MaxReceiveWindow = 0;
         LastUpdateTime = 0;
         LastUpdateBytesRead = 0;

         this.Connection = connection;
         Rtt = connection.RoundTripEstimator();
      }

      public long GetBlockedOffset() { return BlockedOffset2; }

      /// <summary>
      /// Returns true once per send limit: only when nothing can be sent and this limit has not yet
      /// been recorded as blocked.
      /// </summary>
      public bool TryAdvanceBlockedOffset()
      {
         if ((GetAvailableSendWindow() != 0) || (SendWindow2 == BlockedOffset2))
         {
            return false;
         }
         else
         {
            BlockedOffset2 = SendWindow2;
            return true;
         }
      }

      public virtual long GetAvailableSendWindow()
      {
         // Clamped, so a sender already past the limit sees 0 and not a negative value.
         if (BytesSent2 > SendWindow2)
            return 0;
         else
            return SendWindow2 - BytesSent2;
      }

      public void UpdateSendWindow(long sendWindow)
      {
         // Equal or smaller limits are ignored, so a stale update cannot shrink the window.
         if (sendWindow > SendWindow2)
         {
            SendWindow2 = sendWindow;
            LogFlowControl("On update send window");
         }
      }

      public virtual void OnBytesSent(long count)
      {
         BytesSent2 += count;
      }

      public virtual void OnBytesRead(long count)
      {
         // The first read starts the auto-tune interval while LastUpdateBytesRead is still 0.
         if (BytesRead2 == 0)
         {
            RecordUpdateTime( ArrayHelper.NowMillis() );
         }
         BytesRead2 += count;
      }

      public virtual long GetWindowUpdate()
      {
         if (!ShouldUpdateReceiveWindow())
            return 0;

         AutoTuneReceiveWindow();

         // Example: after 760 bytes read with size 1000, the new limit is 1760.
         ReceiveWindow2 = BytesRead2 + ReceiveWindowSize2;

         return ReceiveWindow2;
      }

      protected internal virtual bool ShouldUpdateReceiveWindow()
      {
         long remaining = ReceiveWindow2 - BytesRead2;
         // Example: with size 1000 and limit 1000, reading 750 bytes leaves 250, which is at most
         // a quarter, so an update is due.
         return remaining <= ReceiveWindowSize2 * 0.25;
      }

      protected internal void AutoTuneReceiveWindow()
      {
         long bytesSinceUpdate = BytesRead2 - LastUpdateBytesRead;
         // Tunes only once more than half a window has been read since the last update.
         if (!(bytesSinceUpdate > ReceiveWindowSize2 / 2))
         {
            return;
         }

         int smoothedRtt = Rtt.GetSmoothedRtt();
         if (smoothedRtt == 0)
         {
            return;
         }

         float windowFraction = (float) bytesSinceUpdate / ReceiveWindowSize2;
         long now = ArrayHelper.NowMillis();
         // Example: size 1000 and 600 bytes since the last update give fraction 0.6. With smoothed
         // RTT 100 the bound is 240, so 600 bytes in 200 double the size to 2000, capped by
         // MaxReceiveWindow. The time is recorded either way.
         if (now - LastUpdateTime < 4 * windowFraction * smoothedRtt)
         {
            ReceiveWindowSize2 = System.Math.Min(2 * ReceiveWindowSize2, MaxReceiveWindow);
         }
         RecordUpdateTime( now );
      }
      /// <summary>
      /// Starts the next measurement at the given time, from the current bytes read.
      /// </summary>
      protected internal void RecordUpdateTime(long time)
      {
         LastUpdateTime = time;
         LastUpdateBytesRead = BytesRead2;
      }

      public void LogFlowControl(string message)
      {
         // Logs only when UpdateDeadline returns true.
         if (this.Connection.UpdateDeadline())
         {
            this.Connection.DebugLog("[FLOW CONTROL] " + message + ", " + ToString() );
         }
      }

      public override string ToString()
      {
         return "BytesSent(" + BytesSent2 + "), SendWindow(" + SendWindow2 + "), BlockedOffset(" + BlockedOffset2 + "), BytesRead(" + BytesRead2 + "), ReceiveWindow(" + ReceiveWindow2 + "), ReceiveWindowSize(" + ReceiveWindowSize2 + ")";
      }
   } // FlowControlBase
}
