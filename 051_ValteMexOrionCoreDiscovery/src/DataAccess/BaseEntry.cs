using System;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Core.Common;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
    /// <summary>Base of the row wrappers: runs their SQL on the product's database and copies a row in through UpdateData.</summary>
    public abstract class BaseEntry
    {
        protected abstract void UpdateData(DataRow dbData);

        protected static DataTable ExecuteDataTable(string query, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataTable(query, parameters);
        }

        protected static int ExecuteNonQuery(string query, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(query, parameters);
        }

        protected static object ExecuteScalar(string query, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteScalar(query, parameters);
        }
    }

    /// <summary>A query gave another number of rows than expected.</summary>
    public class ResultCountException : Exception
    {
        public ResultCountException(int expected, int actual)
            : base(string.Format("{0} row(s) expected, {1} returned", expected, actual))
        {
            Expected = expected;
            Actual = actual;
        }

        public int Expected { get; private set; }
        public int Actual { get; private set; }
    }
}

namespace ValteMex.Orion.Core.Discovery.PolledEntities
{
    using System.Text.RegularExpressions;

    /// <summary>An entity polled by pollers whose type matches PollerTypeIdentifier (a regular expression, case ignored as poller types are).</summary>
    public abstract class PolledEntityBase
    {
        protected abstract string PollerTypeIdentifier { get; }

        public bool IsPolledBy(string pollerType)
        {
            return pollerType != null && Regex.IsMatch(pollerType, PollerTypeIdentifier, RegexOptions.IgnoreCase);
        }
    }
}
