/*
 * Adapts the server's hierarchy browser to the collector. Each query is forwarded, and every
 * entity the server returns is copied into the collector's model entity type, with a platform
 * value added from its hierarchy type. Results are built into arrays before returning, so the
 * server enumeration is consumed in full. Searches by spec throw NotSupportedException, and
 * Refresh only logs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cyleno.Backup.Model;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Reporting;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
    public class CVbSrvHierarchyBrowserService : IVbSrvHierarchyBrowserService
    {
        IHierarchyBrowserService m_service;

        public Guid 
            InitView(int intViewType)
        {
            // The int is cast to EHierarchyView without a range check, so an undefined value
            // reaches the server as is.
            return m_service.InitView((EHierarchyView)intViewType);
        }

        public IEnumerable 
            GetServers(Guid viewId)
        {
            IEnumerable hierEntities = m_service.GetServers(viewId);
            List<Cyleno.Backup.Model.CHierarchyEntity> entities = new List<Cyleno.Backup.Model.CHierarchyEntity>();
            // The foreach cast requires each item to be a reporting CHierarchyEntity; any other
            // item throws InvalidCastException.
            foreach (Cyleno.Backup.Interaction.Reporting.CHierarchyEntity e in hierEntities)
            {
                entities.Add(ConvertObject(e));
            }
            return entities.ToArray();
        }
        
        public IEnumerable 
            GetChildren(Guid viewId, object rootObject)
        {
            IEnumerable hierEntities = m_service.GetChildren(viewId, rootObject);
            List<Cyleno.Backup.Model.CHierarchyEntity> entities = new List<Cyleno.Backup.Model.CHierarchyEntity>();
            foreach (Cyleno.Backup.Interaction.Reporting.CHierarchyEntity e in hierEntities)
            {
                entities.Add(ConvertObject(e));
            }
            return entities.ToArray();
        }

        public IEnumerable 
            Filter(Guid viewId, ArrayList types, string name)
        {
            // Converts each incoming type to the server's HierarchyEntityTypes. A null list throws
            // at types.Count.
            ArrayList newTypes = new ArrayList(types.Count);
            foreach (object type in types)
            {
                // Each element is unboxed as int, so it must hold an int-compatible boxed value.
                // Enum.ToObject does not check that the number is a defined member, so 99, for
                // example, passes through as (HierarchyEntityTypes)99.
                Cyleno.Backup.Interaction.Reporting.HierarchyEntityTypes 
                    t = (Cyleno.Backup.Interaction.Reporting.HierarchyEntityTypes)Enum.ToObject(typeof(Cyleno.Backup.Interaction.Reporting.HierarchyEntityTypes), (int)type );

                newTypes.Add(t);
            }

            IEnumerable hierEntities = m_service.Filter(viewId, newTypes, name);
            List<Cyleno.Backup.Model.CHierarchyEntity> entities = new List<Cyleno.Backup.Model.CHierarchyEntity>();
            foreach (Cyleno.Backup.Interaction.Reporting.CHierarchyEntity e in hierEntities)
            {
                entities.Add(ConvertObject(e));
            }
            return entities.ToArray();
        }

        public IEnumerable
            FindMany(IEnumerable searchSpecs)
        {
            throw new NotSupportedException("This functionality appears in 7.0");
        }

        public void Refresh(Guid viewId)
        {
            // Returns normally after logging, so callers see no error and no refresh happens.
            Log.Message("This method is not supported.");
        }

        public IEnumerable
            FindByPartialData(object searchSpecs)
        {
            throw new NotSupportedException("This functionality appears in 7.0");
        }

        private Cyleno.Backup.Model.CHierarchyEntity ConvertObject(Cyleno.Backup.Interaction.Reporting.CHierarchyEntity oldObj)
        {
            // Fields are copied one to one; the seventh argument is the only value not taken
            // directly from the source entity.
            return new Cyleno.Backup.Model.CHierarchyEntity(  oldObj.Name,
                                             oldObj.Reference,
                                             oldObj.Type,
                                             oldObj.hasChilds,
                                             oldObj.ParentId,
                                             oldObj.HostId,
                                             Cyleno.Backup.Model.CHierarchyEntity.GetPlatformByHierarchyType( oldObj.Type ) );
        }

        public CVbSrvHierarchyBrowserService( IHierarchyBrowserService service )
        {
            m_service = service;
        }
    }
}
