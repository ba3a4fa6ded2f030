/*
 * Checks and grants management role permissions by running cmdlets through PowerShell pipelines on
 * a runspace that the caller has already opened. Each method strips a DOMAIN\ prefix from the user
 * name, builds a one-command pipeline, invokes it and compares the returned property values
 * without regard to case by upper-casing both sides. SetManagementRoleAssignment and
 * CheckOrganizationManagement also store their outcome as True or False flags in the PERMISSIONS
 * section of varglobal.ini, so that status file must exist before they run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace FenriRo
{
    public class PermissionFunctions
    {

        /// <summary>
        /// Returns true if any assignment of the role matches the user, either directly by
        /// effective user or assignee name or through the Name of a user object resolved by
        /// Get-User; otherwise returns false.
        /// </summary>
        public static bool GetManagementRoleAssignment(Runspace remoteRunspace, string value, string username,string dominio)
        {
            
            // Keeps only the text after the first backslash, so DOM\admin becomes admin.
            if (username.Contains('\\'))
            {
                username = username.Split('\\')[1];

            }
            Command GetManagementRoleAssignments = new Command("Get-ManagementRoleAssignment");
            GetManagementRoleAssignments.Parameters.Add("Role", value);

            Pipeline remotePipeline = remoteRunspace.CreatePipeline();
            remotePipeline.Commands.Add(GetManagementRoleAssignments);

            // Errors from this invocation are not caught and reach the caller, unlike errors from
            // the user lookup below.
            Collection<PSObject> managementRoleAssignments = remotePipeline.Invoke();
            string arroba = "@" + dominio;
            if (username.ToUpper().Contains(arroba.ToUpper()))
            {
                username = username.ToUpper();
                username = username.Replace(arroba.ToUpper(), "");
            }
            // Removes any remaining occurrence of the domain text and every backslash, which also
            // leaves the name upper-cased.
            if (username.ToUpper().Contains(dominio.ToUpper()))
            {
                username = username.ToUpper();
                username = username.Replace(dominio.ToUpper(), "");
                username = username.Replace("\\", "");
            }

            // Starts empty, so that if Get-User throws, the loop below still runs and only direct
            // name matches can succeed.
            Collection<PSObject> users = new Collection<PSObject>();
            try
            {
                Command Getsplat = new Command("Get-User");
                Getsplat.Parameters.Add("Identity", username);

                Pipeline remotePipelineG = remoteRunspace.CreatePipeline();
                remotePipelineG.Commands.Add(Getsplat);

                users = remotePipelineG.Invoke();
            }
            catch(Exception ex)
            {
                Utility.log("Error in getting users.");
                Utility.log("ErrorMessage: " + ex.Message);
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
            }
            foreach ( PSObject roleassignment in managementRoleAssignments)
            {
                // A direct match on either property returns at once, before the resolved users are
                // consulted.
                string esistingusername = (string)roleassignment.Properties["EffectiveUserName"].Value;
                string esistingRoleAssignmentname = (string)roleassignment.Properties["RoleAssigneeName"].Value;
                if (esistingusername.ToUpper() == username.ToUpper() || esistingRoleAssignmentname.ToUpper() ==  username.ToUpper())
                {
                    return true;
                }
                // Runs for every role assignment, so the same user list is compared and logged
                // once per assignment.
                foreach (PSObject user in users)
                {
                    string NAMEusername = (string)user.Properties["Name"].Value;
                    Utility.log("Matching result with user retrieved...");
                    if (esistingusername.ToUpper() == NAMEusername.ToUpper() || esistingRoleAssignmentname.ToUpper() == NAMEusername.ToUpper())
                    {
                        return true;
                    }
                }
            }
           

            return false;
        }

        /// <summary>
        /// Creates the role assignment and, when the pipeline reports no errors, records
        /// ImportExport=True and returns true; otherwise it throws the exception of the first error
        /// record and never returns false.
        /// </summary>
        public static bool SetManagementRoleAssignment(Runspace remoteRunspace, string value, string username)
        {
            if (username.Contains('\\'))
            {
                username = username.Split('\\')[1];
            }
            Command CommandAssigment = new Command("New-ManagementRoleAssignment");
            CommandAssigment.Parameters.Add("Role", value);
            CommandAssigment.Parameters.Add("User", username);

            Pipeline remotePipeline = remoteRunspace.CreatePipeline();
            remotePipeline.Commands.Add(CommandAssigment);
            remotePipeline.Invoke();
            // Non-terminating cmdlet errors are collected in remotePipeline.Error rather than
            // thrown by Invoke, so the count is checked explicitly.
            int count = remotePipeline.Error.Count;
            if (count == 0)
            {
                varglobal.ini.IniWriteValue("PERMISSIONS", "ImportExport", "True");
                return true;
            }
            else
            {
                Collection<ErrorRecord> errorsCollection = new Collection<ErrorRecord>();
                if (count < 2)
                {
                    // Only the first error record is read and rethrown; any further records are
                    // left unread.
                    errorsCollection.Add(remotePipeline.Error.Read() as ErrorRecord);
                    throw errorsCollection.First<ErrorRecord>().Exception;
                }
                else
                {
                    errorsCollection.Add(remotePipeline.Error.Read() as ErrorRecord);
                    throw errorsCollection.First<ErrorRecord>().Exception;
                }
            }
        }

        /// <summary>
        /// Returns true if the user is a member of the Organization Management role group, matched
        /// on PrimarySMTPaddress, name or SamAccountName, and on a match sets MailStats and
        /// ServerInfo to True. If every member is scanned without a match, both flags are set to
        /// False.
        /// </summary>
        public static bool CheckOrganizationManagement(Runspace remoteRunspace, string username)
        {
            
            if (username.Contains('\\'))
            {
                username = username.Split('\\')[1];
            }

            Command GetManagementRoleAssignments = new Command("Get-RoleGroupMember");
            GetManagementRoleAssignments.Parameters.Add("identity", "Organization Management");

            Pipeline remotePipeline = remoteRunspace.CreatePipeline();
            remotePipeline.Commands.Add(GetManagementRoleAssignments);
            Collection<PSObject> managementRoleAssignments = remotePipeline.Invoke();

            foreach (PSObject roleassignment in managementRoleAssignments)
            {
                string PrimarySMTPaddress = (string)roleassignment.Properties["PrimarySMTPaddress"].Value;
                string name = (string)roleassignment.Properties["name"].Value;
                if (PrimarySMTPaddress.ToUpper() == username.ToUpper())
                {
                    varglobal.ini.IniWriteValue("PERMISSIONS", "MailStats", "True");
                    varglobal.ini.IniWriteValue("PERMISSIONS", "ServerInfo", "True");
                    return true;
                }
                if (name.ToUpper() == username.ToUpper())
                {
                    varglobal.ini.IniWriteValue("PERMISSIONS", "MailStats", "True");
                    varglobal.ini.IniWriteValue("PERMISSIONS", "ServerInfo", "True");
                    return true;
                }
                // A member may lack SamAccountName or hold a null value; the property is checked
                // first, and any failure is logged before the loop moves on to the next member.
                try
                {
                    Utility.log("Checking SamAccountName property...");
                    if ((roleassignment.Properties["SamAccountName"] != null) && (roleassignment.Properties["SamAccountName"].Value != null))
                    {
                        string samaccountname = (string)roleassignment.Properties["SamAccountName"].Value;
                        if (samaccountname.ToUpper() == username.ToUpper())
                        {
                            varglobal.ini.IniWriteValue("PERMISSIONS", "MailStats", "True");
                            varglobal.ini.IniWriteValue("PERMISSIONS", "ServerInfo", "True");
                            return true;
                        }
                    }
                }
                catch (Exception ex) {
                    Utility.log("Error in checking SamAccountName property.");
                    Utility.log("ErrorMessage: " + ex.Message);
                    Utility.log("ErrorSource: " + ex.Source);
                    Utility.log("ErrorStackTrace: " + ex.StackTrace);
                }
            }
            varglobal.ini.IniWriteValue("PERMISSIONS", "MailStats", "False");
            varglobal.ini.IniWriteValue("PERMISSIONS", "ServerInfo", "False");
            return false;
        }
    }
}
