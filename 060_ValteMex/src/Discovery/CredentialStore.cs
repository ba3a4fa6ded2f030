/*
 * Keeps an in-memory list of Credential objects behind one lock object, so adds, removals, clears,
 * membership checks and typed lookups can be called from several threads. Every method takes the
 * same lock. GetCredentialsOfType builds a new list while the lock is held, so callers can
 * enumerate the result without holding the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Common.Security;

namespace ValteMex.Discovery
{
    public class CredentialStore : ICredentialManager
    {
        private readonly object credentialLocker = new object();

        /// <summary>
        /// Duplicates are allowed because AddCredentials does not check Contains first, and
        /// List.Remove drops only the first matching entry.
        /// </summary>
        private List<Credential> supportedCredentials = new List<Credential>();

        public bool ContainsCredentails(Credential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            lock (credentialLocker)
            {
                return supportedCredentials.Contains(credentials);
            }
        }

        public void AddCredentials(Credential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentails");

            lock (credentialLocker)
            {
                supportedCredentials.Add(credentials);
            }
        }

        public void ClearCredentials()
        {
            lock (credentialLocker)
            {
                supportedCredentials.Clear();
            }
        }

        public void RemoveCredentials(Credential credentials)
        {
            lock (credentialLocker)
            {
                supportedCredentials.Remove(credentials);
            }
        }

        public List<T> GetCredentialsOfType<T>()
        {
            lock (credentialLocker)
            {
                return supportedCredentials.OfType<T>().ToList();
            }
        }
    }
}
