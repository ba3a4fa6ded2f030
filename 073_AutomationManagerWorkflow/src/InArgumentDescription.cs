/*
 * Models the input side of an activity. InArgumentValue pairs expression text with a kind, either
 * literal value or reference to a variable name. InArgumentDescription is the abstract base, and
 * subclasses define the storage type, the actual value type and the supported types.
 * SameTypeInArgumentDescription takes its type from a primary argument of the same activity, or
 * from the linked source when it is a reference. Consistency checks compare ActualValueType with
 * SupportedTypes to decide whether a link is still valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationManager.Workflow
{
    public class InArgumentValue
    {
        public string Expression { get; set; }
        public InArgumentExpressionType ExpressionType { get; set; }

        public bool IsReference => ExpressionType == InArgumentExpressionType.Reference;

        public bool IsLiteral => ExpressionType == InArgumentExpressionType.Literal;

        /// <summary>
        /// A fresh value is a literal with a null expression.
        /// </summary>
        public InArgumentValue()
            : this(InArgumentExpressionType.Literal, null)
        {
        }

        public InArgumentValue(InArgumentExpressionType expressionType, string expression)
        {
            Expression = expression;
            ExpressionType = expressionType;
        }
    }

    internal class SameTypeInArgumentDescription : InArgumentDescription
    {
        public string PrimaryArgumentName { get; internal set; }
        public override Type StorageType => typeof (object);

        /// <summary>
        /// First throws InvalidOperationException if the parent has no argument named
        /// PrimaryArgumentName.
        /// </summary>
        private Type GetPrimaryArgumentType()
        {
            return Parent.InArguments.First(a => a.Name == PrimaryArgumentName).ActualValueType;
        }

        public override Type ActualValueType
        {
            get
            {
                // Value must not be null here, and a kind other than literal or reference gives a
                // null type.
                switch (Value.ExpressionType)
                {
                    case InArgumentExpressionType.Literal:
                        return GetPrimaryArgumentType();
                    case InArgumentExpressionType.Reference:
                        // For a reference, the type comes from the linked source. It is the
                        // source's own type unless a property is selected and the source has
                        // complex properties, in which case it is that property's type.
                        var source = Parent.Policy.FindLinkSource(this);
                        if (SourceValuePropertyName == null || source.ComplexObjectProperties == null ||
                            !source.ComplexObjectProperties.Any())
                            return source.Type;
                        // Throws if the selected property name is not among the source's
                        // properties.
                        return source.ComplexObjectProperties.First(p => p.Name == SourceValuePropertyName).Type;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Only the primary argument's type is accepted, so a link to a source of any other type
        /// fails the SupportedTypes check.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes => new[] { GetPrimaryArgumentType() };
    }

    public abstract class InArgumentDescription : ICloneable
    {
        public abstract Type StorageType { get; }

        public string Name { get; internal set; }

        public string DisplayName { get; internal set; }

        public ActivityDescription Parent { get; internal set; }

        public string DisplayValue { get; internal set; }

        public InArgumentValue Value { get; internal set; }

        public string SourceValuePropertyName { get; internal set; }

        /// <summary>
        /// Allows links to be created only from global variables
        /// </summary>
        public bool IsGlobalVariablesOnly { get; internal set; }

        public abstract Type ActualValueType { get; }

        public abstract IEnumerable<Type> SupportedTypes { get; }

        public override string ToString()
        {
            // A reference prints as "[variable] as display text" and a literal as its raw
            // expression, for example "System.String Path = [RunScript_Output] as Run
            // Script.Output".
            var value = Value.IsReference
                ? $"[{Value.Expression}] as {DisplayValue}"
                : Value.Expression;
            return $"{StorageType} {Name} = {value}";
        }

        internal InArgumentDescription()
        {
            // Value starts non-null, so ToString and the consistency checks can read
            // Value.ExpressionType without a null check.
            Value = new InArgumentValue();
        }

        public object Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same InArgumentValue and Parent
            // objects with the original.
            return MemberwiseClone();
        }
    }
}
