using System;
using System.Collections.Generic;

namespace PolicyExecutionEngine.Metadata
{
    /// <summary>
    /// Describes the steps of the policy engine: their arguments, names and accepted types.
    /// </summary>
    public interface IObjectMetadataProvider
    {
        ObjectMetadata GetMetadata(Type type);
    }

    public class ObjectMetadata
    {
        public string Description { get; set; }

        public IEnumerable<ParameterMetadata> InputParameters { get; set; }

        public IEnumerable<ParameterMetadata> OutputParameters { get; set; }
    }

    public class ParameterMetadata
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The types an argument takes; null for an argument of its declared type.
        /// </summary>
        public IEnumerable<Type> SupportedTypes { get; set; }

        /// <summary>
        /// The argument whose type this one takes.
        /// </summary>
        public string UseSameTypeAs { get; set; }

        public bool IsGlobalVariablesOnly { get; set; }

        /// <summary>
        /// The properties of a complex output value.
        /// </summary>
        public IEnumerable<PropertyMetadata> Properties { get; set; }
    }

    public class PropertyMetadata
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public Type Type { get; set; }

        public string Description { get; set; }
    }
}
