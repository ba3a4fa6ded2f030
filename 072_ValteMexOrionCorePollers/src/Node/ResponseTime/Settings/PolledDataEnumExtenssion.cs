/*
 * Extension methods that test whether the Status or ResponseTime bit is set in a PolledDataFlags
 * value; any nonzero masked result counts as set.
 */
namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings
{
    public static class PolledDataEnumExtenssion
    {
        public static bool IsStatusPolled(this PolledDataFlags me)
        {
            return (me & PolledDataFlags.Status) > 0;
        }
        public static bool IsResponseTimePolled(this PolledDataFlags me)
        {
            return (me & PolledDataFlags.ResponseTime) > 0;
        }
    }
}
