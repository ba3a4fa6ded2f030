using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValteMex.JobEngine.Streaming;

namespace ValteMex.JobEngine
{
    /// <summary>A job the engine runs; Cancel asks a running job to stop.</summary>
    public interface IJob
    {
        void Cancel();
    }

    /// <summary>A job that takes its description and result store from the host that runs it.</summary>
    public interface IJob2 : IJob
    {
        void Execute(IJobExecutionHost host);
    }

    /// <summary>What a job gets from the engine that runs it: its services, by type.</summary>
    public interface IJobExecutionHost
    {
        T GetHostService<T>() where T : class;
    }

    public interface IJobDescriptionService
    {
        JobDescription JobDescription { get; }
    }

    /// <summary>Checks the licence of a job plug-in before the engine runs its jobs; throws when it is not licensed.</summary>
    public interface ILicenseValidator
    {
        void VerifyLicense();
    }

    /// <summary>The node a job works on.</summary>
    public class TargetNode
    {
        public string Address { get; set; }
    }

    /// <summary>A credential handed to a job: its type and its XML.</summary>
    public class JobCredential
    {
        public string CredentialType { get; set; }
        public string Data { get; set; }
    }

    /// <summary>A scheduled job: its type, the node, its own configuration (XML) and its credential.</summary>
    public class JobDescription
    {
        public Guid JobId { get; set; }
        public string TypeName { get; set; }
        public TargetNode TargetNode { get; set; }
        public string JobDetailConfiguration { get; set; }
        public JobCredential Credential { get; set; }
    }
}

namespace ValteMex.JobEngine.Streaming
{
    /// <summary>Where a job writes its results: named streams.</summary>
    public interface IJobResultStorage
    {
        Stream CreateStream(string name);
    }
}

namespace ValteMex.JobEngine.Security
{
    /// <summary>A credential a job can be given: its type URI and its XML form.</summary>
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.valtemex.com/2008/JobEngine")]
    public abstract class CredentialBase
    {
        public abstract string CredentialType { get; }

        public abstract string ToXmlString();
    }
}

namespace ValteMex.JobEngine.Serialization
{
    /// <summary>XML (XmlSerializer) of job configurations.</summary>
    public static class Serializer
    {
        public static T FromXmlString<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static string ToXmlString<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }

    /// <summary>Data-contract XML of credentials and results.</summary>
    public static class SerializationHelper<T>
    {
        public static T FromXml(string xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
        }

        public static string ToXmlString(T value)
        {
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new DataContractSerializer(typeof(T)).WriteObject(writer, value);
            }
            return text.ToString();
        }
    }
}
