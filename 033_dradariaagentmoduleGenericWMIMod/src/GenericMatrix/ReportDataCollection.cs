using System;
using System.Collections;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
	/// <summary>
	/// Summary description for ReportDataCollection.
	/// Contains all report data.
	/// 
	/// </summary>
	public class ReportDataCollection : CollectionBase
	{
		/// <summary>
		/// 
		/// </summary>
		public ReportData this [int index]
		{
			get
			{
				// Every entry came through the typed members, so the cast holds. An index outside
				// 0 to Count-1 throws ArgumentOutOfRangeException.
				return (ReportData)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="reportData"></param>
		/// <returns></returns>
		public int Add(ReportData reportData)
		{
			// CollectionBase validation refuses null here. The return value is the new entry's
			// index.
			return List.Add(reportData);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int  IndexOf(ReportData value)
		{
			// ReportData does not override Equals, so lookups match the same instance, not equal
			// content.
			return List.IndexOf(value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, ReportData value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void Remove(ReportData value)
		{
			// Removing an entry that is not present throws ArgumentException rather than doing
			// nothing.
			List.Remove(value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(ReportData value)
		{
			return List.Contains(value);
		}
	}
}
