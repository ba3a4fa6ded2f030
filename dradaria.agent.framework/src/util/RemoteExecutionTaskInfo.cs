using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// The outcome of a remote execution task read from its results file: ReturnCode, StartTime,
    /// FinishTime, ConsoleOutput (the output, or the path of a file that holds it) and
    /// OutputParameters (Parameter elements with Name and Value).
    /// </summary>
    public class RemoteExecutionTaskInfo
    {
        private readonly IAgentLog logger;
        private readonly int taskId;
        private readonly bool automationManagerTask;
        private int returnCode;
        private string startTime;
        private string finishTime;
        private string output = string.Empty;
        private readonly List<T_ConfigValue> outputParameters = new List<T_ConfigValue>();

        public RemoteExecutionTaskInfo(IAgentLog logger, int taskId, bool automationManagerTask)
        {
            this.logger = logger;
            this.taskId = taskId;
            this.automationManagerTask = automationManagerTask;
        }

        public int ResultsOutputLimitSize { get; set; }

        public int ResultsOutputFileUncompressedLimitSize { get; set; }

        public List<T_ConfigValue> OutputParameters
        {
            get { return outputParameters; }
        }

        /// <summary>
        /// Reads the results file of an automation manager run; deleteFile removes it afterwards.
        /// </summary>
        public void SetAutomationManagerTaskOutputFile(FileInfo resultsFile, bool deleteFile)
        {
            XmlDocument results = new XmlDocument();
            results.XmlResolver = null;
            results.Load(resultsFile.FullName);
            XmlElement root = results.DocumentElement;
            returnCode = Int32.Parse(Text(root, "ReturnCode") ?? "0");
            startTime = Text(root, "StartTime");
            finishTime = Text(root, "FinishTime");
            output = Text(root, "ConsoleOutput") ?? string.Empty;
            if (output.IndexOf('\n') < 0 && Path.IsPathRooted(output) && File.Exists(output))
            {
                output = File.ReadAllText(output);
            }
            foreach (XmlElement parameter in root.SelectNodes("OutputParameters/Parameter"))
            {
                outputParameters.Add(new T_ConfigValue { Description = Text(parameter, "Name"), PValue = Text(parameter, "Value") });
            }
            logger.InfoFormat("Task {0}: results of {1} run read, return code {2}, {3} output parameters", taskId,
                automationManagerTask ? "automation policy" : "script", returnCode, outputParameters.Count);
            if (deleteFile)
            {
                resultsFile.Delete();
            }
        }

        private static string Text(XmlElement parent, string name)
        {
            XmlElement element = parent[name];
            return element == null ? null : element.InnerText;
        }

        public int getReturnCode()
        {
            return returnCode;
        }

        public string getStartTime()
        {
            return startTime;
        }

        public string getFinishTime()
        {
            return finishTime;
        }

        /// <summary>
        /// The output's first ResultsOutputLimitSize characters.
        /// </summary>
        public string getLimitedOutput()
        {
            return output.Length > ResultsOutputLimitSize ? output.Substring(0, ResultsOutputLimitSize) : output;
        }

        /// <summary>
        /// The output's first ResultsOutputFileUncompressedLimitSize bytes (UTF-8), gzipped.
        /// </summary>
        public byte[] getOutputCaptureFile()
        {
            byte[] bytes = Encoding.UTF8.GetBytes(output);
            using (MemoryStream compressed = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(compressed, CompressionMode.Compress))
                {
                    zip.Write(bytes, 0, Math.Min(bytes.Length, ResultsOutputFileUncompressedLimitSize));
                }
                return compressed.ToArray();
            }
        }
    }

    public static class RemoteExecutionTaskUtil
    {
        /// <summary>
        /// The folder of the scripts that tasks run and of their outputs.
        /// </summary>
        public static string GetScriptDir()
        {
            string path = Path.Combine(Utility.ApplianceBaseDirectory, "script");
            Directory.CreateDirectory(path);
            return path;
        }

        public static void SetAutomationManagerOutputParameters(RemoteExecutionTaskInfo taskInfo, T_ActivityResult activityResult, IAgentLog logger)
        {
            activityResult.Parameter_output = taskInfo.OutputParameters.ToArray();
            foreach (T_ConfigValue parameter in activityResult.Parameter_output)
            {
                logger.InfoFormat("Output parameter [ {0} ] = [ {1} ]", parameter.Description, parameter.PValue);
            }
        }
    }
}
