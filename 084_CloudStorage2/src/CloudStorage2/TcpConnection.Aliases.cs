namespace CloudStorage2 {
    internal sealed partial class TcpConnection {
        // The name HttpSession's streamed download calls when it ends: the connection's data events resume.
        public void SetDataSuspended(bool value) { SetSuspended(value); }
    }
}
