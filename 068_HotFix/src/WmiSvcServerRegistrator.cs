/*
 * Runs inside the separate domain: it loads an assembly by path, creates the named class through
 * its parameterless constructor, and calls the named method with the server path as its only
 * argument.
 */
using System;
using System.Reflection;

namespace HotFix
{
    public class WmiSvcServerRegistrator : MarshalByRefObject
    {
        /// <summary>
        /// Returning null gives the proxy an unlimited lifetime, so its lease never expires while
        /// the caller still holds it.
        /// </summary>
        public override Object InitializeLifetimeService()
        {
            return null;
        }

        public void Invoke(string asm, string clss, string method, string wmiServer)
        {
            try
            {
                var assembly = Assembly.LoadFrom(asm);
                Type type = assembly.GetType(clss);
                object instance = Activator.CreateInstance(type);
                object[] args = { wmiServer };
                // InvokeMember wraps exceptions thrown by the target method, so the catch below
                // rethrows the inner one.
                type.InvokeMember(method, BindingFlags.InvokeMethod, null, instance, args);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                else
                {
                    throw ex;
                }
            }            
        }     
    }
}
