using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ValteMex.Orion.Core.Common
{
    public static partial class SqlHelper
    {
        /// <summary>A command of the statement text; its parameters are added by the caller.</summary>
        public static SqlCommand GetTextCommand(string sql)
        {
            return new SqlCommand(sql) { CommandType = CommandType.Text };
        }

        /// <summary>The rows of the command's statement with its parameters, read at once.</summary>
        public static IDataReader ExecuteReader(SqlCommand command)
        {
            return ExecuteDataTable(command.CommandText, command.Parameters.Cast<SqlParameter>().ToArray()).CreateDataReader();
        }
    }
}
