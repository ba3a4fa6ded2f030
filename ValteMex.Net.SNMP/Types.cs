using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ValteMex.Net.SNMP
{
    /// <summary>Protocol version; the second names of a member are spellings used by older callers.</summary>
    public enum SNMPVersion
    {
        SNMP1 = 0,
        SNMPv1 = 0,
        SNMP2 = 1,
        SNMP2c = 1,
        SNMPv2 = 1,
        SNMP3 = 3
    }

    /// <summary>BER tag of a variable binding's value.</summary>
    public enum SNMPValueType
    {
        Integer = 0x02,
        V2INT = 0x02,
        OctetString = 0x04,
        Null = 0x05,
        ObjectIdentifier = 0x06,
        IpAddress = 0x40,
        Counter32 = 0x41,
        Gauge32 = 0x42,
        TimeTicks = 0x43,
        Opaque = 0x44,
        Counter64 = 0x46,
        NoSuchObject = 0x80,
        NoSuchInstance = 0x81,
        EndOfMibView = 0x82
    }

    public enum SNMPQueryType
    {
        Get,
        GetNext,
        GetBulk
    }

    public enum SNMPv3AuthType
    {
        None,
        MD5,
        SHA1
    }

    public enum SNMPv3PrivacyType
    {
        None,
        DES56,
        AES128
    }

    /// <summary>One variable binding of a response.</summary>
    [Serializable]
    public class COID
    {
        public string OID { get; set; }
        public SNMPValueType ValueType { get; set; }
        /// <summary>Printable value: numbers in decimal, strings as text, OIDs dotted, IP addresses dotted.</summary>
        public string Value { get; set; }
        /// <summary>Numeric value of integer, counter, gauge and time-tick types; 0 for others.</summary>
        public decimal NumberValue { get; set; }
        /// <summary>Raw bytes of the value as upper-case hex without separators.</summary>
        public string HexValue { get; set; }

        public override string ToString()
        {
            return OID + " = " + Value;
        }
    }

    /// <summary>
    /// Error numbers: 31000 + the agent's error-status, 31040 timeout; an SNMPv2 noSuchObject or noSuchInstance counts
    /// as noSuchName (what v1 answers for both), endOfMibView has its own number.
    /// </summary>
    public static class SnmpErrorCodes
    {
        public const uint Base = 31000;
        public const uint NoSuchName = 31002;
        public const uint Timeout = 31040;
        public const uint DecodeError = 31041;
        public const uint AuthenticationError = 31042;
        public const uint NoSuchObject = NoSuchName;
        public const uint NoSuchInstance = NoSuchName;
        public const uint EndOfMibView = 31130;
    }

    public static class SnmpErrors
    {
        public const uint NoSuchNameException = SnmpErrorCodes.NoSuchName;
    }

    public static class ResponseCodes
    {
        public static class Snmp
        {
            public const uint RequestedOIDNotFound = SnmpErrorCodes.NoSuchName;
            public const uint Timeout = SnmpErrorCodes.Timeout;
        }
    }

    public class SnmpException : Exception
    {
        public SnmpException(uint errorNumber, string message) : base(message)
        {
            ErrorNumber = errorNumber;
        }

        public uint ErrorNumber { get; private set; }
    }

    /// <summary>A query to one agent.</summary>
    public class SNMPRequest
    {
        public SNMPRequest()
        {
            TargetPort = 161;
            Community = "public";
            Timeout = TimeSpan.FromSeconds(2);
            Retries = 1;
            MaxReps = 10;
            OIDs = new List<string>();
        }

        public string TargetIP { get; set; }
        public int TargetPort { get; set; }
        public SNMPVersion SNMPVersion { get; set; }
        public string Community { get; set; }
        public string UserName { get; set; }
        public string Context { get; set; }
        public SNMPv3AuthType AuthType { get; set; }
        public string AuthPassword { get; set; }
        public SNMPv3PrivacyType PrivacyType { get; set; }
        public string PrivacyPassword { get; set; }
        public TimeSpan Timeout { get; set; }
        public int Retries { get; set; }
        public int MaxReps { get; set; }
        public SNMPQueryType QueryType { get; set; }
        public List<string> OIDs { get; private set; }
    }

    public class SNMPResponse
    {
        public SNMPResponse()
        {
            OIDs = new List<COID>();
        }

        /// <summary>0 when the agent answered without error.</summary>
        public uint ErrorNumber { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>1-based index of the binding the error refers to.</summary>
        public int ErrorIndex { get; set; }
        public List<COID> OIDs { get; private set; }
    }
}
