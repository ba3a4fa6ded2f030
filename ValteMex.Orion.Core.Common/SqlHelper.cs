using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace ValteMex.Orion.Core.Common
{
    /// <summary>
    /// Runs the product's SQL on its database. The database here is PostgreSQL (the product's own SQL server is not
    /// at hand): the statement text, written for that server, is handed on with these rewrites of its dialect:
    /// [name] quoting dropped (names fold to lower case, as the schema has them), SELECT TOP n as LIMIT n,
    /// SELECT x = SCOPE_IDENTITY() as the sequence's lastval(), DATEDIFF(unit, ...) with the unit as text, COUNT as
    /// int and CAST(... AS bit) as boolean. The rest (the datetime type, bit = int comparisons, DATEDIFF) the schema file provides. Parameters keep
    /// their @names; enum values go as their numbers.
    /// Connection: connectionStrings "Orion", else the environment variable ORION_DATABASE, else the local database
    /// ValteMexOrion of the role valtemex.
    /// </summary>
    public static partial class SqlHelper
    {
        private const string DefaultConnectionString = "Host=127.0.0.1;Port=5432;Database=ValteMexOrion;Username=valtemex;Password=valtemex";

        private static readonly Regex Brackets = new Regex(@"\[(\w+)\]");
        private static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex ScopeIdentity = new Regex(@"SELECT\s+(\w+)\s*=\s*SCOPE_IDENTITY\(\)", RegexOptions.IgnoreCase);
        private static readonly Regex DateDiff = new Regex(@"DATEDIFF\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);
        private static readonly Regex Count = new Regex(@"\bCOUNT\(([^()]*)\)", RegexOptions.IgnoreCase);
        private static readonly Regex Bit = new Regex(@"\bAS\s+bit\)", RegexOptions.IgnoreCase);

        public static string ConnectionString
        {
            get
            {
                var setting = ConfigurationManager.ConnectionStrings["Orion"];
                return setting != null ? setting.ConnectionString
                    : Environment.GetEnvironmentVariable("ORION_DATABASE") ?? DefaultConnectionString;
            }
        }

        /// <summary>The statement as PostgreSQL takes it.</summary>
        public static string Translate(string sql)
        {
            string limit = null;
            var top = Top.Match(sql);
            if (top.Success)
            {
                limit = top.Groups[1].Value;
                sql = "SELECT " + sql.Substring(top.Length);
            }
            sql = Brackets.Replace(sql, "$1");
            sql = ScopeIdentity.Replace(sql, ";SELECT lastval() AS $1");
            sql = DateDiff.Replace(sql, "DATEDIFF('$1',");
            sql = Count.Replace(sql, "CAST(COUNT($1) AS int)");
            sql = Bit.Replace(sql, "AS boolean)");
            return limit == null ? sql : sql.TrimEnd() + " LIMIT " + limit;
        }

        public static DataTable ExecuteDataTable(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, command =>
            {
                var table = new DataTable();
                using (var reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            });
        }

        public static int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, command => command.ExecuteNonQuery());
        }

        public static object ExecuteScalar(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, command => command.ExecuteScalar());
        }

        private static T Run<T>(string sql, SqlParameter[] parameters, Func<NpgsqlCommand, T> action)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(Translate(sql), connection))
                {
                    foreach (var parameter in parameters ?? new SqlParameter[0])
                    {
                        var value = parameter.Value;
                        if (value != null && value.GetType().IsEnum)
                            value = Convert.ToInt32(value);
                        command.Parameters.Add(new NpgsqlParameter(parameter.ParameterName.TrimStart('@'), value ?? DBNull.Value));
                    }
                    return action(command);
                }
            }
        }
    }
}
