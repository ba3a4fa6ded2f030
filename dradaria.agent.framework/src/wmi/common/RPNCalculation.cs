using System;
using System.Collections.Generic;
using System.Globalization;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// Evaluates a recipe in reverse Polish notation: numbers and the operators + - * / separated by spaces
    /// ("10 4 - 2 /" is 3).
    /// </summary>
    public class RPNCalculation
    {
        public const int OK = 0;
        public const int DivideByZero = -1;
        public const int EmptyExpression = -2;
        public const int InvalidExpression = -3;
        public const int InvalidFormat = -4;
        public const int UnknownError = -5;

        /// <summary>
        /// 0 with the value in result; -1 division by zero (result 0), -2 empty, -3 operands and operators
        /// that do not pair up, -4 a token that is no number, -5 any other failure.
        /// </summary>
        public int Calculate(string rpn, ref double result, AgentLog logger)
        {
            try
            {
                string[] tokens = (rpn ?? "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0)
                {
                    return EmptyExpression;
                }
                Stack<double> stack = new Stack<double>();
                foreach (string token in tokens)
                {
                    if (token == "+" || token == "-" || token == "*" || token == "/")
                    {
                        if (stack.Count < 2)
                        {
                            return InvalidExpression;
                        }
                        double right = stack.Pop();
                        double left = stack.Pop();
                        if (token == "/" && right == 0)
                        {
                            result = 0;
                            return DivideByZero;
                        }
                        stack.Push(token == "+" ? left + right : token == "-" ? left - right : token == "*" ? left * right : left / right);
                        continue;
                    }
                    double number;
                    if (!double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        return InvalidFormat;
                    }
                    stack.Push(number);
                }
                if (stack.Count != 1)
                {
                    return InvalidExpression;
                }
                result = stack.Pop();
                if (logger != null && logger.IsDebugEnabled)
                {
                    logger.DebugFormat("RPNCalculation: {0} = {1}", rpn, result);
                }
                return OK;
            }
            catch (Exception ex)
            {
                if (logger != null && logger.IsErrorEnabled)
                {
                    logger.Error("RPNCalculation: " + rpn, ex);
                }
                return UnknownError;
            }
        }
    }
}
