/*
 * Keeps the minimum, latest, smoothed and variance values of round-trip samples, with weights of
 * 7/8 for the smoothed value and 3/4 for the variance, and derives the probe timeout from them.
 * Before the first sample, the getters fall back to 333 and 166.
 */
namespace CloudStorage2
{
  internal sealed class RttEstimator
   {
      private int minRtt       =    2147483647;
		private int smoothedRtt   =              0;
		private int rttVar      =              0;
		private int latestRtt      =              0;
		private long firstSampleTime =              0;

      public void UpdateRtt(int sample, int ackDelay)
      {
         if (firstSampleTime == 0)
         {
            firstSampleTime = ArrayHelper.NowMillis();
         }

         latestRtt = sample;

         if (sample < minRtt)
            minRtt = sample;

         if (smoothedRtt == 0)
         {
            smoothedRtt     = sample;
            rttVar = sample/2;
         }
         else
         {
            // Ack delay is subtracted only when the sample stays above minRtt afterwards. Example:
            // smoothed 100, rttVar 50, minRtt 80, sample 120 and delay 10 give sample 110. Then
            // smoothed = (700 + 110) / 8 = 101 and rttVar = (150 + 9) / 4 = 39, using integer
            // division.
            if (minRtt + ackDelay < latestRtt)
               sample = latestRtt - ackDelay;
            smoothedRtt = (7 * smoothedRtt  + sample)/8;
            int deviation = System.Math.Abs( smoothedRtt - sample);
            rttVar = (3 * rttVar + deviation)/4;
         }
      }

      public long GetPtoDuration(long maxAckDelay)
      {
         // With no samples and maxAckDelay 0, this is 333 + max(664, 1) + 0 = 997.
         return GetSmoothedRtt() + System.Math.Max(4 * GetRttVar(), 1) + maxAckDelay;
      }

      public int GetSmoothedRtt()
      {
         if (smoothedRtt == 0)
            return 333;
         else
            return smoothedRtt;
      }

      public int GetRttVar()
      {
         if (rttVar == 0)
            return 166;
         else
            return rttVar;

      }

      public int GetLatestRtt()
      {
         return latestRtt;
      }

      /// <summary>
      /// Time of the first sample, 0 until then. CongestionController uses it to skip
      /// persistent-congestion checks.
      /// </summary>
      public long GetSampleTime()
      {
         return firstSampleTime;
      }

      public override string ToString()
      {
         return "[RTT]: min_rtt("+minRtt+"), smoothed_rtt("+smoothedRtt+"), rttvar("+rttVar+"), latest_rtt("+latestRtt+")";
      }
   } // RttEstimator
}
