/*
 * Builds a WCF Binding from a named binding entry in a Configuration object's serviceModel
 * section. GetBindingFromConfiguration finds the binding collection that holds an element with the
 * requested name and picks that element. It then asks GetBinding for a new, empty Binding of the
 * matching kind and has the element copy its settings onto it. Failures are logged through the
 * shared static log and reported by returning null rather than throwing, so callers must check the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace ValteMex.VIM.Common.Helpers
{
    public static class WCFHelper
    {
        private static readonly Logging.Log log = new Logging.Log();

        /// <summary>
        /// Maps the element's runtime type to a newly created binding of the same kind, so callers
        /// never share one binding instance. Element types not tested here yield null.
        /// </summary>
        private static Binding GetBinding(IBindingConfigurationElement configurationElement)
        {
            // there is probably a better way how to handle this, but I have no ideas about any
            // so now we are looking whether element is what we want and return new({binding}), 
            // so we wont share same binding config that might lead some unexpected behavior.


            if (configurationElement is CustomBindingElement)
            {
                return new CustomBinding();
            }
            if (configurationElement is BasicHttpBindingElement)
            {
                return new System.ServiceModel.BasicHttpBinding();
            }
            if (configurationElement is NetMsmqBindingElement)
            {
                return new System.ServiceModel.NetMsmqBinding();
            }
            if (configurationElement is NetNamedPipeBindingElement)
            {
                return new System.ServiceModel.NetNamedPipeBinding();
            }
            if (configurationElement is NetPeerTcpBindingElement)
            {
                return new System.ServiceModel.NetPeerTcpBinding();
            }
            if (configurationElement is NetTcpBindingElement)
            {
                return new System.ServiceModel.NetTcpBinding();
            }
            if (configurationElement is WSDualHttpBindingElement)
            {
                return new System.ServiceModel.WSDualHttpBinding();
            }
            if (configurationElement is WSHttpBindingElement)
            {
                return new System.ServiceModel.WSHttpBinding();
            }
            if (configurationElement is WSFederationHttpBindingElement)
            {
                return new System.ServiceModel.WSFederationHttpBinding();
            }

            return null;
        }

        public static Binding GetBindingFromConfiguration(System.Configuration.Configuration config, string bindingName)
        {
            // Both argument checks log and return null instead of throwing.
            if (config == null)
            {
                log.Error("Can't load binding. Parameter 'config' is null.");
                return null;
            }
            if (string.IsNullOrEmpty(bindingName))
            {
                log.Error("Can't load binding. Parameter 'bindingName' is null or empty.");
                return null;
            }

            ServiceModelSectionGroup sectionGroup;
            Binding binding = null;
            IBindingConfigurationElement bindingConfig = null;

            try
            {
                // Reads the serviceModel section group from the given configuration. Any exception
                // here is caught below.
                sectionGroup = ServiceModelSectionGroup.GetSectionGroup(config);

                IEnumerable<BindingCollectionElement> bindingCollections = sectionGroup.Bindings.BindingCollections;
                // First throws InvalidOperationException when no collection holds a binding with
                // this name, which lands in the catch block and returns null. If several binding
                // kinds use the same name, the first collection in enumeration order wins, and
                // names are compared case-sensitively.
                BindingCollectionElement bindingCollection = bindingCollections.First(bc => bc.ConfiguredBindings.Any(b=>b.Name==bindingName));
                IEnumerable<IBindingConfigurationElement> bindingConfigs = bindingCollection.ConfiguredBindings;
                bindingConfig = bindingConfigs.First(b => b.Name == bindingName);

                if (bindingConfig != null)
                {
                    binding = GetBinding(bindingConfig);
                    if (binding != null)
                    {
                        // Copies the element's configured settings onto the new binding. When
                        // GetBinding returned null this step is skipped, and null is returned with
                        // no log entry.
                        bindingConfig.ApplyConfiguration(binding);
                    }
                }
                else
                {
                    log.ErrorFormat("Can't load binding with name '{0}'. 'bindingConfig' is null.");
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception together with the requested name before returning null.
                log.Error($"Can't load binding with name '{bindingName}'.", ex);
                return null;
            }

            return binding;
        }
    }
}
