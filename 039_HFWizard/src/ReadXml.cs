/*
 * Reads one XML settings file in separate forward-only passes, each opening its own reader on the
 * same path and logging where it starts and ends. The passes cover operation registrations under
 * extensions, name/value properties under application, process names under processestocheck,
 * dialog assembly entries under general, and a tree of products, components and operations.
 * ReadOperations must run before ReadActions, because ReadActions resolves each operation type
 * through the name-to-assembly map that only ReadOperations fills. Each resolved operation becomes
 * a HotFixOperationInvoker, which loads the named type from its assembly by reflection and
 * forwards the HotFixOperation lifecycle events to it by method name. A missing file is logged and
 * yields empty results.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using HotFix;
using System.Reflection;
using System.IO;

namespace HFWizard
{
    /// <summary>
    /// Thrown by ReadActions when the XML parses but its content breaks a rule, such as a missing
    /// required attribute, a malformed component id or an operation type with no usable assembly.
    /// </summary>
    public class XmlLogicException : Exception
    {
        public XmlLogicException(string reason, Exception inner)
            : base(reason, inner)
        {
        }
        public XmlLogicException(string reason)
            : base(reason)
        {
        }
    }
    // This one kept for backward compatibility. Changes in xml format made this one obsolete.
    struct OperationType
    {
        public string Name
        {
            get { return m_strName; }
        }
        public string Assembly
        {
            get { return m_strAssembly; }
        }
        public OperationType(string strName, string strAssembly)
        {
            m_strName = strName;
            m_strAssembly = strAssembly;
        }
        private string m_strName;
        private string m_strAssembly;
    }

    /// <summary>
    /// Holds the dialog entries that ReadGeneralNode collects from one general element.
    /// </summary>
    class SettingsGeneral
    {
        public List<SettingsDialogAsm> DialogAsms { get; set; }
    }

    /// <summary>
    /// Raw file and namespace attribute values of one dialog element; each is null when its
    /// attribute is absent.
    /// </summary>
    class SettingsDialogAsm
    {
        public string File { get; set; }
        public string Namespace { get; set; }
    }

    class ReadXml : LoggerClass
    {
        private string m_strXmlFile;
        private Dictionary<string, string> m_Properties;
        /// <summary>
        /// Maps operation type name to assembly file, relative to the executable's folder; null
        /// until ReadOperations runs and rebuilt on every call.
        /// </summary>
        private Dictionary<string, string> m_Operations;

        /// <summary>
        /// Assigned to each Product, Component and invoker as ReadActions creates them, so it has
        /// to be set before ReadActions is called.
        /// </summary>
        public ProgressEventFunc status;
        public Dictionary<string, string> Properties
        {
            get
            {
                return m_Properties;
            }
        }
        /// <summary>
        /// Returns the live static map filled by invoker constructors, so it lists only types
        /// loaded so far in this process, keyed by operation name.
        /// </summary>
        public static Dictionary<string, Type> GetOperationsTypes()
        {
            return HotFixOperationInvoker.m_OperationsTypes;
        }

        /// <summary>
        /// Returns null instead of throwing when ReadOperations did not register the type name or
        /// its assembly file is missing; ReadActions turns that null into an XmlLogicException.
        /// Failures inside the invoker constructor propagate unchanged.
        /// </summary>
        private HotFixOperation GetOperation(string strOperationType, List<string> arrParameters)
        {
            if (!m_Operations.ContainsKey(strOperationType))
                return null;

            // Path.Combine keeps an absolute assembly path as given and puts a relative one, such
            // as Ops.dll, under the folder of the running executable.
            string strAssembly = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), m_Operations[strOperationType]);
            if (!Program.IsFileExist(strAssembly))
                return null;

            return new HotFixOperationInvoker(strOperationType, strAssembly, arrParameters, status);
        }
        public ReadXml(string strXmlFile)
            : base("", "")
        {
            this.m_strXmlFile = strXmlFile;
        }
        /// <summary>
        /// Both ref arguments are replaced with new lists, so anything the caller passed in is
        /// discarded; with no file they come back empty and m_Operations is left empty.
        /// </summary>
        public void ReadOperations(ref List<string> ServiceOperations, ref List<string> CheckOperations)
        {
            m_Operations = new Dictionary<string, string>();
            ServiceOperations = new List<String>();
            CheckOperations = new List<String>();

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading operations from {0} file", m_strXmlFile));
                XmlTextReader xmlReader = new XmlTextReader(m_strXmlFile);
                // With no resolver the reader does not fetch external resources such as DTDs or
                // entities while parsing.
                xmlReader.XmlResolver = null;

                // True only between the extensions start and end tags, so newoperation elements
                // outside that block are ignored; tag names are matched case-sensitively.
                bool Extentions = false;
                while (xmlReader.Read())
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        // The attribute count chooses the form: two attributes are read as name
                        // and assembly, three or four also test service and check against true
                        // ignoring case, and any other count skips the element. For name=A,
                        // assembly=a.dll, service=TRUE, A goes into m_Operations and
                        // ServiceOperations only, since the absent check attribute reads as null.
                        // A repeated name makes Dictionary.Add throw ArgumentException.
                        if (0 == string.Compare(xmlReader.Name, "newoperation") && Extentions)
                            switch (xmlReader.AttributeCount)
                            {
                                case 2:
                                    m_Operations.Add(xmlReader["name"], xmlReader["assembly"]);
                                    break;
                                case 3:
                                case 4:
                                    m_Operations.Add(xmlReader["name"], xmlReader["assembly"]);
                                    if (0 == string.Compare(xmlReader["service"], "true", true))
                                    {
                                        ServiceOperations.Add(xmlReader["name"]);
                                    }
                                    if (0 == string.Compare(xmlReader["check"], "true", true))
                                    {
                                        CheckOperations.Add(xmlReader["name"]);
                                    }
                                    break;
                            }
                        else if (0 == string.Compare(xmlReader.Name, "extensions"))
                        {
                            Extentions = true;
                        }
                    }
                    else if (XmlNodeType.EndElement == xmlReader.NodeType)
                    {
                        if (0 == string.Compare(xmlReader.Name, "extensions"))
                        {
                            Extentions = false;
                        }
                    }
                WriteLine(String.Format("End reading operations from {0} file", m_strXmlFile));
            }
            else
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
        }

        /// <summary>
        /// Pairs the name attribute of the latest property element with the text of a value element
        /// after it, inside application only; for &lt;property
        /// name="P"&gt;&lt;value&gt;1&lt;/value&gt;&lt;/property&gt; it stores P = 1.
        /// </summary>
        public void ReadProperties()
        {
            m_Properties = new Dictionary<string, string>();

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading properties from {0} file", m_strXmlFile));
                XmlTextReader xmlReader = new XmlTextReader(m_strXmlFile);
                xmlReader.XmlResolver = null;
                string strProperty = null;
                // Tracks the latest start tag, so only text directly inside a value element
                // counts. strProperty stays set until the next property tag, so two values under
                // one property reuse its name and Add throws ArgumentException.
                string strPrevElement = null;
                bool Application = false;
                while (xmlReader.Read())
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        strPrevElement = xmlReader.Name;
                        if (0 == String.Compare(strPrevElement, "property") && Application)
                        {
                            strProperty = xmlReader["name"];
                        }
                        else if (0 == String.Compare(strPrevElement, "application"))
                        {
                            Application = true;
                        }
                    }
                    else if (XmlNodeType.EndElement == xmlReader.NodeType)
                    {
                        if (0 == String.Compare(xmlReader.Name, "application"))
                        {
                            Application = false;
                        }
                    }
                    else if (XmlNodeType.Text == xmlReader.NodeType)
                    {
                        if (0 == String.Compare(strPrevElement, "value") && Application)
                        {
                            // Value text met before any property element inside application is
                            // dropped, because no name has been read yet.
                            if (null != strProperty)
                            {
                                m_Properties.Add(strProperty, xmlReader.Value);
                            }
                        }
                    }
                WriteLine(String.Format("End reading properties from {0} file", m_strXmlFile));
            }
            else
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
        }

        /// <summary>
        /// Returns each process element's name attribute from the first processestocheck block, in
        /// document order; a process without a name adds null, and a missing file gives an empty
        /// array.
        /// </summary>
        public string[] ReadProcessesToCheck()
        {
            List<string> Processes = new List<string>();

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading processes to check from {0} file", m_strXmlFile));
                XmlTextReader xmlReader = new XmlTextReader(m_strXmlFile);
                xmlReader.XmlResolver = null;

                bool ProcessesToCheck = false;
                while (xmlReader.Read())
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        if (0 == string.Compare(xmlReader.Name, "process") && ProcessesToCheck)
                            Processes.Add(xmlReader["name"]);
                        else if (0 == xmlReader.Name.CompareTo("processestocheck"))
                        {
                            ProcessesToCheck = true;
                        }
                    }
                    else if (XmlNodeType.EndElement == xmlReader.NodeType)
                    {
                        if (0 == xmlReader.Name.CompareTo("processestocheck"))
                        {
                            ProcessesToCheck = false;
                            // Stopping at the first closing tag means any later processestocheck
                            // block is never read.
                            break;
                        }
                    }
                WriteLine(String.Format("End reading processes to check from {0} file", m_strXmlFile));
            }
            else
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));

            return Processes.ToArray();
        }

        /// <summary>
        /// Builds the tree in a single pass. A product start tag makes the current Product,
        /// component and operation start tags make the current Component and a fresh parameter
        /// list, and parameter text fills that list. End tags attach each piece to its parent. A
        /// product joins the result only at its end tag, so one that is skipped or never closed is
        /// left out.
        /// </summary>
        public Product[] ReadActions()
        {
            List<Product> products = new List<Product>();

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading actions from {0} file", m_strXmlFile));
                XmlTextReader xmlReader = new XmlTextReader(m_strXmlFile);
                xmlReader.XmlResolver = null;
                Product product = null;
                Component component = null;
                string strMutexName = string.Empty;
                string strMutexMsg = string.Empty;
                string type = null;
                List<string> parameters = null;
                string strCurElement = null;
                // While set, every node is ignored until the next product start tag, which decides
                // afresh; the skipped product's own end tag is swallowed too, so it never reaches
                // the result.
                bool isProductSkipped = false;

                while (xmlReader.Read())
                {
                    if (isProductSkipped)
                    {
                        if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Name.CompareTo("product") != 0)
                        {
                            continue;
                        }
                    }

                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        strCurElement = xmlReader.Name;
                        if (0 == strCurElement.CompareTo("product"))
                        {
                            bool IsOS64Bit = Program.IsOS64Bit();
                            string strArch = xmlReader["Arch"];
                            // No Arch attribute means the product applies on either platform.
                            // Otherwise x86 matches only when Program.IsOS64Bit returns false and
                            // x64 only when it returns true, compared case-sensitively, so X64 or
                            // any other value skips the product.
                            if (strArch == null || (!IsOS64Bit && strArch.CompareTo("x86") == 0) || (IsOS64Bit && strArch.CompareTo("x64") == 0))
                            {
                                if (null == xmlReader["ProductCode"])
                                {
                                    throw new XmlLogicException("Element 'product' should have 'ProductCode' attribute.");
                                }

                                product = new Product(xmlReader["ProductCode"]);
                                product.status = status;
                                string strRestrictedVersions = xmlReader["RestrictedVersions"];
                                if (string.IsNullOrEmpty(strRestrictedVersions) == false)
                                {
                                    product.SetRestrictedVersions(strRestrictedVersions);
                                }
                                string strCheckInstallDate = xmlReader["CheckInstallDate"];
                                // bool.Parse accepts only true or false, in any case and with
                                // surrounding whitespace; any other non-empty value throws
                                // FormatException, and an absent or empty attribute leaves the
                                // check off.
                                product.IsInstallDateCheckEnabled = string.IsNullOrEmpty(strCheckInstallDate) == false && bool.Parse(strCheckInstallDate);
                                // A product whose IsInstalled returns false is skipped along with
                                // its components, operations and mutexes.
                                if (product.IsInstalled() == false)
                                {
                                    isProductSkipped = true;
                                }
                                else
                                {
                                    isProductSkipped = false;
                                }
                            }
                            else
                            {
                                isProductSkipped = true;
                            }
                        }
                        else if (0 == strCurElement.CompareTo("component"))
                        {
                            if (null == xmlReader["Id"])
                            {
                                throw new XmlLogicException("Element 'component' should have 'Id' attribute.");
                            }
                            string strComponentId = xmlReader["Id"];
                            // check for GUID format
                            try
                            {
                                // The Guid is built only to test the format; the component keeps
                                // the original string rather than a normalized form, so braces or
                                // letter case in the XML carry through.
                                Guid gIdCheck = new Guid(strComponentId);
                            }
                            catch (FormatException exc)
                            {
                                string strErrMsg = exc.Message;
                                throw new XmlLogicException(string.Format("Invalid component id '{0}'.\n{1}", strComponentId, strErrMsg));
                            }

                            component = new Component(strComponentId);
                            component.status = status;
                        }
                        else if (0 == strCurElement.CompareTo("operation"))
                        {
                            type = xmlReader["Type"];
                            if (null == type)
                            {
                                throw new XmlLogicException("Element 'operation' should have 'Type' attribute.");
                            }
                            parameters = new List<string>();
                        }
                        else if (0 == strCurElement.CompareTo("mutex"))
                        {
                            if (null == xmlReader["Name"])
                            {
                                throw new XmlLogicException("Element 'mutex' should have 'Name' attribute.");
                            }
                            strMutexName = xmlReader["Name"].ToString();
                            if (0 == strMutexName.Length)
                            {
                                throw new XmlLogicException("Element 'mutex' should have non-empty 'Name' attribute.");
                            }
                            if (null == xmlReader["Message"])
                            {
                                throw new XmlLogicException("Element 'mutex' should have 'Message' attribute.");
                            }
                            strMutexMsg = xmlReader["Message"].ToString();
                            if (0 == strMutexMsg.Length)
                            {
                                throw new XmlLogicException("Element 'mutex' should have non-empty 'Message' attribute.");
                            }
                            // Mutexes attach to the current product straight away rather than at
                            // an end tag; the locals are cleared afterwards so no stale name or
                            // message is reused.
                            product.AddMutex(strMutexName, strMutexMsg);
                            strMutexName = string.Empty;
                            strMutexMsg = string.Empty;
                        }
                    }
                    else if (XmlNodeType.EndElement == xmlReader.NodeType)
                    {
                        if (0 == xmlReader.Name.CompareTo("product"))
                        {
                            products.Add(product);
                        }
                        else if (0 == xmlReader.Name.CompareTo("component"))
                        {
                            product.AddComponent(component);
                        }
                        else if (0 == xmlReader.Name.CompareTo("operation"))
                        {
                            HotFixOperation newOperation = null;

                            WriteLine(string.Format("Get operation '{0}' with parameters '{1}'.", type, ListToString(parameters)));

                            // An unknown type or missing assembly aborts the whole read with
                            // XmlLogicException, and products collected so far are not returned.
                            newOperation = GetOperation(type, parameters);

                            if (null == newOperation)
                            {
                                throw new XmlLogicException(String.Format("Operation type {0} is not supported", type));
                            }
                            component.AddOperation(newOperation);
                        }
                    }
                    else if (XmlNodeType.Text == xmlReader.NodeType)
                    {
                        // Only text directly after a parameter start tag is taken, so an empty
                        // parameter element adds nothing and shifts the positions of later
                        // parameters, which matters to invokers that read parameters by index.
                        // Each value passes through PathHelper.ReplaceWellKnownVariables with the
                        // current product code and component id before it is stored.
                        if (null != strCurElement && 0 == strCurElement.CompareTo("parameter"))
                        {
                            parameters.Add(PathHelper.ReplaceWellKnownVariables(xmlReader.Value, product.ProductCode, component.ComponentId));
                        }
                    }
                }
                WriteLine(String.Format("End reading actions from {0} file", m_strXmlFile));
            }
            else
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));

            return products.ToArray();
        }



        /// <summary>
        /// Only the first general element is read; the out list stays empty when the file or that
        /// element is missing.
        /// </summary>
        public void ReadDialogAssemblies(out List<SettingsDialogAsm> dialogAsms)
        {
            dialogAsms = new List<SettingsDialogAsm>();
            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading dialog assemblies from {0} file", m_strXmlFile));
                XmlTextReader xmlReader = new XmlTextReader(m_strXmlFile);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read())
                {
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        if (0 == xmlReader.Name.CompareTo("general"))
                        {
                            // ReadGeneralNode moves the same reader on to the closing general tag,
                            // and the break keeps the outer loop from scanning the rest of the
                            // file.
                            var genNode = ReadGeneralNode(xmlReader);
                            dialogAsms = genNode.DialogAsms;
                            break;
                        }
                    }
                }
                WriteLine(String.Format("End reading dialog assemblies from {0} file", m_strXmlFile));
            }
            else
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
        }

        /// <summary>
        /// Consumes nodes from the caller's reader until the first general end tag or the end of
        /// input, collecting every dialog element met on the way at any depth, in document order.
        /// </summary>
        private SettingsGeneral ReadGeneralNode(XmlTextReader xmlReader)
        {
            SettingsGeneral genNode = new SettingsGeneral();
            genNode.DialogAsms = new List<SettingsDialogAsm>();
            while (xmlReader.Read())
            {
                if (XmlNodeType.Element == xmlReader.NodeType)
                {
                    if (0 == xmlReader.Name.CompareTo("dialog"))
                    {
                        SettingsDialogAsm dialogAsm = new SettingsDialogAsm();
                        dialogAsm.File = xmlReader["file"];
                        dialogAsm.Namespace = xmlReader["namespace"];
                        genNode.DialogAsms.Add(dialogAsm);
                    }
                }
                else if (XmlNodeType.EndElement == xmlReader.NodeType)
                {
                    if (xmlReader.Name.CompareTo("general") == 0)
                    {
                        break;
                    }
                }
            }
            return genNode;
        }

        /// <summary>
        /// Joins items with a semicolon and space: [a, b] gives "a; b", and an empty list gives an
        /// empty string.
        /// </summary>
        private string ListToString(List<string> list)
        {
            string retVal = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0) retVal += "; ";
                retVal += list[i];
            }
            return retVal;
        }
    }

    /// <summary>
    /// The constructor loads the operation type and builds its instance; the base class lifecycle
    /// events are then hooked to handlers that look up a public method by name on that type and
    /// call it on the instance.
    /// </summary>
    public class HotFixOperationInvoker : HotFixOperation
    {
        private string m_strName;
        private string m_strAssembly;
        private object m_OpInstance;

        /// <summary>
        /// Shared by all invokers in the process and keyed by operation name; a later load of the
        /// same name overwrites the type.
        /// </summary>
        static public Dictionary<string, Type> m_OperationsTypes = new Dictionary<string, Type>();
        public Type m_OpType;

        public HotFixOperationInvoker(string strName, string strAssembly, List<string> arrParameters, ProgressEventFunc progFunc)
        {
            m_strName = strName;
            m_strAssembly = strAssembly;

            Assembly asm = Assembly.LoadFrom(m_strAssembly);
            // The type must be named HotFix plus the operation name, for example HotFix.X for
            // operation X; GetType returns null when it is absent, and the next use of m_OpType
            // then throws NullReferenceException.
            m_OpType = asm.GetType(string.Format("HotFix.{0}", m_strName));


            // Every referenced assembly is loaded here, so a missing dependency shows up as
            // ReferenceException. ApplicationPoolsOperation and WebSiteOperation get a message
            // about enabling a Windows feature, and other types name the missing assembly. Load
            // errors other than FileNotFoundException pass through unchanged.
            AssemblyName[] referenced = asm.GetReferencedAssemblies();
            foreach (AssemblyName i in referenced)
            {
                try
                {
                    Assembly.Load(i);
                }
                catch (FileNotFoundException)
                {
                    if ((m_OpType.ToString().Equals("HotFix.ApplicationPoolsOperation") || m_OpType.ToString().Equals("HotFix.WebSiteOperation")))
                    {    
                     throw new ReferenceException("Please enable Windows Process Activation Service - Configuration API feature to proceed with the installation.");
                    }
                    throw new ReferenceException(string.Format("The {0} assembly is required." ,i.ToString()));
                }
            }
            // The type is registered only after all its references loaded, so a type with a
            // missing dependency never enters the map.
            m_OperationsTypes[strName] = m_OpType;

            // Constructor arguments always start with a logger delegate and the progress callback.
            // The operation type decides what follows, and CreateInstance needs a public
            // constructor whose parameter types match these values.
            List<object> parameters = new List<object>();
            parameters.Add(new LoggerFunc(new LoggerClass("", "").WriteLine));
            parameters.Add(progFunc);

            // ExecuteAssemblyOperation gets three leading strings and a List<string> of the rest:
            // for a, b, c, d, e it gets a, b, c and [d, e]. With fewer than three parameters only
            // the logger and callback are passed.
            if (m_OpType.ToString().Equals("HotFix.ExecuteAssemblyOperation"))
            {
                int offset = 3;
                if (arrParameters.Count >= offset)
                {
                    parameters.Add(arrParameters[0]);
                    parameters.Add(arrParameters[1]);
                    parameters.Add(arrParameters[2]);
                    parameters.Add(arrParameters.GetRange(offset, arrParameters.Count - offset));
                }
            }
            else if (m_OpType.ToString().Equals("HotFix.RegAsmOperation"))
            {
                // RegAsmOperation gets the first parameter and a log flag that defaults to false.
                // Convert.ToBoolean accepts true or false in any case and throws FormatException
                // otherwise, and an empty list makes this index read throw
                // ArgumentOutOfRangeException.
                parameters.Add(arrParameters[0]); // path
                bool isToLog = false;
                if (arrParameters.Count >= 2)
                    isToLog = Convert.ToBoolean(arrParameters[1]);
                parameters.Add(isToLog); // log
            }
            else
            {
                // Other types get the parameters in order; only the exact lowercase strings true
                // and false become bools, so True stays a string, which changes which constructor
                // CreateInstance looks for.
                foreach (string strParam in arrParameters)
                {
                    if ("true" == strParam || "false" == strParam)
                    {
                        parameters.Add(Convert.ToBoolean(strParam));
                    }
                    else
                    {
                        parameters.Add(strParam);
                    }
                }
            }

            m_OpInstance = Activator.CreateInstance(m_OpType, parameters.ToArray());

            this.BackupOperation += new OperatonFunction(InvokeBackup);
            this.InstallOperation += new OperatonFunction(InvokeInstall);
            this.RollbackOperation += new OperatonFunction(InvokeRollback);
            this.CommitOperation += new OperatonFunction(InvokeCommit);
            this.GetFileToCheckOp += new GetFileToCheckFunction(GetFileToCheck);
            this.RollbackBackupOperation += new OperatonFunction(InvokeRollbackBackup);
            this.status += new ProgressEventFunc(InvokeStatus);
        }

        /// <summary>
        /// A null return from the operation becomes an empty string through Convert.ToString.
        /// </summary>
        private string GetFileToCheck()
        {

            MethodInfo method = m_OpType.GetMethod("GetFileToCheck");

            object re = method.Invoke(m_OpInstance, new object[] { });
            return Convert.ToString(re);
        }

        /// <summary>
        /// GetMethod finds a public method by name and throws AmbiguousMatchException when several
        /// overloads share it; an absent method makes this return null without calling anything.
        /// </summary>
        public object InvokeFunction(string name, object[] prms)
        {
            object result = null;
            MethodInfo method = m_OpType.GetMethod(name);
            if (null != method)
            {
                result = method.Invoke(m_OpInstance, prms);
            }
            return result;
        }

        /// <summary>
        /// A missing method leaves method null and the call throws; exceptions raised by the
        /// operation arrive wrapped in TargetInvocationException.
        /// </summary>
        public void InvokeBackup()
        {
            MethodInfo method = m_OpType.GetMethod("Backup");

            method.Invoke(m_OpInstance, new object[] {});
        }
        public void InvokeInstall()
        {
            MethodInfo method = m_OpType.GetMethod("Install");
            method.Invoke(m_OpInstance, new object[] {});
        }

        public void InvokeCommit()
        {
            MethodInfo method = m_OpType.GetMethod("Commit");
            method.Invoke(m_OpInstance, new object[] {});
        }

        public void InvokeRollback()
        {
            MethodInfo method = m_OpType.GetMethod("Rollback");
            method.Invoke(m_OpInstance, new object[] {});
        }
        public override string GetObjectName()
        {
            MethodInfo method = m_OpType.GetMethod("GetObjectName");
            return (string)method.Invoke(m_OpInstance, new object[] { });
        }
        /// <summary>
        /// Goes through InvokeFunction, so an operation type without RollbackBackup is silently
        /// skipped.
        /// </summary>
        public void InvokeRollbackBackup()
        {
            InvokeFunction("RollbackBackup", new object[] { });
        }
        /// <summary>
        /// Forwards each progress event to a public method named status on the operation, if one
        /// exists; otherwise the event is dropped.
        /// </summary>
        private void InvokeStatus(ProgressEvent evt)
        {
            InvokeFunction("status", new object[] { evt });
        }

    }
}
