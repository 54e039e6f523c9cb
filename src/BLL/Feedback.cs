/*
 * Pages through Feedback rows via QueryPage, where pageIndex starts at 0 and strWhere and orderby
 * are inserted as given.
 */
using System.Data;
using jallaria.DBUtility;
namespace jallaria.BLL
{
    /// <summary>
    /// 留言
    /// </summary>
    public class Feedback
    {
        public DataSet GetPageList(int pageSize, int pageIndex, string strWhere, string orderby)
        {
            return DbHelperSQLite.QueryPage("select * from Feedback", strWhere, orderby, pageSize, pageIndex);
        }
    }
}
