using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
	{
		/// <summary>StartSSL with the given timeout in seconds.</summary>
		internal Task SetBufferSizeAsync(int timeout) { return StartSslAsync(timeout); }
		internal Task WriteAsync(int timeout) { return StartSslAsync(timeout); }
		/// <summary>Reads the next reply.</summary>
		internal Task ReadAsync() { return ExecuteAsync(); }
		internal Task FlushAsync2() { return DisconnectAsync(); }
		internal Task ShutdownAsync() { return CompleteShutdownIfReadyAsync(); }
		/// <summary>Interrupts the connection.</summary>
		internal Task FlushAsync() { return DrainAsync(); }
	}
}
