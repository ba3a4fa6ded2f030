using System;
using System.Data.SqlClient;

namespace ValteMex.Orion.Core.Common
{
    /// <summary>The product's settings, from the Settings table of its database.</summary>
    public static class SettingsDAL
    {
        /// <summary>The setting's value as text; null when it is not set.</summary>
        public static string Get(string settingID)
        {
            var value = SqlHelper.ExecuteScalar("SELECT CurrentValue FROM Settings WHERE SettingID = @SettingID", new SqlParameter("@SettingID", settingID));
            return value == null || value is DBNull ? null : Convert.ToString(value);
        }

        public static int GetCurrentInt(string settingID, int defaultValue)
        {
            int value;
            return int.TryParse(Get(settingID), out value) ? value : defaultValue;
        }
    }

    public static class FeatureManagerExtensions
    {
        /// <summary>How many elements of the kind (for example "Interfaces") the active licences allow: none without a licence.</summary>
        public static int GetMaxElementCount(this FeatureManager featureManager, string elementName)
        {
            return featureManager.IsFeatureEnabled(elementName) ? int.MaxValue : 0;
        }
    }
}

namespace ValteMex.Orion.Core.Common.DALs
{
    /// <summary>Look-ups of the discovery tables: interface type names and descriptions (IANA ifType).</summary>
    public static class DiscoveryDatabaseDAL
    {
        public static string GetInterfaceTypeName(int interfaceType)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("SELECT Name FROM InterfaceTypes WHERE IfType = @IfType", new SqlParameter("@IfType", interfaceType)));
        }

        public static string GetInterfaceTypeDescription(int interfaceType)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("SELECT Description FROM InterfaceTypes WHERE IfType = @IfType", new SqlParameter("@IfType", interfaceType)));
        }
    }
}

namespace ValteMex.Orion.Core.Common.DALs
{
    using System.Linq;
    using ValteMex.Orion.Core.Common.Models;

    /// <summary>Assigning and removing several poller types of a net object at once; "X%" stands for every type starting with X.</summary>
    public static class PollersDALExtensions
    {
        public static void Insert(this IPollersDAL pollersDAL, string netObjectPrefix, int netObjectID, string[] pollerTypes)
        {
            foreach (var pollerType in pollerTypes)
                pollersDAL.Insert(new PollerAssignment(netObjectPrefix, netObjectID, pollerType));
        }

        public static void Delete(this IPollersDAL pollersDAL, string netObjectPrefix, int netObjectID, params string[] pollerTypes)
        {
            foreach (var assignment in pollersDAL.GetNetObjectPollers(netObjectPrefix, netObjectID, pollerTypes.Length == 0 ? null : pollerTypes).ToList())
                pollersDAL.Delete(netObjectPrefix, netObjectID, assignment.PollerType);
        }
    }
}
