/*
 * Loads assembly files by path and hands them to RegistrationServices to register or unregister,
 * or reports whether they came from the global assembly cache. Init sets the code-base flag before
 * RegisterAssembly. MarshalByRefObject lets another application domain call it through a proxy.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using RegistrationServices = AssemblyRegistration.RegistrationServices;
namespace HotFix
{
	public class AssemblyRegistrator : MarshalByRefObject, IDisposable
	{
		private bool m_bCodeBase;
		public void Init(bool bCodeBase)
		{
			this.m_bCodeBase = bCodeBase;
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		public bool CheckAssemblyGAC(string strAsmPath)
		{
			bool result = false;
            // Exceptions from loading are not caught here, unlike in UnRegisterAssembly.
            Assembly a_AssemblyTest = Assembly.LoadFile(strAsmPath);
            result =  a_AssemblyTest.GlobalAssemblyCache;
			return result;
		}
		public bool RegisterAssembly(string strFilePath)
		{
			Assembly assembly = Assembly.LoadFile(strFilePath);
			// Without a prior Init(true) the field stays false and None is passed.
			AssemblyRegistrationFlags assemblyRegistrationFlags = AssemblyRegistrationFlags.None;
			if (this.m_bCodeBase)
			{
				assemblyRegistrationFlags = AssemblyRegistrationFlags.SetCodeBase;
			}
			RegistrationServices registrationServices = new RegistrationServices();
			bool result = registrationServices.RegisterAssembly(assembly, assemblyRegistrationFlags);
			assembly = null;
			registrationServices = null;
			return result;
		}
		public bool UnRegisterAssembly(string strFilePath, out string strText)
		{
			strText = string.Empty;
			bool result = false;
			try
			{
				Assembly assembly = Assembly.LoadFile(strFilePath);
				RegistrationServices registrationServices = new RegistrationServices();
				result = registrationServices.UnregisterAssembly(assembly);
				assembly = null;
				registrationServices = null;
			}
			catch (Exception ex)
			{
				// Any load or unregister failure yields false with the exception message; on
				// success strText stays empty.
				result = false;
				strText = ex.Message;
			}
			return result;
		}
	}
}
