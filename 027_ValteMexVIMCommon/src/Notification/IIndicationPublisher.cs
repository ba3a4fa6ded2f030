using ValteMex.Orion.Core.Common.Indications;

namespace ValteMex.VIM.Common.Notification
{
    /// <summary>
    /// Publisher interface for managing Indications in Orion
    /// </summary>
    public interface IIndicationPublisher
    {
        /// <summary>
        /// Report indication to orion by publisher interface
        /// </summary>
        /// <param name="indication">the indication to be reported</param>
        void ReportIndication(IIndication indication);
    }
}
