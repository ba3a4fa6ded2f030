using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Daldevel.Extensions;
using Daldevel.RemoteDesktopManager.Business.CSV;
using Daldevel.RemoteDesktopManager.Business.Interfaces;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public abstract partial class DatabaseConnectionDataSource : BaseConnectionDataSource, IDatabaseUpdater, IDatabaseConnectionDataSource
    {
        public MultiVaultSearchItemData[] ParseWildCard(string text)
        {
            var searchedField = new[] { SearchField.Name, SearchField.Group, SearchField.Host, SearchField.Username, SearchField.Domain, SearchField.Credentials };

            var items = new List<MultiVaultSearchItemData>();

            if (text.Length == 0)
            {
                return items.ToArray();
            }

            if (!text.Contains(":"))
            {
                foreach (var searchField in searchedField)
                {
                    items.Add(new MultiVaultSearchItemData(searchField, text));
                }

                return items.ToArray();
            }

            var values = this.ParseTextByQuotationMarks(text);
            var value = String.Join(" ", values);

            if (value.StartsWith("name:", StringComparison.Ordinal))
            {
                items.Add(new MultiVaultSearchItemData(SearchField.Name, value.Substring("name:".Length)));
            }
            else if (value.StartsWith("host:", StringComparison.Ordinal))
            {
                items.Add(new MultiVaultSearchItemData(SearchField.Host, value.Substring("host:".Length)));
            }
            else if (value.StartsWith("group:", StringComparison.Ordinal))
            {
                items.Add(new MultiVaultSearchItemData(SearchField.Group, value.Substring("group:".Length)));
            }
            else if (value.StartsWith("domain:", StringComparison.Ordinal))
            {
                items.Add(new MultiVaultSearchItemData(SearchField.Domain, value.Substring("domain:".Length)));
            }
            else if (value.StartsWith("credentials:", StringComparison.Ordinal))
            {
                items.Add(new MultiVaultSearchItemData(SearchField.Credentials, value.Substring("credentials:".Length)));
            }
            else if (value.StartsWith("username:", StringComparison.Ordinal))
            {
                items.Add(new MultiVaultSearchItemData(SearchField.Username, value.Substring("username:".Length)));
            }
            else
            {
                string[] val = value.Split(new char[] { ':' });
                if (val.Length > 0)
                {
                    items.Add(new MultiVaultSearchItemData(SearchField.Name, val[0]));
                }
                else
                {
                    foreach (var searchField in searchedField)
                    {
                        items.Add(new MultiVaultSearchItemData(searchField, text));
                    }

                }
            }

            items.RemoveAll(item => string.IsNullOrEmpty(item.Value.TrimEnd().TrimStart()));

            return items.ToArray();
        }

        public SearchResult<Connection> DoWildCardSearch(string text, ConnectionType? type, int startIndex, int count)
        {
            return DoWildCardSearch(this.RootSession, text, type, startIndex, count);
        }

        public SearchResult<Connection> DoWildCardSearch(Session session, string text, ConnectionType? type, int startIndex, int count)
        {
            var result = new SearchResult<Connection>();

            if (session == null || string.IsNullOrEmpty(text))
            {
                return result;
            }

            var items = this.ParseWildCard(text);

            if (items.Length == 0)
            {
                return result;
            }

            IEnumerable<Connection> connections = this.GetConnections(session, true);

#if DEBUG
            var sw = new System.Diagnostics.Stopwatch();
            var swall = new System.Diagnostics.Stopwatch();
            swall.Start();
            sw.Start();
#endif

            foreach (var item in items)
            {
                switch (item.SearchField)
                {
                    case (SearchField.Name):
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            if (item.Value.Length > 1 && item.Value.StartsWith("*") && item.Value.EndsWith("*"))
                            {
                                string sLower = item.Value.ToLower().Substring(1, item.Value.Length - 2);
                                connections = connections.Where(cn => cn.Name.ToLower().IndexOf(sLower) > -1);
                            }
                            else if (item.Value.StartsWith("*"))
                            {
                                item.Value = item.Value.Substring(1);
                                connections = connections.Where(cn => cn.Name.ToLower().EndsWith(item.Value.ToLower()));
                            }
                            else if (item.Value.EndsWith("*"))
                            {
                                item.Value = item.Value.Substring(0, item.Value.Length - 1);
                                connections = connections.Where(cn => cn.Name.ToLower().StartsWith(item.Value.ToLower()));
                            }
                            else
                            {
                                connections = connections.Where(cn => cn.Name.ToLower() == item.Value.ToLower());
                            }
                        }

                        break;
                    case SearchField.Group:
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            if (item.Value.Length > 1 && item.Value.StartsWith("*") && item.Value.EndsWith("*"))
                            {
                                item.Value = item.Value.Substring(1, item.Value.Length - 2);
                                connections = connections.Where(cn => cn.Group.ToLower().Contains(item.Value.ToLower()));
                            }
                            else if (item.Value.StartsWith("*"))
                            {
                                item.Value = item.Value.Substring(1);
                                connections = connections.Where(cn => cn.Group.ToLower().EndsWith(item.Value.ToLower()));
                            }
                            else if (item.Value.EndsWith("*"))
                            {
                                item.Value = item.Value.Substring(0, item.Value.Length - 1);
                                connections = connections.Where(cn => cn.Group.ToLower().StartsWith(item.Value.ToLower()));
                            }
                            else
                            {
                                connections = connections.Where(cn => cn.Group.ToLower() == item.Value.ToLower());
                            }
                        }

                        break;
                    default:
                        connections = new List<Connection>();
                        continue;
                }
            }

            if (type != null)
            {
                var connectionType = type.Value;
                connections = connections.Where(cn => cn.ConnectionType == connectionType);
            }

#if DEBUG
            sw.Stop();
            Console.WriteLine("TestPerf duration at beginning -> " + sw.ElapsedMilliseconds);
            sw.Reset();
            sw.Start();
#endif

            result.TotalCount = connections.Count();
            result.Items = connections.Skip(startIndex).Take(count).ToArray();

#if DEBUG
            sw.Stop();
            Console.WriteLine("TestPerf duration at toArray() -> " + sw.ElapsedMilliseconds);
            sw.Reset();
            sw.Start();
            swall.Stop();

            Console.WriteLine("TestPerf Total duration at with ToArray() -> " + swall.ElapsedMilliseconds);
            swall.Reset();
            Console.WriteLine("*******************************************");
#endif


            return result;
        }
    }
}
