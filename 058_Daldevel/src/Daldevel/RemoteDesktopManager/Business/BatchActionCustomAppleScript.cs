/*
 * Runs a user-supplied AppleScript once for every selected connection and records the outcome for
 * each connection. Setup collects the script text, and an empty entry yields no parameter. Execute
 * wraps the run in a data-source batch and hands off to a private overload. That overload puts a
 * line carrying the connection ID in front of the script, compiles and runs it with NSAppleScript,
 * and turns the returned descriptor and any error dictionary into the result's message and status.
 * Commit runs once after all connections, refreshing the view and showing the collected results.
 */
using System;
using Foundation;
using System.Text;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers.Analytics;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionCustomAppleScript : BaseBatchAction
	{
        public class BatchActionCustomAppleScriptParameter : BatchActionParameter
        {
	        public string Script { get; set; }
        }

        public BatchActionCustomAppleScript()
            : base()
		{
            this.SmallImage = ImageResources.MacroScriptAppleScriptSmall;
            this.LargeImage = ImageResources.MacroScriptAppleScriptLarge;
        }

        public override string Name => UIResources.mnuCustomAppleScript;
        
        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            // Every connection is accepted, whatever its type.
            return true;
        }

        public override void Commit(BatchActionResults batchActionResults)
        {
            UIService.RefreshView(false);
            UIService.ShowBatchActionResults(batchActionResults);
        }

        /// <summary>
        /// Renders a descriptor as text recursively. Null becomes an empty string, and a descriptor
        /// with no items becomes its StringValue wrapped in double quotes. A list becomes its
        /// rendered items joined by commas inside brackets, so a list of the strings a and b yields
        /// ["a","b"], and nested lists nest their brackets.
        /// </summary>
        private static string NSAppleEventDescriptorToString(NSAppleEventDescriptor appleEventDescriptor)
        {
            if (appleEventDescriptor == null)
            { return string.Empty; }

            if (appleEventDescriptor.NumberOfItems < 1)
            { return "\"" + appleEventDescriptor.StringValue + "\""; }

            string RecProc = "[";

            // Apple event descriptor items are indexed from 1, so the loop runs from 1 up to
            // NumberOfItems inclusive, and the comma is skipped after the last item.
            for (int i = 1; i <= appleEventDescriptor.NumberOfItems; i++)
            {
                RecProc += NSAppleEventDescriptorToString(appleEventDescriptor.DescriptorAtIndex(i));
                if (i < appleEventDescriptor.NumberOfItems)
                {
                    RecProc += ",";
                }
            }

            RecProc += "]";

            return RecProc;
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            var result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            result.Status = BatchActionResultStatus.None;

			
            ConnectionService.DataSource.BeginBatch();
            try
            {
                // A missing or mistyped parameter becomes a Warning with a message rather than an
                // exception.
                if (!(batchActionParameter is BatchActionCustomAppleScriptParameter parameter))
                {
	                result.Message = MsgResources.NullParameter;
	                result.Status = BatchActionResultStatus.Warning;
	                return result;
                }

                Execute(connection, parameter, result);
            }
            finally
            {
                ConnectionService.DataSource.EndBatch();
            }

			return result;
        }

	    private void Execute(Connection connection, BatchActionCustomAppleScriptParameter parameter, BatchActionResult result)
	    {
		    var sbConnectionInformation = new StringBuilder();
		    // The text actually compiled is a first line built from a resource prefix, the
		    // connection ID and a closing quote, then a blank line, then the user's script.
		    sbConnectionInformation.AppendLine(UIResources.BatchActionCustomAppleScriptEnvironmentVariableConnectionId + connection.ID + "\"");
		    sbConnectionInformation.AppendLine();

		    sbConnectionInformation.AppendLine(parameter.Script);

		    var theScript = new NSAppleScript(sbConnectionInformation.ToString());

		    NSAppleEventDescriptor eventDescriptor;
		    NSDictionary errors;
		    var errorMessage = new StringBuilder();
		    try
		    {
			    // An exception here is reported as a Warning, and the method returns without
			    // running the checks below.
			    eventDescriptor = theScript.ExecuteAndReturnError(out errors);
		    }
		    catch (Exception ex)
		    {
			    result.Status = BatchActionResultStatus.Warning;
			    errorMessage.AppendLine(ex.Message);
			    result.Message = errorMessage.ToString();
			    return;
		    }

		    // A value returned by the script is placed in the message, and any error text below is
		    // appended after it in the same builder.
		    if (eventDescriptor != null)
		    {
			    var eventDescriptorValue = NSAppleEventDescriptorToString(eventDescriptor);
			    if (!string.IsNullOrEmpty(eventDescriptorValue))
			    {
				    errorMessage.AppendLine(eventDescriptorValue);
				    result.Message = errorMessage.ToString();
			    }
		    }

		    if (errors != null)
		    {
			    // Any entry in the error dictionary makes the run a Warning. The message lists the
			    // error text, or a generic unknown-error text, followed by the number and the
			    // range when those keys exist, with tildes removed from the range.
			    if (errors.Count > 0)
			    {
				    result.Status = BatchActionResultStatus.Warning;
				    errorMessage.AppendLine(UIResources.BatchActionCustomAppleScriptErrorMessage + (errors.ContainsKey(Client.FoundationConstants.NSAppleScriptErrorMessage) ? errors.ValueForKey(new NSString(Client.FoundationConstants.NSAppleScriptErrorMessage)).ToString() : UIResources.BatchActionCustomAppleScriptUnknownError));

				    if (errors.ContainsKey(Client.FoundationConstants.NSAppleScriptErrorNumber))
				    {
					    errorMessage.AppendLine(UIResources.BatchActionCustomAppleScriptErrorNumber + errors.ValueForKey(new NSString(Client.FoundationConstants.NSAppleScriptErrorNumber)));
				    }

				    if (errors.ContainsKey(Client.FoundationConstants.NSAppleScriptErrorRange))
				    {
					    errorMessage.AppendLine(UIResources.BatchActionCustomAppleScriptErrorRange + errors.ValueForKey(new NSString(Client.FoundationConstants.NSAppleScriptErrorRange)).ToString().Replace("~", string.Empty));
				    }

				    result.Message = errorMessage.ToString();
				    return;
			    }
		    }

		    // Success is reached only when the script ran without an exception and the error
		    // dictionary was null or empty.
		    result.Status = BatchActionResultStatus.Success;
	    }

		public override BatchActionParameter Setup(Connection[] connections)
		{
			// A null or empty script is treated like a cancel, and no parameter is returned.
			var script = UIService.GetBatchActionCustomAppleScript();
			if (string.IsNullOrEmpty(script))
			{ return null; }
			
			return new BatchActionCustomAppleScriptParameter
			{
				Script = script
			};
        }
	}
}
