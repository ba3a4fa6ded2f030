/*
 * Stores a serial, registration name, software and version as strings that are never null after
 * construction. The Serial setter normalizes line breaks on every assignment, and FirstSerial
 * derives the first line from that stored value. FromXml and ToXml convert the object to and from
 * a string through SerializationUtils.
 */
using System;
using System.ComponentModel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    //This is the class that will be serialized (using xml format) and saved to be passed around 
    public class SerialDataEntryConfiguration
    {
        private string _serial;
        private string _registrationName;
        private string _software;
        private string _version;

        /// <summary>
        /// Each field starts as an empty string, so readers need not check for null unless a setter
        /// later receives null.
        /// </summary>
        public SerialDataEntryConfiguration()
        {
            Serial = String.Empty;

            RegistrationName = String.Empty;

            Software = String.Empty;

            Version = String.Empty;
        }


        public string RegistrationName
        {
            get
            {
                return _registrationName;
            }
            set
            {
                _registrationName = value;
            }

        }

        /// <summary>
        /// Read-only and derived on each access from the normalized Serial through
        /// StringUtils.FirstLine.
        /// </summary>
        public string FirstSerial
        {
            get
            {
                return Daldevel.Utils.StringUtils.FirstLine(this.Serial);
            }
           
        }

        [DefaultValueAttribute("")]
        public string Serial
        {
            get
            {
                return _serial;
            }
            set
            {
                // The stored value is the normalized form, so reading Serial may not give back the
                // exact string that was assigned.
                _serial = NormalizeSerial(value);
            }

        }

        [DefaultValueAttribute("")]
        public string Software
        {
            get
            {
                return _software;
            }
            set
            {
                _software = value;
            }
        }

        [DefaultValueAttribute("")]
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
        // Static method used to load the data from the stored parameter
        public static SerialDataEntryConfiguration FromXml(string parameters)
        {
            return SerializationUtils.LoadObjectFromString<SerialDataEntryConfiguration>(parameters, true);
        }

        //Method to serialize the class to xml
        public string ToXml()
        {
            return SerializationUtils.SaveObjectToString(this);
        }


        /// <summary>
        /// Null or empty input is returned as is. A string that already contains CRLF is also
        /// returned unchanged, so "A\r\nB\nC" keeps its lone LF, and text with no CR or LF is
        /// untouched. Otherwise every break becomes CRLF: "A\nB\rC" turns into "A\nB\nC" and then
        /// "A\r\nB\r\nC". Converting CRLF first prevents the final step from doubling it.
        /// </summary>
        private static string NormalizeSerial(string serial_string)
        {
        
            if (String.IsNullOrEmpty(serial_string))
            {
                return serial_string;
            }

            if (serial_string.Contains("\r\n"))
            {
                return serial_string;
            }

            if (serial_string.IndexOf("\n", StringComparison.Ordinal) < 0 && serial_string.IndexOf("\r", StringComparison.Ordinal) < 0)
            {
                return serial_string;
            }

            return serial_string.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
        }

    }
}
