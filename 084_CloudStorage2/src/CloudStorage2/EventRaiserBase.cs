/*
 * Forwards engine callbacks to a CloudTransferClient listener, and each method does nothing when
 * Listener is null. Only start, end and transfer events consult IsSuppressed. It returns false
 * here, and subclasses override it to tie suppression to their provider. Error, log, progress and
 * SSL events are always forwarded once a listener exists. The fragment and header callbacks are
 * empty.
 */
namespace CloudStorage2 {
	internal abstract class EventRaiserBase {
		public EventRaiserBase(CloudTransferClient listener) {
			Listener = listener;
		}

		/// <summary>
		/// Set once by the constructor and read directly by the subclasses' listing events.
		/// </summary>
		protected internal CloudTransferClient Listener;

		/// <summary>
		/// The hook for subclasses. Returning true silences only FireStartTransfer, FireEndTransfer
		/// and FireTransfer.
		/// </summary>
		protected internal virtual bool IsSuppressed() {
			return false;
		}

		public void FireEndTransfer(int direction) {
			if (Listener != null) {
				if (!IsSuppressed()) {
					Listener.RaiseEndTransfer(direction);
				}
			}
		}
		/// <summary>
		/// Not gated by IsSuppressed, so errors still reach the listener while transfer events are
		/// held back.
		/// </summary>
		public void FireError(int errorCode, string description) {
			if (Listener != null) {
				Listener.RaiseError(errorCode, description);
			}
		}
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
		}
		public void FireHeader(string field, string value) {
		}
		public void FireLog(int logLevel, string message, string logType) {
			if (Listener != null) {
				Listener.RaiseLog(logLevel, message, logType);
			}
		}
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (Listener != null) {
				Listener.RaiseProgress(direction, bytesTransferred, totalBytes, percentDone);
			}
		}
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (Listener != null) {
				// The accept array is passed as the same reference, so a value the listener stores
				// in it is visible to the caller after this returns.
				Listener.RaiseSslServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
			}
		}
		public void FireSSLStatus(string message) {
			if (Listener != null) {
				Listener.RaiseSslStatus(message);
			}
		}
		public void FireStartTransfer(int direction) {
			if (Listener != null) {
				if (!IsSuppressed()) {
					Listener.RaiseStartTransfer(direction);
				}
			}
		}
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (Listener != null) {
				if (!IsSuppressed()) {
					Listener.RaiseTransfer(direction, bytesTransferred, percentDone, text);
				}
			}
		}
	}
}
