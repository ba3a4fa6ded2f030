using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace HotFix.Tests
{
    public class ExecuteTarget
    {
        public static readonly List<string> Calls = new List<string>();

        public void Apply(int count, object fromRegistry, string text)
        {
            Calls.Add(string.Format("install {0} {1} {2}", count, fromRegistry, text));
        }

        public void Apply(int count, object fromRegistry, bool flag)
        {
            Calls.Add(string.Format("rollback {0} {1} {2}", count, fromRegistry, flag));
        }
    }

    public class ExecuteAssemblyOperationTests
    {
        private const string Key = @"SOFTWARE\HotFixTests\Execute";

        private static HotFixOperation Create(Wizard wizard, string assembly, string type, string method, params string[] parameters)
        {
            return wizard.Create("049_HotFix.dll", "ExecuteAssemblyOperation", assembly, type, method, new List<string>(parameters));
        }

        [Fact]
        public void InstallAndRollbackCallTheMethodWithTheirOwnConvertedArguments()
        {
            using (Wizard wizard = new Wizard())
            {
                Registry.LocalMachine.CreateSubKey(Key).SetValue("Name", "from registry");
                try
                {
                    ExecuteTarget.Calls.Clear();
                    HotFixOperation op = Create(wizard, typeof(ExecuteTarget).Assembly.Location, typeof(ExecuteTarget).FullName, "Apply",
                        "[int]7", "[registry]" + Key + @"\Name", "{installonly}[string]text", "{rollbackonly}[bool]true");

                    op.Backup();
                    op.Install();
                    op.Rollback();

                    Assert.Equal(new[] { "install 7 from registry text", "rollback 7 from registry True" }, ExecuteTarget.Calls);
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\HotFixTests");
                }
            }
        }

        [Fact]
        public void AFailingMethodFailsTheInstallWithItsOwnError()
        {
            using (Wizard wizard = new Wizard())
            {
                HotFixOperation op = Create(wizard, typeof(ExecuteTarget).Assembly.Location, typeof(ExecuteTarget).FullName, "Apply",
                    "[int]7", "[registry]" + Key + @"\Missing", "text");

                op.Backup();

                Assert.IsType<Exception>(Assert.Throws<System.Reflection.TargetInvocationException>(() => op.Install()).InnerException);
                Assert.False(op.m_bExecuted);
            }
        }
    }
}
