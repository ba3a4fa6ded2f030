using System;
using System.Diagnostics;
using System.Linq;
using dradaria.agent.host;
using Microsoft.Win32;
using Xunit;

namespace dradaria.agent.module.Tests
{
    /// <summary>
    /// The generic WMI module (033) as the agent runs its tasks: matrices of WQL queries and registry reads on the
    /// repository's nodes, cooked by the scan details' recipes.
    /// </summary>
    [Collection("agent")]
    public class GenericWmiTests
    {
        private readonly AgentFixture agent;

        public GenericWmiTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        private void PutWmiTask(int id, string target, params string[] matrix)
        {
            agent.PutTask("wmi" + id, new[] { "TaskID=" + id, "ImplementationClass=dradaria.agent.module.GenericWMIModule.WMI", "ModuleFile=WMIModule.dll",
                "TargetURI=" + target }.Concat(matrix).ToArray());
        }

        private string Run(int id)
        {
            int before = agent.Results(id);
            new Agent().Poll();
            return agent.Result(id, before);
        }

        [Fact]
        public void QueryMatricesAreCookedByTheirRecipes()
        {
            PutWmiTask(301, "127.0.0.1", "Matrix.MatrixSize=4",
                "Matrix.0.NameSpace=root\\cimv2", "Matrix.0.WMIClassName=Win32_OperatingSystem", "Matrix.0.ImpMethod=QUERY", "Matrix.0.ProcessingType=VALUE",
                "Matrix.0.VarSize=2", "Matrix.0.Var.0.Property=Caption", "Matrix.0.Var.0.VarName=OSName", "Matrix.0.Var.1.Property=LastBootUpTime", "Matrix.0.Var.1.VarName=Boot",
                "Matrix.1.NameSpace=root\\cimv2", "Matrix.1.WMIClassName=Win32_Service", "Matrix.1.ImpMethod=QUERY", "Matrix.1.ProcessingType=COUNT",
                "Matrix.1.VarSize=1", "Matrix.1.Var.0.Property=Name", "Matrix.1.Var.0.VarName=Running",
                "Matrix.1.ConstraintSize=1", "Matrix.1.Constraint.0.Para=State", "Matrix.1.Constraint.0.Value=Running", "Matrix.1.Constraint.0.PaddingType=DoubleQuote",
                "Matrix.2.NameSpace=root\\cimv2", "Matrix.2.WMIClassName=Win32_LogicalDisk", "Matrix.2.ImpMethod=QUERY", "Matrix.2.ProcessingType=SUM",
                "Matrix.2.VarSize=2", "Matrix.2.Var.0.Property=FreeSpace", "Matrix.2.Var.0.VarName=Free", "Matrix.2.Var.1.Property=Size", "Matrix.2.Var.1.VarName=Size",
                "Matrix.3.NameSpace=root\\cimv2", "Matrix.3.WMIClassName=Win32_Product", "Matrix.3.ImpMethod=QUERY", "Matrix.3.ProcessingType=LIST", "Matrix.3.FilterType=RemoveHotFix",
                "Matrix.3.VarSize=2", "Matrix.3.Var.0.Property=Name", "Matrix.3.Var.0.VarName=Product", "Matrix.3.Var.1.Property=Version", "Matrix.3.Var.1.VarName=ProductVersion",
                "Scandetail.Size=5",
                "Scandetail.0.Name=os_name", "Scandetail.0.Recipe=$OSName", "Scandetail.0.Type=STRING",
                "Scandetail.1.Name=services_running", "Scandetail.1.Recipe=$Running", "Scandetail.1.Type=INT32",
                "Scandetail.2.Name=free_percent", "Scandetail.2.Recipe=$Free 100 * $Size /", "Scandetail.2.Type=FLOAT",
                "Scandetail.3.Name=products", "Scandetail.3.Recipe=$Matrix3", "Scandetail.3.Type=LIST",
                "Scandetail.4.Name=boot_time", "Scandetail.4.Recipe=$Boot", "Scandetail.4.Type=TIMESTAMP");

            string result = Run(301);

            Assert.Contains("os_name=Server OS 2019 Standard\n", result);
            Assert.Contains("services_running=2\n", result);
            Assert.Contains("free_percent=43.3333333\n", result);
            Assert.Contains("Product=Office Suite\nProductVersion=16.0\n", result);
            Assert.Contains("Product=Backup Client\nProductVersion=9.5\n", result);
            Assert.DoesNotContain("Update", result);
            Assert.Contains("boot_time=" + Convert.ToString(new DateTime(2026, 1, 1, 8, 0, 0, DateTimeKind.Utc).ToLocalTime(), new System.Globalization.CultureInfo("en-US")) + "\n", result);
        }

