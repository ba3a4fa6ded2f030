namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Constraint type of matrix.
    /// </summary>
    public enum MatrixConstraintType
    {
        /// <summary>
        /// Invalid type.
        /// </summary>
        Invalid,

        /// <summary>
        /// And constraint.
        /// </summary>
        And,

        /// <summary>
        /// Or constraint.
        /// </summary>
        Or
    }
}
