namespace InventoryServiceApi {
    using VimSpsApi;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:inventoryservice")]
    public partial class InventoryServiceCategoryInfo {
        public string name;

        public bool multipleCardinality;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:inventoryservice")]
    public partial class InventoryServiceTagInfo {
        public string name;

        public ManagedObjectReference category;
    }

    public delegate void AttachInventoryServiceTagsToObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DetachInventoryServiceTagsFromObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateInventoryServiceCategoryCompletedEventHandler(object sender, CreateInventoryServiceCategoryCompletedEventArgs e);
    public delegate void CreateInventoryServiceTagCompletedEventHandler(object sender, CreateInventoryServiceTagCompletedEventArgs e);
    public delegate void DeleteInventoryServiceCategoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteInventoryServiceTagCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnumerateInventoryServiceTagsCompletedEventHandler(object sender, EnumerateInventoryServiceTagsCompletedEventArgs e);
    public delegate void EnumerateInventoryServiceCategoriesCompletedEventHandler(object sender, EnumerateInventoryServiceCategoriesCompletedEventArgs e);

    public partial class CreateInventoryServiceCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateInventoryServiceCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateInventoryServiceTagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateInventoryServiceTagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EnumerateInventoryServiceTagsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnumerateInventoryServiceTagsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class EnumerateInventoryServiceCategoriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnumerateInventoryServiceCategoriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }
}
