using System;
using System.Text.RegularExpressions;
using Daldevel.Rdp.Native;

namespace Daldevel.Rdp
{
    public class Credentials
    {
        /// <summary>
        /// Compared with == against the domain part, which is case-sensitive, so "azuread\foo" is
        /// handled as an ordinary domain and becomes "AZUREAD".
        /// </summary>
        private const string AzureAD = "AzureAD";
        /// <summary>
        /// Log category passed to NativeRdp.WLog_INFO for every parse.
        /// </summary>
        private const string Tag = "Daldevel.Rdp.Credentials";

        public string Username { get; private set; } = string.Empty;

        public string Domain { get; private set; } = string.Empty;

        public override string ToString()
        {
            // Both values are masked so this string can be embedded in Parse's log line.
            return $"Username: \"{Mask(Username)}\" Domain: \"{Mask(Domain)}\"";
        }

        /// <summary>
        /// Masks the string in parts, preserving separators for debugging purpose
        /// ex : foo.bar@example.com -> f**.b**@e******.c**
        /// </summary>
        /// <param name="toMask"></param>
        /// <returns></returns>
        public static string Mask(string toMask)
        {
            if (string.IsNullOrWhiteSpace(toMask))
            {
                return string.Empty;
            }

            // Any non-blank value turns masking off for the whole process, so logs then carry
            // plain usernames and domains.
            if (!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("DALDEVELRDP_UNMASK_SENSITIVES")))
            {
                return toMask;
            }

            // Each maximal run of characters other than @, . and backslash is masked on its own,
            // so the separators stay visible; for example "CORP\jdoe" becomes "C***\j***".
            return Regex.Replace(toMask, @"[^@.\\]+", (m) =>
            {
                // A one-character run is hidden completely, so "a.bc" becomes "*.b*".
                if (m.Value.Length == 1)
                {
                    return "*";
                }

                var masked = m.Value[0].ToString();
                for (var i = 1; i < m.Value.Length; i++)
                {
                    masked += "*";
                }

                return masked;
            });
        }

        public static Credentials Parse(string username, CredentialParsingBehaviour parsingBehaviour = CredentialParsingBehaviour.None)
        {
            // Passes an empty domain, so the parsing behaviour decides how the username is split.
            var credentials = Parse(username, string.Empty, parsingBehaviour);

            NativeRdp.WLog_INFO(Tag, $"parsing \"{Mask(username)}\" ({parsingBehaviour}) => \"{credentials}\"");

            return credentials;
        }

        public static Credentials Parse(string username, string domain = "", CredentialParsingBehaviour parsingBehaviour = CredentialParsingBehaviour.None)
        {
            var credentials = DoParse(username, domain, parsingBehaviour);

            NativeRdp.WLog_INFO(Tag, $"parsing \"{Mask(username)}\", \"{Mask(domain)}\" ({parsingBehaviour}) => \"{credentials}\"");

            return credentials;
        }

        private static Credentials DoParse(string username, string domain, CredentialParsingBehaviour parsingBehaviour)
        {
            // An explicit domain skips all parsing, and both values are kept exactly as given. A
            // null domain also takes this branch, because null is not equal to string.Empty.
            if (domain != string.Empty)
            {
                return new Credentials { Domain = domain, Username = username };
            }

            switch (parsingBehaviour)
            {
                case CredentialParsingBehaviour.None:
                    {
                        return new Credentials { Domain = domain, Username = username };
                    }

                // Any behaviour value without its own case falls through to these rules. username
                // must not be null here, because LastIndexOf is called on it.
                case CredentialParsingBehaviour.Mstsc:
                default:
                    {
                        // Because the last backslash is used, everything before it becomes the
                        // domain, so "a\b\jdoe" yields domain "A\B" and username "jdoe".
                        var backslashCharacterIndex = username.LastIndexOf('\\');
                        if (backslashCharacterIndex > -1)
                        {
                            // Special case Azure AD (ex : .\AzureAD\foo.bar@example.com)
                            var split = username.Split(new[] { '\\' });
                            if (split.Length == 3 && split[0] == "." && split[1] == AzureAD)
                            {
                                return new Credentials { Domain = string.Empty, Username = username };
                            }

                            // Get the domain and the username
                            var domainSubString = username.Substring(0, backslashCharacterIndex);
                            // Takes everything after the last backslash: for "corp\jdoe" the index
                            // is 4, so the length is 9-4-1=4, giving "jdoe". ".\jdoe" instead gets
                            // the machine name as its domain, which is uppercased by the return
                            // below.
                            var usernameSubString = username.Substring(backslashCharacterIndex + 1, username.Length - backslashCharacterIndex - 1);

                            // Workgroup
                            if (domainSubString == ".")
                            {
                                // Replace "." by the actual computer name
                                domainSubString = Environment.MachineName;
                            }
                            else if (domainSubString == AzureAD)
                            {
                                return new Credentials { Domain = string.Empty, Username = usernameSubString };
                            }

                            // Uppering domain is mandatory on Windows
                            return new Credentials { Domain = domainSubString.ToUpper(), Username = usernameSubString };
                        }

                        // UPN (inside username@domain) case is a no contextual case. And everything supports it.
                        var domainSeparatorCharacterIndex = username.LastIndexOf('@');
                        if (domainSeparatorCharacterIndex > -1)
                        {
                            return new Credentials { Domain = string.Empty, Username = username };
                        }

                        // Default to keep all backward comptatibility
                        return new Credentials { Domain = string.Empty, Username = username };
                    }
            }
        }
    }
}
