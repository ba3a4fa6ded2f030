namespace VmSetupHelpLib
{
    // Extensions that report step results implement the ISetupExtension2 interface.
    public interface ISetupExtension2
    {
        // Sets interface implementation to make all interactions with the parent.
        void SetCallback(ISetupCallback callback);

        // Collect information step.
        int Collect();

        // Install step.
        int ExecuteInstall();

        // Uninstall step.
        int ExecuteRemove();

        // Commit collected information.
        void Commit();

        // Rollback during installation.
        int RollbackInstall();

        // Rollback during uninstallation.
        int RollbackRemove();

        // Serialize installed object data.
        void Serialize(VmSerializator serial);

        // This method called at the end of execution.
        // Must release any resources owned.
        void CleanUp();
    }

}
