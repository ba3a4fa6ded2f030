/*
 * Turns an exception into a typed WCF fault: it creates T, calls T's public SetFaultDetails with
 * the exception through reflection, logs the error under the calling method's name, and returns a
 * FaultException whose reason names that method.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using ValteMex.Logging;

namespace ValteMex.VIM.Common
{
    public class MessageHelper
    {
        private static readonly Log _log = new Log();

		public static FaultException<T> NewFaultException<T>(Exception ex) where T : VirtualizationFaultContract, new()
        {
            var faultException = ex;
            // Frame 1 is the method that called NewFaultException, not this helper itself.
            StackFrame stackFrame = new StackFrame(1);
            string methodName = stackFrame.GetMethod().Name; //access parent from inner method

            var faultContract = new T();

            var faultType = faultContract.GetType();
            faultType.InvokeMember("SetFaultDetails", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, faultContract, new object[] { faultException });

            _log.Error("Exception caught in method " + methodName, faultException);

            return new FaultException<T>(faultContract, new FaultReason(methodName + " failed, check fault information."));
        }
    }
}
