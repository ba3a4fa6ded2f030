using System.IO;
using Xunit;

namespace SelroLia.Tests
{
    /// <summary>
    /// The jobs of 077_SelroLia, whose scripts run in the PowerShell stand-in and call back into its classes.
    /// </summary>
    public class SelroLiaTests : MailServer
    {
        private string Backup(string share, string accounts = "alice,bob,carol")
        {
            return Command("077_SelroLia.exe", "BACKUP", "/singlethread:no /accounts:" + accounts + " /folder:" + share);
        }

        [Fact]
        public void ListWritesMailboxesWithTheirSizes()
        {
            string ini = Command("077_SelroLia.exe", "LIST", "");

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.Equal("ex01", Value(ini, "STATUS", "ExchangeServerName"));
            Assert.Equal("alice,bob,carol", Value(ini, "LIST", "Mailboxes"));
            Assert.Equal("25776|51200|12500", Value(ini, "LIST", "TotalItemSize"));
            Assert.Equal("8000|0|0", Value(ini, "LIST", "DeletedItemSize"));
            Assert.Equal("3|1|3", Value(ini, "LIST", "ItemCount"));
            Assert.Equal("True", Value(ini, "PERMISSIONS", "ImportExport"));
        }

        [Fact]
        public void ListByAUserWithoutTheImportExportRoleFails()
        {
            string ini = Start77("LIST", "/user:helpdesk /password:desk");

            Assert.Equal("E", Value(ini, "STATUS", "Result"));
            Assert.Equal("NOADMINUSER_ERROR", Value(ini, "STATUS", "ErrorID"));
            Assert.Equal("False", Value(ini, "PERMISSIONS", "ImportExport"));
            Assert.Equal("True", Value(ini, "PERMISSIONS", "MailStats"));
        }

        private string Start77(string command, string credentials)
        {
            string status = Path.Combine(Folder, command + ".ini");
            Start("077_SelroLia.exe", "/source:" + Source("ex01", command) + " /command:" + command + " /servername:ex01 /domainname:corp.local " + credentials + " /statusfilename:" + status);
            return File.ReadAllText(status);
        }

        [Fact]
        public void BackupExportsEveryMailboxWithItsFileSize()
        {
            string ini = Backup(Share("backup"));

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.Equal("100", Value(ini, "STATUS", "Progress"));
            long size = new FileInfo(Path.Combine(Folder, "backup", "carol.pst")).Length;
            Assert.Equal("Completed|" + size, Value(ini, "BACKUP", "Status_carol"));
            Assert.Contains("Invoice 1042", File.ReadAllText(Path.Combine(Folder, "backup", "bob.pst")));
        }

        [Fact]
        public void BackupOfAnUnknownMailboxFails()
        {
            string ini = Backup(Share("backup"), "alice,zed");

            Assert.Equal("E", Value(ini, "STATUS", "Result"));
            Assert.Contains("'zed' couldn't be found", Value(ini, "STATUS", "Error"));
        }

        [Fact]
        public void SingleThreadBackupEndsWhenOneExportFails()
        {
            string share = Share("backup");
            Directory.CreateDirectory(Path.Combine(Folder, "backup", "bob.pst"));

            string ini = Command("077_SelroLia.exe", "BACKUP", "/singlethread:yes /accounts:alice,bob /folder:" + share);

            Assert.Equal("EXP_ERR", Value(ini, "STATUS", "ErrorID"));
            Assert.StartsWith("Failed|", Value(ini, "BACKUP", "Status_bob"));
        }

        [Fact]
        public void SingleRestoreImportsOneFileIntoTheTargetFolder()
        {
            string share = Share("backup");
            Backup(share);

            string ini = Command("077_SelroLia.exe", "SINGLERESTORE", "/singleimportmailbox:bob /restorefolder:Restored /folder:" + share + "\\alice.pst");

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            Assert.StartsWith("Completed|", Value(ini, "SINGLERESTORE", "Status_bob"));
            Assert.Contains("<folder Name=\"Restored/Sent Items\">", File.ReadAllText(Store));
        }

        [Fact]
        public void MultiRestoreImportsEveryFileIntoItsMailbox()
        {
            string share = Share("backup");
            Backup(share);

            string ini = Command("077_SelroLia.exe", "MULTIRESTORE", "/restorefolder:Restored /folder:" + share);

            Assert.Equal("O", Value(ini, "STATUS", "Result"));
            long size = new FileInfo(Path.Combine(Folder, "backup", "bob.pst")).Length;
            Assert.Equal("Completed|" + size, Value(ini, "MULTIRESTORE", "Status_bob"));
            Assert.Equal("6|2|6", Value(Command("077_SelroLia.exe", "LIST", ""), "LIST", "ItemCount"));
        }

        [Fact]
        public void WrongPasswordLeavesTheSessionClosed()
        {
            string ini = Command("077_SelroLia.exe", "LIST", "", password: "wrong");

            Assert.Equal("E", Value(ini, "STATUS", "Result"));
            Assert.Equal("SESSION_ERROR", Value(ini, "STATUS", "ErrorID"));
            Assert.Contains("Access is denied", Value(ini, "STATUS", "Error"));
        }

        [Fact]
        public void BadSourceHashRunsNothing()
        {
            string ini = Command("077_SelroLia.exe", "BACKUP", "/accounts:alice /folder:" + Share("backup"), source: Source("ex01", "LIST"));

            Assert.Equal("", ini);
            Assert.False(File.Exists(Path.Combine(Folder, "backup", "alice.pst")));
        }
    }
}
