using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Class Matrix represents a matrix.
    /// </summary>
    public sealed class Matrix
    {
        #region Fields
        private int m_matrixIndex;
        private string m_wmiClassName;
        /// <summary>
        /// Defaults to the standard WMI namespace, so a matrix whose configuration gives no
        /// namespace is run against root\cimv2.
        /// </summary>
        private string m_wmiNamespace = "root\\cimv2";
        /// <summary>
        /// Defaults to a direct WMI query. MatrixController maps Query and Registry to processors
        /// and rejects any other value.
        /// </summary>
        private MatrixImplMethod m_implMethod = MatrixImplMethod.Query;
        /// <summary>
        /// Defaults to Value, which keeps one instance. Sum adds numeric instances together and
        /// needs a numeric variable type.
        /// </summary>
        private MatrixProcessingType m_processType = MatrixProcessingType.Value;
        private MatrixFilterType m_filterType;
        /// <summary>
        /// Read-only references with no setters: callers fill these collections in place and cannot
        /// replace them.
        /// </summary>
        private Collection<Variable> m_variables = new Collection<Variable>();
        private Collection<Constraint> m_constraints = new Collection<Constraint>();
        /// <summary>
        /// Comparings are only stored here; the processors shown do not read them.
        /// </summary>
        private StringCollection m_comparings = new StringCollection();
        #endregion

        #region Constructors
        public Matrix()
        {
        }
        #endregion


        #region Properties
        /// <summary>
        /// The index of the matrix within the config file.
        /// </summary>
        public int MatrixIndex
        {
            get
            {
                return m_matrixIndex;
            }
            set
            {
                m_matrixIndex = value;
            }
        }
        
        /// <summary>
        /// The WMI namespace
        /// </summary>
        public string Namespace
        {
            get
            {
                return m_wmiNamespace;
            }
            set
            {
                m_wmiNamespace = value;
            }
        }

        /// <summary>
        /// The WMI class name
        /// </summary>
        public string ClassName
        {
            get
            {
                return m_wmiClassName;
            }
            set
            {
                m_wmiClassName = value;
            }
        }

        /// <summary>
        /// The implementation method to fetch wmi data associating with the matrix.
        /// Data can be fetched by directly querying against wmi class, or by indirectly
        /// querying registry class. 
        /// </summary>
        public MatrixImplMethod ImplMethod
        {
            get
            {
                return m_implMethod;
            }
            set
            {
                m_implMethod = value;
            }
        }

        /// <summary>
        /// The processing type of wmi data.
        /// </summary>
        public MatrixProcessingType ProcessType
        {
            get
            {
                return m_processType;
            }
            set
            {
                m_processType = value;
            }
        }

        /// <summary>
        /// The filter type of wmi data.
        /// </summary>
        public MatrixFilterType FilterType
        {
            get
            {
                return m_filterType;
            }
            set
            {
                m_filterType = value;
            }
        }

        /// <summary>
        /// Get the variable collection.
        /// </summary>
        public Collection<Variable> Variables
        {
            get
            {
                return m_variables;
            }
        }

        /// <summary>
        /// Get the constraint collection.
        /// </summary>
        public Collection<Constraint> Constraints
        {
            get
            {
                return m_constraints;
            }
        }

        /// <summary>
        /// Get the comparings collection.
        /// </summary>
        public StringCollection Comparings
        {
            get
            {
                return m_comparings;
            }
        }
        #endregion
    }
}
