/*
 * Holds the CloudStorageClient listener and forwards transport events to it, doing nothing when
 * the listener is null. Start, end and transfer events also check IsSuppressed, which subclasses
 * override to mute them while their source has no active progress. Error, log, progress and SSL
 * events are forwarded regardless.
 */
namespace CloudStorage2 {
internal abstract class EventRelayBase
{
	protected internal CloudStorageClient Listener;

	public EventRelayBase(CloudStorageClient listener)
	{
		Listener = listener;
	}

	/// <summary>
	/// The default never suppresses, and subclasses also return false while their source is unset.
	/// </summary>
	protected internal virtual bool IsSuppressed()
	{
		return false;
	}

	public void FireEndTransfer(int direction)
	{
		if (Listener != null && !IsSuppressed()) Listener.RaiseEndTransfer(direction);
	}

	public void FireError(int errorCode, string description)
	{
		if (Listener != null) Listener.RaiseError(errorCode, description);
	}

	public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
	{
	}

	public void FireHeader(string field, string value)
	{
	}

	public void FireLog(int logLevel, string message, string logType)
	{
		if (Listener != null) Listener.RaiseLog(logLevel, message, logType);
	}

	public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
	{
		if (Listener != null) Listener.RaiseProgress(direction, bytesTransferred, totalBytes, percentDone);
	}

	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
	{
		// The accept array is a reference, so any value the listener writes into it is seen by the
		// caller.
		if (Listener != null) Listener.RaiseSslServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
	}

	public void FireSSLStatus(string message)
	{
		if (Listener != null) Listener.RaiseSslStatus(message);
	}

	public void FireStartTransfer(int direction)
	{
		if (Listener != null && !IsSuppressed()) Listener.RaiseStartTransfer(direction);
	}

	public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
	{
		if (Listener != null && !IsSuppressed()) Listener.NotifyTransfer(direction, bytesTransferred, percentDone, text);
	}
}
}
