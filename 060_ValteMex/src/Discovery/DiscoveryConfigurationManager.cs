/*
 * Stores configuration sections by name and plugin job descriptions by their runtime type, so
 * callers can register them and look them up later. A section name can be added only once, while
 * adding a job description of an existing type replaces the stored one. Neither dictionary is
 * locked.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract.Configuration;
using ValteMex.Orion.Discovery.Contract.Interfaces;

namespace ValteMex.Discovery
{
	/// <summary>
	/// This class is not thread safe.
	/// </summary>
	public sealed class DiscoveryConfigurationManager : IConfigurationManager
	{
		private Dictionary<string, DiscoveryConfigurationSection> configSections;
		private Dictionary<Type, DiscoveryPluginJobDescriptionBase> pluginJobDescriptions = new Dictionary<Type, DiscoveryPluginJobDescriptionBase>();

		public DiscoveryConfigurationManager()
		{
			configSections = new Dictionary<string, DiscoveryConfigurationSection>();
		}

		public DiscoveryConfigurationSection GetSection(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			if (name.Length == 0)
			{
				throw new ArgumentException("name is empty", "name");
			}

			// The indexer throws KeyNotFoundException for a name that was never added, whereas
			// GetJobDescription returns null.
			return this.configSections[name];
		}

		public void AddSection(string name, DiscoveryConfigurationSection section)
		{
			if (String.IsNullOrEmpty(name))
			{
				throw new ArgumentException("name can't be null or empty");
			}

			if (section == null)
			{
				throw new ArgumentNullException("section");
			}

			// Names use the default ordinal comparer, so sections whose names differ only in case
			// can coexist.
			if (configSections.ContainsKey(name))
			{
				throw new ArgumentException(String.Format("There is section {0} contained already.", name));
			}

			configSections.Add(name, section);
		}

		public T GetJobDescription<T>() where T : DiscoveryPluginJobDescriptionBase
		{
			var jobDescriptionType = typeof (T);

			DiscoveryPluginJobDescriptionBase jdb;

			// TryGetValue leaves jdb null when nothing is stored for T, so the method returns null
			// instead of throwing.
			this.pluginJobDescriptions.TryGetValue(jobDescriptionType, out jdb);

			return (T) jdb;
		}

		public void AddJobDescription<T>(T jobDescription) where T: DiscoveryPluginJobDescriptionBase
		{
			if (jobDescription == null)
			{
				throw new ArgumentNullException("jobDescription");
			}

			// The key is the runtime type, not T. A subclass instance passed as its base type is
			// therefore found only by GetJobDescription of the subclass, and GetJobDescription of
			// the base type returns null.
			var type = jobDescription.GetType();
			this.pluginJobDescriptions[type] = jobDescription;
		}
	}
}
