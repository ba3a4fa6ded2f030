/*
 * Holds one process-wide map from a hardware id string to session bytes, created on first access
 * to Instance. Backed by a ConcurrentDictionary, so saves and loads may come from several threads
 * without extra locking. A save for an existing id replaces the earlier bytes.
 */
using System;
using System.Collections.Concurrent;

namespace Daldevel.Ard
{
#pragma warning disable CA1502 // Avoid excessive complexity
    internal sealed class SessionCache
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so only one instance is ever created even when
        /// several threads touch Instance at once.
        /// </summary>
        private static readonly Lazy<SessionCache> lazy = new Lazy<SessionCache>(() => new SessionCache());

        internal static SessionCache Instance { get { return lazy.Value; } }

        private readonly ConcurrentDictionary<string, byte[]> sessions = new ConcurrentDictionary<string, byte[]>();

        private SessionCache()
        {
        }

        internal bool ContainsKey(string hardwareId) => sessions.ContainsKey(hardwareId);
        /// <summary>
        /// The update delegate ignores the old value, so the last writer wins. The array is stored
        /// by reference, so later changes the caller makes to it are visible to readers.
        /// </summary>
        internal void Save(string hardwareId, byte[] data) => sessions.AddOrUpdate(hardwareId, data, (key, oldData) => data);
        /// <summary>
        /// Returns false and sets the result to null when the id is absent.
        /// </summary>
        internal bool TryLoad(string hardwareId, out byte[]? result) => sessions.TryGetValue(hardwareId, out result);
    }
#pragma warning restore CA1502 // Avoid excessive complexity
}
