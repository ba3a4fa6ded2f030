using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The running client and the services its host registered.
    /// </summary>
    public class Application
    {
        public static Application Instance { get; } = new Application();

        /// <summary>
        /// The sign-in window provider; none is registered in this client.
        /// </summary>
        public ILucidService LucidProvider => ServiceContainer.TryResolve<ILucidService>();
    }

    /// <summary>
    /// A message shown to the user by the client.
    /// </summary>
    public class Message
    {
        public string Title { get; set; }

        public string Text { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Windows
{
    /// <summary>
    /// A window of the client.
    /// </summary>
    public class Window
    {
        public string Title { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using System;
    using System.Collections.Generic;
    using Daldevel.RemoteDesktopManager.Business;

    public interface IService
    {
        string ServiceName { get; }
    }

    public class ServiceStartedArgs : EventArgs
    {
        public ServiceStartedArgs(IService service)
        {
            Service = service;
        }

        public IService Service { get; }
    }

    public interface ITemplateService
    {
        SortableBindingList<Connection> Templates { get; }

        SortableBindingList<Connection> LocalTemplates { get; }

        SortableBindingList<Connection> SharedTemplates { get; }

        Connection CreateFromTemplate(string id);

        Connection FindTemplate(string id);

        Connection FindTemplateByName(string name);

        void AddLocalTemplate(Connection connection);

        void RemoveLocalTemplate(Connection connection);

        void AddSharedTemplate(Connection connection, bool addConnection = true);

        void RemoveSharedTemplate(Connection connection);
    }

    /// <summary>
    /// The services of the client by their interface; the host registers them at start.
    /// </summary>
    public static class ServiceContainer
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        public static void Register<T>(T service) where T : class
        {
            lock (Services)
            {
                Services[typeof(T)] = service;
            }
        }

        public static T Resolve<T>() where T : class
        {
            var service = TryResolve<T>();
            if (service == null)
            {
                throw new InvalidOperationException("No " + typeof(T).Name + " is registered.");
            }

            return service;
        }

        public static T TryResolve<T>() where T : class
        {
            lock (Services)
            {
                return Services.TryGetValue(typeof(T), out var service) ? (T)service : null;
            }
        }
    }
}
