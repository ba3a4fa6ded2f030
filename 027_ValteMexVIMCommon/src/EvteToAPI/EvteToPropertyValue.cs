/*
 * Pairs a property name with its value as a serializable record and prints both on one line,
 * indented by two spaces per indent level plus two more.
 */
using System;

namespace ValteMex.VIM.Common.EvteToAPI
{
	[Serializable]
	public class EvteToPropertyValue
	{
		public string Property{get;set;}
		public object Value { get;set; }

		public string GetDebugDump(int indent)
		{
			string Eol = string.Empty.PadLeft (indent*2,' ');
			return string.Format("{0}  Property: {1}, Value: {2}",Eol,Property,Value);
		}
	}
}
