namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Message texts of the agent's errors by key. No message table ships with the agent, so a
    /// key stands for its message, and the parts of a message are joined.
    /// </summary>
    public static class NLocalMsg
    {
        public static string Get_Exception_String(string key)
        {
            return key;
        }

        public static string Get_Exception_String(string key, int variant)
        {
            return key + " ";
        }

        public static string Get_Exception_String(params string[] parts)
        {
            return string.Concat(parts);
        }
    }
}
