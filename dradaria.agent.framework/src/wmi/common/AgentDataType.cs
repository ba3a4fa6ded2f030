namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// Kinds of values of the agent's scans. A kind has several names: the scan detail types of a task
    /// (AGENT_DATA_TYPE_...), the generic WMI module's recipe kinds (Byte, Int32, GenericWMILIST ...) and the
    /// types of fetched WMI values (BYTE, INT, BIGINT, REAL32 ...).
    /// </summary>
    public enum AgentDataType
    {
        AGENT_DATA_TYPE_INVALID = 0,

        AGENT_DATA_TYPE_BOOLEAN = 1,
        GenericWMIBOOLEANRECIPE = AGENT_DATA_TYPE_BOOLEAN,

        AGENT_DATA_TYPE_COMPARE = 2,
        GenericWMICOMPARE = AGENT_DATA_TYPE_COMPARE,

        AGENT_DATA_TYPE_LIST = 3,
        GenericWMILIST = AGENT_DATA_TYPE_LIST,

        AGENT_DATA_TYPE_STRING = 4,
        String = AGENT_DATA_TYPE_STRING,

        AGENT_DATA_TYPE_TIMESTAMP = 5,
        TimeStamp = AGENT_DATA_TYPE_TIMESTAMP,
        DATETIME = AGENT_DATA_TYPE_TIMESTAMP,

        AGENT_DATA_TYPE_INT8 = 6,
        SByte = AGENT_DATA_TYPE_INT8,
        SBYTE = AGENT_DATA_TYPE_INT8,

        AGENT_DATA_TYPE_UINT8 = 7,
        Byte = AGENT_DATA_TYPE_UINT8,
        BYTE = AGENT_DATA_TYPE_UINT8,

        AGENT_DATA_TYPE_INT16 = 8,
        Int16 = AGENT_DATA_TYPE_INT16,
        SHORT = AGENT_DATA_TYPE_INT16,

        AGENT_DATA_TYPE_UINT16 = 9,
        UInt16 = AGENT_DATA_TYPE_UINT16,
        UINT16 = AGENT_DATA_TYPE_UINT16,

        AGENT_DATA_TYPE_INT32 = 10,
        Int32 = AGENT_DATA_TYPE_INT32,
        INT = AGENT_DATA_TYPE_INT32,

        AGENT_DATA_TYPE_UINT32 = 11,
        UInt32 = AGENT_DATA_TYPE_UINT32,
        UINT = AGENT_DATA_TYPE_UINT32,

        AGENT_DATA_TYPE_INT64 = 12,
        Int64 = AGENT_DATA_TYPE_INT64,
        LONG = AGENT_DATA_TYPE_INT64,
        BIGINT = AGENT_DATA_TYPE_INT64,

        AGENT_DATA_TYPE_UINT64 = 13,
        UInt64 = AGENT_DATA_TYPE_UINT64,
        ULONG = AGENT_DATA_TYPE_UINT64,
        BIGUINT = AGENT_DATA_TYPE_UINT64,

        AGENT_DATA_TYPE_FLOAT = 14,
        Decimal = AGENT_DATA_TYPE_FLOAT,
        REAL32 = AGENT_DATA_TYPE_FLOAT,

        AGENT_DATA_TYPE_DOUBLE = 15,
        Double = AGENT_DATA_TYPE_DOUBLE,
        REAL64 = AGENT_DATA_TYPE_DOUBLE,

        AGENT_DATA_TYPE_PERCENTAGE = 16,
        GenericWMIUINT = AGENT_DATA_TYPE_PERCENTAGE,

        AGENT_DATA_TYPE_RANGE = 17,
        GenericWMIINT = AGENT_DATA_TYPE_RANGE,

        REAL16 = 18,
        REAL16B = 19,
        REAL128 = 20,
        MONEY = 21
    }

    /// <summary>
    /// One fetched value as text and its kind.
    /// </summary>
    public struct WMIPropertyData
    {
        public AgentDataType DataType { get; set; }

        public string DataValue { get; set; }
    }
}
