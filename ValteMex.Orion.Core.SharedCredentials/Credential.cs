using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.SharedCredentials
{
    /// <summary>Credential handed to a poller with its node.</summary>
    [DataContract]
    [Serializable]
    public abstract class Credential
    {
        [DataMember]
        public int? ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>This credential as T; ArgumentException when it is another kind.</summary>
        public T ValidateCredentials<T>() where T : Credential
        {
            var typed = this as T;
            if (typed == null)
                throw new ArgumentException(string.Format("Credential of type {0} expected, {1} given", typeof(T).Name, GetType().Name));
            return typed;
        }
    }
}

namespace ValteMex.Orion.Core.SharedCredentials.Credentials
{
    [DataContract]
    [Serializable]
    public class UsernamePasswordCredential : Credential
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
