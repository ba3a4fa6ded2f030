/*
 * Converts objects to and from byte arrays or strings with DataContractSerializer, XmlSerializer
 * or BinaryFormatter, each time through a fresh in-memory stream. Every method builds its
 * serializer for the declared type T, so a value must be read back with the same format and the
 * same T it was written with. The string variants pass text through StreamReader and StreamWriter,
 * whose default UTF-8 encoding matches the XML the serializers write.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

namespace ValteMex.VIM.Common.Helpers
{
    public class SerializationHelper
    {
        public static byte[] DataContractSerializeToByteArray<T>(T graph)
        {
            // The serializer is bound to typeof(T), not to the runtime type of graph, so a derived
            // instance has to be known to the contract.
            var serializer = new DataContractSerializer(typeof (T));

            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, graph);
                memoryStream.Seek(0, SeekOrigin.Begin);
                return memoryStream.ToArray();
            }
        }

        public static T DataContractDeserializeFromByteArray<T>(byte[] value)
        {
            var serializer = new DataContractSerializer(typeof (T));

            using (var memoryStream = new MemoryStream(value))
            {
                return (T) serializer.ReadObject(memoryStream);
            }
        }

        public static string DataContractSerialize<T>(T graph)
        {
            var serializer = new DataContractSerializer(typeof (T));

            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, graph);
                // Rewinding is required here: after WriteObject the position is at the end, and
                // ReadToEnd would return an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);
                using (var reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static T DataContractDeserialize<T>(string value)
        {
            var serializer = new DataContractSerializer(typeof (T));

            using (var memoryStream = new MemoryStream())
            {
                using (var writer = new StreamWriter(memoryStream))
                {
                    writer.Write(value);
                    // Flush moves the writer's buffered characters into memoryStream; without it
                    // the serializer could see an empty stream.
                    writer.Flush();

                    memoryStream.Seek(0, SeekOrigin.Begin);
                    return (T) serializer.ReadObject(memoryStream);
                }
            }
        }

        public static string XMLSerialize<T>(T graph)
        {
            var serializer = new XmlSerializer(typeof (T));

            using (var memoryStream = new MemoryStream())
            {
                serializer.Serialize(memoryStream, graph);
                memoryStream.Seek(0, SeekOrigin.Begin);
                using (var reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static T XMLDeserialize<T>(string value)
        {
            var serializer = new XmlSerializer(typeof (T));
            using (var memoryStream = new MemoryStream())
            {
                using (var writer = new StreamWriter(memoryStream))
                {
                    writer.Write(value);
                    writer.Flush();

                    memoryStream.Seek(0, SeekOrigin.Begin);
                    // DTD content is ignored and no resolver is set, so neither DTDs nor external
                    // entities are fetched or expanded while reading.
                    var xtr = new XmlTextReader(memoryStream);
                    xtr.DtdProcessing = DtdProcessing.Ignore;
                    xtr.XmlResolver = null;
                    // CanDeserialize checks that the root element is the one the serializer for T
                    // expects; a different root yields default(T), e.g. null for a class, instead
                    // of an exception.
                    if (serializer.CanDeserialize(xtr))
                    {
                        return (T) serializer.Deserialize(xtr);
                    }
                    // return default(T) for compatibility
                    return default(T);
                }
            }
        }

        /// <summary>
        /// BinaryFormatter requires every type in the graph to be marked [Serializable], as the
        /// model classes here are.
        /// </summary>
        public static byte[] BinarySerialize<T>(T graph)
        {
            var serializer = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                serializer.Serialize(memoryStream, graph);
                memoryStream.Seek(0, SeekOrigin.Begin);
                return memoryStream.ToArray();
            }
        }

        public static T BinaryDeserialize<T>(byte[] value)
        {
            var serializer = new BinaryFormatter();
            using (var memoryStream = new MemoryStream(value))
            {
                // Throws InvalidCastException when the stored graph is not a T.
                return (T) serializer.Deserialize(memoryStream);
            }
        }
    }
}
