namespace CloudStorage2
{
	/// <summary>Receives the transfer, log and SSL events of a storage engine.</summary>
	internal interface IStorageProvider
	{
		void FireDirList(string name, bool isDir, long size, string modifiedTime);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
		void FireLog(int logLevel, string message, string logType);
		void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone);
		void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
		void FireSSLStatus(string message);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
}
