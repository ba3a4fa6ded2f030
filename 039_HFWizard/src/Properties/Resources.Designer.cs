namespace HFWizard.Properties
{
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HFWizard.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string IDS_ERR_INVALID_ARGUMENT {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_ARGUMENT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_INVALID_LOGFILENAME {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_LOGFILENAME", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_MB_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ERR_MB_CAPTION", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_MUTEX_EXIST {
            get {
                return ResourceManager.GetString("IDS_ERR_MUTEX_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_FILE_BACKUP {
            get {
                return ResourceManager.GetString("IDS_FMT_FILE_BACKUP", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_FILE_CLEANUP {
            get {
                return ResourceManager.GetString("IDS_FMT_FILE_CLEANUP", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_FILE_INSTALL {
            get {
                return ResourceManager.GetString("IDS_FMT_FILE_INSTALL", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_FILE_RESTORE {
            get {
                return ResourceManager.GetString("IDS_FMT_FILE_RESTORE", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_SVC_START {
            get {
                return ResourceManager.GetString("IDS_FMT_SVC_START", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_SVC_STOP {
            get {
                return ResourceManager.GetString("IDS_FMT_SVC_STOP", resourceCulture);
            }
        }
    }
}
