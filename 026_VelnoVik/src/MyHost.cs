using System;
using System.Globalization;
using System.Management.Automation.Host;

namespace VelnoVik
{
    /// <summary>
    /// The PowerShell host of the component's runspace: an exit request is handed to the component.
    /// </summary>
    internal class MyHost : PSHost
    {
        private readonly ActiveSyncManager mProgram;
        private readonly Guid mInstanceId = Guid.NewGuid();

        public MyHost(ActiveSyncManager aProgram)
        {
            mProgram = aProgram;
        }

        public override string Name { get { return "VelnoVikHost"; } }
        public override Version Version { get { return new Version(1, 0); } }
        public override Guid InstanceId { get { return mInstanceId; } }
        public override PSHostUserInterface UI { get { return null; } }
        public override CultureInfo CurrentCulture { get { return CultureInfo.CurrentCulture; } }
        public override CultureInfo CurrentUICulture { get { return CultureInfo.CurrentUICulture; } }

        public override void SetShouldExit(int exitCode)
        {
            mProgram.ShouldExit = true;
            mProgram.ExitCode = exitCode;
        }

        public override void EnterNestedPrompt() { throw new NotImplementedException(); }
        public override void ExitNestedPrompt() { throw new NotImplementedException(); }
        public override void NotifyBeginApplication() { }
        public override void NotifyEndApplication() { }
    }
}
