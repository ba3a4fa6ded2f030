namespace VmSetupHelpLib
{
    // Every checker has to implement ISetupChecker interface.
    public interface ISetupChecker
    {
        // Set interface implementation to do all interactions with host.
        void SetCallback(ISetupCallback callback);
        
        // Makes all validation checks.
        // If validation has passed - returns true.
        // If validation has not passed - interface implementation must show
        // error message to the user and return false as result.
        bool Check();
    }
}
