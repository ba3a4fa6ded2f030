/*
 * Wraps an integer result code where 0 means success; Successful is one shared instance, while
 * Failed creates a new object for each call.
 */
namespace AutomationManager.Objects
{
    public class AutomationManagerResponse
    {
        public static readonly AutomationManagerResponse Successful = new AutomationManagerResponse { ResultCode = 0 };

        public int ResultCode { get; set; }

        public static AutomationManagerResponse Failed(int errorCode)
        {
            return new AutomationManagerResponse { ResultCode = errorCode };
        }
    }
}
