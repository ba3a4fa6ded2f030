namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("BlockingTaskOperations", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaskOperationListType : ResourceType {
        
        private string[] operationField;
        
        [System.Xml.Serialization.XmlElementAttribute("Operation")]
        public string[] Operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("BrandingSettings", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BrandingSettingsType : ResourceType {
        
        private string companyNameField;
        
        private byte[] loginPageCustomizationThemeField;
        
        private string themeField;
        
        private byte[] previewCustomThemeField;
        
        private byte[] finalCustomThemeField;
        
        private string aboutCompanyUrlField;
        
        private string supportUrlField;
        
        private string signUpUrlField;
        
        private string forgotUserNameOrPasswordURLField;

        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] LoginPageCustomizationTheme {
            get {
                return this.loginPageCustomizationThemeField;
            }
            set {
                this.loginPageCustomizationThemeField = value;
            }
        }
        
        public string Theme {
            get {
                return this.themeField;
            }
            set {
                this.themeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] PreviewCustomTheme {
            get {
                return this.previewCustomThemeField;
            }
            set {
                this.previewCustomThemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] FinalCustomTheme {
            get {
                return this.finalCustomThemeField;
            }
            set {
                this.finalCustomThemeField = value;
            }
        }
        
        public string AboutCompanyUrl {
            get {
                return this.aboutCompanyUrlField;
            }
            set {
                this.aboutCompanyUrlField = value;
            }
        }
        
        public string SupportUrl {
            get {
                return this.supportUrlField;
            }
            set {
                this.supportUrlField = value;
            }
        }
        
        public string SignUpUrl {
            get {
                return this.signUpUrlField;
            }
            set {
                this.signUpUrlField = value;
            }
        }
        
        public string ForgotUserNameOrPasswordURL {
            get {
                return this.forgotUserNameOrPasswordURLField;
            }
            set {
                this.forgotUserNameOrPasswordURLField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LicenseMetricsInfoType : ResourceType {
        
        private long vRAMField;

        private bool vRAMFieldSpecified;

        private long vCPUField;

        private bool vCPUFieldSpecified;

        private long runningVMsField;

        private bool runningVMsFieldSpecified;

        private long physicalMemoryUsedField;

        private bool physicalMemoryUsedFieldSpecified;

        private int physicalSocketCountField;

        private bool physicalSocketCountFieldSpecified;

        private long availablePhysicalMemoryField;

        private bool availablePhysicalMemoryFieldSpecified;

        private System.DateTime lastUpdateField;

        private bool lastUpdateFieldSpecified;

        private bool publishingToRemoteSitesField;

        private bool publishingToRemoteSitesFieldSpecified;

        private bool subscribingToRemoteSitesField;

        private bool subscribingToRemoteSitesFieldSpecified;
        
        public long vRAM {
            get {
                return this.vRAMField;
            }
            set {
                this.vRAMField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vRAMSpecified {
            get {
                return this.vRAMFieldSpecified;
            }
            set {
                this.vRAMFieldSpecified = value;
            }
        }
        
        public long vCPU {
            get {
                return this.vCPUField;
            }
            set {
                this.vCPUField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vCPUSpecified {
            get {
                return this.vCPUFieldSpecified;
            }
            set {
                this.vCPUFieldSpecified = value;
            }
        }
        
        public long RunningVMs {
            get {
                return this.runningVMsField;
            }
            set {
                this.runningVMsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RunningVMsSpecified {
            get {
                return this.runningVMsFieldSpecified;
            }
            set {
                this.runningVMsFieldSpecified = value;
            }
        }
        
        public long PhysicalMemoryUsed {
            get {
                return this.physicalMemoryUsedField;
            }
            set {
                this.physicalMemoryUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhysicalMemoryUsedSpecified {
            get {
                return this.physicalMemoryUsedFieldSpecified;
            }
            set {
                this.physicalMemoryUsedFieldSpecified = value;
            }
        }
        
        public int PhysicalSocketCount {
            get {
                return this.physicalSocketCountField;
            }
            set {
                this.physicalSocketCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhysicalSocketCountSpecified {
            get {
                return this.physicalSocketCountFieldSpecified;
            }
            set {
                this.physicalSocketCountFieldSpecified = value;
            }
        }
        
        public long AvailablePhysicalMemory {
            get {
                return this.availablePhysicalMemoryField;
            }
            set {
                this.availablePhysicalMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AvailablePhysicalMemorySpecified {
            get {
                return this.availablePhysicalMemoryFieldSpecified;
            }
            set {
                this.availablePhysicalMemoryFieldSpecified = value;
            }
        }
        
        public System.DateTime LastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdateSpecified {
            get {
                return this.lastUpdateFieldSpecified;
            }
            set {
                this.lastUpdateFieldSpecified = value;
            }
        }
        
        public bool PublishingToRemoteSites {
            get {
                return this.publishingToRemoteSitesField;
            }
            set {
                this.publishingToRemoteSitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PublishingToRemoteSitesSpecified {
            get {
                return this.publishingToRemoteSitesFieldSpecified;
            }
            set {
                this.publishingToRemoteSitesFieldSpecified = value;
            }
        }
        
        public bool SubscribingToRemoteSites {
            get {
                return this.subscribingToRemoteSitesField;
            }
            set {
                this.subscribingToRemoteSitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribingToRemoteSitesSpecified {
            get {
                return this.subscribingToRemoteSitesFieldSpecified;
            }
            set {
                this.subscribingToRemoteSitesFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("License", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LicenseType : ResourceType {
        
        private string serialNumberField;
        
        private int licensedVMCountField;
        
        private bool licensedVMCountFieldSpecified;
        
        private System.DateTime expirationDateField;
        
        private bool expirationDateFieldSpecified;
        
        private bool validSerialField;
        
        private bool validSerialFieldSpecified;
        
        private bool expiredField;
        
        private bool expiredFieldSpecified;
        
        private bool persistedField;
        
        private bool persistedFieldSpecified;
        
        private bool publishingToRemoteSitesFeatureField;
        
        private bool publishingToRemoteSitesFeatureFieldSpecified;
        
        private bool subscribingToRemoteSitesFeatureField;
        
        private bool subscribingToRemoteSitesFeatureFieldSpecified;
        
        private LicenseMetricsInfoType licenseMetricsInfoField;

        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }

        public int LicensedVMCount {
            get {
                return this.licensedVMCountField;
            }
            set {
                this.licensedVMCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicensedVMCountSpecified {
            get {
                return this.licensedVMCountFieldSpecified;
            }
            set {
                this.licensedVMCountFieldSpecified = value;
            }
        }
        
        public System.DateTime ExpirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationDateSpecified {
            get {
                return this.expirationDateFieldSpecified;
            }
            set {
                this.expirationDateFieldSpecified = value;
            }
        }
        
        public bool ValidSerial {
            get {
                return this.validSerialField;
            }
            set {
                this.validSerialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidSerialSpecified {
            get {
                return this.validSerialFieldSpecified;
            }
            set {
                this.validSerialFieldSpecified = value;
            }
        }
        
        public bool Expired {
            get {
                return this.expiredField;
            }
            set {
                this.expiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiredSpecified {
            get {
                return this.expiredFieldSpecified;
            }
            set {
                this.expiredFieldSpecified = value;
            }
        }
        
        public bool Persisted {
            get {
                return this.persistedField;
            }
            set {
                this.persistedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PersistedSpecified {
            get {
                return this.persistedFieldSpecified;
            }
            set {
                this.persistedFieldSpecified = value;
            }
        }
        
        public bool PublishingToRemoteSitesFeature {
            get {
                return this.publishingToRemoteSitesFeatureField;
            }
            set {
                this.publishingToRemoteSitesFeatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PublishingToRemoteSitesFeatureSpecified {
            get {
                return this.publishingToRemoteSitesFeatureFieldSpecified;
            }
            set {
                this.publishingToRemoteSitesFeatureFieldSpecified = value;
            }
        }
        
        public bool SubscribingToRemoteSitesFeature {
            get {
                return this.subscribingToRemoteSitesFeatureField;
            }
            set {
                this.subscribingToRemoteSitesFeatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribingToRemoteSitesFeatureSpecified {
            get {
                return this.subscribingToRemoteSitesFeatureFieldSpecified;
            }
            set {
                this.subscribingToRemoteSitesFeatureFieldSpecified = value;
            }
        }
        
        public LicenseMetricsInfoType LicenseMetricsInfo {
            get {
                return this.licenseMetricsInfoField;
            }
            set {
                this.licenseMetricsInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SmtpSettingsType : ResourceType {
        
        private bool useAuthenticationField;
        
        private string smtpServerNameField;
        
        private int smtpServerPortField;
        
        private bool smtpServerPortFieldSpecified;
        
        private bool sslField;
        
        private bool sslFieldSpecified;
        
        private string userNameField;
        
        private string passwordField;

        public bool UseAuthentication {
            get {
                return this.useAuthenticationField;
            }
            set {
                this.useAuthenticationField = value;
            }
        }
        
        public string SmtpServerName {
            get {
                return this.smtpServerNameField;
            }
            set {
                this.smtpServerNameField = value;
            }
        }
        
        public int SmtpServerPort {
            get {
                return this.smtpServerPortField;
            }
            set {
                this.smtpServerPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SmtpServerPortSpecified {
            get {
                return this.smtpServerPortFieldSpecified;
            }
            set {
                this.smtpServerPortFieldSpecified = value;
            }
        }
        
        public bool ssl {
            get {
                return this.sslField;
            }
            set {
                this.sslField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sslSpecified {
            get {
                return this.sslFieldSpecified;
            }
            set {
                this.sslFieldSpecified = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("EmailSettings", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EmailSettingsType : ResourceType {
        
        private string senderEmailAddressField;
        
        private string emailSubjectPrefixField;
        
        private bool alertEmailToAllAdminsField;
        
        private string alertEmailToField;
        
        private SmtpSettingsType smtpSettingsField;

        public string SenderEmailAddress {
            get {
                return this.senderEmailAddressField;
            }
            set {
                this.senderEmailAddressField = value;
            }
        }
        
        public string EmailSubjectPrefix {
            get {
                return this.emailSubjectPrefixField;
            }
            set {
                this.emailSubjectPrefixField = value;
            }
        }
        
        public bool AlertEmailToAllAdmins {
            get {
                return this.alertEmailToAllAdminsField;
            }
            set {
                this.alertEmailToAllAdminsField = value;
            }
        }
        
        public string AlertEmailTo {
            get {
                return this.alertEmailToField;
            }
            set {
                this.alertEmailToField = value;
            }
        }
        
        public SmtpSettingsType SmtpSettings {
            get {
                return this.smtpSettingsField;
            }
            set {
                this.smtpSettingsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("AmqpSettings", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AmqpSettingsType : ResourceType {
        
        private string amqpHostField;
        
        private int amqpPortField;
        
        private string amqpUsernameField;
        
        private string amqpPasswordField;
        
        private string amqpExchangeField;
        
        private string amqpVHostField;
        
        private bool amqpUseSSLField;
        
        private bool amqpSslAcceptAllField;
        
        private bool amqpSslAcceptAllFieldSpecified;
        
        private string amqpPrefixField;

        public string AmqpHost {
            get {
                return this.amqpHostField;
            }
            set {
                this.amqpHostField = value;
            }
        }
        
        public int AmqpPort {
            get {
                return this.amqpPortField;
            }
            set {
                this.amqpPortField = value;
            }
        }
        
        public string AmqpUsername {
            get {
                return this.amqpUsernameField;
            }
            set {
                this.amqpUsernameField = value;
            }
        }
        
        public string AmqpPassword {
            get {
                return this.amqpPasswordField;
            }
            set {
                this.amqpPasswordField = value;
            }
        }
        
        public string AmqpExchange {
            get {
                return this.amqpExchangeField;
            }
            set {
                this.amqpExchangeField = value;
            }
        }
        
        public string AmqpVHost {
            get {
                return this.amqpVHostField;
            }
            set {
                this.amqpVHostField = value;
            }
        }
        
        public bool AmqpUseSSL {
            get {
                return this.amqpUseSSLField;
            }
            set {
                this.amqpUseSSLField = value;
            }
        }
        
        public bool AmqpSslAcceptAll {
            get {
                return this.amqpSslAcceptAllField;
            }
            set {
                this.amqpSslAcceptAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmqpSslAcceptAllSpecified {
            get {
                return this.amqpSslAcceptAllFieldSpecified;
            }
            set {
                this.amqpSslAcceptAllFieldSpecified = value;
            }
        }
        
        public string AmqpPrefix {
            get {
                return this.amqpPrefixField;
            }
            set {
                this.amqpPrefixField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LdapGroupAttributesType : ResourceType {
        
        private string objectClassField;
        
        private string objectIdentifierField;
        
        private string groupNameField;
        
        private string membershipField;
        
        private string membershipIdentifierField;
        
        private string backLinkIdentifierField;

        public string ObjectClass {
            get {
                return this.objectClassField;
            }
            set {
                this.objectClassField = value;
            }
        }
        
        public string ObjectIdentifier {
            get {
                return this.objectIdentifierField;
            }
            set {
                this.objectIdentifierField = value;
            }
        }
        
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        public string Membership {
            get {
                return this.membershipField;
            }
            set {
                this.membershipField = value;
            }
        }
        
        public string MembershipIdentifier {
            get {
                return this.membershipIdentifierField;
            }
            set {
                this.membershipIdentifierField = value;
            }
        }
        
        public string BackLinkIdentifier {
            get {
                return this.backLinkIdentifierField;
            }
            set {
                this.backLinkIdentifierField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LdapUserAttributesType : ResourceType {
        
        private string objectClassField;
        
        private string objectIdentifierField;
        
        private string userNameField;
        
        private string emailField;
        
        private string fullNameField;
        
        private string givenNameField;
        
        private string surnameField;
        
        private string telephoneField;
        
        private string groupMembershipIdentifierField;
        
        private string groupBackLinkIdentifierField;

        public string ObjectClass {
            get {
                return this.objectClassField;
            }
            set {
                this.objectClassField = value;
            }
        }
        
        public string ObjectIdentifier {
            get {
                return this.objectIdentifierField;
            }
            set {
                this.objectIdentifierField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        public string GivenName {
            get {
                return this.givenNameField;
            }
            set {
                this.givenNameField = value;
            }
        }
        
        public string Surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        public string GroupMembershipIdentifier {
            get {
                return this.groupMembershipIdentifierField;
            }
            set {
                this.groupMembershipIdentifierField = value;
            }
        }
        
        public string GroupBackLinkIdentifier {
            get {
                return this.groupBackLinkIdentifierField;
            }
            set {
                this.groupBackLinkIdentifierField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("LdapSettings", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LdapSettingsType : ResourceType {
        
        private string hostNameField;
        
        private int portField;
        
        private bool isSslField;
        
        private bool isSslAcceptAllField;
        
        private string realmField;
        
        private bool pagedSearchDisabledField;
        
        private int pageSizeField;
        
        private bool pageSizeFieldSpecified;
        
        private int maxResultsField;
        
        private bool maxResultsFieldSpecified;
        
        private int maxUserGroupsField;
        
        private bool maxUserGroupsFieldSpecified;
        
        private string searchBaseField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string authenticationMechanismField;
        
        private string groupSearchBaseField;
        
        private bool isGroupSearchBaseEnabledField;
        
        private string connectorTypeField;
        
        private LdapUserAttributesType userAttributesField;
        
        private LdapGroupAttributesType groupAttributesField;
        
        private bool useExternalKerberosField;

        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        public int Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        public bool IsSsl {
            get {
                return this.isSslField;
            }
            set {
                this.isSslField = value;
            }
        }
        
        public bool IsSslAcceptAll {
            get {
                return this.isSslAcceptAllField;
            }
            set {
                this.isSslAcceptAllField = value;
            }
        }
        
        public string Realm {
            get {
                return this.realmField;
            }
            set {
                this.realmField = value;
            }
        }
        
        public bool PagedSearchDisabled {
            get {
                return this.pagedSearchDisabledField;
            }
            set {
                this.pagedSearchDisabledField = value;
            }
        }
        
        public int PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageSizeSpecified {
            get {
                return this.pageSizeFieldSpecified;
            }
            set {
                this.pageSizeFieldSpecified = value;
            }
        }
        
        public int MaxResults {
            get {
                return this.maxResultsField;
            }
            set {
                this.maxResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxResultsSpecified {
            get {
                return this.maxResultsFieldSpecified;
            }
            set {
                this.maxResultsFieldSpecified = value;
            }
        }
        
        public int MaxUserGroups {
            get {
                return this.maxUserGroupsField;
            }
            set {
                this.maxUserGroupsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxUserGroupsSpecified {
            get {
                return this.maxUserGroupsFieldSpecified;
            }
            set {
                this.maxUserGroupsFieldSpecified = value;
            }
        }
        
        public string SearchBase {
            get {
                return this.searchBaseField;
            }
            set {
                this.searchBaseField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string AuthenticationMechanism {
            get {
                return this.authenticationMechanismField;
            }
            set {
                this.authenticationMechanismField = value;
            }
        }
        
        public string GroupSearchBase {
            get {
                return this.groupSearchBaseField;
            }
            set {
                this.groupSearchBaseField = value;
            }
        }
        
        public bool IsGroupSearchBaseEnabled {
            get {
                return this.isGroupSearchBaseEnabledField;
            }
            set {
                this.isGroupSearchBaseEnabledField = value;
            }
        }
        
        public string ConnectorType {
            get {
                return this.connectorTypeField;
            }
            set {
                this.connectorTypeField = value;
            }
        }
        
        public LdapUserAttributesType UserAttributes {
            get {
                return this.userAttributesField;
            }
            set {
                this.userAttributesField = value;
            }
        }
        
        public LdapGroupAttributesType GroupAttributes {
            get {
                return this.groupAttributesField;
            }
            set {
                this.groupAttributesField = value;
            }
        }
        
        public bool UseExternalKerberos {
            get {
                return this.useExternalKerberosField;
            }
            set {
                this.useExternalKerberosField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlRootAttribute("NotificationsSettings", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NotificationsSettingsType : ResourceType {
        
        private bool enableNotificationsField;

        public bool EnableNotifications {
            get {
                return this.enableNotificationsField;
            }
            set {
                this.enableNotificationsField = value;
            }
        }
    }
}
