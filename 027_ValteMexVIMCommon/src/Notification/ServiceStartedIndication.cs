using ValteMex.InformationService.Contract2;

namespace ValteMex.VIM.Common.Notification
{
    /// <summary>
    /// Indication for notification framework about VIM service started
    /// </summary>
    public class ServiceStartedIndication : VimIndicationBase
    {
        /// <summary>
        /// Fixed indication name, with no per-instance data.
        /// </summary>
        public ServiceStartedIndication() : base("Orion.VIM.ServiceStarted")
        {
        }

        public override PropertyBag GetSourceInstanceProperties()
        {
            // Empty bag: the start event has no source instance properties.
            return new PropertyBag { };
        }
    }
}
