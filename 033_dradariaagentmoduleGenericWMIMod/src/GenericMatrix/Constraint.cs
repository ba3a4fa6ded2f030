using System;
using dradaria.agent.framework.exception;
using log4net;
using System.Management;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Class Contraint represents a constraint to locate variable's associating
    /// wmi instance in the corresponding wmi class.
    /// </summary>
    public class Constraint : IComparable<Constraint>
    {
        #region Fields
        /// <summary>
        /// Zero by default, so constraints built with the parameterless constructor all compare
        /// equal and their relative order after sorting is not defined.
        /// </summary>
        private int m_sortIndex = 0;
        private string m_constraintName;
        private string m_constraintValue;
        private MatrixConstraintType m_constraintType;
        /// <summary>
        /// Starts as Invalid so a constraint that never sets a padding type can be told apart from
        /// one that does; the padding type only matters for padding constraints.
        /// </summary>
        private MatrixConstraintPaddingType m_constraintPaddingType = MatrixConstraintPaddingType.Invalid;
        #endregion

        #region Constructors
        public Constraint()
        {
        }

        /// <summary>
        /// The sort index can only be set here; it has no setter, so it stays fixed for the life of
        /// the constraint.
        /// </summary>
        public Constraint(int index, string constraintName, string constraintValue, 
                MatrixConstraintType constraintType, MatrixConstraintPaddingType constraintPaddingType)
        {
            this.m_sortIndex = index;
            this.m_constraintName = constraintName;
            this.m_constraintValue = constraintValue;
            this.m_constraintType = constraintType;
            this.m_constraintPaddingType = constraintPaddingType;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get the sorting index of the constraint
        /// </summary>
        public int SortIndex
        {
            get
            {
                return m_sortIndex;
            }
        }

        /// <summary>
        /// The name part of the constraint
        /// </summary>
        public string ConstraintName
        {
            get
            {
                return m_constraintName;
            }
            set
            {
                m_constraintName = value;
            }
        }

        /// <summary>
        /// The value part of the constraint
        /// </summary>
        public string ConstraintValue
        {
            get
            {
                return m_constraintValue;
            }
            set
            {
                m_constraintValue = value;
            }
        }

        /// <summary>
        /// The type of the constraint
        /// </summary>
        public MatrixConstraintType ConstraintType
        {
            get
            {
                return m_constraintType;
            }
            set
            {
                m_constraintType = value;
            }
        }

        /// <summary>
        /// For padding constraint only.
        /// </summary>
        public MatrixConstraintPaddingType ConstraintPaddingType
        {
            get
            {
                return m_constraintPaddingType;
            }
            set
            {
                m_constraintPaddingType = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Compare with another constraint.
        /// </summary>
        /// <param name="con">The Constraint object for comparision</param>
        /// <returns>
        /// Two constraint are equal means their sorting indexes are equal.
        /// </returns>
        public int CompareTo(Constraint con)
        {
            // Orders by SortIndex alone, so name, value and type play no part. Passing null throws
            // a NullReferenceException rather than sorting null first.
            return this.SortIndex.CompareTo(con.SortIndex);
        }
        #endregion
    }
}
