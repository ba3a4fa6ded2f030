namespace VimSpsApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public partial class QueryProfileConfigInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            private object[] results;

            internal QueryProfileConfigInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }

            public StorageProfileConfigInfo[] Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((StorageProfileConfigInfo[])(this.results[0]));
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public partial class CreateStorageProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            private object[] results;

            internal CreateStorageProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }

            public SpsStorageProfile Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((SpsStorageProfile)(this.results[0]));
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public partial class QueryProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            private object[] results;

            internal QueryProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }

            public SpsStorageProfile[] Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((SpsStorageProfile[])(this.results[0]));
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public partial class QueryStorageProfileConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            private object[] results;

            internal QueryStorageProfileConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }

            public StorageProfileConfigInfo Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((StorageProfileConfigInfo)(this.results[0]));
                }
            }
        }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void AssociateDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void CreateCustomLabelCapabilityCompletedEventHandler(object sender, CreateCustomLabelCapabilityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void CreateStorageProfileCompletedEventHandler(object sender, CreateStorageProfileCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void DestroyCapabilityCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void DestroyStorageProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void QueryDatastoreCapabilityCompletedEventHandler(object sender, QueryDatastoreCapabilityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void QueryLabelCapabilityInfoCompletedEventHandler(object sender, QueryLabelCapabilityInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void QueryProfileCompletedEventHandler(object sender, QueryProfileCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void QueryProfileConfigInfoCompletedEventHandler(object sender, QueryProfileConfigInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void QueryStorageLabelCapabilityInformationCompletedEventHandler(object sender, QueryStorageLabelCapabilityInformationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void QueryStorageProfileConfigCompletedEventHandler(object sender, QueryStorageProfileConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    public delegate void UpdateStorageProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
