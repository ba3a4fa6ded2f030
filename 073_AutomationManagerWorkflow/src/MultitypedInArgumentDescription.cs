using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// This class is used when InArgument's type is not evidently definded.
    /// It can support well known types like string or int as well as OutArguments.
    /// </summary>
    class MultitypedInArgumentDescription : InArgumentDescription
    {
        private IEnumerable<Type> _types;

        /// <summary>
        /// Well known types that InArgument admits in addition to OutArgument types.
        /// </summary>
        public IEnumerable<Type> Types
        {
            get
            {
                return _types;
            }
            internal set
            {
                // Copied into an array so later changes to the caller's sequence do not affect the
                // supported types.
                _types = value.ToArray();
            }
        }

        /// <summary>
        /// Values are stored as object because the concrete type is known only from the literal or
        /// from the linked output.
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
                // A literal is typed as string. A reference takes the type of the linked output,
                // or of its named property when one is selected, and is null when the link source
                // cannot be found.
                switch (Value.ExpressionType)
                {
                    case InArgumentExpressionType.Literal:
                        return typeof(string);
                    case InArgumentExpressionType.Reference:
                        var outArg = Parent.Policy.FindLinkSource(this);
                        if (outArg == null)
                        {
                            return null;
                        }
                        else if (SourceValuePropertyName != null &&
                            outArg.ComplexObjectProperties != null &&
                            outArg.ComplexObjectProperties.Any())
                        {
                            // First throws if the selected property name is not among the output's
                            // complex properties.
                            return outArg.ComplexObjectProperties.First(p => p.Name == SourceValuePropertyName).Type;
                        }
                        else
                        {
                            return outArg.Type;
                        }
                }

                return null;
            }
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                return _types;
            }
        }
    }
}
