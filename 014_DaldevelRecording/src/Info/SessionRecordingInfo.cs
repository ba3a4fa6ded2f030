/*
 * Holds a recording's metadata: a host, a recording type and a list of name/value attributes,
 * saved as XML. FromFile and Save round-trip the object through XmlSerializer. Neither throws:
 * both log the failure and report it as null or false. Attribute reads and writes scan the list in
 * order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Daldevel.Recording.Logs;

namespace Daldevel.Recording.Info
{
    public enum SessionRecordingType
    {
        Unknown = 0,
        WebM,
        TerminalPlayback,
        Pcap,
    }

    public class SessionRecordingInfo
    {
        /// <summary>
        /// The extension has no leading dot.
        /// </summary>
        private const string INFO_FILENAME_EXTENSION = "rfi";

        [XmlArray("Attributes")]
        [XmlArrayItem(typeof(SessionRecordingAttribute), ElementName = "Attribute")]
        public List<SessionRecordingAttribute> Attributes { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        /// <summary>
        /// The serializer leaves out WebM when writing. When the element is missing on reading, the
        /// constructor's WebM value stays in place.
        /// </summary>
        [DefaultValue(SessionRecordingType.WebM)]
        public SessionRecordingType RecordingType { get; set; }

        public SessionRecordingInfo()
             : this(string.Empty, SessionRecordingType.WebM)
        {
            
        }

        /// <summary>
        /// Only the list is new, so both infos share the same attribute objects. Changing a value
        /// through SetAttribute on one is seen by the other.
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

        public static string FileExtension => INFO_FILENAME_EXTENSION;

        /// <summary>
        /// Returns null when the file is missing and also when it cannot be opened or parsed.
        /// Callers cannot tell these cases apart.
        /// </summary>
        public static SessionRecordingInfo FromFile(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return null;

                XmlSerializer ser = new XmlSerializer(typeof(SessionRecordingInfo));
                using FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                return ser.Deserialize(fs) as SessionRecordingInfo;
            }
            catch (Exception ex)
            {
                Log.Error("Failed to read metadata file " + path + ". Reason: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Names are matched after lowercasing both sides, so "Host" finds "host". The first match
        /// in list order wins. A missing name gives an empty string, the same as a stored empty
        /// value.
        /// </summary>
        public string GetAttribute(string name)
        {
            foreach (SessionRecordingAttribute attribute in Attributes)
                if (attribute.Name.ToLower() == name.ToLower())
                    return attribute.Value;

            return string.Empty;
        }

        /// <summary>
        /// Save the recording info file.
        /// </summary>
        /// <param name="path">Path to file.rfi</param>
        public bool Save(string path)
        {
            try
            {
                var ser = new XmlSerializer(GetType());

                XmlSerializerNamespaces xs = new XmlSerializerNamespaces();
                xs.Add(string.Empty, string.Empty); // Remove default xmlns:x attributes.

                // For a bare file name this is an empty string.
                string dirPath = Path.GetDirectoryName(path);

                // Creates every missing parent folder so the FileStream below can open the path.
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);

                using FileStream fs = new FileStream(path, FileMode.Create);
                // FileMode.Create overwrites any existing file at the path.
                ser.Serialize(fs, this, xs);
            }
            catch (Exception ex)
            {
                Log.Error("Failed to write metadata file " + path + ". Reason: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Names are compared exactly here. SetAttribute("User", v) on a list holding only "user"
        /// appends a second entry. GetAttribute("user") then still returns the older value, since
        /// it comes first in the list.
        /// </summary>
        public void SetAttribute(string name, string value)
        {
            bool found = false;
            foreach (SessionRecordingAttribute attribute in Attributes)
            {
                if (attribute.Name == name)
                {
                    found = true;
                    attribute.Value = value;
                    break;
                }
            }

            if (!found)
            {
                // Appended at the end, so the first-match lookups above keep their order.
                Attributes.Add(new SessionRecordingAttribute(name, value));
            }
        }
    }
}
