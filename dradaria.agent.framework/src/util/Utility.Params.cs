using System;

namespace dradaria.agent.framework.util
{
    public static partial class Utility
    {
        private static readonly string[] SecretNames = { "password", "passwd", "secret", "community", "key", "credential", "token" };

        /// <summary>
        /// The value of a task or configuration parameter as it may be logged: "****" for a parameter
        /// whose name tells of a secret, else its text.
        /// </summary>
        public static string ParamObfuscator(object context, object key, object value)
        {
            string name = Convert.ToString(key) ?? "";
            foreach (string secret in SecretNames)
            {
                if (name.IndexOf(secret, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return "****";
                }
            }
            return Convert.ToString(value);
        }
    }
}
