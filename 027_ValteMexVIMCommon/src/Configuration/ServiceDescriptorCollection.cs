/*
 * Holds ServiceDescriptor elements. It creates a fresh descriptor for each element the
 * configuration system reads, and keys each one by its resolved Interface type.
 */
using System.Configuration;

namespace ValteMex.VIM.Common.Configuration
{
    [ConfigurationCollection(typeof(ServiceDescriptor))]
    public class ServiceDescriptorCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServiceDescriptor();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ServiceDescriptor) element).Interface;
        }
    }
}
