namespace CloudStorage2
{
    /// <summary>The names the async components use for the engine's cancellation token and last error.</summary>
    internal partial class CryptoProviderBase
    {
        public void UseCancellationToken(System.Threading.CancellationToken token)
        {
            SetCancellationToken(token);
        }

        public void SetDefaultCancellationToken(System.Threading.CancellationToken token)
        {
            SetCancellationToken(token);
        }

        public void RegisterCancellationCallback(System.Threading.CancellationToken token)
        {
            SetCancellationToken(token);
        }

        public System.Threading.CancellationToken CancellationToken
        {
            get { return cancellationToken; }
            set { SetCancellationToken(value); }
        }

        /// <summary>Fires the error event with the code and text of an engine error.</summary>
        public void FireError(CodecException error)
        {
            FireError(error.GetCode(), error.GetText());
        }

        public CodecException LastError
        {
            get { return GetError(); }
        }
    }
}
