/*
 * Reads the Channel table, a tree of sections in which each row names its parent through ParentId.
 * GetList loads every channel of one TypeName in a single query and orders them depth-first in
 * memory. Get_List and GetModel query only the rows they need, and GetChannelTitle builds on
 * GetModel. Every model-returning method maps its rows through ToModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jallaria.DBUtility;
using Mono.Data.Sqlite;
namespace jallaria.BLL
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class Channel
    {
        public DataSet GetListStrSql(string strSql)
        {
            return DbHelperSQLite.Query(strSql);
        }

        /// <summary>
        /// Pid 以下该类型的全部栏目，每个栏目后紧跟其子栏目；Pid=0 为从顶级开始
        /// </summary>
        public DataTable GetList(int Pid, string type)
        {
            DataTable all = DbHelperSQLite.Query("select * from Channel where TypeName=@type", new SqliteParameter("@type", type)).Tables[0];
            // Clone copies only the columns, so rows reach the result solely through AddChildren,
            // in tree order.
            DataTable tb = all.Clone();
            // Example with the test data, type 'Article' and Pid 0: roots 1 (ClassOrder 1) and 8
            // (ClassOrder 5) are found, and 1 is followed by its child 2, giving 1, 2, 8. Channel
            // 7 is left out because its parent 6 has another type and is never loaded.
            AddChildren(all, tb, Pid);
            return tb;
        }

        private static void AddChildren(DataTable all, DataTable tb, int Pid)
        {
            // Children are visited by ClassOrder, then by ID. Each child is imported before its
            // own children, so a parent always precedes its subtree.
            foreach (DataRow row in all.Select("ParentId=" + Pid, "ClassOrder asc,ID asc"))
            {
                tb.ImportRow(row);
                AddChildren(all, tb, Convert.ToInt32(row["ID"]));
            }
        }

        /// <summary>
        /// Pid 的直接子栏目
        /// </summary>
        public List<Model.Channel> Get_List(int Pid, string type)
        {
            List<Model.Channel> list = new List<Model.Channel>();
            DataSet ds = DbHelperSQLite.Query("select * from Channel where ParentId=@pid and TypeName=@type order by ClassOrder asc,ID asc",
                new SqliteParameter("@pid", Pid), new SqliteParameter("@type", type));
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                list.Add(ToModel(row));
            }
            return list;
        }

        public Model.Channel GetModel(int id)
        {
            DataSet ds = DbHelperSQLite.Query("select * from Channel where ID=@id", new SqliteParameter("@id", id));
            // Gives null when no channel has this ID.
            return ds.Tables[0].Rows.Count == 0 ? null : ToModel(ds.Tables[0].Rows[0]);
        }

        public string GetChannelTitle(int id)
        {
            Model.Channel model = GetModel(id);
            // A missing channel gives an empty title rather than null.
            return model == null ? "" : model.Title;
        }

        private static Model.Channel ToModel(DataRow row)
        {
            return new Model.Channel
            {
                Id = Convert.ToInt32(row["ID"]),
                Title = row["Title"].ToString(),
                TypeName = row["TypeName"].ToString(),
                ClassLayer = Convert.ToInt32(row["ClassLayer"]),
                ClassList = row["ClassList"].ToString()
            };
        }
    }
}
