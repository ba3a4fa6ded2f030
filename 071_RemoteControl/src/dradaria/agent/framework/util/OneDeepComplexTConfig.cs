using System.Collections.Generic;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// A configuration item with named values one level deep: sent as one T_Config (Key1 the name)
    /// whose complex values are T_Config items of Key1 and one value each.
    /// </summary>
    public class OneDeepComplexTConfig
    {
        private readonly string name;
        private readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

        public OneDeepComplexTConfig(string name)
        {
            this.name = name;
        }

        public void AddComplexValue(string key, string value)
        {
            values.Add(new KeyValuePair<string, string>(key, value));
        }

        public IEnumerable<KeyValuePair<string, string>> GetValues()
        {
            return values;
        }

        public T_Config[] ToArray()
        {
            T_Config[] complexValues = values.ConvertAll(v => new T_Config { Key1 = v.Key, Values = new[] { v.Value } }).ToArray();
            return new[] { new T_Config { Key1 = name, ComplexValues = complexValues } };
        }
    }
}
