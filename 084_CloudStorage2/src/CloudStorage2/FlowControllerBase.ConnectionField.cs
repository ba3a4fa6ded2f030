namespace CloudStorage2 {
    internal partial class FlowControllerBase {
        protected internal AsyncQuicConnection connection;
    }
}
