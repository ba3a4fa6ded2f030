/*
 * The error payload of a JSON-RPC 2.0 response. JsonRpc20Response stores an instance in Error when
 * one is passed as its result. Data is typed object but is set from a string.
 */
namespace Contracts.Rpc
{
    public class JsonRpc20Error
    {
        public JsonRpc20Error(JsonRpc20ErrorCode errorCode, string message, string data)
        {
            this.Code = errorCode;
            this.Message = message;
            this.Data = data;
        }

        public JsonRpc20ErrorCode Code { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }
    }
}
