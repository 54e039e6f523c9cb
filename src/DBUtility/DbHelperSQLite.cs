/*
 * Runs SQL against SQLite. Each call opens a new connection from the ConnectionString setting and
 * closes it when the call returns. Query and GetSingle pass the SQL through ToSQLite first, so
 * callers may write a leading 'select top N'. QueryPage builds on Query by appending the where,
 * order by and limit/offset clauses.
 */
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
namespace jallaria.DBUtility
{
    /// <summary>
    /// SQLite 数据访问：连接串取自 Web.config 的 ConnectionString，
    /// SQL Server 的 "select top N ..." 改写为 "select ... limit N"
    /// </summary>
    public static class DbHelperSQLite
    {
        /// <summary>
        /// Singleline lets (.*) span line breaks, so the whole rest of the statement is moved in
        /// front of the limit.
        /// </summary>
        private static readonly Regex topRegex = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static string ToSQLite(string sql)
        {
            // 'select top 3 * from T order by ID' becomes 'select * from T order by ID limit 3';
            // text without a leading 'select top' is left unchanged.
            return topRegex.Replace(sql, "select $2 limit $1");
        }

        public static DataSet Query(string sql, params SqliteParameter[] parms)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(ToSQLite(sql), conn))
            {
                cmd.Parameters.AddRange(parms);
                DataSet ds = new DataSet();
                new SqliteDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 分页查询，pageIndex 从 0 开始
        /// </summary>
        public static DataSet QueryPage(string selectFrom, string strWhere, string orderby, int pageSize, int pageIndex)
        {
            // pageSize 10 and pageIndex 2 give offset 20, so rows 21 to 30 are returned.
            return Query(selectFrom + " where " + strWhere + " order by " + orderby + " limit @size offset @offset",
                new SqliteParameter("@size", pageSize), new SqliteParameter("@offset", pageSize * pageIndex));
        }

        public static object GetSingle(string sql, params SqliteParameter[] parms)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(ToSQLite(sql), conn))
            {
                cmd.Parameters.AddRange(parms);
                // Returns the first column of the first row, or null when the statement yields no
                // rows.
                return cmd.ExecuteScalar();
            }
        }

        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
            conn.Open();
            return conn;
        }
    }
}
