using System.Collections.Generic;
using System.Management.Automation;

namespace FenteVio.Infrastructure.PSObjects_HyperV
{
    /// <summary>What Compare-VM reports: the machine, its paths and the incompatibilities found.</summary>
    public class VMCompatibilityReport
    {
        public PSObject VM { get; set; }
        public string Destination { get; set; }
        public string Path { get; set; }
        public string SnapshotPath { get; set; }
        public string VhdSourcePath { get; set; }
        public string VhdDestinationPath { get; set; }
        public List<VMCompatibilityError> Incompatibilities { get; set; }

        public static explicit operator VMCompatibilityReport(PSObject report)
        {
            if (report == null)
                return null;
            var result = new VMCompatibilityReport
            {
                VM = new PSObject(report.Properties["VM"].Value),
                Destination = (string)report.Properties["Destination"].Value,
                Path = (string)report.Properties["Path"].Value,
                SnapshotPath = (string)report.Properties["SnapshotPath"].Value,
                VhdSourcePath = (string)report.Properties["VhdSourcePath"].Value,
                VhdDestinationPath = (string)report.Properties["VhdDestinationPath"].Value,
                Incompatibilities = new List<VMCompatibilityError>(),
            };
            var incompatibilities = report.Properties["Incompatibilities"].Value as System.Collections.IEnumerable;
            if (incompatibilities != null)
            {
                foreach (object item in incompatibilities)
                {
                    VMCompatibilityError error = (VMCompatibilityError)(item as PSObject ?? new PSObject(item));
                    if (error != null)
                        result.Incompatibilities.Add(error);
                }
            }
            return result;
        }
    }
}
