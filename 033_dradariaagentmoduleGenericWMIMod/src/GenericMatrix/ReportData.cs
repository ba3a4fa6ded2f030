using System.Collections;

using dradaria.agent.framework.wmi.common;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
	/// <summary>
	/// Summary description for ReportData.
	/// it's a report element.all report data can be seen as a ArrayList.
	///  
	/// </summary>
	public class ReportData
	{
		/// <summary>
		/// Only AddDataItem fills this list, so the indexer cast holds. Items keep the order they
		/// were added in, and duplicates and null are accepted.
		/// </summary>
		private ArrayList dataList = new ArrayList();

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataItem"></param>
		public void AddDataItem(ReportDataItem dataItem)
		{
			dataList.Add(dataItem);
		}
		/// <summary>
		/// 
		/// </summary>
		public ReportDataItem this[int index]
		{
			get
			{
				return (ReportDataItem)dataList[index];
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public int Count
		{
			get
			{
				return dataList.Count;
			}
		}
	}
}
