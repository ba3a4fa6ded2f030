/*
 * Attribute that lets a class declare another Type it depends on, once per dependency, since
 * multiple uses are allowed and subclasses inherit them. The constructor rejects null, so
 * DependsOn is never null.
 */
using System;

namespace ValteMex.VIM.Common
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class ServiceDependencyAttribute : Attribute
    {
        private readonly Type dependsOn;
        public Type DependsOn { get { return dependsOn; } }

        public ServiceDependencyAttribute(Type dependsOn)
        {
            if (dependsOn == null) throw new ArgumentNullException("dependsOn");
            this.dependsOn = dependsOn;
        }
    }
}
