/*
 * Describes an in argument whose type is fixed when it is read: that one Type serves as storage
 * type, actual value type and sole supported type. Setting Type rebuilds the one-element
 * supported-types list, so the two can't drift apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// This class is applied when the type of InArgument is known when reading.
    /// </summary>
    class SimpleInArgumentDescription : InArgumentDescription
    {
        #region Fields

        private Type _type;
        private IEnumerable<Type> _supportedTypes;

        #endregion

        #region Properties

        public Type Type
        {
            get
            {
                return _type;
            }
            internal set
            {
                _type = value;
                // Until Type is set, SupportedTypes is null rather than empty.
                _supportedTypes = Enumerable.Repeat(_type, 1);
            }
        }

        public override Type StorageType
        {
            get
            {
                return Type;
            }
        }

        public override Type ActualValueType
        {
            get
            {
                return Type;
            }
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                return _supportedTypes;
            }
        }
        #endregion
    }
}
