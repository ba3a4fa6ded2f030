using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValteMex.Logging;
using ValteMex.VIM.Common;
using ValteMex.VIM.Common.EvteToAPI;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;

namespace ValteMex.VIM.EvteTo.Util
{
    /// <summary>What a polling extension found: its module and its result XML.</summary>
    public class EvtetoPollingExtensionResult
    {
        public string ModuleName { get; set; }
        public string Result { get; set; }
    }

    /// <summary>Turns polled objects into entities by the property paths and counters their members name.</summary>
    public static class EvteToResultHelper
    {
        private static readonly Log log = new Log();

        /// <summary>
        /// Adds to result one entity for each object of the class: its id, each member read from the property
        /// of its path and each counter member from the counter value of its name (zeros when there is none).
        /// </summary>
        public static void ProceedVellaTroObject<T>(string className, Dictionary<string, List<EvteToObject>> classObjects, List<T> result)
            where T : IVMwManagedObject, new()
        {
            List<EvteToObject> objects;
            if (!classObjects.TryGetValue(className, out objects))
                return;
            var members = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).ToList();
            foreach (var obj in objects)
            {
                var entity = new T { ObjectID = obj.Value };
                foreach (var member in members)
                {
                    var property = (EvteToPropertyAttribute)Attribute.GetCustomAttribute(member, typeof(EvteToPropertyAttribute));
                    if (property != null)
                    {
                        var value = obj.Properties == null ? null : obj.Properties.FirstOrDefault(p => p.Property == property.Path);
                        if (value != null && value.Value != null)
                            SetValue(entity, member, value.Value);
                        continue;
                    }
                    var counter = (EvteToPerformanceCounterAttribute)Attribute.GetCustomAttribute(member, typeof(EvteToPerformanceCounterAttribute));
                    if (counter != null && member.PropertyType == typeof(MinMaxAvgValue))
                    {
                        var values = (obj.PerformanceCounterValues ?? new List<EvteToPerformanceCounterValue>()).Where(v => v.CounterName == counter.CounterName).ToList();
                        var counterValue = values.FirstOrDefault(v => string.IsNullOrEmpty(v.InstanceName)) ?? values.FirstOrDefault();
                        member.SetValue(entity, counterValue == null ? new MinMaxAvgValue() : (MinMaxAvgValue)counterValue, null);
                    }
                }
                result.Add(entity);
            }
        }

        private static void SetValue(object entity, PropertyInfo member, object value)
        {
            var type = Nullable.GetUnderlyingType(member.PropertyType) ?? member.PropertyType;
            try
            {
                if (type.IsInstanceOfType(value))
                    member.SetValue(entity, value, null);
                else if (type == typeof(string))
                    member.SetValue(entity, Convert.ToString(value), null);
                else if (type.IsEnum)
                    member.SetValue(entity, Enum.Parse(type, value.ToString()), null);
                else
                    member.SetValue(entity, Convert.ChangeType(value, type), null);
            }
            catch (Exception ex)
            {
                log.WarnFormat("Property {0} of {1} {2} cannot take the value {3}: {4}", member.Name, entity.GetType().Name,
                    ((IVMwManagedObject)entity).ObjectID, value, ex.Message);
            }
        }
    }
}
