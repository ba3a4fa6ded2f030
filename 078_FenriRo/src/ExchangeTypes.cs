using System;
using System.Management.Automation;

namespace FenriRo
{
    /// <summary>
    /// The mail server's results read from the PSObjects its commands return, by property name.
    /// </summary>
    internal static class PSValue
    {
        internal static string Text(PSObject o, string name)
        {
            PSPropertyInfo p = o.Properties[name];
            return p == null || p.Value == null ? null : p.Value.ToString();
        }

        internal static int Number(PSObject o, string name)
        {
            int n;
            int.TryParse(Text(o, name), out n);
            return n;
        }
    }

    internal class ExchangeServer
    {
        public string name, site, serverrole, edition, admindisplayversion;

        public static explicit operator ExchangeServer(PSObject o)
        {
            return new ExchangeServer
            {
                name = PSValue.Text(o, "Name"),
                site = PSValue.Text(o, "Site"),
                serverrole = PSValue.Text(o, "ServerRole"),
                edition = PSValue.Text(o, "Edition"),
                admindisplayversion = PSValue.Text(o, "AdminDisplayVersion")
            };
        }
    }

    internal class ExchangeDatabase
    {
        public string edbfilepath, logfolderpath;

        public static explicit operator ExchangeDatabase(PSObject o)
        {
            return new ExchangeDatabase { edbfilepath = PSValue.Text(o, "EdbFilePath"), logfolderpath = PSValue.Text(o, "LogFolderPath") };
        }
    }

    internal class Mailbox
    {
        public string name, guid, database;

        public static explicit operator Mailbox(PSObject o)
        {
            return new Mailbox { name = PSValue.Text(o, "Name"), guid = PSValue.Text(o, "Guid"), database = PSValue.Text(o, "Database") };
        }
    }

    internal class MailboxStatistics
    {
        public string totalitemsize, totaldeleteditemsize;
        public int itemcount, deleteditemcount;

        public static explicit operator MailboxStatistics(PSObject o)
        {
            return new MailboxStatistics
            {
                totalitemsize = PSValue.Text(o, "TotalItemSize"),
                totaldeleteditemsize = PSValue.Text(o, "TotalDeletedItemSize"),
                itemcount = PSValue.Number(o, "ItemCount"),
                deleteditemcount = PSValue.Number(o, "DeletedItemCount")
            };
        }
    }

    internal class MailboxExportRequest
    {
        public string identity;

        public static explicit operator MailboxExportRequest(PSObject o)
        {
            return new MailboxExportRequest { identity = PSValue.Text(o, "Identity") };
        }
    }

    internal class MailboxImportRequest
    {
        public string identity;

        public static explicit operator MailboxImportRequest(PSObject o)
        {
            return new MailboxImportRequest { identity = PSValue.Text(o, "Identity") };
        }
    }

    internal class MailboxRequestStatistics
    {
        public string Status, Message, FailureType, FailureCode;
        public int PercentComplete;

        protected void Read(PSObject o)
        {
            Status = PSValue.Text(o, "Status");
            PercentComplete = PSValue.Number(o, "PercentComplete");
            Message = PSValue.Text(o, "Message");
            FailureType = PSValue.Text(o, "FailureType");
            FailureCode = PSValue.Text(o, "FailureCode");
        }
    }

    internal class MailboxExportRequestStatistics : MailboxRequestStatistics
    {
        public static explicit operator MailboxExportRequestStatistics(PSObject o)
        {
            var s = new MailboxExportRequestStatistics();
            s.Read(o);
            return s;
        }
    }

    internal class MailboxImportRequestStatistics : MailboxRequestStatistics
    {
        public static explicit operator MailboxImportRequestStatistics(PSObject o)
        {
            var s = new MailboxImportRequestStatistics();
            s.Read(o);
            return s;
        }
    }
}
