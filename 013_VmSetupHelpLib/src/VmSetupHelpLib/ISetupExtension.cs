namespace VmSetupHelpLib
{
    // Every extension must implement the ISetupExtension interface.
    public interface ISetupExtension
    {
        // Sets interface implementation to make all interactions with the parent.
        void SetCallback(ISetupCallback callback);

        // Collect information step.
        void Collect();

        // Install step.
        void ExecuteInstall();

        // Uninstall step.
        void ExecuteRemove();

        // Commit collected information.
        void Commit();

        // Rollback during installation.
        void RollbackInstall();

        // Rollback during uninstallation.
        void RollbackRemove();

        // Serialize installed object data.
        void Serialize(VmSerializator serial);

        // This method called at the end of execution.
        // Must release any resources owned.
        void CleanUp();
    }

}
