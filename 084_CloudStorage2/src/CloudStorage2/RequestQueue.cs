/*
 * Holds requests that reached the client on a thread other than its owner thread until the owner
 * flushes them. Enqueue appends to two parallel lists and sets the pending flag under syncRoot.
 * FlushAsync copies and clears both lists under the same lock, then sends each request in arrival
 * order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal sealed class RequestQueue {
		private AsyncOAuthClient owner = null;
		private object syncRoot = null;

		internal RequestQueue(AsyncOAuthClient client, object syncObject) {
			owner = client;
			syncRoot = syncObject;
		}
		private int pending = 0;
      /// <summary>
      /// Index i in both lists describes the same request.
      /// </summary>
      private ObjectList2 connectionIds = new ObjectList2();
      private ObjectList2 urls = new ObjectList2();
      internal async Task FlushAsync() {
			string[] ids = null;
			string[] targets = null;
			// The batch is copied out because C# does not allow await inside a lock.
			lock (syncRoot) {
				int wasPending = pending;
				pending = 0;
				if (wasPending == 1) {
					ids = new string[urls.Count];
					targets = new string[urls.Count];
					for (int index = 0; index < urls.Count; index++) {
						ids[index] = connectionIds[index].ToString();
						targets[index] = urls[index].ToString();
					}
					urls.Clear();
					connectionIds.Clear();
				}
			}
			// Requests queued during these sends wait for the next flush.
			if (targets != null) {
				for (int index = 0; index < targets.Length; index++) {
					await owner.SendFormAsync(ids[index], targets[index]);
				}
			}
			NetHelpers.NoOp(syncRoot);
		}

		internal bool IsIdle() {
			// Read without the lock, so it may miss an Enqueue made at the same moment.
			return pending == 0;
		}
		internal bool IsPumping() { return IsIdle(); }
		internal Task PumpAsync() { return FlushAsync(); }

		internal void Enqueue(string connectionId, string url) {
			lock (syncRoot) {
				pending = 1;
				connectionIds.Add(connectionId);
				urls.Add(url);
			}
		}
	}
}
