using System.CodeDom.Compiler;
using System.ComponentModel;

namespace dradaria.agent.framework.serverproxy
{
    /// <remarks/>
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceUpgradeStatusSendCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
