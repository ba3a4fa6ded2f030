using System.IO;
using Xunit;

namespace SelroLia.Tests
{
    /// <summary>
    /// The jobs of 078_FenriRo, one command line each, against the three mailboxes alice, bob and carol.
    /// </summary>
    public class FenriRoTests : MailServer
    {
        private const string Guids = "0b2f4a71-5c3e-4d7a-9f10-2a6b8c1d3e01,6d1c9e22-8a47-4b3f-b2e5-7f0a9c4d5e02,a93e0f54-2b18-4c6d-8e7f-1d2c3b4a5f03";

        private string Backup(string share, string excludeDeleted = "no")
        {
            return Command("078_FenriRo.exe", "BACKUP", "/includechilddomains:no /excludedeleteditems:" + excludeDeleted + " /onlyinboxandsent:no /folder:" + share +
                " /accounts:" + Guids + " /mailboxnames:alice»bob»carol");
        }

        [Fact]
        public void BackupWithoutDeletedItemsLeavesThemOut()
        {
            Backup(Share("backup"), "yes");

            string pst = File.ReadAllText(Path.Combine(Folder, "backup", "alice.pst"));
            Assert.Contains("Quarterly report", pst);
            Assert.DoesNotContain("Old newsletter", pst);
        }

        [Fact]
        public void ListWritesMailboxesStatisticsAndServer()
        {
            string ini = Command("078_FenriRo.exe", "LIST", "/includechilddomains:no");

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.Equal("ex01", Value(ini, "STATUS", "ExchangeServerName"));
            Assert.Equal("alice»bob»carol", Value(ini, "LIST", "Mailboxes"));
            Assert.Equal(Guids, Value(ini, "LIST", "Guids"));
            Assert.Equal("3|1|3", Value(ini, "LIST", "ItemCount"));
            Assert.Equal("25.172 KB (25,776 bytes)|50 KB (51,200 bytes)|12.207 KB (12,500 bytes)", Value(ini, "LIST", "TotalItemSize"));
            Assert.Equal("True", Value(ini, "PERMISSIONS", "ImportExport"));
        }

        [Fact]
        public void BackupExportsEveryMailboxToItsFile()
        {
            string share = Share("backup");

            string ini = Backup(share);

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.Equal("Completed|100", Value(ini, "MAILBOXES_PROGRESS", "Status_carol"));
            string pst = File.ReadAllText(Path.Combine(Folder, "backup", "alice.pst"));
            Assert.Contains("Quarterly report", pst);
            Assert.Contains("Old newsletter", pst);
            Assert.True(File.Exists(Path.Combine(Folder, "backup", "bob.pst")));
        }

        [Fact]
        public void SingleRestoreImportsOneFileIntoTheTargetFolder()
        {
            string share = Share("backup");
            Backup(share);

            string ini = Command("078_FenriRo.exe", "SINGLERESTORE", "/singleimportmailbox:bob /restorefolder:Restored /folder:" + share + "\\alice.pst");

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.Equal("Completed", Value(ini, "SINGLERESTORE", "Status_bob"));
            string store = File.ReadAllText(Store);
            Assert.Contains("<folder Name=\"Restored/Inbox\">", store);
        }

        [Fact]
        public void MultiRestoreImportsEveryFileOfTheFolderIntoItsMailbox()
        {
            string share = Share("backup");
            Backup(share);

            string ini = Command("078_FenriRo.exe", "MULTIRESTORE", "/restorefolder:Restored /folder:" + share);

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.Equal("Completed", Value(ini, "MULTIRESTORE", "Status_alice"));
            Assert.Equal("Completed", Value(ini, "MULTIRESTORE", "Status_carol"));
            string list = Command("078_FenriRo.exe", "LIST", "/includechilddomains:no");
            Assert.Equal("6|2|6", Value(list, "LIST", "ItemCount"));
        }

        [Fact]
        public void RestoreOfAMissingFileIsReportedAsFailed()
        {
            string ini = Command("078_FenriRo.exe", "SINGLERESTORE", "/singleimportmailbox:bob /restorefolder:Restored /folder:" + Share("none") + "\\bob.pst");

            Assert.Equal("E", Value(ini, "STATUS", "Result"));
            Assert.StartsWith("Failed|100|Unable to open PST file", Value(ini, "MAILBOXES_STATUS", "Restore_bob"));
        }

        [Fact]
        public void ListByAUserWhoMayNotAssignRolesFails()
        {
            string status = System.IO.Path.Combine(Folder, "LIST.ini");
            Start("078_FenriRo.exe", "/source:" + Source("ex01", "LIST") + " /command:LIST /servername:ex01 /domainname:corp.local /user:helpdesk /password:desk /includechilddomains:no /statusfilename:" + status);
            string ini = System.IO.File.ReadAllText(status);

            Assert.Equal("E", Value(ini, "STATUS", "Result"));
            Assert.Contains("isn't assigned to any management roles", Value(ini, "STATUS", "Error"));
        }

        [Fact]
        public void WrongPasswordIsRefusedByTheServer()
        {
            string ini = Command("078_FenriRo.exe", "LIST", "/includechilddomains:no", password: "wrong");

            Assert.Equal("E", Value(ini, "STATUS", "Result"));
            Assert.Contains("Access is denied", Value(ini, "STATUS", "Error"));
            Assert.Null(Value(ini, "LIST", "Mailboxes"));
        }

        [Fact]
        public void BadSourceHashRunsNothing()
        {
            string ini = Command("078_FenriRo.exe", "LIST", "/includechilddomains:no", source: Source("ex02", "LIST"));

            Assert.Null(Value(ini, "STARTING", "CHECK"));
            Assert.Null(Value(ini, "STATUS", "Result"));
        }
    }
}
