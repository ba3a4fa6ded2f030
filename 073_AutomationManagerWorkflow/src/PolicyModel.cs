/*
 * Holds a policy's global variables, input parameters and start input parameters. Each list starts
 * empty but can be replaced through its public setter.
 */
using System.Collections.Generic;

namespace AutomationManager.Workflow
{
    public class PolicyModel
    {
        public IList<StartParameterDescription> GlobalVariables { get; set; }

        public IList<StartParameterDescription> InputParameters { get; set; }

        public IList<StartParameterDescription> StartInputParameters { get; set; }

        public PolicyModel()
        {
            GlobalVariables = new List<StartParameterDescription>();
            InputParameters = new List<StartParameterDescription>();

            StartInputParameters = new List<StartParameterDescription>();
        }
    }
}
