/*
 * Maps one configuration element whose required "interface" and "type" attributes are converted
 * from type names into Type objects; the interface is the element's key.
 */
using System;
using System.Configuration;
using System.ComponentModel;

namespace ValteMex.VIM.Common.Configuration
{
    public class ServiceDescriptor : ConfigurationElement
    {
        [ConfigurationProperty("interface", IsRequired = true, IsKey = true)]
        [TypeConverter(typeof (TypeNameConverter))]
        public Type Interface
        {
            // The converter has already turned the attribute text into a Type, so the cast needs
            // no parsing.
            get { return (Type)base["interface"]; }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof (TypeNameConverter))]
        public Type Type
        {
            get { return (Type) base["type"]; }
        }
    }
}
