/*
 * A name/value pair of recording metadata. The empty parameterless constructor lets XmlSerializer
 * create it, and DefaultValue lets the serializer omit empty strings.
 */
using System.ComponentModel;

namespace Daldevel.Recording.Info
{
    public class SessionRecordingAttribute
    {
        public SessionRecordingAttribute()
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
