using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Cyleno.Backup.Common;
using Cyleno.Backup.EnterpriseCollector.Common;
using Cyleno.Backup.Interaction.Reporting;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.EnterpriseCollector.Example
{
    /// <summary>
    /// Connects to a backup server through CCollectorHost, opens a session and runs one call (log: EnterpriseCollector.log
    /// in LogFactory.LogFolder):
    /// EnterpriseCollectorExample.exe HOST PORT                                  version, adapter, session, keep-alive
    ///   | HOST PORT collect TABLE FIELD,FIELD [STARTUSN]                         changes of a table since STARTUSN
    ///   | HOST PORT browse HostsAndClusters|VmsAndTemplates                      the infrastructure tree
    ///   | HOST PORT IVbSrvXxx.Method [ARGS...]                                   any call of the session's services
    /// Arguments are converted to the parameter's type; string lists and entity types are comma-separated, a file
    /// restore spec is OIB[:REASON[:PATH,PATH]], an enterprise server CONNECTED,NAME,URL.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: EnterpriseCollectorExample.exe HOST PORT [collect TABLE FIELDS [STARTUSN] | browse VIEW | INTERFACE.METHOD ARGS...]");
                return 2;
            }
            LogFactory.InitializeComponentLog("EnterpriseCollector.log");
            IVbSrvSession session = null;
            try
            {
                IVbSrvService service = CCollectorHost.Connect(args[0], args[0], int.Parse(args[1]), null);
                Console.WriteLine("Server version {0}, adapter {1}", service.GetSrvVersion(), service.GetType().FullName);
                session = service.OpenSession();
                Console.WriteLine("Session {0}", session.SessionUID);
                session.ClientSponsor.KeepAlive();
                if (args.Length == 2)
                    return 0;
                if (args[2] == "collect")
                    Collect(session, args[3], args[4].Split(','), args.Length > 5 ? ulong.Parse(args[5]) : 0);
                else if (args[2] == "browse")
                    Browse(session.GetHierarchyBrowserService(), (int)Enum.Parse(typeof(EHierarchyView), args[3]));
                else
                    Call(session, args[2], args.Skip(3).ToArray());
                return 0;
            }
            catch (Exception ex)
            {
                ex = ex is TargetInvocationException ? ex.InnerException : ex;
                Console.WriteLine("ERROR {0}: {1}", ex.GetType().Name, ex.Message);
                return 1;
            }
            finally
            {
                if (session != null)
                    session.Close();
            }
        }

        private static void Collect(IVbSrvSession session, string table, string[] fields, ulong startUsn)
        {
            IVbSrvDbExporter exporter = session.CreateDbExporter();
            ulong highest = exporter.HighestUsn;
            Console.WriteLine("Database {0}, UTC offset {1}, highest USN {2}", exporter.DbInstanceUid, exporter.UtcOffset, highest);
            IVbSrvDbTableExporter feeder = exporter.GetTableDataFeeder(table, fields, new string[0], startUsn, highest);
            Print(feeder.GetUpdatedOrChangedData());
            foreach (Guid id in feeder.GetDeletedObjects())
                Console.WriteLine("deleted {0}", id);
            ((IDisposable)feeder).Dispose();
            exporter.ClientSponsor.KeepAlive();
            exporter.Close();
        }

        private static void Browse(IVbSrvHierarchyBrowserService browser, int view)
        {
            Guid viewId = browser.InitView(view);
            foreach (Cyleno.Backup.Model.CHierarchyEntity server in browser.GetServers(viewId))
                Browse(browser, viewId, server, "");
        }

        private static void Browse(IVbSrvHierarchyBrowserService browser, Guid viewId, Cyleno.Backup.Model.CHierarchyEntity entity, string indent)
        {
            Console.WriteLine("{0}{1} ({2}, {3}, {4})", indent, entity.Name, entity.Type, entity.Reference, entity.Platform);
            if (entity.hasChilds)
                foreach (Cyleno.Backup.Model.CHierarchyEntity child in browser.GetChildren(viewId, entity))
                    Browse(browser, viewId, child, indent + "  ");
        }

        /// <summary>
        /// Calls INTERFACE.METHOD on the session's service of that interface (the lease service is the file
        /// restore service's), then prints the result and the out parameters.
        /// </summary>
        private static void Call(IVbSrvSession session, string call, string[] args)
        {
            string[] names = call.Split('.');
            Type type = typeof(IVbSrvService).Assembly.GetType(typeof(IVbSrvService).Namespace + "." + names[0], true);
            MethodInfo method = type.GetMethod(names[1]);
            object target = type == typeof(IVbSrvSession) ? session
                : type == typeof(IVbSrvLeaseService) ? session.GetFileRestoreService()
                : typeof(IVbSrvSession).GetMethods().First(m => m.ReturnType == type).Invoke(session, null);
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = parameters.Select((p, i) => p.IsOut ? null : Convert(args[i], p.ParameterType)).ToArray();
            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void))
                Print(result);
            for (int i = 0; i < parameters.Length; i++)
                if (parameters[i].IsOut)
                    Console.WriteLine("{0} = {1}", parameters[i].Name, values[i]);
        }

        private static object Convert(string text, Type type)
        {
            if (type == typeof(string[]))
                return text.Split(',');
            if (type == typeof(ArrayList))
                return new ArrayList(text.Split(',').Select(t => (object)(int)Enum.Parse(typeof(HierarchyEntityTypes), t)).ToArray());
            if (type == typeof(CVbSrvEntServerInfo))
            {
                string[] parts = text.Split(',');
                return new CVbSrvEntServerInfo(bool.Parse(parts[0]), parts[1], parts[2]);
            }
            if (type == typeof(object))
            {
                string[] parts = text.Split(':');
                return new CFileLevelRestoreSpec
                {
                    OibId = new Guid(parts[0]),
                    Reason = parts.Length > 1 ? parts[1] : "",
                    Items = parts.Length > 2 ? parts[2].Split(',') : new string[0],
                };
            }
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }

        /// <summary>
        /// A nested object (a job item's entity) by its name.
        /// </summary>
        private static object Text(object value)
        {
            PropertyInfo name = value == null || value is string ? null : value.GetType().GetProperty("Name");
            return name != null ? name.GetValue(value) : value;
        }

        private static void Print(object result)
        {
            if (result is DataTable table)
            {
                Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                    Console.WriteLine(string.Join("\t", row.ItemArray));
            }
            else if (result is IDictionary dictionary)
            {
                foreach (DictionaryEntry entry in dictionary)
                    Console.WriteLine("{0}: {1}", entry.Key, entry.Value is string[] lines ? string.Join("; ", lines) : entry.Value);
            }
            else if (result is IEnumerable items && !(result is string))
            {
                foreach (object item in items)
                    Print(item);
            }
            else if (result == null || result is string || result.GetType().IsPrimitive || result is Guid || result is TimeSpan || result is DateTime || result is Version)
            {
                Console.WriteLine(result ?? "null");
            }
            else
            {
                Console.WriteLine(string.Join(", ", result.GetType().GetProperties().Select(p => p.Name + "=" + Text(p.GetValue(result)))));
            }
        }
    }
}
