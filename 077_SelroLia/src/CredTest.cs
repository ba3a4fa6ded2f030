/*
 * Checks whether a user name and password can open a Kerberos PowerShell session to the fixed
 * Exchange endpoint. testcred presets two static varglobal fields to failure values and runs a
 * script that opens a session and copies its State and Availability into them. After waiting for
 * the script it returns true only when they read "Opened" and "Available", and in that case it
 * disables both credential text boxes.
 */
using System;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Security;
using System.Windows.Forms;

namespace SelroLia
{
    public static class CredTest
    {

        public static bool testcred(string user, string pass, ref TextBox usertextbox, ref TextBox passtextbox)
        {
            string username = user;
            SecureString secpasscon = new SecureString();
            
                string password = pass;
                foreach (char c in password)
                {
                    secpasscon.AppendChar(c);
                }

                string nomeserver = "server2012";
                string nomedominio = "testdomain.example";
            string exconnstring = @"http://" + nomeserver + "." + nomedominio + "/powershell";
            PSCredential credcon = new PSCredential(username, secpasscon);
            Runspace runconn = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
            runconn.Open();
            PowerShell psconn = PowerShell.Create();
            psconn.Runspace = runconn;
            psconn.Streams.Error.Clear();
            psconn.Streams.Warning.Clear();
            psconn.AddCommand("Set-Variable");
            psconn.AddParameter("Name", "credenziali");
            psconn.AddParameter("Value", credcon);
            // Without these presets, values left by an earlier successful call could pass the
            // check below even when the new session fails.
            varglobal.sessionstate = "Closed";
            varglobal.sessionavail = "Unavailable";
            // The test session is removed at the end of the script, so only the state copied into
            // varglobal outlives it.
            string testconnscript = "Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                                    "[void]($testsession = New-PSSession -Name test -ConfigurationName Microsoft.Exchange -ConnectionUri " + exconnstring + " -Authentication Kerberos -Credential $credenziali)" + Environment.NewLine +
                                    "[SelroLia.varglobal]::sessionstate = $testsession.state" + Environment.NewLine +
                                    "[SelroLia.varglobal]::sessionavail = $testsession.availability" + Environment.NewLine +
                                    "Remove-PSSession -name test";
            psconn.AddScript(testconnscript);
            IAsyncResult psinvokeALL = psconn.BeginInvoke();
            if (psconn.Streams.Error.Count() != 0)
            {
                int errorcount = psconn.Streams.Error.Count();
                MessageBox.Show(errorcount.ToString() + " error counts");
            }
            foreach (var err in psconn.Streams.Error)
            {
                MessageBox.Show(err.ToString());
            }
            // EndInvoke blocks until the script has finished, so the fields read next hold what
            // the script assigned.
            psconn.EndInvoke(psinvokeALL);
            if (varglobal.sessionstate == "Opened" && varglobal.sessionavail == "Available")
            {
                MessageBox.Show("Connessione in remoto al Server eseguita con successo");
                usertextbox.Enabled = false;
                passtextbox.Enabled = false;
                return true;
            }
            else
            {
                // Wrong credentials and an unreachable server both land here, and the text boxes
                // stay editable for another try.
                MessageBox.Show("Connessione Fallita! Hai inserito le credenziali sbagliate o il Server non risponde alla chiamata remota");
                return false;
            }
        }
    }
}
