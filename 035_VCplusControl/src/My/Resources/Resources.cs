/*
 * Gives typed access to the assembly's embedded resource set named "VCplus_Control.Resources". The
 * resource manager is built on first access and then reused, and Culture stores a culture value
 * that stays null until a caller sets it.
 */
namespace VCplus_Control.My.Resources
{
    [global::Microsoft.VisualBasic.HideModuleName(), global::Microsoft.VisualBasic.CompilerServices.StandardModule(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.CompilerGenerated(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal sealed class Resources
    {

        /// <summary>
        /// Stays null until the ResourceManager getter first runs, and is then reused by every
        /// later call.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Without a lock, two threads that arrive at the same moment may each build a
                // manager, and the last assignment is the one kept.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The manager reads resources from the assembly that defines this class.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VCplus_Control.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
