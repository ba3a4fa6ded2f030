/*
 * Pairs a parameter name with its type; the debugger display shows both.
 */
using System;
using System.Diagnostics;

namespace AutomationManager.Workflow.Utilities
{
    [DebuggerDisplay("{Name}, {Type}")]
    public class ParameterType
    {
        public string Name { get; set; }

        public Type Type { get; set; }

        public ParameterType(string name, Type type)
        {
            Name = name;
            Type = type;
        }
    }
}
