/*
 * Reports memory on Cisco devices by walking the free-memory and used-memory subtrees and summing
 * the values over every pool they return. DoPoll gives an Error result when the free walk is
 * empty. Otherwise it sets TotalMemory to free plus used and hands the result to the base
 * PollBuffers. DoInventory checks support with one get-next on both root OIDs and accepts the
 * device only when both answers still lie under their roots. A NoSuchName SNMP error counts as not
 * supported, and any other error propagates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Poller class for SNMP response of Cisco Gen III devices
    /// </summary>
    public class MemoryCiscoGen3 : MemoryCiscoGenBase
    {
        /// <summary>
        /// PollerType for the POLL_METHODS table. The POLL_METHODS was discarded since Adv Poller.
        /// </summary>
        public const string PollerType = "N.Memory.SNMP.CiscoGen3";

        /// <summary>
        /// Gets the poller description
        /// </summary>
        public override PollerDescription Description
        {
            get
            {
                // A new description object is built on every read of this property.
                return new PollerDescription
                {
                    PollerType = MemoryCiscoGen3.PollerType,
                    ResultType = typeof(CiscoMemoryResult).Name
                };
            }
        }

        /// <summary>
        /// Returns an instance of the result object to use for populating with poll results
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new CiscoMemoryResult();
        }

        /// <summary>
        /// Polls the free and used memory of all memory pools
        /// </summary>
        protected override PollerResultBase DoPoll()
        {
            this.LogPoll();

            // Each returned row is one pool's free memory. An empty walk means there is no pool
            // data, which is reported as an Error result with no figures.
            List<COID> result = this.GetSubTree(MemoryCiscoGenBase.FreeMemOID);
            if (result.Count == 0)
            {
                return new CiscoMemoryResult()
                {
                    Outcome = ResultState.Error
                };
            }

            decimal freeMemSum = result.Sum(n => n.NumberValue);

            // The used walk is not checked for emptiness, and an empty list sums to 0. Example:
            // free values 300 and 200 and used values 60 and 40 give a TotalMemory of 600 and a
            // UsedMemory of 100.
            result = this.GetSubTree(MemoryCiscoGenBase.UsedMemOID);

            decimal usedMemSum = result.Sum(n => n.NumberValue);

            var memoryCiscoGen3Result = new CiscoMemoryResult()
            {
                Outcome = ResultState.Success,
                TotalMemory = (double)(freeMemSum + usedMemSum),
                UsedMemory = (double)usedMemSum,
            };

            // The result returned to the caller is whatever PollBuffers returns for this populated
            // object.
            return this.PollBuffers(memoryCiscoGen3Result);
        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                List<COID> cOIDs = GetNextOids(new List<string>
                                {
                                    MemoryCiscoGenBase.FreeMemOID, 
                                    MemoryCiscoGenBase.UsedMemOID
                                });

                // Get-next returns the following OID even when it belongs to another branch, so
                // the prefix checks confirm that each table really has an entry. Anything other
                // than exactly two answers is treated as unsupported.
                if (cOIDs.Count == 2 &&
                    cOIDs[0].OID.StartsWith(MemoryCiscoGenBase.FreeMemOID, StringComparison.OrdinalIgnoreCase) &&
                    cOIDs[1].OID.StartsWith(MemoryCiscoGenBase.UsedMemOID, StringComparison.OrdinalIgnoreCase))
                {
                    return InventoryPollerResult.SupportedResult; 
                }

                return InventoryPollerResult.NotSupportedResult; 
            }
            catch (SnmpResponseException ex)
            {
                // Only NoSuchName is turned into not supported. Other SNMP errors are rethrown
                // with their original stack trace.
                if (ex.ErrorNumber == SnmpErrors.NoSuchNameException)
                    return InventoryPollerResult.NotSupportedResult;

                throw;
            }
        }
    }
}
