using System;
using System.Configuration;
using ValteMex.Logging;
using ValteMex.VIM.Common.Configuration;

namespace ValteMex.VIM.Common
{
	/// <summary>
	/// Simple singleton service locator.
	/// </summary>
	public static class ServiceLocator
	{
		private static readonly Log Log = new Log("ServiceLocator");

		/// <summary>
		/// Volatile so the unlocked null checks in GetService and IsInitialized see a container
		/// published under the lock.
		/// </summary>
		private static volatile ServiceContainer _container;

		/// <summary>
		/// Initialize service locator with provided container.
		/// </summary>
		/// <param name="container">Container to be used for service resolving.</param>
		/// <exception cref="InvalidOperationException">Thrown when service locator is already initialized.</exception>
		public static void Initialize(ServiceContainer container)
		{
			Initialize(container, true);
		}

		/// <summary>
		/// Initialize service locator with provided container.
		/// </summary>
		/// <param name="container">Container to be used for service resolving.</param>
		/// <param name="checkExistingInitialization">Indicate whether exception should be thrown if service locator is initialized.</param>
		/// <exception cref="InvalidOperationException">Thrown when service locator is already initialized.</exception>
		public static void Initialize(ServiceContainer container, bool checkExistingInitialization)
		{
			// SyncRoot is public, so outside code that locks it also blocks initialization.
			lock (SyncRoot)
			{
				if (checkExistingInitialization && _container != null)
				{
					throw new InvalidOperationException("ServiceLocator already initialized.");
				}

				// When the check is off, a second call keeps the first container and only warns.
				if (_container == null)
				{
					_container = container;
				}
				else
				{
					Log.Warn("Service locator already initialized - original initialization was used.");
				}
			}
		}

		/// <summary>
		/// Selects service implementation associated with specified service type.
		/// </summary>
		/// <typeparam name="T">Type of the service for resolving.</typeparam>
		/// <returns>Service implementation instance for specified service type.</returns>
		/// <exception cref="InvalidOperationException">Thrown when service locator is not initialized or service cannot be resolved.</exception>
		public static T GetService<T>()
		{
			// Double-checked: only the first callers take the lock, and only one of them runs
			// auto-configuration.
			if (_container == null)
			{
				lock (SyncRoot)
				{
					if (_container == null)
					{
						// This runs under SyncRoot and calls Initialize, which takes the same lock
						// again. That works because Monitor locks can be re-entered by the same
						// thread.
						AutoConfiguration();
						if (_container == null)
						{
							// Thrown when the config section is missing, and every later call
							// tries the config again.
							throw new InvalidOperationException("ServiceLocator not initialized.");
						}
					}
				}
			}

			return _container.GetService<T>();
		}

		/// <summary>
		/// Gets value indicating whether service locator is initialized.
		/// </summary>
		public static bool IsInitialized
		{
			get { return _container != null; }
		}

		/// <summary>
		/// This reads the "vim.serviceLocator" section, loads and initializes a new container, then
		/// publishes it.
		/// </summary>
		private static void AutoConfiguration()
		{
			var section = ConfigurationManager.GetSection("vim.serviceLocator") as ServiceContainerSection;
			if (section == null)
			{
				Log.WarnFormat("ServiceLocator configuration not found. [Section={0}]", "vim.serviceLocator");
				return;
			}

			var container = new ServiceContainer();
			container.Load(section);
			container.Initialize();

			Initialize(container);
		}

		/// <summary>
		/// This clears the container without the lock, so the next GetService configures itself
		/// again from the config.
		/// </summary>
		internal static void Release()
		{
			_container = null;
		}

		/// <summary>
		/// If nothing has been initialized, _container is null and this throws
		/// NullReferenceException. It does not auto-configure.
		/// </summary>
		public static void AddOrReplaceService<TAbstract>(TAbstract instance)
		{
			_container.AddOrReplaceService<TAbstract>(instance);
		}

		public static readonly object SyncRoot = new object();
	}
}
