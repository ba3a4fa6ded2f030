/*
 * Response to a policy execution, carrying the instance id, result text, exit code and error
 * output.
 */
using System;

namespace AutomationManager.Objects
{
    public class ExecutePolicyResponse : AutomationManagerResponse
    {
        public Guid PolicyInstanceId { get; set; }
        public string Results { get; set; }
        public int ExitCode { get; set; }
        public string ErrorOutput { get; set; }
    }
}
