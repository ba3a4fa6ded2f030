/*
 * Builds the per-class queries a poll sends. Each query pairs a class name with the properties and
 * performance counters that EvteToClassDescription gives for a type under a given API version. The
 * public factories differ only in which types they describe: the fixed set of seven, hosts only,
 * or hosts and virtual machines. AddAdditionalProperties then merges entities requested by
 * extensions into these queries without repeating names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using ValteMex.VIM.Contract;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToJobPropertyDescription
    {
        public List<EvteToClassQuery> Queries { get; set; }

        /// <summary>
        /// The seven entity types described by Create(apiVersion); queries are added in this order.
        /// </summary>
        internal static Type[] GetAllTypesWithClassNameAttribute()
        {
            return new Type[]
                {
                    typeof (VellaTroDatacenter), typeof (VellaTroCluster), typeof (VellaTroResourcePool), typeof (VellaTroFolder),
                    typeof (VellaTroComputeResource), typeof (VellaTroHostSystem), typeof (VellaTroVirtualMachine)
                };
        }
        public static EvteToJobPropertyDescription Create(EvtetoApiVersion apiVersion)
        {          
            var types = GetAllTypesWithClassNameAttribute();            
            return Create(apiVersion, types);
        }
        public static EvteToJobPropertyDescription CreateForHosts(EvtetoApiVersion apiVersion)
        {
            var types = new[]
                {
                    typeof (VellaTroHostSystem)
                };
            return Create(apiVersion, types);
        }
        public static EvteToJobPropertyDescription CreateForHostsAndMachines(EvtetoApiVersion apiVersion)
        {
            var types = new[]
                {
                    typeof (VellaTroHostSystem), typeof (VellaTroVirtualMachine)
                };
            return Create(apiVersion, types);
        }

        /// <summary>
        /// Adds one query per type, in array order, with each performance counter name wrapped in
        /// an EvteToPerformanceQuery.
        /// </summary>
        private static EvteToJobPropertyDescription Create(EvtetoApiVersion apiVersion, Type[] types)
        {
            var result = new EvteToJobPropertyDescription {Queries = new List<EvteToClassQuery>()};
            foreach (var type in types)
            {
                var description = new EvteToClassDescription(type, apiVersion);
                result.Queries.Add(new EvteToClassQuery(description.ClassName,
                                                        description.Properties,
                                                        description.PerformanceCounters.Select(
                                                            perfCounter => new EvteToPerformanceQuery(perfCounter))));
            }
            return result;
        }

        //Adds additional properties to Property description
        public void AddAdditionalProperties(List<EvteToClassDescription> entities)
        {
            // Uses the first query with the entity's class name, or appends an empty one for it,
            // then adds only names not already present. For example, a query with properties
            // [name] and an entity with [name, runtime] ends with [name, runtime].
            foreach (EvteToClassDescription entity in entities)
            {
                var query = Queries.Where(q => q.ClassName == entity.ClassName).FirstOrDefault();
                if (query == null)
                {
                    query = new EvteToClassQuery(entity.ClassName, new List<string>(), new List<EvteToPerformanceQuery>());
                    Queries.Add(query);
                }
                foreach (var property in entity.Properties)
                {
                    if (!query.Properties.Contains(property))
                    {
                        query.Properties.Add(property);
                    }
                }
                // New counters are compared by Name against the performance queries the query
                // already holds.
                var performanceQueryNames = query.PerformanceQueries.Select(q => q.Name).ToList();
                foreach (var performanceCounter in entity.PerformanceCounters)
                {
                    if (!performanceQueryNames.Contains(performanceCounter))
                    {
                        query.PerformanceQueries.Add(new EvteToPerformanceQuery(performanceCounter));
                    }
                }
            }
        }
    }
}
