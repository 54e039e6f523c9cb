/*
 * Builds page-number links of the form prefix + N + .aspx, either from a row count taken through
 * DbHelperSQLite or from a known page count. GoToPager and GoToPagerPro count Article rows, and
 * GoToPagerMsg counts Feedback rows. All three go through Pager into PageLinks.
 */
using System;
using System.Text;
using jallaria.DBUtility;
namespace jallaria.Web.UI
{
    /// <summary>
    /// 分页链接 prefix + N + .aspx
    /// </summary>
    public class Pagination
    {
        public string GoToPager(int page, int pageSize, string prefix, string strWhere)
        {
            return Pager("Article", page, pageSize, prefix, strWhere);
        }

        public string GoToPagerPro(int page, int pageSize, string prefix, string strWhere)
        {
            return Pager("Article", page, pageSize, prefix, strWhere);
        }

        public string GoToPagerMsg(int page, int pageSize, string prefix, string strWhere)
        {
            return Pager("Feedback", page, pageSize, prefix, strWhere);
        }

        private static string Pager(string table, int page, int pageSize, string prefix, string strWhere)
        {
            int count = Convert.ToInt32(DbHelperSQLite.GetSingle("select count(*) from " + table + " where " + strWhere));
            // Ceiling division: 13 rows at 5 a page give (13 + 4) / 5 = 3 pages; no rows give 0
            // pages and an empty string.
            return PageLinks(page, (count + pageSize - 1) / pageSize, prefix);
        }

        /// <summary>
        /// 第 1 到 pages 页的链接，当前页不加链接
        /// </summary>
        public static string PageLinks(int page, int pages, string prefix)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= pages; i++)
            {
                // The current page is a span and the others are links, each followed by a space. A
                // page outside 1..pages leaves every number linked.
                sb.Append(i == page ? "<span>" + i + "</span> " : "<a href=\"" + prefix + i + ".aspx\">" + i + "</a> ");
            }
            return sb.ToString();
        }
    }
}
