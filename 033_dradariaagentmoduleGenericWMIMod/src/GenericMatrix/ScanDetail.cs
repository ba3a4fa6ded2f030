/*
 * Holds one scan item from the module's configuration: a name, a recipe string and an
 * AgentDataType. It is a plain settable container with no validation. The controller passes a
 * collection of these, along with the matrices, to RecipeProcessor.
 */
using dradaria.agent.framework.wmi.common;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Class ScanDetail represents a scan detail amount from the generic
    /// wmi sub module's configuration file.
    /// </summary>
    public sealed class ScanDetail
    {
        private string m_scanDetailName;
        /// <summary>
        /// The recipe text is stored as given; nothing in this class parses or checks it.
        /// </summary>
        private string m_scanDetailRecipe;
        private AgentDataType m_scanDetailType;

        public string ScanDetailName
        {
            get
            {
                return m_scanDetailName;
            }
            set
            {
                m_scanDetailName = value;
            }
        }

        public string ScanDetailRecipe
        {
            get
            {
                return m_scanDetailRecipe;
            }
            set
            {
                m_scanDetailRecipe = value;
            }
        }

        public AgentDataType ScanDetailType
        {
            get
            {
                return m_scanDetailType;
            }
            set
            {
                m_scanDetailType = value;
            }
        }
    }
}
