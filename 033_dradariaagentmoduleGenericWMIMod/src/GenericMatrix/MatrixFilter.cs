using System.Collections.Generic;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Implementation method of matrix.
    /// </summary>
    public enum MatrixImplMethod
    {
        /// <summary>
        /// Invalid method.
        /// </summary>
        Invalid,

        /// <summary>
        /// Query method.
        /// </summary>
        Query,

        /// <summary>
        /// Regiester method.
        /// </summary>
        Registry
    }
    /// <summary>
    /// How to deal with the value what the WMI query returns. 
    /// </summary>
    public enum MatrixProcessingType
    {
        /// <summary>
        /// Invalid type.
        /// </summary>
        Invalid,

        /// <summary>
        /// Return the value itself.
        /// </summary>
        Value,

        /// <summary>
        /// return the number of items in the array.
        /// </summary>
        Count,

        /// <summary>
        /// Sum up the items in the array.
        /// </summary>
        Sum,

        /// <summary>
        /// Return the items as an array.
        /// </summary>
        List,

        /// <summary>
        /// Compare the arrays.
        /// </summary>
        Compare
    }

    /// <summary>
    /// Filter to filter the queried value
    /// </summary>
    public enum MatrixFilterType
    {
        /// <summary>
        /// Normal filter.
        /// </summary>
        Normal,

        /// <summary>
        /// Remove the hotfix.
        /// </summary>
        RemoveHotFix
    }
}
