// Example caller of the cloud REST schema classes (093): reads each XML document named (else the ones in documents/
// beside the program) into the schema class whose root element it is, writes it back out with XmlSerializer, reads
// that again and says whether the second writing is the same. Arguments: [document.xml ...].
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using com.evteto.vcloud.api.rest.schema;

namespace CloudSchemaExample
{
    public static class Program
    {
        public static Type RootType(string element, string ns)
        {
            return typeof(OrgType).Assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(XmlRootAttribute), false).Cast<XmlRootAttribute>()
                .Any(r => r.ElementName == element && r.Namespace == ns));
        }

        public static string Write(object document)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(document.GetType()).Serialize(writer, document);
            return writer.ToString();
        }

        public static object Read(TextReader reader, Type type)
        {
            return new XmlSerializer(type).Deserialize(reader);
        }

        public static int Main(string[] args)
        {
            string[] files = args.Length > 0 ? args : Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "documents"), "*.xml");
            int failed = 0;
            foreach (string file in files)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                Type type = RootType(doc.DocumentElement.LocalName, doc.DocumentElement.NamespaceURI);
                if (type == null)
                {
                    Console.WriteLine(file + ": no schema class has the root element " + doc.DocumentElement.Name);
                    failed++;
                    continue;
                }
                object document;
                using (StreamReader reader = new StreamReader(file))
                {
                    document = Read(reader, type);
                }
                string written = Write(document);
                bool same = Write(Read(new StringReader(written), type)) == written;
                Console.WriteLine(file + ": " + type.Name + ", read back " + (same ? "the same" : "differently"));
                Console.WriteLine(written);
                if (!same)
                {
                    failed++;
                }
            }
            return failed == 0 ? 0 : 1;
        }
    }
}
