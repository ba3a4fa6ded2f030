/*
 * Wraps Hyper-V WMI calls: it finds instances by class or by property through WQL queries, invokes
 * the image management service's disk state and change methods, and waits for any job those
 * methods start. Each invoking method reads ReturnValue from the out-parameters. It treats 0 as
 * finished at once and 4096 as a running job, which it hands to JobCompleted. JobCompleted polls
 * the job once a second and writes progress to the shared varglobal.ini status file. When a job
 * ends in any state other than Completed, PrintMsvmErrors fetches the job's error XML, parses it
 * into ErrorWmi records and writes them to the console, the log and the INI file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace FenteVio
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Management;
    using System.Threading;
    using System.Xml;
    using System.Xml.XPath;

    /// <summary>
    /// The class has no fields of its own; the only shared state its methods touch is in varglobal,
    /// which JobCompleted and PrintMsvmErrors write to.
    /// </summary>
    public class GenericWmi
    {
        #region Methods
        /// <summary>
        /// Returns the image management service of the specified scope
        /// </summary>
        ///
        /// <param name="scope">Management scope
        /// </param>
        /// <returns>
        /// The first Msvm_ImageManagementService instance, or null if none is found
        /// </returns>
        public static ManagementObject GetImageManagementService(ManagementScope scope)
        {
            // The class object is bound to the caller's scope before GetInstances, so the
            // instances are read from that host and namespace rather than from the default scope.
            using (ManagementClass imageManagementServiceClass = new ManagementClass("Msvm_ImageManagementService"))
            {
                imageManagementServiceClass.Scope = scope;
                // The collection from GetInstances is passed on without being disposed, and an
                // empty result gives null.
                return GetFirstObjectFromCollection(imageManagementServiceClass.GetInstances());
            }
        }

        /// <summary>
        /// Returns a list with the objects of the specified class
        /// </summary>
        ///
        /// <param name="className">Object class name to query
        /// </param>
        /// <param name="scope">Management scope
        /// </param>
        /// <returns>
        /// A list of objects of the chosen type, empty if none is found
        /// </returns>
        public static List<ManagementObject> GetObjectCollection(string className, ManagementScope scope)
        {
            List<ManagementObject> outCollection = new List<ManagementObject>();
            // className goes into the WQL text as given, with no escaping, so it must be a plain
            // class name.
            SelectQuery objectsQuery = new SelectQuery(
                String.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", className));

            using (ManagementObjectSearcher reader = new ManagementObjectSearcher(scope, objectsQuery))
            {
                using (ManagementObjectCollection collection = reader.Get())
                {
                    // An empty result prints a message and returns the empty list rather than
                    // null, so callers can iterate it without a null check.
                    if (collection.Count == 0 || collection == null)
                    {
                        System.Console.WriteLine(String.Format(
                            CultureInfo.CurrentCulture, "No {0} could be found", className));

                        return outCollection;
                    }

                    // Each instance reference is added to the list before the using block disposes
                    // the collection.
                    foreach (ManagementObject collectionItem in collection)
                    {
                        outCollection.Add(collectionItem);
                    }
                    return outCollection;
                }
            }
        }

        /// <summary>
        /// Invokes GetVirtualHardDiskState for the disk at path and returns the State out-parameter
        /// as a string, or null when the call fails or its job does not complete. Unboxing
        /// ReturnValue with (uint) needs the provider to return a uint32; any other type throws
        /// InvalidCastException.
        /// </summary>
        public static string GetVirtualHardDiskState(ManagementObject imageMgmService, string path)
        {
            ManagementBaseObject inParams = imageMgmService.GetMethodParameters("GetVirtualHardDiskState");
            inParams["Path"] = path;

            ManagementBaseObject outParams = imageMgmService.InvokeMethod(
                "GetVirtualHardDiskState", inParams, null);
            // 4096 is handled as the asynchronous case: JobCompleted reads the Job path from these
            // same outParams and blocks until the job leaves the Starting and Running states.
            if ((uint)outParams["ReturnValue"] == 4096u)
            {
                // Retrieve job object
                if (JobCompleted(outParams, imageMgmService.Scope))
                {
                    Console.WriteLine("Operazione effettuata con successo");
                    // State is read from the original outParams after the job finishes, not from
                    // the job object.
                    return (string)outParams["State"];
                }
                else
                {
                    // On job failure the logged code is the original ReturnValue, so it reads
                    // 4096; the job's own error details are recorded by JobCompleted.
                    Console.WriteLine("Errore durante l'operazione -> cod " + outParams["ReturnValue"].ToString());
                    return null;
                }

            }
            else if ((uint)outParams["ReturnValue"] == 0u)
            {
                Console.WriteLine("Operazione effettuata con successo");
                return (string)outParams["State"];
            }
            else
            {
                // Any other return value is logged and turned into null, so callers must check for
                // null rather than expect an exception.
                Console.WriteLine("Errore durante l'operazione -> cod " + outParams["ReturnValue"].ToString());
                return null;
            }
        }



        /// <summary>
        /// Result holder for GetVirtualDiskChanges. Its setters are internal, so only code in this
        /// assembly fills it, and each property is taken from the method's out-parameter of the
        /// same name.
        /// </summary>
        public class VdChanges
        {
            internal ulong[] ChangedByteOffsets { get; set; }
            internal ulong[] ChangedByteLengths { get; set; }
            internal ulong ProcessedByteLength { get; set; }
        }

        /// <summary>
        /// Passes path, limitId, byteOffset and byteLength as the in-parameters of the same names
        /// to GetVirtualDiskChanges. It wraps the three result out-parameters in a VdChanges, or
        /// returns null on failure.
        /// </summary>
        public static VdChanges GetVirtualDiskChanges(ManagementObject imageMgmService, string path, string limitId, ulong byteOffset, ulong byteLength)
        {
            ManagementBaseObject inParams = imageMgmService.GetMethodParameters("GetVirtualDiskChanges");
            inParams["Path"] = path;
            inParams["LimitId"] = limitId;
            inParams["ByteOffset"] = byteOffset;
            inParams["ByteLength"] = byteLength;

            ManagementBaseObject outParams = imageMgmService.InvokeMethod(
                "GetVirtualDiskChanges", inParams, null);
            // Same three-way split as GetVirtualHardDiskState: 4096 waits on the job, 0 reads the
            // results at once, and anything else returns null.
            if ((uint)outParams["ReturnValue"] == 4096u)
            {
                // Retrieve job object
                if (JobCompleted(outParams, imageMgmService.Scope))
                {
                    Console.WriteLine("Operazione effettuata con successo");
                    // The arrays and ProcessedByteLength are read from the method's out-parameters
                    // after the job ends, exactly as in the synchronous branch; the ulong unboxing
                    // throws if the provider returns another type.
                    return new VdChanges { ChangedByteLengths = (ulong[])outParams["ChangedByteLengths"], ChangedByteOffsets = (ulong[])outParams["ChangedByteOffsets"], ProcessedByteLength = (ulong)outParams["ProcessedByteLength"] };
                }
                else
                {
                    Console.WriteLine("Errore durante l'operazione -> cod " + outParams["ReturnValue"].ToString());
                    return null;
                }

            }
            else if ((uint)outParams["ReturnValue"] == 0u)
            {
                Console.WriteLine("Operazione effettuata con successo");
                return new VdChanges { ChangedByteLengths = (ulong[])outParams["ChangedByteLengths"], ChangedByteOffsets = (ulong[])outParams["ChangedByteOffsets"], ProcessedByteLength = (ulong)outParams["ProcessedByteLength"] };
            }
            else
            {
                Console.WriteLine("Errore durante l'operazione -> cod " + outParams["ReturnValue"].ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns true if JobState is Completed, and false otherwise
        /// </summary>
        ///
        /// <param name="outParams">Out parameters returned by a method invocation
        /// </param>
        /// <param name="scope">Management scope
        /// </param>
        /// <returns>True if JobState is 7, false otherwise
        /// </returns>
        public static bool JobCompleted(ManagementBaseObject outParams,
            ManagementScope scope)
        {
            // Starts as true and turns false only when polling stops in a state other than
            // Completed.
            bool functionReturn = true;
            // retrieve job
            string jobPath = (string)outParams["Job"];
            // The Job out-parameter holds the job's object path; binding that path in the caller's
            // scope and calling Get loads the job's current properties.
            ManagementObject job = new ManagementObject(
                scope,
                new ManagementPath(jobPath),
                null);
            job.Get();

            // Polls while JobState is Starting (3) or Running (4); any other state ends the loop.
            // For example, a job that reaches Suspended (5) stops the wait and, since it is not
            // Completed, makes the method return false.
            while (((ushort)job["JobState"] == JobState.Starting) || ((ushort)job["JobState"] == JobState.Running))
            {
                Console.WriteLine("In progress... " + job["PercentComplete"].ToString() + "% completed.");
                // Each tick writes PercentComplete to BACKUP/Progress and a UTC yyyyMMddHHmmss
                // stamp to STATUS/LastWrite in the shared status INI, so a reader of that file
                // sees progress while this call blocks.
                varglobal.ini.IniWriteValue("BACKUP", "Progress", job["PercentComplete"].ToString());
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                Thread.Sleep(1000);
                // Get re-reads the job from WMI; without it JobState would keep its first value
                // and the loop would never change course.
                job.Get();
            }

            if ((ushort)job["JobState"] != JobState.Completed)
            {
                UInt16 errorState = (UInt16)job["ErrorCode"];
                
                // The error details are fetched through a new object built from the job path and
                // stored in varglobal.ErrorList for other code to read.
                varglobal.ErrorList = PrintMsvmErrors(new ManagementObject(jobPath));
                functionReturn = false;
            }

            return functionReturn;
        }

        /// <summary>
        /// Same polling as the overload above, but the parsed errors also go back to the caller
        /// through errorList. Here GetErrorEx is called on the polled job object itself, which was
        /// bound in the given scope.
        /// </summary>
        public static bool JobCompleted(ManagementBaseObject outParams,
            ManagementScope scope, ref List<ErrorWmi> errorList)
        {
            bool functionReturn = true;
            // retrieve job
            string jobPath = (string)outParams["Job"];
            ManagementObject job = new ManagementObject(
                scope,
                new ManagementPath(jobPath),
                null);
            job.Get();

            while (((ushort)job["JobState"] == JobState.Starting) || ((ushort)job["JobState"] == JobState.Running))
            {
                Console.WriteLine("In progress... " + job["PercentComplete"].ToString() + "% completed.");
                varglobal.ini.IniWriteValue("BACKUP", "Progress", job["PercentComplete"].ToString());
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                Thread.Sleep(1000);
                job.Get();
            }

            if ((ushort)job["JobState"] != JobState.Completed)
            {
                UInt16 errorState = (UInt16)job["ErrorCode"];
                
                // errorList is assigned only on failure; on success the caller's list is left as
                // it was.
                errorList = PrintMsvmErrors(job);
                varglobal.ErrorList = errorList;
                functionReturn = false;
            }

            return functionReturn;
        }





        /// <summary>
        /// Returns the first object from a ManagementObjectCollection(typically the result of a query)
        /// </summary>
        ///
        /// <param name="collection">The collection of ManagementObjects representing available RASD's
        /// The collection is not disposed of within this function.</param>
        /// <returns>The first ManagementObject of the collection even if the collection has more than one object</returns>
        public static ManagementObject GetFirstObjectFromCollection(
            ManagementObjectCollection collection)
        {
            // An empty collection only prints a message; the loop below then runs zero times and
            // null is returned.
            if (collection.Count == 0)
            {
                Console.WriteLine("The collection contains no objects");
            }

            // Returning inside the loop yields the first instance the enumerator produces, and
            // later instances are never read.
            foreach (ManagementObject managementObject in collection)
            {
                return managementObject;
            }

            return null;
        }

        /// <summary>
        /// Returns the first object with specific property value from a ManagementObjectCollection (typically the result of a query)
        /// </summary>
        ///
        /// <param name="collection">The collection of ManagementObjects representing available RASD's
        /// The collection is not disposed of within this function.</param>
        /// <param name="property">Property value to look for</param>
        /// <param name="propertyValue">Property value expected.</param>
        /// <returns>The first ManagementObject in the collection which has the specified value for the specified property 
        /// <para>or null if one cannot be located</para></returns>
        public static ManagementObject GetFirstObjectFromCollectionByProperty(
            ManagementObjectCollection collection, string property, object propertyValue)
        {
            if (collection.Count == 0)
            {
                Console.WriteLine("The collection contains no objects");
            }
            foreach (ManagementObject queryObj in collection)
            {
                // Cast the propertyValue to the type of the specified property
                Type propertyType = propertyValue.GetType();
                // Each object's property value is converted to the runtime type of propertyValue
                // before Equals, so a stored uint16 2 matches an int 2 passed in. propertyValue
                // must not be null because GetType is called on it. A property value that cannot
                // be converted makes Convert.ChangeType throw.
                if (Convert.ChangeType(queryObj[property],
                    propertyType).Equals(propertyValue))
                {
                    return queryObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a ManagementObject from a ManagementObjectCollection through a query.
        /// </summary>
        ///
        /// <param name="_propertyValue">Property's value to look for</param>
        /// <param name="_propertyName">Name of the property</param>
        /// <param name="_className">Name of the class</param>
        /// <param name="scope">Management scope</param>
        /// <returns>The ManagementObject object found by the query. Might be a ManagementObject value or null.</returns>
        public static ManagementBaseObject GetObjectByProperty(string _propertyValue,
            string _propertyName, string _className, ManagementScope scope)
        {
            // Escape \ and ' in the propertyValue
            _propertyValue = _propertyValue.Replace("\\", "\\\\").Replace("'", "\\'");

            // Construct the query
            ObjectQuery objQuery = new ObjectQuery(
                String.Format(CultureInfo.InvariantCulture,
                "SELECT * FROM {2} WHERE {1}='{0}'", _propertyValue, _propertyName, _className));

            // The value escaping above doubles backslashes before it escapes apostrophes. In the
            // other order, the backslash added before each apostrophe would itself be doubled; as
            // written, O'Ne\x becomes O\'Ne\\x. The property and class names are inserted without
            // escaping, at positions {1} and {2}.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, objQuery))
            {
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    // A query with no match is logged through Utility.log and returns null.
                    if (collection.Count == 0 || collection == null)
                    {
                        Utility.log(string.Format(CultureInfo.CurrentCulture,
                            "No objects could be found for that query"));

                        return null;
                    }

                    // The first match is taken through UtilitiesWMI's overload, and the collection
                    // is disposed when this block exits.
                    return UtilitiesWMI.GetFirstObjectFromCollection(collection, true);
                }
            }
        }
        /// <summary>
        /// Same lookup as GetObjectByProperty with the extra WQL filter Primordial=True, so only
        /// instances whose Primordial property is true can match.
        /// </summary>
        public static ManagementBaseObject GetPrimordialResource(string _propertyValue,
            string _propertyName, string _className, ManagementScope scope)
        {
            // Escape \ and ' in the propertyValue
            _propertyValue = _propertyValue.Replace("\\", "\\\\").Replace("'", "\\'");

            // Construct the query
            ObjectQuery objQuery = new ObjectQuery(
                String.Format(CultureInfo.InvariantCulture,
                "SELECT * FROM {2} WHERE {1}='{0}' AND Primordial=True", _propertyValue, _propertyName, _className));

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, objQuery))
            {
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    if (collection.Count == 0 || collection == null)
                    {
                        Utility.log(string.Format(CultureInfo.CurrentCulture,
                            "No objects could be found for that query"));

                        return null;
                    }

                    return UtilitiesWMI.GetFirstObjectFromCollection(collection, true);
                }
            }
        }

        /// <summary>
        /// Runs the same escaped equality query as GetObjectByProperty but returns the whole result
        /// collection.
        /// </summary>
        public static ManagementObjectCollection GetObjectCollectionByProperty(string _propertyValue, string _propertyName, string _className, ManagementScope scope)
        {
            // Escape \ and ' in the propertyValue
            _propertyValue = _propertyValue.Replace("\\", "\\\\").Replace("'", "\\'");

            // Construct the query
            ObjectQuery objQuery = new ObjectQuery(
                String.Format(CultureInfo.InvariantCulture,
                "SELECT * FROM {2} WHERE {1}='{0}'", _propertyValue, _propertyName, _className));

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, objQuery))
            {

                // The searcher is disposed on exit while the collection is returned undisposed, so
                // the caller owns the collection and its disposal.
                return searcher.Get();
            }
        }

        
        #region Job Print methods
        /// <summary>
        /// Retrieves extended error information from a job and print it.
        /// </summary>
        ///
        /// <param name="job">The job showing errors</param>
        public static List<ErrorWmi> PrintMsvmErrors(ManagementObject job)
        {
            // Calls GetErrorEx on the job and parses each returned error string as XML to pull out
            // its ErrorSource, Message and MessageID values. Each error goes to the console, the
            // log and the status INI, and also into the returned list.
            string[] errors;
            List<ErrorWmi> errorList = new List<ErrorWmi>();

            using (ManagementBaseObject inParamsError =
                job.GetMethodParameters("GetErrorEx"))
            {
                using (ManagementBaseObject outParamsError =
                    job.InvokeMethod("GetErrorEx", inParamsError, null))
                {
                    // A failing GetErrorEx throws ManagementException instead of returning a list,
                    // and JobCompleted does not catch it, so it reaches JobCompleted's caller.
                    if ((uint)outParamsError["ReturnValue"] != 0)
                    {
                        throw new ManagementException(
                            String.Format(CultureInfo.CurrentCulture,
                            "GetErrorEx() call on the job failed"));
                    }

                    errors = (string[])outParamsError["Errors"];
                }
            }

            // A null Errors array gives an empty list and leaves the INI ERROR sections untouched.
            if (errors == null)
            {
                Console.WriteLine("No errors found.");
                return errorList;
            }

            Console.WriteLine("Detailed errors: \n");

            int nOfEr = errors.Length;
            // ERROR/Count is written before parsing, so a reader knows how many ERRORn sections
            // follow, numbered from ERROR0.
            varglobal.ini.IniWriteValue("ERROR", "Count", nOfEr.ToString());

            int i = 0;
            foreach (string error in errors)
            {
                string source = string.Empty;
                string message = string.Empty;
                string id = string.Empty;

                // current records which property the next VALUE belongs to: 1 for ErrorSource, 2
                // for Message, 3 for MessageID, 0 for none.
                int current = 0;
                XmlReader reader = XmlReader.Create(
                    new StringReader(error));
                while (reader.Read())
                {
                    if (reader.Name.Equals(
                        "PROPERTY", StringComparison.OrdinalIgnoreCase))
                    {
                        // Both start and end PROPERTY tags reach here; an end tag has no
                        // attributes, so it only clears current.
                        current = 0;

                        if (reader.HasAttributes)
                        {
                            // Only the first attribute is checked, so the property's name must be
                            // its first attribute to be recognised.
                            string attributeValue = reader.GetAttribute(0);
                            if (attributeValue.Equals(
                                "ErrorSource",
                                StringComparison.OrdinalIgnoreCase))
                            {
                                current = 1;
                            }
                            else if (attributeValue.Equals(
                                "Message", StringComparison.OrdinalIgnoreCase))
                            {
                                current = 2;
                            }
                            else if (attributeValue.Equals(
                                "MessageID", StringComparison.OrdinalIgnoreCase))
                            {
                                current = 3;
                            }
                        }
                    }
                    else if (reader.Name.Equals("VALUE",
                        StringComparison.OrdinalIgnoreCase))
                    {
                        // ReadElementContentAsString returns the element's text and moves the
                        // reader past its end tag.
                        if (current == 1)
                        {
                            source = reader.ReadElementContentAsString();
                        }
                        else if (current == 2)
                        {
                            message = reader.ReadElementContentAsString();
                        }
                        else if (current == 3)
                        {
                            id = reader.ReadElementContentAsString();
                        }
                        current = 0;
                    }
                    else
                    {
                        // Any other node clears current, including whitespace text between tags
                        // under the default reader settings. A VALUE is therefore captured only
                        // when it is the very next node after its PROPERTY start tag.
                        current = 0;
                    }
                }
                // A field not found in the XML stays an empty string in every output below.
                Console.WriteLine("Error Message: {0}", message);
                Console.WriteLine("Error Source:  {0}", source);
                Console.WriteLine("Error Id:  {0}\n", id);

                Utility.log(string.Format("Error Message: {0}", message));
                Utility.log(string.Format("Error Source:  {0}", source));
                Utility.log(string.Format("Error Id:  {0}\n", id));

                // Each error gets its own section, ERROR0 for the first and ERROR1 for the second,
                // in the order of the Errors array.
                varglobal.ini.IniWriteValue("ERROR" + i.ToString(), "Message", message);
                varglobal.ini.IniWriteValue("ERROR" + i.ToString(), "Source", source);
                varglobal.ini.IniWriteValue("ERROR" + i.ToString(), "Id", id);

                errorList.Add(new ErrorWmi { ErrorMessage = message, ErrorSource = source, ErrorId = id });

                i++;
            }
            return errorList;
        }
        #endregion

        #endregion
        #region Job state values
        /// <summary>
        /// Constants for synchronous and asynchronous job status as defined in Msvm_ConcreteJob
        /// </summary>
        private static class JobState
        {
            public const UInt16 New = 2;
            public const UInt16 Starting = 3;
            public const UInt16 Running = 4;
            public const UInt16 Suspended = 5;
            public const UInt16 ShuttingDown = 6;
            /// <summary>
            /// Once polling stops, JobCompleted counts only this state as success.
            /// </summary>
            public const UInt16 Completed = 7;
            public const UInt16 Terminated = 8;
            public const UInt16 Killed = 9;
            public const UInt16 Exception = 10;
            public const UInt16 Service = 11;
        }


        #endregion

        
    }

    /// <summary>
    /// One parsed job error as built by PrintMsvmErrors; a field is an empty string rather than
    /// null when its property was absent from the error XML.
    /// </summary>
    public class ErrorWmi
    {
        public string ErrorMessage { get; set; }
        public string ErrorSource { get; set; }
        public string ErrorId { get; set; }
    }
}
