using System;
using System.Management;


namespace ObtaTix
{
    /// <summary>
    /// An equipment that can be a member or part of
    /// a Microsoft Virtual Machine.
    /// </summary>
    public static class OtherResourceType
    {
        /// <summary>
        /// An equipment for storage control class
        /// that is const of instance creation.
        /// </summary>
        public const string DisketteController = "Microsoft Virtual Diskette Controller";
    }


    public static class ReturnCode
    {
        /// <summary>
        /// The method executed normally.
        /// </summary>
        public const UInt32 Completed = 0;

        /// <summary>
        /// The method is still running.
        /// </summary>
        public const UInt32 Started = 4096;

        /// <summary>
        /// The method failed.
        /// </summary>
        public const UInt32 Failed = 32768;

        /// <summary>
        /// There was no access that should be executed.
        /// </summary>
        public const UInt32 AccessDenied = 32769;

        /// <summary>
        /// The method is not supported.
        /// </summary>
        public const UInt32 NotSupported = 32770;

        /// <summary>
        /// The reason indicating failure of method is there.
        /// </summary>
        public const UInt32 Unknown = 32771;

        /// <summary>
        /// In time that should execute a method was not done.
        /// </summary>
        public const UInt32 Timeout = 32772;

        /// <summary>
        /// The parameter was bad.
        /// </summary>
        public const UInt32 InvalidParameter = 32773;

        /// <summary>
        /// The method is executing for there was no system or
        /// synchronization object.
        /// </summary>
        public const UInt32 SystemInUse = 32774;

        /// <summary>
        /// The state of invocation for thing is being executed
        /// was not good.
        /// </summary>
        public const UInt32 InvalidState = 32775;

        /// <summary>
        /// The datatype is wrong.
        /// </summary>
        public const UInt32 IncorrectDataType = 32776;

        /// <summary>
        /// There to execute the method is not available.
        /// </summary>
        public const UInt32 SystemNotAvailable = 32777;

        /// <summary>
        /// It was lacking in the memory.
        /// </summary>
        public const UInt32 OutofMemory = 32778;
    }
}
