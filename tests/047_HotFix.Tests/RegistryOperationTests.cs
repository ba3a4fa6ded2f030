using System.Collections.Generic;
using Cyleno.HotFix.Dialogs.Serialization;
using Microsoft.Win32;
using Xunit;

namespace HotFix.Tests
{
    public class RegistryOperationTests
    {
        private const string Key = @"Software\HotFixTests\Registry";

        [Fact]
        public void InstallSetsTheValueFromAWizardPropertyAndRollbackRestoresTheOldOne()
        {
            using (Wizard wizard = new Wizard())
            {
                Registry.CurrentUser.CreateSubKey(Key).SetValue("Port", 7, RegistryValueKind.DWord);
                SerializationManager properties = new SerializationManager();
                properties.Write(new Dictionary<string, string> { { "PORT", "9443" } });
                try
                {
                    HotFixOperation op = wizard.Create("069_HotFix.dll", "RegistryOperation", "SetValue", @"HKEY_CURRENT_USER\" + Key + @"\Port", "[PORT]", "Dword");

                    op.Backup();
                    op.Install();
                    Assert.Equal(9443, Registry.CurrentUser.OpenSubKey(Key).GetValue("Port"));

                    op.Rollback();
                    Assert.Equal(7, Registry.CurrentUser.OpenSubKey(Key).GetValue("Port"));
                }
                finally
                {
                    properties.Clear();
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\HotFixTests");
                }
            }
        }

        [Fact]
        public void DeleteValueRemovesItAndRollbackPutsItBack()
        {
            using (Wizard wizard = new Wizard())
            {
                Registry.CurrentUser.CreateSubKey(Key).SetValue("Mode", "fast");
                try
                {
                    HotFixOperation op = wizard.Create("069_HotFix.dll", "RegistryOperation", "DeleteValue", @"HKEY_CURRENT_USER\" + Key + @"\Mode", "");

                    op.Backup();
                    op.Install();
                    Assert.Null(Registry.CurrentUser.OpenSubKey(Key).GetValue("Mode"));

                    op.Rollback();
                    Assert.Equal("fast", Registry.CurrentUser.OpenSubKey(Key).GetValue("Mode"));
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\HotFixTests");
                }
            }
        }

        [Fact]
        public void DeleteValueUnderAMissingKeyLeavesItMissing()
        {
            using (Wizard wizard = new Wizard())
            {
                HotFixOperation op = wizard.Create("069_HotFix.dll", "RegistryOperation", "DeleteValue", @"HKEY_CURRENT_USER\" + Key + @"\Mode", "");

                op.Backup();
                op.Install();
                op.Rollback();

                Assert.Null(Registry.CurrentUser.OpenSubKey(Key));
            }
        }
    }
}
