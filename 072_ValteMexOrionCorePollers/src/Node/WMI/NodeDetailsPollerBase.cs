/*
 * Collects basic Windows node details over WMI into a WinNodeDetailsResult, using one connection
 * for every query of a poll. DoPoll opens the connection and stores it in a field that Query
 * reads, so Query works only while DoPoll's using block is active. Each query entry maps a WMI
 * class, with an optional condition, to a set of property readers; Query selects just those
 * properties and hands each row to every reader. A first batch reads the operating system,
 * processor and computer system, and a second batch uses the domain found by the first to read NT
 * domain data and, when enabled, MAC addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
    public abstract class NodeDetailsPollerBase : NodePollerBase
    {
        /// <summary>
        /// Set by DoPoll when it opens the connection, and passed to every Manager.Query call in
        /// Query; it is not cleared afterwards.
        /// </summary>
        private WmiConnection chachedConnection;

        /// <summary>
        /// Subclasses supply each map from a selected WMI property name to an action that copies
        /// that property from a row into the result; the keys also become the SELECT field list.
        /// </summary>
        protected abstract Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>> DictActAddOperatingSystem();
        protected abstract Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>> DictActAddComputerSystem();
        protected abstract Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>> DictActAddNtDomain();

        /// <summary>
        /// The result type name passed to the base is the name of the WinNodeDetailsResult class.
        /// </summary>
        protected NodeDetailsPollerBase(string pollerType)
            : base(pollerType, typeof (WinNodeDetailsResult).Name)
        {
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new WinNodeDetailsResult();
        }

        protected Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>> DictActAddProcessor()
        {
            // Each processor row assigns Description again, so with several processors the last
            // row read wins; a Caption of "X" becomes "Hardware: X".
            return new Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>>
                    {
                        {
                            "Caption", (result, reader) =>
                                           result.Description = "Hardware: " + reader.ReadValue<string>("Caption")
                        }
                    };
        }

        protected Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>> DictActAddMacAddresses()
        {
            return new Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>>
                    {
                        {
                            "MACAddress", (result, reader) =>
                                              {                                                  
                                                    // An adapter whose MAC address TryParse turns into
                                                    // null or empty is skipped; each other adapter row
                                                    // adds one entry, so the list grows across rows.
                                                    string mac = MacAddressesHelper.TryParse(reader.ReadValue<string>("MACAddress"));
                                                  if (!string.IsNullOrEmpty(mac))
                                                  result.MAC.Add(mac);
                                                  
                                              }
                        }
                    };
        }

        /// <summary>
        /// Turns each single quote into backslash-quote so the value stays inside the single-quoted
        /// literal in the Win32_NTDomain condition; for example, ab'c becomes ab\'c, and null stays
        /// null.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            return value == null ? null : value.Replace("'", "\\'");
        }

        /// <summary>
        /// Each key is a string array: element 0 is the WMI class name and an optional non-empty
        /// element 1 is a WHERE condition. Each value maps the selected properties to the actions
        /// that store them in the result.
        /// </summary>
        protected void Query(WinNodeDetailsResult result, Dictionary<string[], Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>>> queries)
        {            
            foreach (var i in queries)
            {
                string cn = i.Key[0];
                
                if (log.IsDebugEnabled)
                {
                    log.DebugFormat("Query() classname {0}.", cn);
                }

                // A class with a null reader map is logged and skipped, so no query is sent for
                // it.
                if (i.Value == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.DebugFormat("Query() query is empty.");
                    }
                    continue;
                }                

                string[] fields = i.Value.Select(field => field.Key).ToArray();                
   
                SelectQuery query = WmiQueryBuilder.GetSelectQuery(cn,fields);

                // The condition is added only when the key has a second, non-empty element; keys
                // with just a class name query every instance.
                if (i.Key.Count() > 1 && !string.IsNullOrEmpty(i.Key[1]))
                {
                    WmiQueryBuilder.AddCondition(query, i.Key[1], WmiQueryBuilder.WQLConditionType.Or);
                }


                WmiRequest request = CreateWmiRequest(query);

                Func<string, bool> isNull;
                using (var reader = Manager.Query(request, chachedConnection))                    
                {
                    while (reader.Read())
                    {
                        var fieldsdb = fields;
                        isNull = col => reader[col] == null;

                        // If any selected property is null in a row, the whole row is skipped and
                        // none of its actions run, so one missing value drops every value in that
                        // row.
                        if (fieldsdb.Where(isNull).Count() > 0)
                        {
                            log.VerboseFormat("Query() Ignoring null results.");
                            continue;
                        }

                        // Every action in the map runs once per remaining row, so scalar fields
                        // keep the value from the last row while list fields build up.
                        foreach (var f in i.Value)
                        {
                            f.Value(result, reader);
                        }
                    }
                }                               
            }            
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            if (log.IsDebugEnabled)
            {
                log.DebugFormat("Job for {0} starting.", Settings.TargetIP);
            }

            // Settings of any type other than NodeDetailsPollerSettings, and null, are rejected
            // before any WMI work starts.
            if (pollerSettings == null || !(pollerSettings is NodeDetailsPollerSettings))
            {
                throw new System.ArgumentException("Argument pollerSettings is not NodeDetailsPollerSettings.");
            }

            var settings = (NodeDetailsPollerSettings) pollerSettings;

            WinNodeDetailsResult result = new WinNodeDetailsResult();

            try
            {
                WmiRequest request = CreateWmiRequest(null);
                // The opened connection is stored in the shared field so Query can reuse it, and
                // it is disposed when this block ends.
                using (var connection = chachedConnection = Manager.OpenConnection(request))
                {
                    // Basic collection OS, FQDN and processor description required
                    // 16.4.4.1 PR-84574
                    var queries = new Dictionary<string[], Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>>>
                                      {
                                          {
                                              new[]
                                                  {
                                                      "Win32_OperatingSystem",
                                                  }, DictActAddOperatingSystem()
                                          },
                                          {
                                              new[]
                                                  {
                                                      "Win32_Processor",
                                                  }, DictActAddProcessor()
                                          },
                                          {
                                              new[]
                                                  {
                                                      "Win32_ComputerSystem",
                                                  }, DictActAddComputerSystem()
                                          }
                                      };

                    // This batch must run first, because the Win32_NTDomain condition below is
                    // built from result.Domain, which only one of this batch's readers can have
                    // filled.
                    Query(result, queries);

                    // Found domain, get NT domain information. This could potentially fail,
                    // but does not throw an exception
                    queries = new Dictionary<string[], Dictionary<string, Action<WinNodeDetailsResult, System.Data.IDataReader>>>
                                  {
                                      {
                                          new[]
                                              {
                                                  "Win32_NTDomain",
                                                  string.Format("DnsForestName = '{0}'", EscapeWqlString(result.Domain))
                                              },
                                          DictActAddNtDomain()
                                          }
                                      };

                    // Collect MAC addresses
                    if (settings.CollectMAC)
                    {
                        // The MAC query carries no condition, so every Win32_NetworkAdapter row is
                        // read.
                        queries.Add(new[]
                                       {
                                           "Win32_NetworkAdapter"
                                       }, DictActAddMacAddresses());

                    }

                    Query(result, queries);
                    // GoodResult is set only after both batches finish without throwing.
                    result.Outcome = ResultState.GoodResult;
                }
            }
            catch (ValteMex.Net.WMI.WmiExceptionBase wex)
            {
                // WMI errors are logged and passed on to the caller instead of producing a
                // BadResult.
                log.Debug("WMI error detected:", wex);
                throw wex;
            }
            catch (System.Exception ex)
            {
                // Any other failure is logged and turned into a BadResult; the result is still
                // returned, with whatever fields were filled before the error.
                result.Outcome = ResultState.BadResult;
                log.ErrorFormat("NodeDetailsPollerBase.DoPoll(...) encountered an error, exception: {0}", ex);
            }

            return result;
        }
    }
}
