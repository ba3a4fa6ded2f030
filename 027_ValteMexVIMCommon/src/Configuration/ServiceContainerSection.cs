/*
 * A custom configuration section whose "services" element is read through the base indexer as a
 * ServiceDescriptorCollection.
 */
using System.Configuration;

namespace ValteMex.VIM.Common.Configuration
{
    public class ServiceContainerSection : ConfigurationSection
    {
        [ConfigurationProperty("services")]
        public ServiceDescriptorCollection Services { get { return (ServiceDescriptorCollection)base["services"]; } }
    }
}
