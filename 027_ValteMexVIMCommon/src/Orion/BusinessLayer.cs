using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Xml;

namespace ValteMex.Orion.Core.Common
{
    /// <summary>Called with the exception of a failed business-layer call before it is thrown on.</summary>
    public delegate void HandleBusinessLayerException(Exception ex);

    /// <summary>Fault detail of a failed business-layer operation.</summary>
    [DataContract(Name = "CoreFaultContract", Namespace = "http://schemas.valtemex.com/2008/Core")]
    public class CoreFaultContract
    {
        [DataMember(Order = 1)]
        public string Message { get; set; }

        [DataMember(Order = 2)]
        public string StackTrace { get; set; }

        public CoreFaultContract()
        {
        }

        public CoreFaultContract(Exception ex)
        {
            Message = ex.Message;
            StackTrace = ex.StackTrace;
        }
    }

    /// <summary>
    /// Serializes the operation's messages with the NetDataContractSerializer, so both ends share the
    /// .NET types (generic lists, dictionaries, out parameters) instead of a schema.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class NetDataContractFormatAttribute : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription description, System.ServiceModel.Dispatcher.ClientOperation proxy)
        {
            ReplaceSerializer(description);
        }

        public void ApplyDispatchBehavior(OperationDescription description, System.ServiceModel.Dispatcher.DispatchOperation dispatch)
        {
            ReplaceSerializer(description);
        }

        public void Validate(OperationDescription description)
        {
        }

        private static void ReplaceSerializer(OperationDescription description)
        {
            var behavior = description.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (behavior != null)
            {
                description.Behaviors.Remove(behavior);
                description.Behaviors.Add(new NetDataContractOperationBehavior(description));
            }
        }

        private class NetDataContractOperationBehavior : DataContractSerializerOperationBehavior
        {
            public NetDataContractOperationBehavior(OperationDescription description) : base(description)
            {
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return new NetDataContractSerializer(name, ns);
            }

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
            {
                return new NetDataContractSerializer(name, ns);
            }
        }
    }

    public static class MessageUtilities
    {
        /// <summary>The password the engine named by host accepts from its business-layer clients (appSettings "BusinessLayerPassword").</summary>
        public static string GetPassword(string host)
        {
            return ConfigurationManager.AppSettings["BusinessLayerPassword"] ?? string.Empty;
        }

        /// <summary>Closes the object, or aborts it when it is faulted or closing fails.</summary>
        public static void ShutdownCommunicationObject(ICommunicationObject communicationObject)
        {
            if (communicationObject == null)
                return;
            try
            {
                if (communicationObject.State == CommunicationState.Faulted)
                    communicationObject.Abort();
                else
                    communicationObject.Close();
            }
            catch (Exception)
            {
                communicationObject.Abort();
            }
        }
    }

    /// <summary>A licence of one module: its name, version, build time and the feature that limits its element count.</summary>
    public class ModuleLicense
    {
        public ModuleLicense(string moduleName, Version version, DateTime buildTime, string elementCountFeature)
        {
            ModuleName = moduleName;
            Version = version;
            BuildTime = buildTime;
            ElementCountFeature = elementCountFeature;
        }

        public string ModuleName { get; private set; }
        public Version Version { get; private set; }
        public DateTime BuildTime { get; private set; }
        public string ElementCountFeature { get; private set; }
    }
}

namespace ValteMex.Orion.Common
{
    public class SWException : Exception
    {
        public SWException(string message) : base(message)
        {
        }

        public SWException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected SWException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    public static class DatabaseFunctions
    {
        /// <summary>An open connection to the product's database (SqlHelper.ConnectionString).</summary>
        public static SqlConnection CreateConnection()
        {
            var connection = new SqlConnection(ValteMex.Orion.Core.Common.SqlHelper.ConnectionString);
            connection.Open();
            return connection;
        }

        public static string GetString(IDataRecord reader, string column)
        {
            var ordinal = reader.GetOrdinal(column);
            return reader.IsDBNull(ordinal) ? null : Convert.ToString(reader.GetValue(ordinal));
        }

        public static int GetInt32(IDataRecord reader, string column)
        {
            var ordinal = reader.GetOrdinal(column);
            return reader.IsDBNull(ordinal) ? 0 : Convert.ToInt32(reader.GetValue(ordinal));
        }
    }

    /// <summary>DataContract XML of an object and back.</summary>
    public static class ContractSerializer
    {
        public static string ToXmlString<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                serializer.WriteObject(writer, value);
            }
            return text.ToString();
        }

        public static T FromXmlString<T>(string xml)
        {
            return SerializationHelper.FromXmlString<T>(xml);
        }
    }
}
