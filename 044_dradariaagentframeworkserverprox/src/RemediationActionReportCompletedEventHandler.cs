using System.CodeDom.Compiler;

namespace dradaria.agent.framework.serverproxy
{
    /// <remarks/>
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public delegate void RemediationActionReportCompletedEventHandler(object sender, RemediationActionReportCompletedEventArgs e);
}
