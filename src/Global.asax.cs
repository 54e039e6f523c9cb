/*
 * Maps friendly URLs such as /Article-2.aspx onto the real pages with query strings before the
 * request is processed.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
namespace jallaria.Web
{
    /// <summary>
    /// 伪静态：Type-ID.aspx、Type-ID-pN.aspx、Gbook-pN.aspx 转到 Type.aspx?ID=…&amp;Page=…
    /// </summary>
    public class Global : HttpApplication
    {
        private static readonly Regex route = new Regex(@"^/(\w+?)(?:-(\d+))?(?:-p(\d+))?\.aspx$", RegexOptions.IgnoreCase);

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            Match m = route.Match(Request.Path);
            // Paths with neither an ID nor a page number, such as /Default.aspx, are left alone.
            if (!m.Success || (!m.Groups[2].Success && !m.Groups[3].Success)) return;
            // 产品链接有 Proview- 和 proview- 两种写法
            string page = m.Groups[1].Value == "proview" ? "Proview" : m.Groups[1].Value;
            string query = m.Groups[2].Success ? "ID=" + m.Groups[2].Value : "";
            if (m.Groups[3].Success) query += (query == "" ? "" : "&") + "Page=" + m.Groups[3].Value;
            // /view-1-p2.aspx becomes /view.aspx with ID=1&Page=2, and /Gbook-p2.aspx becomes
            // /Gbook.aspx with Page=2.
            Context.RewritePath("/" + page + ".aspx", "", query);
        }
    }
}
