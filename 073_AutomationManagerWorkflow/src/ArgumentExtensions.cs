/*
 * Turns a workflow argument's expression into an InArgumentValue and reads expression text out of
 * arguments. VisualBasicValue<T> expressions become references holding their expression text.
 * Literal<T> and ObjectLiteral expressions become literals holding the value's ToString text. Any
 * other expression type, a missing expression or a null argument yields null.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using AutomationManager.Workflow.Utilities;
using Microsoft.VisualBasic.Activities;
using PolicyExecutor;

namespace AutomationManager.Workflow
{
    public static class ArgumentExtensions
    {
        public static InArgumentValue GetValueDescription(this InArgument arg)
        {
            // Callers get null both for an empty argument and for an unrecognized expression, and
            // cannot tell the two apart.
            if (arg == null || arg.Expression == null)
                return null;
            var expressionType = arg.Expression.GetType();
            if (expressionType.IsGenericType &&
                expressionType.GetGenericTypeDefinition() == typeof(VisualBasicValue<>))
            {
                // The text is read by property name through a reflection helper because T is not
                // known at compile time.
                var expressionText = expressionType.GetPropertyValue<string>(arg.Expression, "ExpressionText");
                return new InArgumentValue(InArgumentExpressionType.Reference, expressionText);
            }

            if (expressionType.IsGenericType &&
                expressionType.GetGenericTypeDefinition() == typeof(Literal<>))
            {
                var valueObject = arg.Expression.GetType().GetProperty("Value").GetValue(arg.Expression, null);
                // A null literal keeps a null expression instead of becoming an empty string.
                if (valueObject == null)
                    return new InArgumentValue(InArgumentExpressionType.Literal, null);

                return new InArgumentValue(InArgumentExpressionType.Literal, valueObject.ToString());
            }

            if (expressionType == typeof(ObjectLiteral))
            {
                var objectValue = ((ObjectLiteral)arg.Expression).Value;
                return new InArgumentValue(InArgumentExpressionType.Literal, objectValue == null ? null : objectValue.ToString());
            }

            return null;
        }

        public static string GetExpressionString(this Argument arg, Type expressionType)
        {
            string result = null;
            // Matches only when expressionType is an open generic definition such as
            // VisualBasicValue<>, because it is compared with GetGenericTypeDefinition; a closed
            // type never matches and gives null.
            if (arg != null && arg.Expression != null &&
                arg.Expression.GetType().IsGenericType &&
                arg.Expression.GetType().GetGenericTypeDefinition() == expressionType)
            {
                result = expressionType.GetPropertyValue<string>(arg.Expression, "ExpressionText");
            }
            return result;
        }
    }
}
