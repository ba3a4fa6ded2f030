// Stand-in for PowerShell (see Automation.cs): the command list of a PowerShell object.
using System.Collections.Generic;

namespace System.Management.Automation
{
    public sealed class PSCommand
    {
        private readonly List<Runspaces.Command> commands;

        internal PSCommand(List<Runspaces.Command> commands)
        {
            this.commands = commands;
        }

        public void Clear()
        {
            commands.Clear();
        }

        public PSCommand AddCommand(Runspaces.Command command)
        {
            commands.Add(command);
            return this;
        }
    }
}

namespace System.Management.Automation
{
    public sealed class PSMethodInfo
    {
        private readonly PSObject owner;

        internal PSMethodInfo(PSObject owner, string name)
        {
            this.owner = owner;
            Name = name;
        }

        public string Name { get; }

        /// <summary>Calls the .NET method of that name on the object behind the PSObject.</summary>
        public object Invoke(params object[] arguments)
        {
            if (owner.BaseObject == null)
                throw new MethodInvocationException("Method not found: " + Name);
            Reflection.MethodInfo method = owner.BaseObject.GetType().GetMethod(Name);
            if (method == null)
                throw new MethodInvocationException("Method not found: " + Name);
            return method.Invoke(owner.BaseObject, arguments);
        }
    }

    public sealed class PSMethodInfoCollection
    {
        private readonly PSObject owner;

        internal PSMethodInfoCollection(PSObject owner)
        {
            this.owner = owner;
        }

        public PSMethodInfo this[string name] { get { return new PSMethodInfo(owner, name); } }
    }

    public class MethodInvocationException : RuntimeException
    {
        public MethodInvocationException(string message) : base(message) { }
    }
}
