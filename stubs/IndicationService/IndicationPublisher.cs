// Stand-in for the product's indication (information) service, which receives the change notifications that
// the virtualization module publishes: the publisher appends each indication to the file named by the
// appSettings key "IndicationLog" (else indications.log in the temp folder), one line each:
// type, then the indication's own properties and those of its source instance as name=value pairs.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.VIM.Common.Notification;

namespace IndicationService
{
    public class IndicationPublisher : IIndicationPublisher
    {
        private static readonly object fileLock = new object();

        public static string LogFile
        {
            get { return ConfigurationManager.AppSettings["IndicationLog"] ?? Path.Combine(Path.GetTempPath(), "indications.log"); }
        }

        public void ReportIndication(IIndication indication)
        {
            string line = indication.IndicationType + "\t" + Format(indication.GetIndicationProperties()) + "\t" + Format(indication.GetSourceInstanceProperties());
            lock (fileLock)
            {
                File.AppendAllText(LogFile, line + Environment.NewLine);
            }
        }

        private static string Format(PropertyBag properties)
        {
            return string.Join(";", properties.Select(p => p.Key + "=" + Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
