/*
 * Request and reply shapes for a command protocol: every request class derives from
 * VMSSRequestHeader, and its constructor fills the header through the setter methods and may
 * attach a data object shaped for that command. All members are public fields named with the
 * snake_case keys, so Json.NET's default serialization of public fields emits them under these
 * names unchanged. Response and ErrorCode give the shape of a reply, and RegisteredDSM groups the
 * details kept for one registered connection.
 */
using Newtonsoft.Json;
using System.Timers;
using System;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;

namespace PrilaTra
{
    /// <summary>
    /// Constructors set only the header fields their command needs, so any field left unset keeps
    /// its default: null for strings and 0 for command_sn.
    /// </summary>
    class VMSSRequestHeader
    {
        public String   command;
        /// <summary>
        /// The initializer gives every request the constant protocol version at construction, so
        /// SetProtocolVersion is only needed to restore it after a change.
        /// </summary>
        public String   protocol_version = constantValue.protocolVersion;
        public int      command_sn;
        public String   plugin_id;
        public String   key;

        public void SetCommandName(string commandName) { command = commandName; }
        public void SetProtocolVersion() { protocol_version = constantValue.protocolVersion; }
        public void SetCommandSN(int commandSN) { command_sn = commandSN; }
        public void SetPluginId(string pluginID) { plugin_id = pluginID; }
        public void SetKey(string keyValue) { key = keyValue; }
    }

    /// <summary>
    /// Payload of the register command; account and password are stored as given, with no checks.
    /// </summary>
    class RegisterRequestData
    {
        public String           account;
        public String           password;

        // constructor
        public RegisterRequestData(String userName, String passWrod)
        {
            account = userName;
            password = passWrod;
        }
    }

    class RegisterRequest : VMSSRequestHeader
    {
        public RegisterRequestData data;

        /// <summary>
        /// Sets no key, so a register request goes out with key null, while command_sn and
        /// plugin_id come from the caller.
        /// </summary>
        public RegisterRequest(int commandSN, String pluginID, String userName, String passWord)
        {
            SetCommandName("register");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            data = new RegisterRequestData(userName, passWord);
        }
    };

    class ConnectRequestData
    {
        public String    account;
        public String    os_type;
        public String    os_version;

        /// <summary>
        /// Only the account varies; os_type and os_version always come from the constants, so every
        /// connect request reports the same pair.
        /// </summary>
        public ConnectRequestData(String userName)
        {
            account = userName;
            os_type = constantValue.osTyppe;
            os_version = constantValue.osVersion;
        }
    }

    class ConnectRequest : VMSSRequestHeader
    {
        public ConnectRequestData    data;

        public ConnectRequest(int commandSN, String pluginID, String keyValue, String userName)
        {
            SetCommandName("connect");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
            data = new ConnectRequestData(userName);
        }
    }

    class DisconnectRequest : VMSSRequestHeader
    {
        /// <summary>
        /// Disconnect and unregister carry no data object, only the header with its key.
        /// </summary>
        public DisconnectRequest(int commandSN, String pluginID, String keyValue)
        {
            SetCommandName("disconnect");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
        }
    }

    class UnregisterRequest : VMSSRequestHeader
    {
        public UnregisterRequest(int commandSN, String pluginID, String keyValue)
        {
            SetCommandName("unregister");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
        }
    }

    class LUNIDData
    {
        public int     type;
        public String  source_lun;

        /// <summary>
        /// type is fixed to constantValue.vpdPage83 for every LUN id; source_lun is the caller's id
        /// as given.
        /// </summary>
        public LUNIDData(string lunID)
        {
            type = constantValue.vpdPage83;
            source_lun = lunID;
        }
    }

    class TaskIDData
    {
        public String   task_id;

        public TaskIDData(string taskID)
        {
            task_id = taskID;
        }
    }

    /// <summary>
    /// Shared payload for start_mirror, is_mirror_done and depart_relation, which all name both the
    /// task and its LUN, with type again fixed to vpdPage83.
    /// </summary>
    class TaskIDandLUNIDData
    {
        public String  task_id;
        public int     type;
        public String  source_lun;

        public TaskIDandLUNIDData(string taskID, string lunID)
        {
            task_id = taskID;
            type = constantValue.vpdPage83;
            source_lun = lunID;
        }
    }

    class IsLUNSupportRequest : VMSSRequestHeader
    {
        public LUNIDData   data;

        public IsLUNSupportRequest(int commandSN, String pluginID, String keyValue, String lunID)
        {
            SetCommandName("is_lun_supported");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
            data = new LUNIDData(lunID);
        }
    }

    class StartMirrorRequest : VMSSRequestHeader
    {
        public TaskIDandLUNIDData   data;

