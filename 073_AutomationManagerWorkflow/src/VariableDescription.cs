/*
 * Describes a policy variable by name, type, default value and owning sequence. Equality and
 * hashing use only name and type, which is what lets the editor's Delete remove a description with
 * Except. Clone makes a shallow copy that shares the parent sequence and the default value object.
 */
using System;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// Writable description of a policy variable.
    /// </summary>
    public class VariableDescription : IEquatable<VariableDescription>, ICloneable
    {
        public VariableDescription(string name, Type type, 
            object defaultValue = null, SequenceDescription parent = null)
        {
            Name = name;
            Type = type;
            Parent = parent;
            DefaultValue = defaultValue;
        }

        public string Name { get; internal set; }

        public Type Type { get; internal set; }

        public SequenceDescription Parent { get; internal set; }

        public object DefaultValue { get; internal set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", Type, Name);
        }

        public bool Equals(VariableDescription other)
        {
            if (other == null)
            {
                return false;
            }

            // Returns false when the other variable has no name or no type, even if this one lacks
            // them as well, so two unnamed variables are never equal.
            if (string.IsNullOrEmpty(other.Name) || other.Type == null)
            {
                return false;
            }

            return Name.Equals(other.Name) && Type == other.Type;
        }

        public override int GetHashCode()
        {
            var nameHash = Name == null ? 0 : Name.GetHashCode();
            var typeHash = Type == null ? 0 : Type.GetHashCode();
            // XOR of the two hashes, where a null Name or Type contributes 0; equal name and type
            // always give equal hashes, as Equals requires.
            return nameHash ^ typeHash;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
