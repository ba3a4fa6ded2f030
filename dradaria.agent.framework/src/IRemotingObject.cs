namespace dradaria.agent.framework
{
    /// <summary>
    /// The agent's object served on ipc://AgentIpcChannel/RemotingObject; each call changes one
    /// counter or switch of the agent and answers with a text.
    /// </summary>
    public interface IRemotingObject
    {
        string ClearAVDefenderUpgradeAttemptsImpl();
        string SetMaxAvDefenderUpgradeAttemptsImpl();
        string ClearMaxBackupUpgradeAttemptsImpl();
        string ClearMaxBackupInstallTakeoverAttemptsImpl();
        string DisableCheckForThirdPartyAvBeforeUpgradeImpl();
        string EnableCheckForThirdPartyAvBeforeUpgradeImpl();
        string DisableAvAggressiveCleanupAttemptImpl();
        string EnableAvAggressiveCleanupAttemptImpl();
        string ClearAvDefenderInstallAttemptsImpl();
        string SetAvDefenderMaxInstallAttemptsImpl();
        string ClearAvDefenderModuleInstallAttemptsImpl();
        string SetAvDefenderMaxModuleInstallAttemptsImpl();
        string SetEnableAddOnAccessExclusionsImpl();
        string SetDisableAddOnAccessExclusionsImpl();
    }
}
