/*
 * Keeps a lookup from types to accessor objects and returns the accessor that fits a given type or
 * object. The constructor registers the PolicyExecutor activity types, the start-parameter
 * collection type, an output-parameter tuple type and the base Activity type. A lookup takes the
 * first registered key, in the dictionary's key enumeration order, that is assignable from the
 * requested type. Because Activity is assignable from every activity subclass, which entry a
 * subclass gets depends on that order and not on how specific the key is.
 */
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AutomationManager.Common;
using AutomationManager.Workflow.ActivityAccessors;

namespace AutomationManager.Workflow
{
    public class ActivityAccessorsCollection : IEnumerable<IActivityAccessor>
    {
        private readonly Dictionary<Type, IActivityAccessor> _collection = new Dictionary<Type, IActivityAccessor>();

        public ActivityAccessorsCollection()
        {
            // RunPolicy and RunScript each get their own DynamicArgumentsActivityAccessor
            // instance, so enumerating the collection yields that accessor type twice.
            _collection.Add(typeof(PolicyExecutor.RunPolicy), new DynamicArgumentsActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.RunScript), new DynamicArgumentsActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.RunPowerShellScript), new RunPowerShellScriptActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.IfObject), new IfActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.IfElse), new IfElseActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.ForEachLoop), new ForEachActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.SwitchObject), new SwitchActivityAccessor());
            _collection.Add(typeof(PolicyExecutor.CaseObject), new CaseActivityAccessor());
            
            _collection.Add(typeof(IEnumerable<StartParameterDescription>), new StartParametersAccessor());
            // The key is this exact closed tuple type, so only a tuple with these three item
            // types, or a subtype of it, matches.
            _collection.Add(typeof(Tuple<Dictionary<string, Tuple<string, string, object>>, PolicyExecutor.LinkManager, PolicyDescription>), new OutputParametersAccessor());
            
            _collection.Add(typeof(Activity), new ActivityAccessor());
        }

        public IActivityAccessor GetAccessorByType(Type type)
        {
            // IsAssignableFrom also matches base classes and interfaces, so a registered interface
            // such as IEnumerable<StartParameterDescription> matches any collection that
            // implements it.
            var key = _collection.Keys.FirstOrDefault(t => t.IsAssignableFrom(type));
            if (key == null)
                return null;
            return _collection[key];
        }

        public IActivityAccessor GetAccessor(object obj)
        {
            // Uses the runtime type, not the declared type, so a null obj throws
            // NullReferenceException here.
            return GetAccessorByType(obj.GetType());
        }

        public IEnumerator<IActivityAccessor> GetEnumerator()
        {
            return _collection.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
