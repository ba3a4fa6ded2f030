/*
 * Lets JSON input use other names for fields and properties during deserialization. A member
 * marked with AliasesAttribute lists extra names. When the member's own name is absent from the
 * incoming object, AliasesJsonConverter<T> renames the first alias it finds to that name. It then
 * lets the serializer fill a new T from the adjusted object. The converter handles reading only,
 * not writing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PassMan.Client {

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public class AliasesAttribute : Attribute {
        public AliasesAttribute(params string[] aliases) {
            this.Aliases = aliases;
        }
        public string[] Aliases { get; }
    }

    /// <summary>
    /// Read-only converter: CanWrite returns false, so output is left to the serializer's default
    /// handling. T needs a parameterless constructor because ReadJson builds the result with new
    /// T().
    /// </summary>
    public class AliasesJsonConverter<T> : JsonConverter where T : new() {

        public override bool CanWrite {
            get {
                return false;
            }
        }

        public override bool CanConvert(Type objectType) {
            return objectType.IsClass;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            JObject jsonObject = JObject.Load(reader);
            var propertyConversions = this.GetPropertyConversions();
            // Example: a Password property marked [Aliases("pwd", "pass")] receives input
            // {"pass":"x"}. No Password key matches and "pwd" is absent, but "pass" matches and is
            // renamed, giving {"Password":"x"}. Matching is case-insensitive, aliases are tried in
            // their declared order, and only the first hit is renamed.
            foreach (var key in propertyConversions.Keys) {
                JToken obj;
                if (!jsonObject.TryGetValue(key, StringComparison.OrdinalIgnoreCase, out obj)) {
                    var conversions = propertyConversions[key];
                    foreach (string alias in conversions) {
                        JToken aliasObj;
                        if (jsonObject.TryGetValue(alias, StringComparison.OrdinalIgnoreCase, out aliasObj)) {
                            // The alias is removed before the value is added under the member
                            // name, so the value does not stay under both keys.
                            jsonObject.Remove(alias);
                            jsonObject.Add(key, aliasObj);
                            break;
                        }
                    }
                }
            }

            var result = new T();
            serializer.Populate(jsonObject.CreateReader(), result);
            return result;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Rebuilt by reflection on every ReadJson call. It maps each public instance field and
        /// property of T that carries AliasesAttribute to its alias list, with fields added first.
        /// </summary>
        private Dictionary<string, IEnumerable<string>> GetPropertyConversions() {
            Dictionary<string, IEnumerable<string>> result = new Dictionary<string, IEnumerable<string>>();

            List<MemberInfo> aliasedMembers = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.IsDefined(typeof(AliasesAttribute), true)).Cast<MemberInfo>().ToList();
            aliasedMembers.AddRange(typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.IsDefined(typeof(AliasesAttribute), true)).Cast<MemberInfo>().ToList());

            foreach (var member in aliasedMembers) {
                AliasesAttribute attr = member.GetCustomAttribute<AliasesAttribute>();
                result.Add(member.Name, attr.Aliases);
            }

            return result;
        }
    }

}
