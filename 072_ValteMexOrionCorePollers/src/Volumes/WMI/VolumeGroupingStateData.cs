/*
 * Holds one WMI connection shared by grouped volume polls, hands out shallow copies of it, and
 * disposes and clears that connection when this object is disposed.
 */
using ValteMex.Common;

using ValteMex.Net.WMI;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    public class VolumeGroupingStateData : DisposableBase
    {
        public WmiConnection Connection { get; set; }

        public WmiConnection GetSharedConnection()
        {
            return Connection.GetShallowCopy();
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed check makes any disposal after the first a no-op.
            if (!Disposed)
            {
                if (Connection != null)
                {
                    Connection.Dispose();
                    Connection = null;
                }

                base.Dispose(disposing);
            }
        }
    }
}
