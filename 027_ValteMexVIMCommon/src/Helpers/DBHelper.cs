/*
 * Reads single values from ADO.NET results, substituting a default for DBNull, and runs caller
 * code inside one SqlTransaction that commits on success and rolls back, logs and rethrows on
 * failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Logging;
using ValteMex.Orion.Common;


namespace ValteMex.VIM.Common.Helpers
{
	public static class DBHelper
	{
		private static readonly Log log = new Log();

	    public static T GetDbValueOrDefault<T>(object value, T defaultValue)
	    {
            if (value is DBNull)
                return defaultValue;

            // This is a direct cast, so a value of another type throws InvalidCastException
            // instead of returning the default.
            return (T) value;
	    }

	    public static T GetDbValueOrDefault<T>(DataTable table, string column, T defaultValue)
	    {
	        if (table == null || table.Rows.Count == 0)
	            return defaultValue;

	        if (table.Columns.Contains(column))
	        {
	            // Only the first row is read.
	            return GetDbValueOrDefault(table.Rows[0][column], defaultValue);
	        }

	        return defaultValue;
	    }

		public static void ExecuteWithinTransaction(Action<SqlConnection, SqlTransaction> action)
		{
			using (SqlConnection conn = DatabaseFunctions.CreateConnection())
			{
				using (SqlTransaction tran = conn.BeginTransaction())
				{
					try
					{
						action(conn, tran);
						tran.Commit();
					}
					catch (Exception ex)
					{
						tran.Rollback();
						log.Error(ex);
						// A bare throw keeps the original stack trace.
						throw;
					}
				}
			}
		}
	}
}
