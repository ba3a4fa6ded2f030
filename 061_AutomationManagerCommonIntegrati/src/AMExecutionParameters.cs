namespace AutomationManagerCommonIntegration{

	/// <summary>
	/// Stores and provides the parameters for policy execution.
	/// </summary>
	public class AMExecutionParameters {
		
		private string parameters;
		private string policyID;
		private bool runAsLoggedOnUser;
		/// <summary>
		/// Protected, unlike the other fields, so derived classes can reach the credentials without
		/// the property.
		/// </summary>
		protected Credentials cred;
		private string policyFileDigest;
		private int policyFileLength;

		/// <summary>
		/// Leaves every field at its default: null strings and credentials, false, and zero length
		/// until the setters run.
		/// </summary>
		public AMExecutionParameters() {
		}
		
		/// <summary>
		/// Instantiates a new instance of the AMExecutionParameters class
		/// </summary>
        public AMExecutionParameters(string _PolicyID, string _DecodedParameter) {
			// Only the ID and parameter text are set here; credentials, digest and length stay
			// unset and the run-as flag stays false.
			policyID = _PolicyID;
			parameters = _DecodedParameter;
        }

		/// <summary>
		/// Set/Get the credentials
		/// </summary>		
		public Credentials Credential {
			get {
				return cred;
			}
			set {
				cred = value;
			}
		}

		/// <summary>
		/// Set/Get the policy ID
		/// </summary>
		public string PolicyID {
			get {
				return policyID;
			}
			set {
				policyID = value;
			}
		}

		/// <summary>
		/// Set/Get the parameterList
		/// </summary>
		public string Parameters {
			get {
				return parameters;
			}
			set {
				parameters = value;
			}
		}

		/// <summary>
		/// Set/Get the flag that determines if the agent desires to run the remediation script on behalf of the logged on user.
		/// </summary>
		public bool RunAsLoggedOnUser {
			get {
				return runAsLoggedOnUser;
			}
			set {
				runAsLoggedOnUser = value;
			}
		}

		/// <summary>
		/// Set/Get the policy file digest (hash)
		/// </summary>
		public string PolicyFileDigest {
			get {
				return policyFileDigest;
			}
			set {
				policyFileDigest = value;
			}
		}
		/// <summary>
		/// Set/Get the policy file size (length)
		/// </summary>
		public int PolicyFileLength {
			get {
				return policyFileLength;
			}
			set {
				policyFileLength = value;
			}
		}
	}
}
