using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services.Description;

namespace VimApi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name = "VimBinding", Namespace = "urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName = "VimService.XmlSerializers")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event UpdateLockdownExceptionsCompletedEventHandler UpdateLockdownExceptionsCompleted;
        
        public event ChangeLockdownModeCompletedEventHandler ChangeLockdownModeCompleted;
        
        public event HostImageConfigGetAcceptanceCompletedEventHandler HostImageConfigGetAcceptanceCompleted;
        
        public event HostImageConfigGetProfileCompletedEventHandler HostImageConfigGetProfileCompleted;
        
        public event UpdateHostImageAcceptanceLevelCompletedEventHandler UpdateHostImageAcceptanceLevelCompleted;
        
        public event fetchSoftwarePackagesCompletedEventHandler fetchSoftwarePackagesCompleted;
        
        public event installDateCompletedEventHandler installDateCompleted;
        
        public event QueryVnicStatusCompletedEventHandler QueryVnicStatusCompleted;
        
        public event QueryPnicStatusCompletedEventHandler QueryPnicStatusCompleted;
        
        public event QueryBoundVnicsCompletedEventHandler QueryBoundVnicsCompleted;
        
        public event QueryCandidateNicsCompletedEventHandler QueryCandidateNicsCompleted;
        
        public event BindVnicCompletedEventHandler BindVnicCompleted;
        
        public event UnbindVnicCompletedEventHandler UnbindVnicCompleted;
        
        public event QueryMigrationDependenciesCompletedEventHandler QueryMigrationDependenciesCompleted;
        
        public event QueryModulesCompletedEventHandler QueryModulesCompleted;
        
        public event UpdateModuleOptionStringCompletedEventHandler UpdateModuleOptionStringCompleted;
        
        public event QueryConfiguredModuleOptionStringCompletedEventHandler QueryConfiguredModuleOptionStringCompleted;
        
        public event CreateUserCompletedEventHandler CreateUserCompleted;
        
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        public event CreateGroupCompletedEventHandler CreateGroupCompleted;
        
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        public event RemoveGroupCompletedEventHandler RemoveGroupCompleted;
        
        public event AssignUserToGroupCompletedEventHandler AssignUserToGroupCompleted;
        
        public event UnassignUserFromGroupCompletedEventHandler UnassignUserFromGroupCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event ReconfigureServiceConsoleReservationCompletedEventHandler ReconfigureServiceConsoleReservationCompleted;
        
        public event ReconfigureVirtualMachineReservationCompletedEventHandler ReconfigureVirtualMachineReservationCompleted;
    }
}
