/*
 * Converts an in argument's description into a workflow InArgument. Literals become Literal<T> or
 * ObjectLiteral values parsed from the expression text, and references become VisualBasicValue<T>
 * expressions. ToExpression returns null when there is no expression or when the literal text
 * isn't valid for the type, so callers must handle a missing argument.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.ComponentModel;
using System.Globalization;
using Microsoft.VisualBasic.Activities;
using PolicyExecutor;

namespace AutomationManager.Workflow.Utilities
{
    static class InArgumentDescriptionExtensions
    {
        static Activity CreateLiteralExpression(InArgumentDescription argument)
        {
            // Validity and conversion are checked against ActualValueType, while the result is
            // stored as StorageType; with object storage the parsed value is wrapped in
            // ObjectLiteral.
            var converter = TypeDescriptor.GetConverter(argument.ActualValueType);
            var expression = argument.Value.Expression;

            if (!converter.IsValidWithCurrentCulture(expression, argument))
            {
                return null;
            }

            object converted;

            if (argument.StorageType == typeof(double))
            {
                // Doubles are parsed with the current culture, so "1,5" reads as 1.5 under a
                // culture that uses a decimal comma.
                converted = double.Parse(expression, CultureInfo.CurrentCulture);
            }
            else
            {
                converted = converter.ConvertFromString(expression);
            }

            if (argument.StorageType == typeof(object))
            {
                return new ObjectLiteral { Value = converted };
            }
            else
            {
                return Activator.CreateInstance(
                    typeof(Literal<>).MakeGenericType(argument.StorageType),
                    converted) as Activity;
            }
        }

        static Activity CreateVbExpression(InArgumentDescription argument, Type returnType)
        {
            var expression = argument.Value.Expression;

            // A dotted reference that must return a string is wrapped in CStr, so order.Total
            // becomes CStr(order.Total) and a non-string property converts to string.
            if (expression.Contains(".") && returnType == typeof(string))
            {
                expression = string.Format("CStr({0})", expression);
            }

            return Activator.CreateInstance(
                typeof(VisualBasicValue<>).MakeGenericType(returnType), 
                expression) as Activity;
        }

        public static InArgument ToExpression(this InArgumentDescription argument, Type type = null)
        {
            Activity activity = null;
            type = type ?? argument.StorageType;

            if (argument.Value.Expression == null) return null;

            switch (argument.Value.ExpressionType)
            {
                case InArgumentExpressionType.Literal:
                    // Literals aren't converted to another type here, so asking for a type other
                    // than StorageType throws.
                    if (argument.StorageType != type)
                        throw new ArgumentException("For literal values expression type should be the same as the internal storage type.");

                    activity = CreateLiteralExpression(argument);
                    break;

                case InArgumentExpressionType.Reference:
                    activity = CreateVbExpression(argument, type);
                    break;
            }

            if (activity == null) return null;

            // The InArgument<T> uses the requested type, which defaults to StorageType.
            return Activator.CreateInstance(typeof(InArgument<>).MakeGenericType(type), activity) as InArgument;
        }
    }
}
