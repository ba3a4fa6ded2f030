/*
 * Serializable credential record whose CompareTo orders two credentials by a field named at run
 * time, with an ascending or descending switch.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "Credential", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class Credential
    {
        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String Username { get; set; }

        [DataMember]
        public String Password { get; set; }

        /// <summary>
        /// orderBy is upper-cased before matching, so "username" sorts by Username. Any unlisted
        /// name sorts by ID, and a null orderBy throws.
        /// </summary>
        public Int32 CompareTo(Credential c2, String orderBy, Boolean ascending)
        {
            Int32 result;
            switch (orderBy.ToUpperInvariant())
            {
                case "DESCRIPTION":
                    // The string fields use culture-sensitive String.CompareTo. This instance's
                    // field must be non-null, while a null in c2 sorts before any string.
                    result = Description.CompareTo(c2.Description);
                    break;
                case "USERNAME":
                    result = Username.CompareTo(c2.Username);
                    break;
                case "PASSWORD":
                    result = Password.CompareTo(c2.Password);
                    break;
                default:
                    result = ID.CompareTo(c2.ID);
                    break;
            }
            if (!ascending)
            {
                // Flips the sign for descending order, so a result of -1 (this credential first)
                // becomes 1.
                result = -result;
            }
            return result;
        }
    }
}
