/*
 * Holds one named report entry: its text value and its AgentDataType, each kept in a private field
 * behind a plain get/set property with no checks.
 */
using dradaria.agent.framework.wmi.common;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
	/// <summary>
	/// Summary description for ReportDataItem.
	/// </summary>
	public class ReportDataItem
	{
		private string m_dataName;
		/// <summary>
		/// The value stays text whatever DataType says; nothing here parses it or checks it against
		/// that type.
		/// </summary>
		private string m_dataValue;
		private AgentDataType m_dataType;
		/// <summary>
		/// 
		/// </summary>
		public string DataName
		{
			get
			{
				return m_dataName;
			}
			set
			{
				m_dataName = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public string DataValue
		{
			get
			{
				return m_dataValue;
			}
			set
			{
				m_dataValue = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public AgentDataType DataType
		{
			get
			{
				return m_dataType;
			}
			set
			{
				m_dataType = value;
			}
		}
	}
}
