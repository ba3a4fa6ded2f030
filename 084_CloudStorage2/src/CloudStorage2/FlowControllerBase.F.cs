namespace CloudStorage2 {
    internal partial class FlowControllerBase {
        protected internal QuicConnection3 connection;
    }
}
