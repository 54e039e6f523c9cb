/*
 * Extracts {PR:WS_…} placeholders from label templates. Also splits article content into pages on
 * the [NextPage] marker and builds the page links with Pagination.PageLinks.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
namespace jallaria.Web.UI
{
    /// <summary>
    /// 标签模板的字段与内容分页
    /// </summary>
    public class ClassTem
    {
        /// <summary>
        /// 模板中的 {PR:WS_…} 字段
        /// </summary>
        public string[] GetAttribute(string strTemplate)
        {
            // Matches come back in template order with repeats kept, for example '{PR:WS_Intro}'.
            MatchCollection mc = Regex.Matches(strTemplate, @"\{PR:WS_\w+\}");
            string[] list = new string[mc.Count];
            for (int i = 0; i < mc.Count; i++)
            {
                list[i] = mc[i].Value;
            }
            return list;
        }

        /// <summary>
        /// 按 [NextPage] 分页："content" 为第 page 页，"pagetxt" 为各页链接 prefix-pN.aspx（只有一页时为空）
        /// </summary>
        public Hashtable SeparatePages(string content, string page, string prefix)
        {
            string[] pages = content.Split(new string[] { "[NextPage]" }, StringSplitOptions.None);
            int index;
            // A page that is not a number, or is out of range, falls back to page 1.
            if (!int.TryParse(page, out index) || index < 1 || index > pages.Length) index = 1;
            Hashtable ht = new Hashtable();
            ht["content"] = pages[index - 1];
            // Example: content 'page one[NextPage]page two', page '2' and prefix 'view-1' give
            // 'page two', plus a link to view-1-p1.aspx with 2 unlinked. Content with no marker is
            // a single page and gets no links.
            ht["pagetxt"] = pages.Length > 1 ? Pagination.PageLinks(index, pages.Length, prefix + "-p") : "";
            return ht;
        }
    }
}
