using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PolicyExecutor
{
    /// <summary>
    /// A step of a policy: its type name, the moniker the policy's links name it by, and whether
    /// the designer is changing its arguments through a link.
    /// </summary>
    public class ScriptActivity : Activity
    {
        public string TypeName { get; set; }

        public string Moniker { get; set; }

        public bool m_bTextLinkChange { get; set; }
    }

    /// <summary>
    /// A sequence of steps with its variables; it runs the steps one after another.
    /// </summary>
    public class SequenceActivity : Activity
    {
        public SequenceActivity()
        {
            Activities = new Collection<Activity>();
            Variables = new Collection<Variable>();
            Implementation = () =>
            {
                Sequence sequence = new Sequence { DisplayName = DisplayName };
                foreach (Variable variable in Variables)
                    sequence.Variables.Add(variable);
                foreach (Activity activity in Activities)
                    sequence.Activities.Add(activity);
                return sequence;
            };
        }

        public Collection<Activity> Activities { get; private set; }

        public Collection<Variable> Variables { get; private set; }
    }

    /// <summary>
    /// The root sequence of a policy.
    /// </summary>
    public class PolicySequence : SequenceActivity
    {
    }

    /// <summary>
    /// The sequence that holds a switch's cases.
    /// </summary>
    public class CaseSequenceActivity : SequenceActivity
    {
    }

    public class IfObject : ScriptActivity
    {
        public IfObject()
        {
            IfOption = new SequenceActivity();
        }

        public SequenceActivity IfOption { get; set; }
    }

    public class IfElse : ScriptActivity
    {
        public IfElse()
        {
            IfOption = new SequenceActivity();
            ElseOption = new SequenceActivity();
        }

        public SequenceActivity IfOption { get; set; }

        public SequenceActivity ElseOption { get; set; }
    }

    public class SwitchObject : ScriptActivity
    {
        public SwitchObject()
        {
            CaseSequence = new CaseSequenceActivity();
            DefaultOption = new SequenceActivity();
        }

        public SequenceActivity CaseSequence { get; set; }

        public SequenceActivity DefaultOption { get; set; }
    }

    public class CaseObject : ScriptActivity
    {
        public CaseObject()
        {
            ThenOption = new SequenceActivity();
        }

        public SequenceActivity ThenOption { get; set; }
    }

    /// <summary>
    /// Runs Each once for every item of the collection; ItemValue is the current item.
    /// </summary>
    public class ForEachLoop : ScriptActivity
    {
        public ForEachLoop()
        {
            Each = new SequenceActivity();
        }

        public InArgument<object> CollectionName { get; set; }

        public OutArgument<object> ItemValue { get; set; }

        public SequenceActivity Each { get; set; }
    }

    /// <summary>
    /// A step whose arguments are declared by the script or policy it runs (InArgs, OutArgs).
    /// </summary>
    public class DynamicArgumentsActivity : ScriptActivity
    {
        public DynamicArgumentsActivity()
        {
            InArgs = new Dictionary<string, InArg>();
            OutArgs = new Dictionary<string, OutArg>();
        }

        public Dictionary<string, InArg> InArgs { get; set; }

        public Dictionary<string, OutArg> OutArgs { get; set; }
    }

    public class RunPolicy : DynamicArgumentsActivity
    {
    }

    public class RunScript : DynamicArgumentsActivity
    {
    }

    public class RunPowerShellScript : DynamicArgumentsActivity
    {
    }

    /// <summary>
    /// An input argument declared by a script: its type literal (string, number, date, password),
    /// its value or the item and item property of a list it is taken from.
    /// </summary>
    public class InArg
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ArgType { get; set; }
        public string DisplayArg { get; set; }
        public InArgument Arg { get; set; }
        public InArgument Item { get; set; }
        public string ItemProp { get; set; }
    }

    public class OutArg
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ArgType { get; set; }
        public OutArgument Arg { get; set; }
    }

    /// <summary>
    /// The links of a policy: (source "moniker.argument", target moniker, target property, target argument).
    /// </summary>
    public class LinkManager
    {
        public LinkManager()
        {
            hashset = new HashSet<Tuple<string, string, string, string>>();
        }

        public HashSet<Tuple<string, string, string, string>> hashset { get; private set; }

        /// <summary>
        /// The links into the step of the moniker.
        /// </summary>
        public IEnumerable<Tuple<string, string, string, string>> Get(string moniker)
        {
            return hashset.Where(l => l.Item2 == moniker).ToList();
        }
    }

    /// <summary>
    /// A literal of any type, stored as object.
    /// </summary>
    public class ObjectLiteral : CodeActivity<object>
    {
        public object Value { get; set; }

        protected override object Execute(CodeActivityContext context)
        {
            return Value;
        }
    }

    /// <summary>
    /// The type of a password argument: its text is not shown.
    /// </summary>
    public class Password
    {
        public string Value { get; set; }

        public override string ToString()
        {
            return new string('*', (Value ?? string.Empty).Length);
        }
    }
}
