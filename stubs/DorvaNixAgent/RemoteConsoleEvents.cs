// Stand-in for the agent's console event coclass (CylenoRemoteConsoleEvt): the sink a caller hands to
// ICylenoRemoteConsoleCtrl.EvtSubscription; each call from the agent is raised as the matching event
// of the source interface ICylenoRemoteConsoleEvtDistrib, typed with 011's event delegates.
namespace DorvaNixAgent
{
    using FensaVik;

    public class RemoteConsoleEvents : CylenoRemoteConsoleEvt
    {
        public event ICylenoRemoteConsoleEvtDistrib_OnStdOutputEvtEventHandler OnStdOutputEvt;

        public event ICylenoRemoteConsoleEvtDistrib_OnStdErrorEvtEventHandler OnStdErrorEvt;

        public event ICylenoRemoteConsoleEvtDistrib_OnChannelStateChangedEvtEventHandler OnChannelStateChangedEvt;

        public void OnStdOutput(string bstrData)
        {
            this.OnStdOutputEvt?.Invoke(bstrData);
        }

        public void OnStdError(string bstrErrDescr)
        {
            this.OnStdErrorEvt?.Invoke(bstrErrDescr);
        }

        public void OnChannelStateChanged(ECylenoRemoteConsoleChannelState enChannelState, string bstrOptionalData)
        {
            this.OnChannelStateChangedEvt?.Invoke(enChannelState, bstrOptionalData);
        }
    }

    /// <summary>The agent's blob creator object, handed out by GetBlobCreator while secured strings are set up.</summary>
    public class GuestBlobCreator : BlobCreator
    {
    }
}
