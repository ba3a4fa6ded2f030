/*
 * Bundles what a policy is built from: the workflow model service, the policy model, output
 * parameters keyed by name, a link manager and an object metadata provider. A null link manager or
 * null output parameters are replaced with fresh empty ones, so those two properties are never
 * null after construction. The other arguments are stored as given.
 */
using System;
using System.Activities.Presentation.Services;
using System.Collections.Generic;
using PolicyExecutor;
using PolicyExecutionEngine.Metadata;

namespace AutomationManager.Workflow
{
    public class RawPolicyData
    {
        private readonly PolicyModel _policyModel;

        public ModelService WorkflowModel { get; private set; }

        /// <summary>
        /// Same dictionary type as the first item of the tuple that ActivityAccessorsCollection
        /// maps to OutputParametersAccessor.
        /// </summary>
        public Dictionary<string, Tuple<string, string, object>> OutputParameters { get; private set; }

        public LinkManager LinkManager { get; private set; }

        public IObjectMetadataProvider ObjectMetadataProvider { get; private set; }

        public PolicyModel PolicyModel => _policyModel;

        public RawPolicyData(ModelService workflowModel, PolicyModel policyModel, 
            Dictionary<string, Tuple<string, string, object>> outputParameters, LinkManager linkManager, IObjectMetadataProvider objectMetadataProvider)
        {
            _policyModel = policyModel;

            LinkManager = linkManager ?? new LinkManager();
            OutputParameters = outputParameters ?? new Dictionary<string, Tuple<string, string, object>>();
            WorkflowModel = workflowModel;
            ObjectMetadataProvider = objectMetadataProvider;
        }
    }
}
