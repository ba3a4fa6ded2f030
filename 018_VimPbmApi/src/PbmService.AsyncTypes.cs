namespace VimPbmApi {

    public delegate void PbmCheckComplianceCompletedEventHandler(object sender, PbmCheckComplianceCompletedEventArgs e);
    public delegate void PbmFetchComplianceResultCompletedEventHandler(object sender, PbmFetchComplianceResultCompletedEventArgs e);
    public delegate void PbmCheckRollupComplianceCompletedEventHandler(object sender, PbmCheckRollupComplianceCompletedEventArgs e);
    public delegate void PbmFetchRollupComplianceResultCompletedEventHandler(object sender, PbmFetchRollupComplianceResultCompletedEventArgs e);
    public delegate void PbmCheckCompatibilityCompletedEventHandler(object sender, PbmCheckCompatibilityCompletedEventArgs e);
    public delegate void PbmCheckCompatibilityWithSpecCompletedEventHandler(object sender, PbmCheckCompatibilityWithSpecCompletedEventArgs e);
    public delegate void PbmFetchResourceTypeCompletedEventHandler(object sender, PbmFetchResourceTypeCompletedEventArgs e);
    public delegate void PbmFetchVendorInfoCompletedEventHandler(object sender, PbmFetchVendorInfoCompletedEventArgs e);
    public delegate void PbmFetchCapabilityMetadataCompletedEventHandler(object sender, PbmFetchCapabilityMetadataCompletedEventArgs e);
    public delegate void PbmFetchCapabilitySchemaCompletedEventHandler(object sender, PbmFetchCapabilitySchemaCompletedEventArgs e);
    public delegate void PbmCreateCompletedEventHandler(object sender, PbmCreateCompletedEventArgs e);
    public delegate void PbmDeleteCompletedEventHandler(object sender, PbmDeleteCompletedEventArgs e);
    public delegate void PbmAssignDefaultRequirementProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void PbmFindApplicableDefaultProfileCompletedEventHandler(object sender, PbmFindApplicableDefaultProfileCompletedEventArgs e);

    public partial class PbmRetrieveServiceContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmRetrieveServiceContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmServiceInstanceContent Result { get { this.RaiseExceptionIfNecessary(); return ((PbmServiceInstanceContent)(this.results[0])); } }
    }

    public partial class PbmCheckComplianceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmCheckComplianceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmComplianceResult[])(this.results[0])); } }
    }

    public partial class PbmFetchComplianceResultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFetchComplianceResultCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmComplianceResult[])(this.results[0])); } }
    }

    public partial class PbmCheckRollupComplianceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmCheckRollupComplianceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmRollupComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmRollupComplianceResult[])(this.results[0])); } }
    }

    public partial class PbmFetchRollupComplianceResultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFetchRollupComplianceResultCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmRollupComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmRollupComplianceResult[])(this.results[0])); } }
    }

    public partial class PbmQueryMatchingHubCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryMatchingHubCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmPlacementHub[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmPlacementHub[])(this.results[0])); } }
    }

    public partial class PbmQueryMatchingHubWithSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryMatchingHubWithSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmPlacementHub[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmPlacementHub[])(this.results[0])); } }
    }

    public partial class PbmCheckCompatibilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmCheckCompatibilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmPlacementCompatibilityResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmPlacementCompatibilityResult[])(this.results[0])); } }
    }

    public partial class PbmCheckCompatibilityWithSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmCheckCompatibilityWithSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmPlacementCompatibilityResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmPlacementCompatibilityResult[])(this.results[0])); } }
    }

    public partial class PbmFetchResourceTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFetchResourceTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfileResourceType[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfileResourceType[])(this.results[0])); } }
    }

    public partial class PbmFetchVendorInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFetchVendorInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmCapabilityVendorResourceTypeInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmCapabilityVendorResourceTypeInfo[])(this.results[0])); } }
    }

    public partial class PbmFetchCapabilityMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFetchCapabilityMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmCapabilityMetadataPerCategory[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmCapabilityMetadataPerCategory[])(this.results[0])); } }
    }

    public partial class PbmFetchCapabilitySchemaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFetchCapabilitySchemaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmCapabilitySchema[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmCapabilitySchema[])(this.results[0])); } }
    }

    public partial class PbmCreateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmCreateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfileId Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfileId)(this.results[0])); } }
    }

    public partial class PbmDeleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmDeleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfileOperationOutcome[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfileOperationOutcome[])(this.results[0])); } }
    }

    public partial class PbmQueryProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfileId[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfileId[])(this.results[0])); } }
    }

    public partial class PbmRetrieveContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmRetrieveContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfile[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfile[])(this.results[0])); } }
    }

    public partial class PbmQueryAssociatedProfilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryAssociatedProfilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmQueryProfileResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmQueryProfileResult[])(this.results[0])); } }
    }

    public partial class PbmQueryAssociatedProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryAssociatedProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfileId[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfileId[])(this.results[0])); } }
    }

    public partial class PbmQueryAssociatedEntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryAssociatedEntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmServerObjectRef[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmServerObjectRef[])(this.results[0])); } }
    }

    public partial class PbmQueryDefaultRequirementProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryDefaultRequirementProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfileId Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfileId)(this.results[0])); } }
    }

    public partial class PbmFindApplicableDefaultProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmFindApplicableDefaultProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmProfile[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmProfile[])(this.results[0])); } }
    }

    public partial class PbmQueryDefaultRequirementProfilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQueryDefaultRequirementProfilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmDefaultProfileInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmDefaultProfileInfo[])(this.results[0])); } }
    }

    public partial class PbmQuerySpaceStatsForStorageContainerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PbmQuerySpaceStatsForStorageContainerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PbmDatastoreSpaceStatistics[] Result { get { this.RaiseExceptionIfNecessary(); return ((PbmDatastoreSpaceStatistics[])(this.results[0])); } }
    }
}