        [Fact]
        public void RegistryMatrixReadsTheThirtyTwoBitKeysFirstOnASixtyFourBitNode()
        {
            using (RegistryKey apps = Registry.LocalMachine.CreateSubKey(@"Software\ExampleVendor\Apps"))
            {
                apps.CreateSubKey("Editor").SetValue("Version", "2.1");
                apps.CreateSubKey(@"Editor\Plugins\Spell").SetValue("Version", "0.9");
                apps.CreateSubKey("Viewer").SetValue("Build", "7");
            }
            Registry.LocalMachine.CreateSubKey(@"Software\Wow6432Node\ExampleVendor\Apps\Legacy").SetValue("Version", "1.0");
            string[] matrix =
            {
                "Matrix.MatrixSize=2",
                "Matrix.0.NameSpace=root\\default", "Matrix.0.WMIClassName=StdRegProv", "Matrix.0.ImpMethod=REGISTRY", "Matrix.0.ProcessingType=LIST",
                "Matrix.0.VarSize=1", "Matrix.0.Var.0.Property=Version", "Matrix.0.Var.0.VarName=AppVersion", "Matrix.0.ConstraintSize=4",
                "Matrix.0.Constraint.0.Para=RootKey", "Matrix.0.Constraint.0.Value=HKEY_LOCAL_MACHINE",
                "Matrix.0.Constraint.1.Para=SubKey", "Matrix.0.Constraint.1.Value=Software\\ExampleVendor\\Apps",
                "Matrix.0.Constraint.2.Para=Method", "Matrix.0.Constraint.2.Value=GetStringValue",
                "Matrix.0.Constraint.3.Para=Recursive", "Matrix.0.Constraint.3.Value=True",
                "Matrix.1.NameSpace=root\\default", "Matrix.1.WMIClassName=StdRegProv", "Matrix.1.ImpMethod=REGISTRY", "Matrix.1.ProcessingType=COUNT",
                "Matrix.1.VarSize=1", "Matrix.1.Var.0.Property=Version", "Matrix.1.Var.0.VarName=Keys", "Matrix.1.ConstraintSize=3",
                "Matrix.1.Constraint.0.Para=RootKey", "Matrix.1.Constraint.0.Value=HKEY_LOCAL_MACHINE",
                "Matrix.1.Constraint.1.Para=SubKey", "Matrix.1.Constraint.1.Value=Software\\ExampleVendor\\Apps",
                "Matrix.1.Constraint.2.Para=Method", "Matrix.1.Constraint.2.Value=GetStringValue",
                "Scandetail.Size=2", "Scandetail.0.Name=versions", "Scandetail.0.Recipe=$AppVersion", "Scandetail.0.Type=LIST",
                "Scandetail.1.Name=keys", "Scandetail.1.Recipe=$Keys", "Scandetail.1.Type=INT32",
            };
            PutWmiTask(302, "localhost", matrix);
            PutWmiTask(303, "srv01", matrix);
            PutWmiTask(309, "srv01", "Matrix.MatrixSize=1", "Matrix.0.NameSpace=root\\default", "Matrix.0.WMIClassName=StdRegProv", "Matrix.0.ImpMethod=REGISTRY",
                "Matrix.0.ProcessingType=VALUE", "Matrix.0.VarSize=1", "Matrix.0.Var.0.Property=Build", "Matrix.0.Var.0.VarName=Build", "Matrix.0.ConstraintSize=3",
                "Matrix.0.Constraint.0.Para=RootKey", "Matrix.0.Constraint.0.Value=HKEY_LOCAL_MACHINE",
                "Matrix.0.Constraint.1.Para=SubKey", "Matrix.0.Constraint.1.Value=Software\\ExampleVendor\\Apps\\Viewer",
                "Matrix.0.Constraint.2.Para=Method", "Matrix.0.Constraint.2.Value=GetStringValue",
                "Scandetail.Size=1", "Scandetail.0.Name=build", "Scandetail.0.Recipe=$Build", "Scandetail.0.Type=STRING");

            int before302 = agent.Results(302), before303 = agent.Results(303), before309 = agent.Results(309);
            new Agent().Poll();

            // The 32-bit mirror's keys (Legacy, then the key itself) first, then the native keys below Apps, recursively,
            // and Apps itself; a key without the value reads as null. Without recursion the count is of the keys read:
            // Legacy and the mirror, Editor, Viewer and Apps.
            Assert.Equal("versions=1.0,null,2.1,null,0.9,null,null\nkeys=5\n\n", agent.Result(302, before302));
            // srv01 is a 32-bit node: no mirror.
            Assert.Equal("versions=2.1,null,0.9,null,null\nkeys=3\n\n", agent.Result(303, before303));
            // A value read from the registry keeps the type the read reported, so a string recipe takes it.
            Assert.Equal("build=7\n\n", agent.Result(309, before309));
        }

