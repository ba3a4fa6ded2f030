/*
 * Creates, looks up and closes the connection's streams, stored by stream ID in a Hashtable
 * accessed through NetHelpers helpers or a lock on its SyncRoot. IDs come from one counter per
 * stream type. A stream opens only while the number of currently open streams of its type is below
 * the matching limit, and which limit applies depends on the connection role. Closed IDs are kept
 * in a list that IsClosedStream scans.
 */
using System.Collections;

namespace CloudStorage2 {
    internal sealed partial class StreamManager {
        private Hashtable streams = new Hashtable();
        /// <summary>
        /// One counter per type 0 to 3; each ID is the counter × 4 plus the type bits.
        /// </summary>
        private long[] nextStreamIndex = new long[4];
        private ObjectList2 closedStreamIds = new ObjectList2();
        /// <summary>
        /// All limits start at 0, so no stream can open until they are set.
        /// </summary>
        private long bidiStreamLimit = 0;
        private long uniStreamLimit = 0;
        private long peerBidiStreamLimit = 0;
        private long peerUniStreamLimit = 0;
        private AsyncQuicConnection connection;

        public StreamManager(AsyncQuicConnection owner) {
            connection = owner;
        }

        public QuicStream2 CreateStream(bool bidirectional, bool clientInitiated) {
            // The counter advances even if TryCreateStream then refuses the ID.
            long id = NextStreamId(bidirectional, clientInitiated);
            return TryCreateStream(id);
        }

        public QuicStream2 TryCreateStream(long id) {
            // Returns null when the type's limit is reached.
            if (!CanOpenStream(id)) return null;
            QuicStream2 stream = new QuicStream2(connection, id);
            NetHelpers.SyncSet(streams, id, stream);
            return stream;
        }

        public QuicStream2 GetStream(long id) {
            return (QuicStream2) NetHelpers.SyncGet(streams, id);
        }

        public ObjectList2 GetAllStreams() {
            ObjectList2 list = new ObjectList2();
            IEnumerator keys = NetHelpers.SnapshotEnumerator(streams);
            while (keys.MoveNext()) {
                list.Add(NetHelpers.SyncGet(streams, keys.Current));
            }
            return list;
        }

        public void CloseStream(long id) {
            lock (streams.SyncRoot)
                streams.Remove(id);
            // The closed list only grows, and IsClosedStream's linear scan grows with it.
            closedStreamIds.Add(id);
        }

        public void CloseAllStreams() {
            IEnumerator keys = NetHelpers.SnapshotEnumerator(streams);
            while (keys.MoveNext()) {
                closedStreamIds.Add(keys.Current);
            }
            lock (streams.SyncRoot)
                streams.Clear();
        }

        public bool IsClosedStream(long id) {
            for (int i = 0; i < closedStreamIds.Count; i++) {
                long closedId = (long) closedStreamIds[i];
                if (closedId == id) return true;
            }
            return false;
        }

        public long GetBidiStreamLimit() {
            return bidiStreamLimit;
        }

        public void SetBidiStreamLimit(long limit) {
            bidiStreamLimit = limit;
        }

        public long GetUniStreamLimit() {
            return uniStreamLimit;
        }

        public void SetUniStreamLimit(long limit) {
            uniStreamLimit = limit;
        }

        public long GetPeerBidiStreamLimit() {
            return peerBidiStreamLimit;
        }

        public void SetPeerBidiStreamLimit(long limit) {
            peerBidiStreamLimit = limit;
        }

        public long GetPeerUniStreamLimit() {
            return peerUniStreamLimit;
        }

        public void SetPeerUniStreamLimit(long limit) {
            peerUniStreamLimit = limit;
        }

        private bool CanOpenStream(long id) {
            int type = (int) (id & 3);
            int openCount = CountStreamsOfType(type);
            long limit = 0;
            if (type == 0) {
                // Types this side initiates (0 and 2 as client, 1 and 3 as server) use the peer's
                // limits; types the peer initiates use this side's own limits.
                limit = connection.IsClientRole() ? GetPeerBidiStreamLimit() : GetBidiStreamLimit();
            } else if (type == 1) {
                limit = connection.IsClientRole() ? GetBidiStreamLimit() : GetPeerBidiStreamLimit();
            } else if (type == 2) {
                limit = connection.IsClientRole() ? GetPeerUniStreamLimit() : GetUniStreamLimit();
            } else {
                limit = connection.IsClientRole() ? GetUniStreamLimit() : GetPeerUniStreamLimit();
            }
            // Counts streams open now, not streams ever opened: with a limit of 3 and three open,
            // a fourth is refused until one closes.
            return openCount < limit;
        }

        private int CountStreamsOfType(int type) {
            int count = 0;
            IEnumerator keys = NetHelpers.SnapshotEnumerator(streams);
            while (keys.MoveNext()) {
                long id = (long) keys.Current;
                if ((id & 3) == type) {
                    count++;
                }
            }
            return count;
        }

        private long NextStreamId(bool bidirectional, bool clientInitiated) {
            // Type bits are +1 when server-initiated and +2 when unidirectional. Example: the
            // third server-initiated unidirectional stream has type 3 and counter 2, giving ID 8 +
            // 1 + 2 = 11.
            int type = (clientInitiated ? 0 : 1) + (bidirectional ? 0 : 2);
            // Masking with long.MaxValue clears the sign bit if the shift overflows.
            long id = (nextStreamIndex[type] << 2) & long.MaxValue;
            if (!clientInitiated) {
                id++;
            }
            if (!bidirectional) {
                id += 2;
            }
            nextStreamIndex[type]++;
            return id;
        }
    }
}
