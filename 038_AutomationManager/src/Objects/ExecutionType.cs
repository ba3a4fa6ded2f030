namespace AutomationManager.Objects
{
    public enum ExecutionType
    {
        /// <summary>
        /// Numeric values are explicit so stored or transmitted values stay stable.
        /// </summary>
        WindowsService = 0,         //Executable runs as a service
        ConsoleApplication = 1      //Executable runs a console application
    }
}
