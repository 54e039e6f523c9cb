/*
 * Reads Article rows through DbHelperSQLite and turns a single row into a Model.Article. The list
 * methods return raw DataSets. The paged methods pass their select text, filter and order to
 * QueryPage, which appends the where, order by and limit/offset clauses and takes a 0-based page
 * index. GetModel and GetModelByClassId run a parameterised query and hand the DataSet to ToModel.
 */
using System;
using System.Data;
using jallaria.DBUtility;
using Mono.Data.Sqlite;
namespace jallaria.BLL
{
    /// <summary>
    /// 文章与产品
    /// </summary>
    public class Article
    {
        public DataSet GetListBySql(string strSql)
        {
            return DbHelperSQLite.Query(strSql);
        }

        public DataSet GetPageListAndChannel(int pageSize, int pageIndex, string strWhere, string orderby)
        {
            // The left join keeps articles whose ClassId matches no channel; for those rows
            // lmtitle, the joined channel title, is null.
            return DbHelperSQLite.QueryPage("select Article.*,Channel.Title as lmtitle from Article left join Channel on Article.ClassId=Channel.ID", strWhere, orderby, pageSize, pageIndex);
        }

        public DataSet GetPageList(int pageSize, int pageIndex, string strWhere, string orderby)
        {
            return DbHelperSQLite.QueryPage("select * from Article", strWhere, orderby, pageSize, pageIndex);
        }

        public Model.Article GetModel(int id)
        {
            return ToModel(DbHelperSQLite.Query("select * from Article where ID=@id", new SqliteParameter("@id", id)));
        }

        /// <summary>
        /// 单页栏目的内容
        /// </summary>
        public Model.Article GetModelByClassId(int classId)
        {
            // When several rows share the class, the lowest ID wins; in the test data, class 3
            // yields article 9.
            return ToModel(DbHelperSQLite.Query("select * from Article where ClassId=@id order by ID limit 1", new SqliteParameter("@id", classId)));
        }

        private static Model.Article ToModel(DataSet ds)
        {
            // An empty result gives null; when there are rows, only the first is mapped.
            if (ds.Tables[0].Rows.Count == 0) return null;
            DataRow row = ds.Tables[0].Rows[0];
            return new Model.Article
            {
                Id = Convert.ToInt32(row["ID"]),
                Title = row["Title"].ToString(),
                Form = row["Form"].ToString(),
                ImgUrl = row["ImgUrl"].ToString(),
                AddTime = Convert.ToDateTime(row["AddTime"]),
                UpdateTime = Convert.ToDateTime(row["UpdateTime"]),
                Author = row["Author"].ToString(),
                Keyword = row["Keyword"].ToString(),
                Zhaiyao = row["Zhaiyao"].ToString(),
                Content = row["Content"].ToString(),
                Daodu = row["Daodu"].ToString(),
                ClassList = row["ClassList"].ToString()
            };
        }
    }
}
