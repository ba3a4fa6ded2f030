/*
 * Groups online backup point ids by VM name and keeps a running count of how many were added. Ids
 * go in through AddOib, which creates a VM's list on first use. Readers fetch one VM's ids with
 * GetVmOibIds or list the VM names, and RemoveVmOibs drops a VM's list once the caller is done
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;

namespace VBRCatalogTools
{
    class CBServerVmOibs
    {
        Dictionary<string, List<Guid>> m_oibsPerVm = new Dictionary<string, List<Guid>>();
        int m_totalOibsCount;

        public CBServerVmOibs()
        {
        }

        public void AddOib(string vmName, Guid oibId)
        {
            MakeSureVmBucketExists(vmName);
            m_oibsPerVm[vmName].Add(oibId);

            // Counts every AddOib call, duplicates included, and RemoveVmOibs does not lower it,
            // so it can exceed the ids still held.
            m_totalOibsCount++;
        }

        void MakeSureVmBucketExists(string vmName)
        {
            List<Guid> oibs;
            if (!m_oibsPerVm.TryGetValue(vmName, out oibs))
            {
                oibs = new List<Guid>();
                m_oibsPerVm.Add(vmName, oibs);
            }
        }

        public string[] VmNames
        {
            get
            {
                List<string> vmNames = new List<string>(m_oibsPerVm.Keys);
                return vmNames.ToArray();
            }
        }

        public int TotalVmsCount
        {
            get
            {
                return m_oibsPerVm.Keys.Count;
            }
        }

        public int TotalOibsCount
        {
            get
            {
                return m_totalOibsCount;
            }
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy; an unknown VM gets a new empty list
        /// that is not added to the map.
        /// </summary>
        public List<Guid> GetVmOibIds(string vmName)
        {
            List<Guid> oibs;
            if (!m_oibsPerVm.TryGetValue(vmName, out oibs))
            {
                oibs = new List<Guid>();
            }
            return oibs;
        }

        public void RemoveVmOibs(string vmName)
        {
            // Drops the VM's bucket, so TotalVmsCount falls but TotalOibsCount stays unchanged.
            m_oibsPerVm.Remove(vmName);
        }
    }
}
