/*
 * Result and error objects that travel as data contracts: VirtualizationResult carries an overall
 * result code plus a list of VirtualizationError entries, each holding an error code, a result
 * code and a message. AddError builds each error, which looks up and formats its message from a
 * shared resource table, and raises the overall result to the highest code seen so far.
 * GetFullErrorText and GetFullErrorHtml join all messages for display, differing only in the
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common
{
    [DataContract(Name = @"VirtualizationError", Namespace = @"http://schemas.valtemex.com/2008/Virtualization")]
    public class VirtualizationError
    {
        /// <summary>
        /// A single shared ResourceManager; the constructor below builds message keys from error
        /// code names.
        /// </summary>
        public static System.Resources.ResourceManager Messages = new System.Resources.ResourceManager(
            @"ValteMex.VIM.Strings.SummaryText", typeof(VirtualizationError).Assembly);

        /// <summary>
        /// All three members share Order 1, so the data contract serializer orders them
        /// alphabetically by their Name values.
        /// </summary>
        [DataMember(Name = "Result", Order = 1)]
        public VirtualizationResultCode result;
        [DataMember(Name = "ErrorCode", Order = 1)]
        public VirtualizationCommonErrorCode code;
        [DataMember(Name = "Message", Order = 1)]
        public string message;
        public VirtualizationError()
        {
        }

        public VirtualizationError(VirtualizationCommonErrorCode code, VirtualizationResultCode result, params  object[] args)
        {
            this.code = code;
            this.result = result;
            // The key is strErr plus the enum name, so InvalidNodeID gives strErrInvalidNodeID.
            // GetString returns null for a missing key, and String.Format then throws
            // ArgumentNullException; passing fewer args than the template's placeholders throws
            // FormatException.
            String template = Messages.GetString("strErr" + code.ToString());
            message = String.Format(template, args);
        }
    }

    [DataContract(Name = "VirtualizationResult", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class VirtualizationResult
    {
        [DataMember(Name = "Result", Order = 1)]
        public VirtualizationResultCode Result;
        /// <summary>
        /// Data contract deserialization does not run field initialisers or constructors, so a
        /// received instance can hold a null list; the two text helpers check for that case.
        /// </summary>
        [DataMember(Name = "Errors", Order = 1)]
        public List<VirtualizationError> Errors = new List<VirtualizationError>();

        public VirtualizationResult()
        {
        }

        public VirtualizationResult(VirtualizationResultCode Result)
        {
            this.Result = Result;
        }
        public static VirtualizationResult Success()
        {
            return new VirtualizationResult(VirtualizationResultCode.Ok);
        }
        /// <summary>
        /// The argument order here is result then code, the reverse of the VirtualizationError
        /// constructor.
        /// </summary>
        public void AddError(VirtualizationResultCode result,
            VirtualizationCommonErrorCode code, params object[] args)
        {
            VirtualizationError Error = new VirtualizationError(code, result, args);
            // Escalation by enum value: starting at Ok (0), adding LogicError (2) sets Result to
            // LogicError, and a later UIError (1) leaves it unchanged.
            if (Result < result)
            {
                Result = result;
            }
            Errors.Add(Error);
        }
        public bool HasError(VirtualizationCommonErrorCode Code)
        {
            foreach (VirtualizationError Error in Errors)
            {
                if (Error.code == Code)
                    return true;

            }
            return false;
        }
        public string GetFullErrorText()
        {
            if (Errors == null) return "";
            string AllText = "";
            for (int i = 0; i < Errors.Count; i++)
            {
                // Every message gets a trailing CRLF, so messages A and B give A, CRLF, B, CRLF;
                // an empty list gives an empty string.
                AllText += Errors[i].message + "\r\n";
            }
            return AllText;
        }

        public string GetFullErrorHtml()
        {
            if (Errors == null) return "";
            string allText = "";
            for (int i = 0; i < Errors.Count; i++)
            {
                allText += Errors[i].message + "<br />";
            }
            return allText;
        }
    }
}
