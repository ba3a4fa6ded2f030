using System;

using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.framework.util;


namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Padding type of a matrix constraint.
    /// </summary>
    public enum MatrixConstraintPaddingType
    {
        /// <summary>
        /// Nothing
        /// </summary>
        Nothing,

        /// <summary>
        /// Double Quote
        /// </summary>
        DoubleQuote,

        /// <summary>
        /// Path
        /// </summary>
        Path,

        /// <summary>
        /// Path and Quotes
        /// </summary>
        PathAndQuotes,

        /// <summary>
        /// Invalid
        /// </summary>
        Invalid
    }
}
