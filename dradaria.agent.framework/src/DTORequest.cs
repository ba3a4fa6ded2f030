using System.Collections;

namespace dradaria.agent.framework
{
    /// <summary>
    /// One task handed to a module: its ids, the module that runs it and its parameters. The
    /// agent keeps the request of a task between runs, so values a module writes into the
    /// parameter table reach its next run.
    /// </summary>
    public class DTORequest
    {
        private Hashtable taskParameters = new Hashtable();

        public int TaskID { get; set; }

        public int ServiceID { get; set; }

        public string ImplementationClass { get; private set; }

        public string ModuleFile { get; private set; }

        public Hashtable getTaskParameter()
        {
            return taskParameters;
        }

        public void SetTaskParameters(Hashtable parameters)
        {
            taskParameters = parameters;
        }

        public void setImplementationClass(string className, string moduleFile)
        {
            ImplementationClass = className;
            ModuleFile = moduleFile;
        }
    }
}
