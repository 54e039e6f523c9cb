/*
 * Returns Links rows with a filter and order supplied by the caller, optionally limited to a
 * count.
 */
using System.Data;
using jallaria.DBUtility;
namespace jallaria.BLL
{
    /// <summary>
    /// 友情链接
    /// </summary>
    public class Links
    {
        /// <summary>
        /// top 为 0 时取全部
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top 5 produces 'select top 5 * from Links ...', which Query rewrites to '... limit
            // 5'; Top 0 adds no limit.
            return DbHelperSQLite.Query("select " + (Top > 0 ? "top " + Top + " " : "") + "* from Links where " + strWhere + " order by " + filedOrder);
        }
    }
}
