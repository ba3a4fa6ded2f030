using System;
namespace AutomationManagerCommonIntegration {
	public class Credentials {
        private string domain;
        private string userName;
        private string password;


        public Credentials(string domain, string username, string pwd)
        {
            this.domain   = domain;
            this.userName = username;
            this.password = pwd;
        }

		public Credentials(string domainAndusername, string pwd) {
			try {
                // For example, "CORP\alice" gives domain "CORP" and user "alice". Input with no
                // backslash leaves one part, so parts[1] throws, and the catch reports that as an
                // ArgumentException.
                string[] parts = (domainAndusername).Split('\\');
                this.domain = parts[0];
                this.userName = parts[1];
                this.password = pwd;
            }
            catch (Exception)
            {
                throw new ArgumentException("Failed to extract domain & user name.");
            }
        }

        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
