using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// This class is used for InArguments that cannot evidently define type, but are known to be only literal value.
    /// </summary>
    class WeaklyTypedSimpleInArgumentDescription : InArgumentDescription
    {
        private Type _type;
        private IEnumerable<Type> _supportedTypes;

        /// <summary>
        /// Setting Type also rebuilds the supported-type list so that it always holds exactly that
        /// one type.
        /// </summary>
        public Type Type
        {
            get
            {
                return _type;
            }
            internal set
            {
                _type = value;
                _supportedTypes = Enumerable.Repeat(_type, 1);
            }
        }

        /// <summary>
        /// Stored as object even though the value type is known, because the underlying argument is
        /// untyped.
        /// </summary>
        public override Type StorageType
        {
            get
            {
                return typeof(object);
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
    }
}
