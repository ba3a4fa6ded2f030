/*
 * Keeps the smoothed RTT, variance, minimum and latest sample from UpdateRtt and combines them
 * into a probe timeout. Before any sample, the getters fall back to 333 and 166.
 */
using System;

namespace CloudStorage2 {
    internal sealed class RttStats {
        private int minRtt = int.MaxValue;
        private int rttVar;
        private int smoothedRtt = 0;
        private int latestRtt;
        private long firstSampleTime = 0;

        public void UpdateRtt(int sample, int ackDelay) {
            if (firstSampleTime == 0) {
                firstSampleTime = Clock.Now();
            }

            latestRtt = sample;
            if (sample < minRtt) minRtt = sample;
            // A sample of 0 leaves smoothedRtt at 0, so the next sample is again treated as the
            // first.
            if (smoothedRtt == 0) {
                smoothedRtt = sample;
                rttVar = sample / 2;
            } else {
                // Example: smoothed 100, rttVar 50, min 90, sample 140 and ackDelay 20. Since 110
                // < 140, 120 is used, and smoothed becomes 820/8 = 102. The deviation of 18 is
                // taken against the new smoothed value, giving rttVar (150 + 18)/4 = 42.
                if (minRtt + ackDelay < latestRtt) sample = latestRtt - ackDelay;
                smoothedRtt = (7 * smoothedRtt + sample) / 8;
                int deviation = Math.Abs(smoothedRtt - sample);
                rttVar = (3 * rttVar + deviation) / 4;
            }
        }

        public long GetProbeTimeout(long maxAckDelay) {
            // With no samples and a maxAckDelay of 25: 333 + 664 + 25 = 1022.
            return GetSmoothedRtt() + Math.Max(4 * GetRttVar(), 1) + maxAckDelay;
        }

        public int GetSmoothedRtt() {
            if (smoothedRtt == 0) return 333;
            return smoothedRtt;
        }

        public int GetRttVar() {
            if (rttVar == 0) return 166;
            return rttVar;
        }

        public int GetLatestRtt() {
            return latestRtt;
        }

        public long GetFirstSampleTime() {
            return firstSampleTime;
        }

        public override string ToString() {
            return "[RTT]: min_rtt(" + minRtt.ToString() + "), smoothed_rtt(" + smoothedRtt.ToString() + "), rttvar(" + rttVar.ToString() + "), latest_rtt(" + latestRtt.ToString() + ")";
        }
    }
}
