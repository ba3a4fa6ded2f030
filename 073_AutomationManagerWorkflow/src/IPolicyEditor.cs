using System;

namespace AutomationManager.Workflow
{
	/// <summary>
	/// Policy editing interface.
	/// </summary>
	public interface IPolicyEditor
	{
		/// <summary>
		/// Deletes specified policy variable.
		/// </summary>
		void Delete(VariableDescription variable);

		/// <summary>
		/// Adds new inner policy variable.
		/// </summary>
		VariableDescription AddVariable(SequenceDescription parentSequence, string varName, Type varType, object defaultValue);

		/// <summary>
		/// Adds new start policy variable and returns its reference
		/// </summary>
		OutArgumentDescription AddStartVariable(string varName, string varDisplayName, Type varType, object defaultValue, GlobalActivityType parameterType);
		
		/// <summary>
		/// Points speicified activity output argument to variable.
		/// </summary>
		void SetOutputArgumentToReference(OutArgumentDescription outArg, VariableDescription variable);

		/// <summary>
		/// Points specified activity's argument to value, produced in specified activity.
		/// </summary>
		void LinkArguments(OutArgumentDescription sourceArgument, InArgumentDescription targetArgument, string propertyName);

		/// <summary>
		/// Reset specified activity input argument to default value.
		/// </summary>
		void CleanValue(InArgumentDescription inArgument);

		/// <summary>
		/// Changes user-friendly value of provided argument.
		/// </summary>
		void SetDisplayValue(InArgumentDescription inArgument, string displayName);

		/// <summary>
		/// Changes user-friendly value of provided argument.
		/// Expects valid serialized value for current type (string value for simple types).
		/// </summary>
		void SetLiteralValue(InArgumentDescription argument, string value);

		/// <summary>
		/// Updates description according to underlying activity in policy.
		/// </summary>
		void Update(InArgumentDescription arg);

		/// <summary>
		/// Changes name, display name and default of an existing start variable.
		/// </summary>
		void Edit(OutArgumentDescription editedArgument, string name, string displayName, object defaultValue);
	}
}
