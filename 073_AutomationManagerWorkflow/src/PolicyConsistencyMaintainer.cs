/*
 * Repairs a policy description after edits. It removes variables that no output uses, creates
 * variables for outputs that have none, clears in-arguments whose links are no longer valid,
 * refreshes same-type arguments and rewrites outdated link display texts. Each step reads the
 * model on the calling thread, then makes its changes through policy.Editor inside
 * Dispatcher.Invoke, which runs them on the dispatcher thread and blocks until they finish.
 * EnsureConsistency runs variables first, so links are judged against the variable set that step
 * leaves behind. EnsureConsistencyAsync moves the whole sequence onto the thread pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace AutomationManager.Workflow
{
    public class PolicyConsistencyMaintainer
    {
        private readonly Dispatcher _dispatcher;

        public PolicyConsistencyMaintainer(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        private void RemoveOrphanedVariables(PolicyDescription policy)
        {
            var orphans = new List<VariableDescription>();

            // Orphans are collected first and deleted in a separate step, so the scan finishes
            // before the model changes.
            foreach (var variable in policy.Find<VariableDescription>())
            {
                // A variable is an orphan when every out-argument in its parent sequence either
                // does not bind to its name, or is a GlobalVariable output whose default differs.
                // && binds tighter than ||, which gives this grouping. An empty sequence also
                // makes the variable an orphan, because All is true on empty input.
                if (variable.Parent.Activities.SelectMany(a => a.OutArguments)
                    .AsEnumerable()
                    .All(a => a.ReferenceValue != variable.Name ||
                              a.DefaultValue != variable.DefaultValue && a.Parent.Moniker == "GlobalVariable"))
                {
                    orphans.Add(variable);
                }
            }

            _dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                foreach (var v in orphans)
                {
                    policy.Editor.Delete(v);
                }
            }));
        }

        private void CreateMissingVariablesForOutArguments(PolicyDescription policy)
        {
            // Selects outputs whose ReferenceValue matches no variable in their own sequence. This
            // includes outputs with a null ReferenceValue and outputs in sequences with no
            // variables at all.
            var newVariables = policy.Find<OutArgumentDescription>(arg =>
                arg.Parent.ParentSequence.Variables.All(v => v.Name != arg.ReferenceValue));

            // Each name is computed right after the previous variable is added, so it is checked
            // against the variables already created in this pass.
            var entries = newVariables.ToList();

            _dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                foreach (var e in entries)
                {
                    var v = policy.Editor.AddVariable(e.Parent.ParentSequence,
                        policy.NamingScheme.GetNameForVariable(policy, e),
                        e.Type,
                        e.DefaultValue);
                    // Binds the output to the new variable, so a later pass finds a matching name
                    // and does not create the variable again.
                    policy.Editor.SetOutputArgumentToReference(e, v);
                }
            }));
        }

        public void EnsureVariablesConsistency(PolicyDescription policy)
        {
            RemoveOrphanedVariables(policy);
            CreateMissingVariablesForOutArguments(policy);
        }

        /// <summary>
        /// A link is valid when an in-argument references a variable name and an out-argument
        /// visible from the in-argument's activity binds to that same name. If the in-argument
        /// selects a property, the out-argument must also expose a property with that name. Two
        /// variables with the same name give two passes over the same in-arguments, which can add a
        /// link twice.
        /// </summary>
        private IEnumerable<ArgumentLinkDescription> GetValidLinks(PolicyDescription policy)
        {
            var result = new List<ArgumentLinkDescription>();

            var variables = policy.Find<VariableDescription>().ToList();
            var inArgs = policy.Find<InArgumentDescription>().ToList();
            foreach (var variable in variables)
            {
                var v = variable;
                foreach (var linkedArgument in inArgs.Where(
                    arg => arg.Value != null && arg.Value.IsReference && arg.Value.Expression == v.Name))
                {
                    var outArgument = policy.GetScopeArguments(linkedArgument.Parent)
                        .FirstOrDefault(arg => arg.ReferenceValue == v.Name);

                    if (outArgument != null)
                    {
                        if (!string.IsNullOrEmpty(linkedArgument.SourceValuePropertyName) &&
                            (outArgument.ComplexObjectProperties == null ||
                             outArgument.ComplexObjectProperties.All(p => p.Name != linkedArgument.SourceValuePropertyName)))
                            continue;

                        result.Add(new ArgumentLinkDescription {SourceArgument = outArgument, TargetArgument = linkedArgument});
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Cleaning one argument can change the state that other links are judged by, so passes
        /// repeat until one pass finds nothing to clean.
        /// </summary>
        public void EnsureLinksConsistency(PolicyDescription policy)
        {
            var cleanupFinished = false;
            var iterations = 0;
            while (!cleanupFinished)
            {
                var validLinks = GetValidLinks(policy);

                var linkedInArguments = policy.Find<InArgumentDescription>(a => a.Value != null && a.Value.IsReference);

                // A valid link still counts as invalid when the target's actual value type is not
                // among its supported types, for example after a source's type has changed.
                var validLinkedInArguments = 
                    validLinks.Select(l => l.TargetArgument).Where(a => a.SupportedTypes.Contains(a.ActualValueType));

                //find linked in-arguments, which linked out variables do not exist anymore
                var invalidlyLinkedInArguments = linkedInArguments
                    .Except(validLinkedInArguments)
                    .ToArray();

                _dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    foreach (var i in invalidlyLinkedInArguments)
                    {
                        policy.Editor.CleanValue(i);
                    }
                }));

                cleanupFinished = !invalidlyLinkedInArguments.Any();


                //freeze protector
                iterations++;
                // The counter rises after every pass, so the 1001st pass throws
                // InvalidOperationException.
                if (iterations > 1000)
                    throw new InvalidOperationException("Too many iterations of the links clean-up. Potential endless loop, because of an invalid state.");
            }
        }

        /// <summary>
        /// Computes the expected display text for each valid link and rewrites only those that
        /// differ, so unchanged arguments are not touched.
        /// </summary>
        public void EnsureDisplayNamesConsistency(PolicyDescription policy)
        {
            var llinks = new List<KeyValuePair<InArgumentDescription, string>>();
            foreach (var link in GetValidLinks(policy))
            {
                var displayValue = policy.NamingScheme.GetDisplayValueForLink(policy, link.TargetArgument);

                if (link.TargetArgument.DisplayValue != displayValue)
                {
                    llinks.Add(new KeyValuePair<InArgumentDescription, string>(link.TargetArgument, displayValue));
                }
            }

            _dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                foreach (var link in llinks)
                {
                    policy.Editor.SetDisplayValue(link.Key, link.Value);
                }
            }));
        }


        //same-type arguments have to be updated, when links change their commonToAllArgument argument type 
        public void EnsureSameTypeInArgumentsConsistency(PolicyDescription policy)
        {
            // The query is run to a list before the dispatcher call, so the model is searched on
            // the calling thread.
            var args = policy.Find<SameTypeInArgumentDescription>().ToList();

            _dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                foreach (var arg in args)
                {
                    policy.Editor.Update(arg);
                }
            }));
            args = null;
        }

        public void EnsureConsistency(PolicyDescription policy)
        {
            // Order matters: variables before links, and same-type updates before display texts,
            // which are taken from the resulting links.
            EnsureVariablesConsistency(policy);
            EnsureLinksConsistency(policy);
            EnsureSameTypeInArgumentsConsistency(policy);
            EnsureDisplayNamesConsistency(policy);
        }

        /// <summary>
        /// An exception from EnsureConsistency comes out of the await and the callback is skipped.
        /// Otherwise the callback runs on the caller's captured context, such as the UI thread when
        /// one is present.
        /// </summary>
        public async Task EnsureConsistencyAsync(PolicyDescription policy, Action callback)
        {
            await Task.Run(() => EnsureConsistency(policy));
            callback();
        }
    }
}
