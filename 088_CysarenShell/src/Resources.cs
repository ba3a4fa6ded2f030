/*
 * Strongly typed access to localized strings: each property looks up its key through one shared
 * ResourceManager over the "Cysaren.Shell.Resources" resource set embedded in this assembly. Every
 * lookup passes Culture, so setting it once changes the language of all later reads, and leaving
 * it null means the thread's current UI culture is used.
 */
namespace Cysaren.Shell
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        /// <summary>
        /// Created on first access of LocalizedStrings and then reused by every property below.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Stays null until Culture is set; a null culture makes ResourceManager use the current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager LocalizedStrings {
            get {
                // Lazy creation without a lock: concurrent first calls may each build a manager,
                // and the last assignment is the one kept.
                if ((object.ReferenceEquals(resourceMan, null))) {
                    // The base name must match the embedded resource name, or lookups throw
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cysaren.Shell.Resources", typeof(Resources).Assembly);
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
            // Takes effect on the next property read, because no string is cached here.
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property performs a fresh lookup on every access, and a key missing from the
        /// resources yields null.
        /// </summary>
        internal static string aap => LocalizedStrings.GetString("aap", resourceCulture);

        internal static string INVALIDPATH => LocalizedStrings.GetString("INVALIDPATH", resourceCulture);

        internal static string AllControlPanelItems => LocalizedStrings.GetString("AllControlPanelItems", resourceCulture);

        internal static string ArrangeIconsBy => LocalizedStrings.GetString("ArrangeIconsBy", resourceCulture);

        internal static string Blank => LocalizedStrings.GetString("Blank", resourceCulture);

        internal static string ControlPanel => LocalizedStrings.GetString("ControlPanel", resourceCulture);

        internal static string Elipsis => LocalizedStrings.GetString("Elipsis", resourceCulture);

        internal static string ExtensionsHiddenKey => LocalizedStrings.GetString("ExtensionsHiddenKey", resourceCulture);

        internal static string ExtensionsHiddenValue => LocalizedStrings.GetString("ExtensionsHiddenValue", resourceCulture);

        internal static string FileExists => LocalizedStrings.GetString("FileExists", resourceCulture);

        /// <summary>
        /// Some property names differ from their keys, so renaming a property must leave the key
        /// string as it is.
        /// </summary>
        internal static string CysarenComponentCheckboxWarning => LocalizedStrings.GetString("CysarenComponent_Checkbox_Warning", resourceCulture);

        internal static string ListViewOwnerDraw => LocalizedStrings.GetString("ListView_OwnerDraw", resourceCulture);

        internal static string LocationUnavailable => LocalizedStrings.GetString("Location_Unavailable", resourceCulture);

        internal static string NewFolder => LocalizedStrings.GetString("NewFolder", resourceCulture);

        internal static string NewShortcut => LocalizedStrings.GetString("NewShortcut", resourceCulture);

        internal static string ParentFolder => LocalizedStrings.GetString("ParentFolder", resourceCulture);

        internal static string ShellNewRegistryKey => LocalizedStrings.GetString("ShellNewRegistryKey", resourceCulture);

        internal static string TreeViewDrawMode => LocalizedStrings.GetString("TreeView_DrawMode", resourceCulture);

        internal static string TreeViewShowLinesWarning => LocalizedStrings.GetString("TreeView_ShowLines_Warning", resourceCulture);
    }
}
