/*
 * Holds a recording's metadata (host, type and a list of named string attributes) and stores it as
 * an XML file with the "rfi" extension. FromFile and Save convert between the object and that
 * file; each catches failures, logs them through Log and reports them as null or false.
 * GetAttribute and SetAttribute give key-based access to the list, which other classes use for
 * values such as frame size and connection IDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Daldevel.Recording.Logs;

namespace Daldevel.Recording.Info
{
    public class SessionRecordingInfo
    {
        private const string INFO_FILENAME_EXTENSION = "rfi";

        public SessionRecordingInfo()
            : this(string.Empty, SessionRecordingType.WebM)
        {
        }

        /// <summary>
        /// The new list holds the same attribute objects. Changing a value through one copy changes
        /// it in the other, while adding or removing entries does not.
        /// </summary>
        public SessionRecordingInfo(SessionRecordingInfo info)
        {
            Host = info.Host;
            RecordingType = info.RecordingType;
            Attributes = new List<SessionRecordingAttribute>(info.Attributes);
        }

        public SessionRecordingInfo(string host, SessionRecordingType type)
        {
            Host = host;
            RecordingType = type;
            Attributes = new List<SessionRecordingAttribute>();
        }

        public static string FileExtension { get; } = INFO_FILENAME_EXTENSION;

        [XmlArray("Attributes")]
        [XmlArrayItem(typeof(SessionRecordingAttribute), ElementName = "Attribute")]
        public List<SessionRecordingAttribute> Attributes { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue(SessionRecordingType.WebM)]
        public SessionRecordingType RecordingType { get; set; }

        public static SessionRecordingInfo FromFile(string path)
        {
            try
            {
                // A missing file returns null without logging; other failures, such as malformed
                // XML, are logged and also return null.
                if (!File.Exists(path))
                {
                    return null;
                }
                var serializer = new XmlSerializer(typeof(SessionRecordingInfo));
                using (var reader = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    return serializer.Deserialize(reader) as SessionRecordingInfo;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to read metadata file " + path + ". Reason: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Compares names without regard to case, so "FPS" finds "fps". Returns the first match, or
        /// an empty string when no attribute has that name.
        /// </summary>
        public string GetAttribute(string name)
        {
            foreach (var attribute in Attributes)
            {
                if (attribute.Name.ToLower() == name.ToLower())
                {
                    return attribute.Value;
                }
            }

            return string.Empty;
        }

        public bool Save(string path)
        {
            try
            {
                var serializer = new XmlSerializer(GetType());
                var ns = new XmlSerializerNamespaces();
                // Registering an empty prefix keeps the serializer from writing the default xsi
                // and xsd namespace declarations on the root element.
                ns.Add(string.Empty, string.Empty);
                string directoryPath = Path.GetDirectoryName(path);
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                using (var writer = new FileStream(path, FileMode.Create))
                {
                    serializer.Serialize(writer, this, ns);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to write metadata file " + path + ". Reason: " + ex.Message);
                return false;
            }

            return true;
        }

        public void SetAttribute(string name, string value)
        {
            bool attributeExists = false;
            foreach (var attribute in Attributes)
            {
                // Unlike GetAttribute, this match is case-sensitive. Setting "FPS" when "fps"
                // exists adds a second entry, and GetAttribute then returns whichever comes first.
                if (attribute.Name == name)
                {
                    attributeExists = true;
                    attribute.Value = value;
                    break;
                }
            }
            if (!attributeExists) // Add it to attributes array
            {
                Attributes.Add(new SessionRecordingAttribute(name, value));
            }
        }
    }
}
