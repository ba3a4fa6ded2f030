/*
 * A name/value pair kept in a recording's XML metadata. Both parts default to empty strings, and
 * the serializer leaves out a part that is still empty.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.Recording.Info
{
    public class SessionRecordingAttribute
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading.
        /// </summary>
        public SessionRecordingAttribute()
            : this(string.Empty, string.Empty)
        {
        }

        public SessionRecordingAttribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        [DefaultValue("")]
        public string Name { get; set; }

        [DefaultValue("")]
        public string Value { get; set; }
    }
}
