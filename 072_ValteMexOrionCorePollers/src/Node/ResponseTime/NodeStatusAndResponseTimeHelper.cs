/*
 * Turns one measured response time into node status and response-time results, filling only the
 * parts that the polled-data flags ask for.
 */
using System;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
    public static class NodeStatusAndResponseTimeHelper
    {
        /// <summary>
        /// STAT_NORESPONSE is the only value BuildResult tests for. STAT_UNKNOWN is not checked
        /// here.
        /// </summary>
        public const int STAT_NORESPONSE = -1;
        public const int STAT_UNKNOWN = -2;

        /// <summary>
        /// Any value other than -1, including 0 or -2, counts as a reply: the status becomes Up and
        /// the time is stored as given. A value of -1 records -1 milliseconds and the status Down.
        /// Results that are not flagged are left as they were. ObservationTime is set to UTC now in
        /// every case.
        /// </summary>
        internal static void BuildResult(NodeStatusAndResponseTimeResult result, int responseTime, PolledDataFlags polledData)
        {
            result.ObservationTime = DateTime.UtcNow;
            if (responseTime != STAT_NORESPONSE)
            {
                if (polledData.IsResponseTimePolled())
                {
                    result.ResponseTime = new NodeResponseTimeResult
                    {
                        ResponseTimeMilliseconds = responseTime
                    };
                }

                if (polledData.IsStatusPolled())
                {
                    result.Status = new NodeStatusResult
                    {
                        PolledStatus = NodePolledStatusEnum.Up
                    };
                }
            }
            else
            {
                if (polledData.IsResponseTimePolled())
                {
                    result.ResponseTime = new NodeResponseTimeResult
                    {
                        ResponseTimeMilliseconds = STAT_NORESPONSE
                    };
                }

                if (polledData.IsStatusPolled())
                {
                    result.Status = new NodeStatusResult
                    {
                        PolledStatus = NodePolledStatusEnum.Down
                    };
                }
            }
        }
    }
}
