/*
 * Fetches one SystemLable row by its Name and maps it to Model.SystemLable.
 */
using System;
using System.Data;
using jallaria.DBUtility;
using Mono.Data.Sqlite;
namespace jallaria.BLL
{
    /// <summary>
    /// 自定义标签
    /// </summary>
    public class SystemLable
    {
        /// <summary>
        /// 按标签名（如 SY_HomeNews）取标签，没有时为 null
        /// </summary>
        public Model.SystemLable GetModelByName(string name)
        {
            // The name is bound as a parameter; if several rows share it, only the first returned
            // is used.
            DataSet ds = DbHelperSQLite.Query("select * from SystemLable where Name=@name", new SqliteParameter("@name", name));
            // A name with no row gives null.
            if (ds.Tables[0].Rows.Count == 0) return null;
            DataRow row = ds.Tables[0].Rows[0];
            return new Model.SystemLable
            {
                Id = Convert.ToInt32(row["ID"]),
                Title = row["Title"].ToString(),
                Info = row["Info"].ToString(),
                Content = row["Content"].ToString()
            };
        }
    }
}
