namespace VimPbmApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryAssociatedEntityCompletedEventHandler(object sender, PbmQueryAssociatedEntityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryAssociatedProfileCompletedEventHandler(object sender, PbmQueryAssociatedProfileCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryAssociatedProfilesCompletedEventHandler(object sender, PbmQueryAssociatedProfilesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryDefaultRequirementProfileCompletedEventHandler(object sender, PbmQueryDefaultRequirementProfileCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryDefaultRequirementProfilesCompletedEventHandler(object sender, PbmQueryDefaultRequirementProfilesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryMatchingHubCompletedEventHandler(object sender, PbmQueryMatchingHubCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryMatchingHubWithSpecCompletedEventHandler(object sender, PbmQueryMatchingHubWithSpecCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQueryProfileCompletedEventHandler(object sender, PbmQueryProfileCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmQuerySpaceStatsForStorageContainerCompletedEventHandler(object sender, PbmQuerySpaceStatsForStorageContainerCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmReconfigureVmAssociationsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmResetDefaultRequirementProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmResetVSanDefaultProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmRetrieveContentCompletedEventHandler(object sender, PbmRetrieveContentCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmRetrieveServiceContentCompletedEventHandler(object sender, PbmRetrieveServiceContentCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void PbmUpdateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
