using System;
using System.Collections;
using System.Text;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework.wmi.common;
using log4net;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
	/// <summary>
	/// Variable is the BASE WMI CLASS object for you to setup up your Report..
	/// This class encapsulates all properties that will retrieved by user.
	/// It keeps all values that acquired from the device.
	/// it's a base class/element during checking.
	/// </summary>
	public sealed class Variable
	{
		private string   m_propertyName;			// property name in wmi class
		private string   m_name;					// matrix variable name
		private int      m_varIndex;				// position in wmi class
		private int      m_matrixIndex;				// position in matrix
		private AgentDataType m_dataType;			// data type

		/// <summary>
		/// OldValue and CurValue must hold strings only, because IsNull, ToString and both Get
		/// methods cast each entry to string.
		/// </summary>
		private ArrayList m_oldValue = new ArrayList();	// old value
		/// <summary>
		/// Neither GetDeltaValue nor GetAverageValue reads this flag; they go only by the stored
		/// values and DataType.
		/// </summary>
		private bool	 m_hasDeltaValue;				// indicate whether the variable has delta value
		private DateTime m_lastScanTime;

		private ArrayList m_curValue = new ArrayList();	// current value
		private DateTime m_curScanTime;

		private static AgentLog Logger = new AgentLog(LogManager.GetLogger(typeof(Variable)));

		/// <summary>
		/// constructor...set the property name and it's name.
		/// </summary>
		/// <param name="property">property name in a wmi class.
		///	for example: select * from win32_computersystem returns a set of results such as Name,Manufacturer...
		///
		///		  Name			  Manufacturer
		///		  vm				EvteTo, Inc.
		///		  vm				EvteTo, Inc.
		/// <code> 
		/// vars[0] = new Variable("Name","Device Name");
		/// vars[1] = new Variable("Manufacturer","Manufacturer");
		/// </code>
		/// </param>
		/// <param name="name">variable name (argument name in matrix)</param>
		public Variable(string property, string name)
		{
			m_propertyName = property;
			m_name = name;
		}

		/// <summary>
		/// Leaves PropertyName and Name null until they are set through the properties.
		/// </summary>
		public Variable()
		{
		}

		/// <summary>
		/// property name in a wmi class.
		/// 
		/// for example: select * from win32_computersystem returns a set of results such as Name,Manufacturer...
		///
		///		  Name			  Manufacturer
		///		  vm				EvteTo, Inc.
		///		  vm				EvteTo, Inc.
		/// <code> 
		/// vars[0] = new Variable("Name","Device Name");
		/// vars[1] = new Variable("Manufacturer","Manufacturer");
		/// </code>		
		/// </summary>
		public string PropertyName
		{
			get { return m_propertyName; }
			set { m_propertyName = value; }
		}

		/// <summary>
		/// variable name in matrix
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// position in a wmi query.
		/// whether the variable is the first property, the second property..., throughout the number
		/// in ur wmi query. 
		/// for example, "select name, manufacturer from..." the name is in the first position, the manufacturer is
		/// in the second position. all values must be followed by sequence of arrigining value.
		///
		/// what the meaning of it?  to treat it as a array index. after the module process gotton the value for the first
		/// argument, varIndex represents which positon the value will go into. in this example case, 0 represents the value
		/// goes into the first position in the agent's argument collection, 1 represens the value goes into the second
		/// position.
		///
		/// so you MUST NOT USE THE SAME VALUE ON THE TWO DIFFERENT VARIABLES, or the error occurs.
		/// </summary>
		public int VarIndex
		{
			get { return m_varIndex; }
			set { m_varIndex = value; }
		}

		/// <summary>
		/// Refer to GenericMatrix.MatrixIndex
		/// </summary>
		public int MatrixIndex
		{
			get { return m_matrixIndex; }
			set { m_matrixIndex = value; }
		}
		/// <summary>
		/// refer to dradaria.agent.framework.wmi.common.AgentDataType
		/// The types that support delta and average values are:
		/// <code>
		///			SBYTE			= 10	,//0x0a,
		///			BYTE			= 11	,//0x0b
		///			SHORT			= 12	,//0x0c
		///			UINT16			= 13	,//0x0d		
		///			INT				= 14	,//0x0e
		///			UINT			= 15	,//0x0f
		///			LONG			= 16	,//0x10		
		///			ULONG			= 17	,//0x11
		/// </code>
		/// </summary>
		public AgentDataType DataType
		{
			get { return m_dataType; }
			set { m_dataType = value; }
		}
		
		/// <summary>
		/// Check Variable value is null. 
		/// Why provide this class? cause the Variable class maintains a list of string values.
		/// It's legal to have several null values in the list.
		/// 
		/// for examples: 
		/// 
		///   vbh          null   
		///   vbh          null
		///   
		/// The variable is empty, but it includes TWO null value in it.
		///
		/// </summary>
		public  bool IsNull()
		{
			// An empty list also counts as null. Because this check runs first, the Get methods
			// reject a variable with no current values here, before the count checks.
			bool btr = true;
			foreach (string val in m_curValue)
			{
				if (val != null)
				{
					btr = false;
					break;
				}
			}
			return btr;
		}

		/// <summary>
		/// whether the variable has delta value.
		/// </summary>
		public bool HasDeltaValue
		{
			get { return m_hasDeltaValue;}
			set { m_hasDeltaValue = value; }
		}

		/// <summary>
		/// all values in old scan.
		/// </summary> 
		public ArrayList OldValue
		{
			// Returns the live list, not a copy, so changes through it affect the variable
			// directly.
			get { return m_oldValue; }
		}

		/// <summary>
		/// time of the old scan.
		///</summary>		
		public DateTime LastScanTime
		{
			get
			{
				return m_lastScanTime;
			}
			set
			{
				m_lastScanTime = value;
			}
		}

		/// <summary>
		/// all values in current scan.
		///
		/// The different from OldValue and CurValue is OldValue stores the old values,
		/// while the CurValue preserves the values that obtained in current scan.
		///</summary>		  
		public  ArrayList CurValue
		{
			// Live list. RemoveNullData swaps in a new list, so a reference taken before that call
			// no longer tracks this variable.
			get { return m_curValue; }
		}


		/// <summary>
		/// remove all null values.
		/// </summary>
		public void  RemoveNullData()
		{
			// With no values, the existing list is kept as it is.
			if (m_curValue.Count == 0)
			{
				return;
			}
			// Builds a new list instead of removing in place, which keeps the loop index valid.
			// The remaining values keep their order.
			ArrayList temp = new ArrayList();
			
			for (int i=0; i < m_curValue.Count; i++)
			{
				string value = (string)m_curValue[i];
				if (value != null)
				{
					temp.Add(value);
				}
			}
			m_curValue = temp;
		}
		/// <summary>
		/// provides the class values.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An empty list prints as the word null, the same text a null entry prints as, so the
			// two look alike. Values "a", null, "b" print as "a,null,b".
			if (m_curValue.Count == 0)
			{
				return "null";
			}
			StringBuilder sb = new StringBuilder();
			int count = 0;
			for (count = 0; count < m_curValue.Count; count++)
			{
				string value = (string) m_curValue[count];
				if (value == null)
				{
					sb.AppendFormat("null,");
				}
				else
				{
					sb.AppendFormat("{0},",value);
				}
			}
			// The text always ends in a comma here, so Trim only strips leading whitespace from
			// the first value before the comma is cut.
			string str =sb.ToString().Trim();
			int len = str.Length;
			if ((len > 0) && str[len-1] == ',')
			{
				return str.Substring(0,len-1);
			}
			return str;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddValue(String value)
		{
			m_curValue.Add(value);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddOldValue(String value)
		{
			m_oldValue.Add(value);
		}

		/// <summary>
		/// Delta Value uses old scan value and current scan value. 
		/// 
		/// usually, delta = current value - old value
		///
		///    If current value >= old value, it returns the result of simply subtract.
		///    
		///    If current value &lt; old value, the counter is taken to have wrapped, and it returns
		///  the type's max value + current value - old value.
		///    
		///	 you have to distinguish the data type correctly, unsigned byte or signed
		///   byte or signed short or unsigned short...
		/// </summary>
		/// <returns>return a delta value</returns>
		public string GetDeltaValue()
		{
			// Checks run in this order: some current value not null, then exactly one old and one
			// current value. Each failure logs and throws GenericException with AG_ERR_WMI_023.
			if (IsNull())
			{
				if (Logger.IsErrorEnabled)
					Logger.ErrorFormat ("GetDeltaValue: Variable {0} has null value.", m_name);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
			}

			if (m_oldValue.Count != 1)
			{
				if (Logger.IsErrorEnabled)
					Logger.ErrorFormat ("GetDeltaValue: Variable {0} has {1} instance of old value", m_name, m_oldValue.Count);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
			}
			if (m_curValue.Count != 1)
			{
				if (Logger.IsErrorEnabled)
					Logger.ErrorFormat ("GetDeltaValue: Variable {0} has {1} instance of current value.", m_name, m_curValue.Count);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
			}
			if (Logger.IsInfoEnabled)
			{
				Logger.InfoFormat("GetDeltaValue: Started. Name = {0}, old value ={1}, current value = {2} type = {3}",
							  m_name, ((string)m_oldValue[0]), ((string)m_curValue[0]), m_dataType.ToString());
			}
			// Each case parses with the type's own Parse, so text outside the type's range throws
			// OverflowException (AG_ERR_WMI_026) and unreadable text throws FormatException
			// (AG_ERR_WMI_023).
			string deltaValue = "";
			try
			{
				switch(m_dataType)
				{
					case AgentDataType.SBYTE:
							sbyte old8o, new8o;

							old8o = sbyte.Parse((string)m_oldValue[0]);
							new8o = sbyte.Parse((string)m_curValue[0]);
							// sbyte operands are promoted to int, so the sum cannot overflow and
							// is formatted as an int. Example: old 120, new 10 gives 127 - 120 +
							// 10 = 17.
							if (new8o < old8o)
							{
								deltaValue = string.Format("{0}",( sbyte.MaxValue - old8o + new8o));
							}
							else
							{
								deltaValue = string.Format("{0}",(new8o - old8o));
							}
							break;
					case AgentDataType.BYTE:
							byte old8, new8;

							old8 = byte.Parse((string)m_oldValue[0]);
							new8 = byte.Parse((string)m_curValue[0]);
							// Wrap example: old 250, new 5 gives 255 - 250 + 5 = 10.
							if (new8 < old8)
							{
								deltaValue = string.Format("{0}",(byte.MaxValue - old8 + new8));
							}
							else
							{
								deltaValue = string.Format("{0}",(new8 - old8));
							}
							break;
					case AgentDataType.SHORT:
							short old16o, new16o;
							old16o = short.Parse((string)m_oldValue[0]);
							new16o = short.Parse((string)m_curValue[0]);
							// Promoted to int as with sbyte. Example: old 32000, new 100 gives
							// 32767 - 32000 + 100 = 867.
							if (new16o < old16o)
							{
								deltaValue = string.Format("{0}",(short.MaxValue - old16o + new16o));
							}
							else
							{
								deltaValue = string.Format("{0}",(new16o - old16o));
							}
							break;
					case AgentDataType.UINT16:
							ushort old16, new16;

							old16 = ushort.Parse((string)m_oldValue[0]);
							new16 = ushort.Parse((string)m_curValue[0]);
							if (new16 < old16)
							{
								deltaValue = string.Format("{0}",(ushort.MaxValue - old16 + new16));
							}
							else
							{
								deltaValue = string.Format("{0}",(new16 - old16));
							}
							break;
					case AgentDataType.INT:
							int old32o, new32o;
							old32o = int.Parse((string)m_oldValue[0]);
							new32o = int.Parse((string)m_curValue[0]);
							if (new32o < old32o)
							{
								deltaValue = string.Format("{0}",(int.MaxValue - old32o + new32o));
							}
							else
							{
								deltaValue = string.Format("{0}",(new32o - old32o));
							}
							break;
					case AgentDataType.UINT:
							uint old32, new32;
							old32 = uint.Parse((string)m_oldValue[0]);
							new32 = uint.Parse((string)m_curValue[0]);
							if (new32 < old32)
							{
								// uint arithmetic: with new below old, MaxValue - old + new stays
								// in range. Example: old 4294967290, new 4 gives 4294967295 -
								// 4294967290 + 4 = 9.
								deltaValue = string.Format("{0}",(uint.MaxValue - old32 + new32));
							}
							else
							{
								deltaValue = string.Format("{0}",(new32 - old32));
							}
							break;
					case AgentDataType.LONG:
							long old64o, new64o;
							old64o = long.Parse((string)m_oldValue[0]);
							new64o = long.Parse((string)m_curValue[0]);
							if (new64o < old64o)
							{
								deltaValue = string.Format("{0}",(long.MaxValue - old64o + new64o));
							}
							else
							{
								deltaValue = string.Format("{0}",(new64o - old64o));
							}
							break;
					case AgentDataType.ULONG:
							ulong old64, new64;
							old64 =  ulong.Parse((string)m_oldValue[0]);
							new64 =  ulong.Parse((string)m_curValue[0]);
							if (new64 < old64)
							{
								deltaValue = string.Format("{0}",(ulong.MaxValue - old64 + new64));
							}
							else
							{
								deltaValue = string.Format("{0}",(new64 - old64));
							}
							break;
					// Only the eight integer types listed in the DataType summary produce a
					// result; any other type throws here.
					default:
						if (Logger.IsErrorEnabled)
							Logger.ErrorFormat ("GetDeltaValue: Invalid variable type. Variable {0} has a invalid type: {1}"
								, m_name, m_dataType.ToString());
						throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
				}
			}
			catch (ArgumentNullException exp)
			{
				// Parse throws this for a null old value; the null check above covers only current
				// values. It must be caught before ArgumentException, its base class, or the later
				// catch does not compile.
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetDeltaValue: ArgumentNullException",exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
			}
			catch (System.OverflowException exp)
			{
				// Text outside the type's range gets its own message code, AG_ERR_WMI_026, instead
				// of AG_ERR_WMI_023.
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetDeltaValue: OverflowException",exp);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_026",2) + m_name);
			}
			catch (System.FormatException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetDeltaValue: FormatException", exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
			}
			catch (System.ArgumentException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetDeltaValue: ArgumentExecption", exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_023",2) + m_name);
			} 
			if (Logger.IsDebugEnabled)
				Logger.DebugFormat("GetDeltaValue: Delta value = {0}", deltaValue);
			return deltaValue;
		}

		/// <summary>
		/// time of the current scan.
		/// </summary>
		public DateTime CurScanTime
		{
			get { return m_curScanTime; }
			set { m_curScanTime = value; }
		}


		/// <summary>
		/// Returns the average value of the variable: the delta between the old and the current value
		/// divided by the seconds between the last scan and the current scan.
		/// <p><b>Precondition:</b> the variable must hold exactly one old value and exactly one current value,
		/// otherwise an exception will be thrown.</p>
		/// </summary>
		/// <returns>the calculate of delta value / delay</returns>
		public string GetAverageValue()
		{
			// Same preconditions and order as GetDeltaValue, reported with AG_ERR_WMI_025.
			if (IsNull())
			{
				if (Logger.IsErrorEnabled)
					Logger.ErrorFormat ("GetAverageValue: Variable {0} has null value.", m_name);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			if (m_oldValue.Count != 1)
			{
				if (Logger.IsErrorEnabled)
					Logger.ErrorFormat ("GetAverageValue: Variable {0} has {1} instance of old value", m_name, m_oldValue.Count);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			if (m_curValue.Count != 1)
			{
				if (Logger.IsErrorEnabled)
					Logger.ErrorFormat ("GetAverageValue: Variable {0} has {1} instance of current value.", m_name, m_curValue.Count);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			if (Logger.IsInfoEnabled)
			{
				Logger.InfoFormat("GetAverageValue: Started. old value ={0}, current value = {1} type = {2}"
					, ((string)m_oldValue[0]), ((string)m_curValue[0])
					, m_dataType.ToString());
			}											  
			string deltaValue = "";
			try
			{
				ulong delta, delayTime;
				// The gap is cut to whole seconds. Scans must be at least one second apart: a
				// shorter gap gives 0, and the ulong division below then throws
				// DivideByZeroException, which is reported as AG_ERR_WMI_025. Both scan times
				// are read as set by the caller; nothing here updates them.
				delayTime = (ulong)m_curScanTime.Subtract(m_lastScanTime).TotalSeconds;
				switch(m_dataType)
				{
					case AgentDataType.SBYTE:
						sbyte old8o,new8o;
						// Convert reads a null string as 0, so a null old value counts as zero
						// here, while Parse in GetDeltaValue throws for it.
						old8o = System.Convert.ToSByte((string)m_oldValue[0]);
						new8o = System.Convert.ToSByte((string)m_curValue[0]);
						if (new8o < old8o)
						{
							delta = (ulong)(sbyte.MaxValue - old8o + new8o);
						}
						else
						{
							delta = (ulong)(new8o - old8o);
						}
						// Integer division drops the remainder: a delta of 125 over 60 seconds
						// gives 2.
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.BYTE:
						byte old8, new8;
						old8 = System.Convert.ToByte((string)m_oldValue[0]);
						new8 = System.Convert.ToByte((string)m_curValue[0]);
						// if new8 < old8, the BYTE overflow happens, in other words, big+1 case happens
						if (new8 < old8)
						{
							delta = (ulong)(byte.MaxValue - old8 + new8);
						}
						else
						{
							// Example: old 10, new 250, scans 60.9 seconds apart gives delayTime
							// 60, delta 240, result "4".
							delta = (ulong)(new8 - old8);
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.SHORT:
						short old16o,new16o;
						old16o = System.Convert.ToInt16((string)m_oldValue[0]);
						new16o = System.Convert.ToInt16((string)m_curValue[0]);
						if (new16o < old16o)
						{
							delta = (ulong)(short.MaxValue - old16o + new16o);
						}
						else
						{
							delta = (ulong)(new16o - old16o);
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.UINT16:
						ushort old16,new16;
						old16 = System.Convert.ToUInt16((string)m_oldValue[0]);
						new16 = System.Convert.ToUInt16((string)m_curValue[0]);
						if (new16 < old16)
						{
							delta = (ulong)(ushort.MaxValue - old16 + new16);
						}
						else
						{
							delta = (ulong)(new16 - old16);
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.INT:
						int old32o, new32o;
						old32o = System.Convert.ToInt32((string)m_oldValue[0]);
						new32o = System.Convert.ToInt32((string)m_curValue[0]);
						if (new32o < old32o)
						{
							delta = (ulong)(int.MaxValue - old32o + new32o);
						}
						else
						{
							delta = (ulong)(new32o - old32o);
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.UINT:
						uint old32, new32;
						old32 = System.Convert.ToUInt32((string)m_oldValue[0]);
						new32 = System.Convert.ToUInt32((string)m_curValue[0]);
						if (new32 < old32)
						{
							delta = (ulong)(uint.MaxValue - old32 + new32);
						}
						else
						{
							delta = (ulong)(new32 - old32);
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.LONG:
						System.Int64 old64o, new64o;
						old64o = System.Convert.ToInt64((string)m_oldValue[0]);
						new64o = System.Convert.ToInt64((string)m_curValue[0]);
						if (new64o < old64o)
						{
							delta = (ulong)(long.MaxValue - old64o + new64o);
						}
						else
						{
							delta = (ulong)(new64o - old64o);
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					case AgentDataType.ULONG:
						ulong old64, new64;
						old64 = System.Convert.ToUInt64((string)m_oldValue[0]);
						new64 = System.Convert.ToUInt64((string)m_curValue[0]);
						if (new64 < old64)
						{
							// With new below old, MaxValue - old + new stays within ulong.
							// Example: old 18446744073709551610, new 4 gives 9.
							delta = ulong.MaxValue - old64 + new64;
						}
						else
						{
							delta = new64 - old64;
						}
						deltaValue = System.Convert.ToString(delta / delayTime);
						break;
					default:
						if (Logger.IsErrorEnabled)
							Logger.ErrorFormat ("GetAverageValue: Invalid variable type. Variable {0} has a invalid type: {1}"
								, m_name, m_dataType.ToString());
						throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
				}
			}
			catch (ArgumentNullException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetAverageValue: ArgumentNullException",exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			catch (System.OverflowException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetAverageValue: OverflowException",exp);
				throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_026",2) + m_name);
			}
			catch (System.FormatException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetAverageValue: FormatException", exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			catch (System.ArgumentOutOfRangeException exp)
			{
				// ArgumentOutOfRangeException and ArgumentNullException both derive from
				// ArgumentException, so both catches must stay above that one.
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetAverageValue: ArgumentOutOfRangeException",exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			catch (System.DivideByZeroException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetAverageValue: DivideByZeroException", exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			}
			catch (System.ArgumentException exp)
			{
				if (Logger.IsErrorEnabled)
					Logger.Error ("GetAverageValue: ArgumentExecption", exp);
				throw new GenericException (NLocalMsg.Get_Exception_String("AG_ERR_WMI_025",2) + m_name);
			} 
			if (Logger.IsDebugEnabled)
				Logger.DebugFormat("GetAverageValue: Average value = {0}", deltaValue);
			return deltaValue;
		}

		
	}
}
