/*
 * Represents the outcome of an automation manager call as a Type value, an int return code and an
 * optional exception, with three subclasses that add a policy instance ID, a log file or a job
 * status. The constructors set the return code differently: the exception constructor always uses
 * 1, the type-only constructor uses 0 for SUCCESS and 1 otherwise, and the explicit-code
 * constructor keeps the given value. IsSuccess looks only at the Type. The payload constructors of
 * the subclasses (instance ID, log file, status int) all pass SUCCESS.
 */
namespace AutomationManagerCommonIntegration
{
    using System;

    public class AutomationManagerResult
    {

        /// <summary>
        /// Success has the same value as SUCCESS, and FAILED and Error have the same value as FAIL,
        /// so comparisons treat each alias as its base member.
        /// </summary>
        public enum Type
        {
            SUCCESS = 0,
            FAIL = 1,
            UNKNOWN = 2,
            BUSY = 3,
            Success = SUCCESS,
            FAILED = FAIL,
            Error = FAIL,
        }

        public AutomationManagerResult(Type type, Exception e)
        {
            result = type;
            exceptionData = e;
            // The return code is 1 here even when type is SUCCESS.
            returnCode = 1;
        }

        public AutomationManagerResult(Type type, int returnCode)
        {
            result = type;
            exceptionData = null;
            this.returnCode = returnCode;
        }

        public AutomationManagerResult(Type type)
        {
            result = type;
            exceptionData = null;
            // Type.Success also takes this branch because it aliases SUCCESS; BUSY, UNKNOWN and
            // FAIL give 1.
            if (type == Type.SUCCESS) {
                returnCode = 0;
            } else {
                returnCode = 1;
            }
        }

        public bool IsSuccess()
        {
            // The return code is ignored, so a result built as (SUCCESS, 5) still reports success.
            return result == Type.SUCCESS;
        }

		public int ReturnCode() {
			return this.returnCode;
		}

        public Exception getException()
        {
            return exceptionData;
        }

        //Protected variables
        //
        protected Exception exceptionData = null;
		/// <summary>
		/// This has no initializer, so each constructor assigns it.
		/// </summary>
		protected int returnCode;
        //Type of result
        protected Type result = Type.UNKNOWN;
    }

    /// <summary>
    /// Derived class for the result of the Execute method of the AM interface.
    /// </summary>
    public class AutomationManagerExecutionResult : AutomationManagerResult
    {
        private string policyInstanceID;

        public string GetPolicyInstanceID()
        {
            return policyInstanceID;
        }

		/// <summary>
		/// The base type-only constructor runs with SUCCESS, so the return code is 0.
		/// </summary>
		public AutomationManagerExecutionResult(string piid) : base(Type.SUCCESS) {
            policyInstanceID = piid;
        }

        public AutomationManagerExecutionResult(Type type, int code) : base(type, code) {
        }

		public AutomationManagerExecutionResult(Type type, Exception e) : base(type, e) {
			
		}

        public AutomationManagerExecutionResult(Type type) : base(type) {

        }


    }

    /// <summary>
    /// Derived class for the result of the GetLog method of the AM interface.
    /// </summary>
    public class AutomationManagerLogResult : AutomationManagerResult
    {
        private System.IO.FileInfo logFile;

        public System.IO.FileInfo GetLog()
        {
            return logFile;
        }

        public AutomationManagerLogResult(System.IO.FileInfo logFile) : base(Type.SUCCESS)
        {
            this.logFile = logFile;
        }

        public AutomationManagerLogResult(Type type, Exception e) : base(type, e) {
		}

        public AutomationManagerLogResult(Type type) : base(type) {

        }


    }

    /// <summary>
    /// Derived class for the result of the GetStaus method of the AM interface.
    /// </summary>
    public class AutomationManagerStatusResult : AutomationManagerResult
    {
        #region AutomationManagerJobStatus enum
        /// <summary>
        /// RUNNING, COMPLETED and Finished are aliases of Executing and Done, so they compare equal
        /// to them.
        /// </summary>
        public enum AutomationManagerJobStatus
        {
			None = -1,
            Done = 0,
            Error = 1,
            Queued = 2, 
            Reading = 3,
            Started = 4,
            Executing = 5,
            RUNNING = Executing,
            COMPLETED = Done,
            Finished = Done,
        }
        #endregion

        /// <summary>
        /// Holds the raw status int. The constructors that take a Type leave it at its default of
        /// 0, which GetStatus reports as Done.
        /// </summary>
        int status;

        public AutomationManagerJobStatus GetStatus()
        {
            // Known values map to their members; any other int, such as 7 or -2, falls to default
            // and returns None.
            switch (status) {
				case (int)AutomationManagerJobStatus.None: {
					return AutomationManagerJobStatus.None;
				}
				case (int)AutomationManagerJobStatus.Done: {
					return AutomationManagerJobStatus.Done;
				}
				case (int)AutomationManagerJobStatus.Error: {
					return AutomationManagerJobStatus.Error;
				}
				case (int)AutomationManagerJobStatus.Queued: {
					return AutomationManagerJobStatus.Queued;
				}
				case (int)AutomationManagerJobStatus.Reading: {
					return AutomationManagerJobStatus.Reading;
				}
				case (int)AutomationManagerJobStatus.Started: {
					return AutomationManagerJobStatus.Started;
				}
				case (int)AutomationManagerJobStatus.Executing: {
					return AutomationManagerJobStatus.Executing;
				}
				default: {
					return AutomationManagerJobStatus.None;
				}
            }
        }
        /// <summary>
        /// Always marks the result as SUCCESS; a job error is conveyed only through the status
        /// value, e.g. 1 gives Error.
        /// </summary>
        public AutomationManagerStatusResult(int status) : base (Type.SUCCESS)
        {
            this.status = status;
        }
			
		public AutomationManagerStatusResult(Type type, Exception e) : base(type, e) {
		}

        public AutomationManagerStatusResult(Type type) : base(type)  { }

        public AutomationManagerStatusResult(Type type, int code) : base(type, code) { }
        
    }

}