        public StartMirrorRequest(int commandSN, String pluginID, String keyValue, String taskID, String lunID)
        {
            SetCommandName("start_mirror");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
            data = new TaskIDandLUNIDData(taskID, lunID);
        }
    }

    class IsMirrorDoneRequest : VMSSRequestHeader
    {
        public TaskIDandLUNIDData   data;

        public IsMirrorDoneRequest(int commandSN, String pluginID, String keyValue, String taskID, String lunID)
        {
            SetCommandName("is_mirror_done");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
            data = new TaskIDandLUNIDData(taskID, lunID);
        }
    }

    class DepartRelationRequest : VMSSRequestHeader
    {
        public TaskIDandLUNIDData   data;

        public DepartRelationRequest(int commandSN, String pluginID, String keyValue, String taskID, String lunID)
        {
            SetCommandName("depart_relation");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
            data = new TaskIDandLUNIDData(taskID, lunID);
        }
    }

    class AbortTaskRequest : VMSSRequestHeader
    {
        /// <summary>
        /// Abort names only the task, so its payload holds the task id and no LUN.
        /// </summary>
        public TaskIDData   data;

        public AbortTaskRequest(int commandSN, String pluginID, String keyValue, String taskID)
        {
            SetCommandName("abort_task");
            SetCommandSN(commandSN);
            SetPluginId(pluginID);
            SetKey(keyValue);
            data = new TaskIDData(taskID);
        }
    }

    class RegisterRefreshRequest : VMSSRequestHeader
    {
        /// <summary>
        /// Sets only the command name: command_sn stays 0 and plugin_id and key stay null, while
        /// protocol_version still comes from the field initializer.
        /// </summary>
        public RegisterRefreshRequest()
        {
            SetCommandName("register_refresh");
        }
    }

    class RegisterReconnectRequest : VMSSRequestHeader
    {
        /// <summary>
        /// These three fields sit at the top level beside the header, not under a data object as in
        /// the other requests.
        /// </summary>
        public String dsm_sn;
        public String address;
        public String account;

        /// <summary>
        /// Sets the key but not command_sn or plugin_id, which keep their defaults of 0 and null.
        /// </summary>
        public RegisterReconnectRequest(string sn, string addressValue, string userName, string keyValue)
        {
            SetCommandName("register_reconnect");
            SetKey(keyValue);
            dsm_sn = sn;
            address = addressValue;
            account = userName;
        }
    }

    /// <summary>
    /// Numbering starts at 1 and each later member is one higher, so LUN_IS_BUSY is 9 and
    /// SYSTEM_BUSY is 21; inserting a member in the middle shifts every value after it.
    /// </summary>
    public enum ErrorCode
    {
        INVALID_ACCOUNT_OR_PASSWORD = 1,
        EXIST_SAME_TASK_ID,
        UNKNOWN_ERROR,
        MISMATCH_PLUGINID,
        MISMATCH_KEY,
        OS_TYPE_NOT_SUPPORT,
        OS_VERSION_NOT_SUPPORT,
        PROTOCOL_VERSION_NOT_SUPPORT,
        LUN_IS_BUSY,
        LUN_IS_NOT_IN_ADVANCED_MODE,
        LUN_DOES_NOT_EXIST,
        LUN_IS_NOT_ENABLED,
        FAIL_DEPART_RELATION,
        LUN_STATUS_RELATED_ERROR,
        SNAPSHOT_NUM_EXCEED_LIMITATION,
        TASK_NOT_EXIST,
        TASK_HAS_BEEN_DONE,
        FAIL_CANCEL_TASK,
        LOGIN_VC_FAIL,
        WRONG_VC_LOGIN_PARAMS,
        SYSTEM_BUSY
    }

    class Response
    {
        public Int32   command_sn;
        public bool    success;
        /// <summary>
        /// A new Response holds error 0, which names no ErrorCode member, until a value is
        /// assigned.
        /// </summary>
        public ErrorCode error;
    }

    /// <summary>
    /// Details kept for one registered DSM: connection fd, address, account, key, status, a timeout
    /// and the time of its last update; the constructor copies all eight values with no checks.
    /// </summary>
    class RegisteredDSM
    {
        public String   dsm_sn;
        public int      fd;
        public String   address;
        public String   account;
        public String   key;
        public String   status;
        public int      timeout;
        public DateTime last_updatedtime;

        public RegisteredDSM(String dsmSN, int newFd, String regAddress, String regAccount, String regKey, String regStatus, int timeOut, DateTime lastUpdatedTime)
        {
            dsm_sn = dsmSN;
            fd = newFd;
            address = regAddress;
            account = regAccount;
            key = regKey;
            status = regStatus;
            timeout = timeOut;
            last_updatedtime = lastUpdatedTime;
        }
    }
}
