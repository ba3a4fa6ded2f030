/*
 * Reads Credential JSON into the concrete subclass named by its "Kind" field. It handles reading
 * only: CanWrite is false, so writing falls back to default serialization.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValteMex.MSP.Topology.Models.Models;


namespace Deserialization
{
    public class TopologyModelConverter : JsonConverter
    {
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(Credential).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new InvalidOperationException("Use default serialization.");
        }

        /// <summary>
        /// The whole object is loaded first so that "Kind" can be read before a type is chosen.
        /// Enum.TryParse matches the value against an enum member name case-sensitively, or against
        /// a numeric string.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jo = JObject.Load(reader);
            var credentialTypeValue = jo["Kind"].Value<string>();
            if (Enum.TryParse(credentialTypeValue, out CredentialType result))
            {
                switch (result)
                {
                    case CredentialType.SnmpCommunity:
                        return jo.ToObject<SnmpCommunity>();
                    case CredentialType.Snmp:
                        return jo.ToObject<SnmpCredential>();
                    case CredentialType.Vim:
                        return jo.ToObject<VimCredential>();
                    case CredentialType.Wmi:
                        return jo.ToObject<WmiCredential>();
                }
            }
            // Kinds that fail to parse, or that parse to a member not listed above, become a plain
            // Credential.
            return jo.ToObject<Credential>();
        }
    }
}
