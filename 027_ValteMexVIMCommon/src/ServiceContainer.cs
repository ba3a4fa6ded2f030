/*
 * Type-keyed registry of service instances; every read and write locks the one dictionary.
 * Services are added as instances, created from an implementation type, or loaded from a
 * configuration section or type pairs, where earlier registrations win. Initialize then walks the
 * dependencies each service declares with ServiceDependencyAttribute depth-first, calling
 * IServiceInitialization.Initialize on each dependency before its dependents. GetService looks up
 * an instance by type, and misses go to OnServiceNotFound, which throws by default. Register
 * everything before calling Initialize, because services added later are never initialized.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using ValteMex.VIM.Common.Configuration;
using ValteMex.Logging;

namespace ValteMex.VIM.Common
{
    public class ServiceContainer : IServiceProvider
    {
        /// <summary>
        /// Exposes the dictionary that the container itself locks on, so callers can lock it too
        /// and make several calls atomic.
        /// </summary>
        public object SyncRoot => this.services;

        public void AddService(Type serviceType, Object service)
        {
            if (serviceType == null) { throw new ArgumentNullException("serviceType"); }
            if (service == null) { throw new ArgumentNullException("service"); }

            // The service must be assignable to the key type. For example, a List<int> passes
            // under IEnumerable<int> but fails under IDictionary<int, int>.
            if (service != null && !serviceType.IsAssignableFrom(service.GetType()))
            {
                throw new ArgumentException(
                    string.Format("Service not implementing the interface {0}.", serviceType.Name));
            }

            lock (this.services)
            {
                // Dictionary.Add throws ArgumentException if the type is already registered.
                // AddOrReplaceService overwrites instead.
                this.services.Add(serviceType, service);
            }
        }

        public void AddService<T>(Object service)
        {
            this.AddService(typeof(T), service);
        }

        public void AddService<T>(Type serviceImplementationType)
        {
            if (serviceImplementationType == null) { throw new ArgumentNullException("serviceImplementationType"); }
            // Passing true to Activator.CreateInstance allows a non-public parameterless
            // constructor, and each call makes a new instance.
            this.AddService(typeof(T), Activator.CreateInstance(serviceImplementationType, true));
        }

        public void RemoveService(Type serviceType)
        {
            if (serviceType == null) { throw new ArgumentNullException("serviceType"); }

            lock (this.services)
            {
                // Removing an unregistered type does nothing.
                this.services.Remove(serviceType);
            }
        }

        public void RemoveService<T>()
        {
            this.RemoveService(typeof(T));
        }

        public void Clear()
        {
            lock (this.services)
            {
                this.services.Clear();
            }
        }

        public T GetService<T>()
        {
            object service;
            lock (this.services)
            {
                if (this.services.TryGetValue(typeof(T), out service))
                {
                    return (T)service;
                }
            }

            // This is reached outside the lock. The default handler throws, so default(T) is
            // returned only when an override does not throw.
            OnServiceNotFound(typeof(T));

            return default(T);
        }

        /// <summary>
        /// This skips the null and assignability checks of AddService. A null instance can
        /// therefore be stored, and InitializeInternal passes over it.
        /// </summary>
        public void AddOrReplaceService<TAbstract>(TAbstract instance)
        {
            Type iface = typeof(TAbstract);
            lock (this.services)
            {
                this.services[iface] = instance;
            }
        }

        public void Initialize()
        {
            lock (this.services)
            {
                // The keys are copied to a list before the walk. The lock is held through every
                // Initialize call, and because Monitor locks are re-entrant, services may call
                // back into this container on the same thread.
                InitializeInternal(this.services.Keys.ToList(), new HashSet<Type>(), new HashSet<object>());
            }
        }

        /// <summary>
        /// dependents holds the types on the current recursion path. initialized holds instances,
        /// so one object registered under two types is initialized once.
        /// </summary>
        private void InitializeInternal(IEnumerable<Type> serviceTypes, HashSet<Type> dependents, HashSet<object> initialized)
        {
            foreach (var type in serviceTypes)
            {
                // Example cycle: A depends on B and B depends on A. A is added to the path and B
                // is visited and added, then A is met again while still on the path, so this
                // throws.
                if (dependents.Contains(type))
                {
                    throw new InvalidOperationException("Circular dependency detected.");
                }

                object service;
                // A dependency type that was never registered also ends the walk with an
                // exception.
                if (!this.services.TryGetValue(type, out service))
                {
                    throw new InvalidOperationException(string.Format("Service type required. [Type={0}]", type.Name));
                }

                if (service != null && !initialized.Contains(service))
                {
                    var dependencies = service.GetType().GetCustomAttributes(typeof(ServiceDependencyAttribute), true)
                        .Select(attribute => ((ServiceDependencyAttribute)attribute).DependsOn);

                    // The type is added before recursing and removed after. Only the current path
                    // counts, so two services sharing one dependency are not a cycle.
                    dependents.Add(type);
                    InitializeInternal(dependencies, dependents, initialized);
                    dependents.Remove(type);

                    IServiceInitialization initializable = service as IServiceInitialization;
                    if (initializable != null)
                    {
                        // Dependencies were initialized by the recursive call above, so they are
                        // ready when this runs.
                        initializable.Initialize(this);
                    }

                    initialized.Add(service);
                }
            }
        }

        public void Load(string configurationSectionName)
        {
            if (configurationSectionName == null) { throw new ArgumentNullException("configurationSectionName"); }
            // GetSection returns null when the section is absent, which is reported as a missing
            // section rather than a type mismatch.
            Object config = ConfigurationManager.GetSection(configurationSectionName);
            if (config == null)
            {
                throw new ArgumentException
                  (string.Format("Configuration section missing. [SectionName={0}]", configurationSectionName));
            }

            ServiceContainerSection servicesConfig = config as ServiceContainerSection;
            if (servicesConfig == null)
            {
                throw new ArgumentException
                    (string.Format("Configuration section type mismatch. [SectionName={0},SectionType={1},RequiredType={2}]", configurationSectionName,
                                    config.GetType().Name, typeof(ServiceContainerSection).Name));
            }

            this.Load(servicesConfig);
        }

        public void Load(ServiceContainerSection configurationSection)
        {
            if (configurationSection == null) { throw new ArgumentNullException("configurationSection"); }
            lock (this.services)
            {
                // Existing registrations win, and a later entry for the same interface is logged
                // and ignored without creating its instance. Calling AddService inside this lock
                // works because the lock is re-entrant.
                foreach (ServiceDescriptor config in configurationSection.Services)
                {
                    object existing;
                    if (this.services.TryGetValue(config.Interface, out existing))
                    {
                        Log.WarnFormat("Service already exists. [Type={0},Existing={1},Ignored={2}]",
                          config.Interface.Name, existing != null ? existing.GetType().Name : "(null)", config.Type.Name);
                    }
                    else
                    {
                        this.AddService(config.Interface, Activator.CreateInstance(config.Type, true));
                    }
                }
            }
        }

        public void Load(IEnumerable<KeyValuePair<Type, Type>> interfacesToClasses)
        {
            if (interfacesToClasses == null) { throw new ArgumentNullException("interfacesToClasses"); }
            lock (this.services)
            {
                foreach (var config in interfacesToClasses)
                {
                    object existing;
                    if (this.services.TryGetValue(config.Key, out existing))
                    {
                        Log.WarnFormat("Service already exists. [Type={0},Existing={1},Ignored={2}]",
                          config.Key.Name, existing != null ? existing.GetType().Name : "(null)", config.Value.Name);
                    }
                    else
                    {
                        AddServiceDirectly(config.Key, config.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the implementation, including one with a non-public parameterless constructor,
        /// and registers it through AddService so the assignability check still applies.
        /// </summary>
        private void AddServiceDirectly(Type iface, Type implementation)
        {
            this.AddService(iface, Activator.CreateInstance(implementation, true));
        }

        /// <summary>
        /// Virtual so a subclass can handle a missing service differently. If an override returns
        /// normally, GetService yields default(T).
        /// </summary>
        protected virtual void OnServiceNotFound(Type serviceType)
        {
            throw new ArgumentException(string.Format("No such service available in Service Locator. [Type={0}]",
                serviceType.Name));
        }

        /// <summary>
        /// Maps each service type to its single instance, and also serves as the lock object for
        /// the container.
        /// </summary>
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private static readonly Log Log = new Log("ServiceContainer");
    }
}