        [Fact]
        public void DeltaAndAverageComeFromTheValuesOfTwoScans()
        {
            agent.SetRepositoryValue("Win32_PerfRawData_PerfOS_System", "ContextSwitchesPersec", "1000");
            string[] task =
            {
                "Matrix.MatrixSize=1", "Matrix.0.NameSpace=root\\cimv2", "Matrix.0.WMIClassName=Win32_PerfRawData_PerfOS_System", "Matrix.0.ImpMethod=QUERY",
                "Matrix.0.ProcessingType=VALUE", "Matrix.0.VarSize=1", "Matrix.0.Var.0.Property=ContextSwitchesPersec", "Matrix.0.Var.0.VarName=Switches",
                "Scandetail.Size=2", "Scandetail.0.Name=switches", "Scandetail.0.Recipe=^Switches", "Scandetail.0.Type=UINT32",
                "Scandetail.1.Name=switches_per_second", "Scandetail.1.Recipe=@Switches", "Scandetail.1.Type=UINT32",
            };
            Agent host = new Agent();
            PutWmiTask(304, ".", task);
            int before = agent.Results(304);
            host.Poll();
            // The first run has no old value: it scans a second time at once, and an average over less than a
            // second divides by zero.
            Assert.StartsWith("201 ", agent.Result(304, before));

            agent.SetRepositoryValue("Win32_PerfRawData_PerfOS_System", "ContextSwitchesPersec", "1600");
            Stopwatch watch = Stopwatch.StartNew();
            System.Threading.Thread.Sleep(2000);
            PutWmiTask(304, ".", task);
            before = agent.Results(304);
            host.Poll();

            string result = agent.Result(304, before);
            Assert.Contains("switches=600\n", result);
            int perSecond = int.Parse(result.Split('\n').First(l => l.StartsWith("switches_per_second=")).Split('=')[1]);
            Assert.InRange(perSecond, 600 / (int)Math.Ceiling(watch.Elapsed.TotalSeconds + 1), 300);
        }

        [Fact]
        public void ComErrorsAreRetriedOnceAfterTwentySeconds()
        {
            PutWmiTask(305, "offline01", "Matrix.MatrixSize=1", "Matrix.0.NameSpace=root\\cimv2", "Matrix.0.WMIClassName=Win32_Service", "Matrix.0.ImpMethod=QUERY",
                "Matrix.0.ProcessingType=COUNT", "Matrix.0.VarSize=1", "Matrix.0.Var.0.Property=Name", "Matrix.0.Var.0.VarName=Services",
                "Scandetail.Size=1", "Scandetail.0.Name=services", "Scandetail.0.Recipe=$Services", "Scandetail.0.Type=INT32");
            Stopwatch watch = Stopwatch.StartNew();

            string result = Run(305);

            Assert.InRange(watch.Elapsed.TotalSeconds, 20, 60);
            Assert.StartsWith("201 ", result);
            Assert.Contains("AG_ERR_WMI_005", result);
        }

        [Fact]
        public void RejectedMatricesAndTargetsAnswerWithTheirCodes()
        {
            string[] services =
            {
                "Matrix.MatrixSize=1", "Matrix.0.NameSpace=root\\cimv2", "Matrix.0.WMIClassName=Win32_Service", "Matrix.0.ImpMethod=SNMP",
                "Matrix.0.ProcessingType=VALUE", "Matrix.0.VarSize=1", "Matrix.0.Var.0.Property=State", "Matrix.0.Var.0.VarName=State",
                "Scandetail.Size=1", "Scandetail.0.Name=state", "Scandetail.0.Recipe=$State", "Scandetail.0.Type=STRING",
            };
            PutWmiTask(306, "srv01", services);
            PutWmiTask(307, "srv01", services.Select(l => l.Replace("=SNMP", "=QUERY").Replace("Win32_Service", "Win32_Printer")).ToArray());
            PutWmiTask(308, "srv01", services.Select(l => l.Replace("=SNMP", "=QUERY")).ToArray());
            int before306 = agent.Results(306), before307 = agent.Results(307), before308 = agent.Results(308);

            new Agent().Poll();

            Assert.StartsWith("102 AG_ERR_DEF_001", agent.Result(306, before306));
            Assert.StartsWith("201 ", agent.Result(307, before307));
            Assert.Contains("AG_ERR_WMI_054", agent.Result(307, before307));
            Assert.Equal("state=Stopped\n\n", agent.Result(308, before308));
        }
    }
}
