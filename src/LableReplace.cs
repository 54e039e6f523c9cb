/*
 * Renders template labels into HTML fragments. Each public method takes either a SystemLable,
 * whose Info holds pipe-separated settings and whose Content holds a token template, or plain
 * arguments. It reads the current request's query string for ID and Page, fetches rows through the
 * business objects held in the fields, and builds markup in a StringBuilder. List renderers run a
 * paged query and append links from Pagination, which is given a URL prefix such as "Article-5-p".
 * Detail renderers split the stored body into pages with ClassTem and replace {PR:WS_...} tokens.
 * The navigation and channel menus are cached through CacheHelp; apart from that cache, no state
 * is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
namespace jallaria.Web.UI
{
    /// <summary>
    /// 模板标签替换类
    /// </summary>
    public class LableReplace : System.Web.UI.Page
    {
        /// <summary>
        /// The article business object serves articles and paged products alike: the SQL below
        /// reads both from the Article table and tells them apart by its IsType column ('Article'
        /// or 'Products').
        /// </summary>
        private jallaria.BLL.Article bll = new jallaria.BLL.Article();
        /// <summary>
        /// Channel business object used by the column list, the recursive tree and the breadcrumb
        /// to read channel rows and models.
        /// </summary>
        private jallaria.BLL.Channel cbll = new jallaria.BLL.Channel();
        private jallaria.BLL.Products probll = new jallaria.BLL.Products();


        #region SY_NewsList_Str
        /// <summary>
        /// 获取图片格式信息
        /// </summary>
        /// <returns></returns>
        public string SY_NewsList_Str(jallaria.Model.SystemLable Temp)
        {
            StringBuilder sb = new StringBuilder();
            // Info carries the label's settings as one pipe-separated string read by position;
            // exactly eight fields are required, and any other count returns a fixed error text
            // instead of markup.
            string[] sz = Temp.Info.Split('|');
            if (sz.Length != 8)
            {
                sb.Append("错误！");
                return sb.ToString();
            }
            // Convert.ToInt32 throws on non-numeric text, so a malformed count, column, length or
            // class field fails the whole call rather than falling back to a default.
            int top = Convert.ToInt32(sz[0].ToString()); //显示几条
            int rows = Convert.ToInt32(sz[1].ToString()); //显示每行显示几列
            string islx = sz[2].ToString(); //是否显示栏目
            int chang = Convert.ToInt32(sz[3].ToString()); //长度
            string passnotitle = sz[4].ToString(); //当标题为空是。显示链接地址
            // dateformat is passed to DateTime.ToString further down; the literal text "null"
            // switches the date off.
            string dateformat = sz[5].ToString();//时间格式
            int classid = Convert.ToInt32(sz[6].ToString());//栏目ID


            /*-----------------------------------------------------------*/
            StringBuilder strWhere = new StringBuilder();
            string topString;
            // A count of zero or less still fetches one record, so the TOP clause always gets a
            // positive number; top 6 yields " top 6 Article.*,Channel.title as lmtitle", the
            // joined channel title being aliased lmtitle for the channel link.
            if (top <= 0) topString = " top 1 Article.*,Channel.title as lmtitle"; else topString = " top " + top + " Article.*,Channel.title as lmtitle";
            strWhere.Append(" where Article.IsType='Article'");
            //当ID=0则为指定分类的所有信息（一级栏目显示所有子栏目文章）ID<0则自动获取当前分类ID
            if (classid != 0)
            {
                // A negative class ID makes the filter follow the page: the ID comes from the
                // query string, so one label lists whichever channel is being viewed.
                if (classid < 0)
                {
                    // With no ID in the query string there is no class filter.
                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["ID"]))
                    {
                        // ClassList holds channel IDs wrapped in commas, so matching ",N," avoids
                        // partial hits: ",15," does not contain ",5,", so a filter on channel 5
                        // does not pick up channel 15.
                        strWhere.Append(" and Article.ClassList like '%," + Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]) + ",%'");
                    }
                }
                else
                {
                    strWhere.Append(" and Article.ClassList like '%," + classid + ",%'");

                }

            }


            // The statement is select TOP ... from Article left join Channel ... where ... order
            // by Article.ID desc, so the newest records come first; the left join keeps articles
            // with no channel row, and their lmtitle then prints as an empty string.
            StringBuilder sql = new StringBuilder();
            sql.Append("select ");
            sql.Append(topString);
            sql.Append(" from ");
            sql.Append(" Article left join Channel on Article.ClassId=Channel.ID");
            sql.Append(strWhere);
            sql.Append(" order by Article.ID desc");


            DataSet ds = bll.GetListBySql(sql.ToString());

            /*-----------------------------------------------------------*/

            if (ds.Tables[0].Rows.Count == 0)
            {
                // An empty result produces a fixed notice instead of an empty table.
                sb.Append("暂无信息");
            }
            else
            {
                int rowcount;  //总行数
                int rowsCount;  //总个数
                rowcount = ds.Tables[0].Rows.Count;
                rowsCount = 0;
                // The number of table rows is the ceiling of records over columns: 7 records in 3
                // columns give 7/3 = 2 plus 1 for the remainder, so 3 rows with a single cell in
                // the last.
                rowsCount = (rowcount % rows == 0) ? rowcount / rows : rowcount / rows + 1;
                sb.Append("<table width='100%'  border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n ");

                for (int i = 0; i < rowsCount; i++)   //几行
                {
                    sb.Append("<tr>\r\n ");
                    for (int j = 0; j < rows; j++) //几列
                    {
                        // number is the record index for this cell, filled row by row: with 3
                        // columns, row 1 column 2 is record 5.
                        int number = i * rows + j;
                        // Because the query already caps the rows at top, the rowcount test is the
                        // one that stops the last row early.
                        if (number > top || number >= rowcount) //当超出行数和个数时跳出
                        {
                            break;
                        }
                        sb.Append("<td valign='top' ");
                        sb.Append(">"); //登出TD标签
                        // With the channel flag "1", each title is prefixed by a bracketed link to
                        // its channel page, Article-{ClassId}.aspx, labelled with the joined
                        // channel title.
                        if (islx == "1")
                        {
                            sb.Append("[" + "<a href=");
                            sb.Append("");  //目录地址
                            sb.Append("Article-");
                            sb.Append(ds.Tables[0].Rows[number]["ClassId"].ToString());
                            sb.Append(".aspx>");
                            sb.Append(ds.Tables[0].Rows[number]["lmtitle"].ToString());
                            sb.Append("]</a> ");
                        }
                        sb.Append("<a href='");
                        // A non-empty title links to view.aspx with the article ID as the id
                        // parameter.
                        if (ds.Tables[0].Rows[number]["Title"].ToString().Length > 0)
                        {
                            sb.Append("");  //目录地址
                            sb.Append("view.aspx?id=");
                            sb.Append(ds.Tables[0].Rows[number]["ID"].ToString());
                        }
                        else
                        {
                            sb.Append(ds.Tables[0].Rows[number]["Title"].ToString()); //如果为真则为标题，假则为链接地址
                        }
                        sb.Append("'>");
                        // Titles longer than chang characters are cut to exactly chang characters,
                        // with no ellipsis; chang of 0 or less shows the full title. For example,
                        // chang 10 on a 15-character title keeps the first 10.
                        if (ds.Tables[0].Rows[number]["Title"].ToString().Length > chang && chang > 0) sb.Append(ds.Tables[0].Rows[number]["Title"].ToString().Substring(0, chang)); else sb.Append(ds.Tables[0].Rows[number]["Title"].ToString());
                        sb.Append("</a>");
                        // Any dateformat other than the text "null" appends AddTime, parsed from
                        // its string form and reformatted; DateTime.Parse throws if the stored
                        // value cannot be read as a date.
                        if (dateformat != "null")
                        {
                            sb.Append("&nbsp;&nbsp;");
                            sb.Append("<span>");
                            sb.Append(System.DateTime.Parse(ds.Tables[0].Rows[number]["AddTime"].ToString()).ToString(dateformat));
                            sb.Append("</span>");    //日期
                        }
                        if (j != (rows - 1))
                        {
                            sb.Append("</td>");
                        }
                    }
                    sb.Append("</tr>\r\n ");
                }
                sb.Append("</table>\r\n ");

            }
            return sb.ToString();
        }


        #endregion

        #region SY_NewsList
        /// <summary>
        /// 获取信息列表
        /// </summary>
        /// <returns></returns>
        public string SY_NewsList(jallaria.Model.SystemLable Temp)
        {
            string infodata = Temp.Info;
            // Info is split on '|' and read by position; unlike SY_NewsList_Str there is no
            // field-count check, so fewer than six fields throws IndexOutOfRangeException.
            string[] temp = infodata.Split('|');
            // pageSize is used by both the data query and the pager, so the two agree on how many
            // records a page holds.
            int pageSize = Convert.ToInt32(temp[0].ToString());  /*取得每页数据条数*/
            string dgta = temp[1].ToString();
            string listlx = temp[2].ToString();
            string idlx = temp[3].ToString();
            string keycolor = temp[4].ToString();
            string ddl = temp[5].ToString();
            /*-----------------------------------------------------------*/
            int tagid;
            // Convert.ToInt32 turns a missing "id" parameter into 0, which then filters on ",0,"
            // in ClassList.
            tagid = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"]);
            int page = 1;
            // Page defaults to 1 when absent or empty; text that is not a number throws.
            if (HttpContext.Current.Request.QueryString["Page"] != null && HttpContext.Current.Request.QueryString["Page"] != "")
            {
                page = Convert.ToInt32(HttpContext.Current.Request.QueryString["Page"]);
            }


            System.Text.StringBuilder TableString = new System.Text.StringBuilder();
            // The data call receives page minus one, so page 1 in the URL is passed as 0; the
            // filter reuses the comma-wrapped ClassList match and keeps only IsType 'Article',
            // newest ID first.
            DataSet ds = bll.GetPageListAndChannel(pageSize, page - 1, "Article.ClassList like '%," + tagid + ",%' and Article.IsType='Article'", " Article.id desc");
            if (ds.Tables[0].Rows.Count == 0)
            {
                TableString.Append("暂无此类信息");
            }
            else
            {
                // idlx "1" selects the card layout, with thumbnail, title and the Daodu text in
                // nested divs; any other value renders a plain bulleted list of titles.
                if (idlx == "1")
                {


                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        TableString.Append("<div class=\"NewList\">\r\n");
                        TableString.Append("<div class=\"NewListPic\">\r\n");
                        // The thumbnail is written only when ImgUrl is set and is served through
                        // Http_ImgLoad.ashx at 110 by 115; the NewListPic div is written either
                        // way, so every card has the same structure.
                        if (ds.Tables[0].Rows[j]["ImgUrl"].ToString().Length != 0) {
                            TableString.Append("<img src=/Tools/Http_ImgLoad.ashx?w=110&h=115&gurl=" + ds.Tables[0].Rows[j]["imgurl"] + ">\r\n");
                        }
                        TableString.Append("</div>\r\n");
                        TableString.Append("<div class=\"NewListTitle\">\r\n");
                        // dgta "1" puts the channel title in brackets before the link, in both
                        // layouts.
                        if (dgta == "1")
                        {
                            TableString.Append("[" + ds.Tables[0].Rows[j]["lmtitle"] + "]");
                        }
                        // Detail links here use the view-{id}.aspx form, whereas SY_NewsList_Str
                        // links to view.aspx?id=.
                        TableString.Append("<A href=\"view-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + ds.Tables[0].Rows[j]["Title"] + "</a>");
                        TableString.Append("</div>\r\n");
                        TableString.Append("<div class=\"NewListTitleIntro\">\r\n");
                        TableString.Append(ds.Tables[0].Rows[j]["Daodu"]);
                        TableString.Append("</div>\r\n");
                        TableString.Append("</div>\r\n");
                        if (j > pageSize)
                        {
                            break;
                        }

                    }

                }
                else
                {


                    TableString.Append("<div class=\"NewList\"><ul>\r\n");
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        TableString.Append("<li>");
                        if (dgta == "1")
                        {
                            TableString.Append("[" + ds.Tables[0].Rows[j]["lmtitle"] + "]");
                        }
                        TableString.Append("<A href=\"view-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + ds.Tables[0].Rows[j]["Title"] + "</a>");
                        TableString.Append("</li>");
                        if (j > pageSize)
                        {
                            break;
                        }
                    }
                    TableString.Append("</ul></div>\r\n");

                }
            }
            /*-----------------------------------------------------------*/
            string templateIndex;
            // The pager builds its links from this prefix: for channel 5 the base becomes
            // "Article-5-p", which is handed to the pager along with the page and the page size.
            templateIndex = "Article-" + tagid;

            // Page values below 1 are raised to 1 only for the pager; the data query above has
            // already run with the raw value.
            if (!(page > 0)) page = 1;
            templateIndex += "-p";
            /*------------*/
            Pagination pages = new Pagination();
            // The pager is given its own filter on classlist for the same channel, but without the
            // IsType condition used by the list query.
            string pageString = pages.GoToPager(page, pageSize, templateIndex, " classlist like '%," + tagid + ",%'");

            /*------------*/
            TableString.Append("<div class=\"page\">");
            TableString.Append(pageString);
            TableString.Append("</div>");

            return TableString.ToString();
        }
        #endregion

        #region DIY_NewsInfo

        /// <summary>
        /// 自定义标签信息新闻
        /// </summary>
        /// <returns></returns>
        public string DIY_NewsInfo(jallaria.Model.SystemLable Temp)
        {

            string page = "";
            int id = 0;
            // The article ID comes only from the query string; a missing ID becomes 0 and is
            // looked up like any other.
            id = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
            page = HttpContext.Current.Request.QueryString["page"];
            // page stays a string and goes to SeparatePages as given, defaulting to "1".
            if (page == null) page = "1";
            string strTemplate = Temp.Content.ToString();

            // When no article is found, a fixed notice is returned in place of the template.
            jallaria.Model.Article Temodel = bll.GetModel(id);
            if (Temodel == null)
            {
                return "没有找到相关数据!";
            }
            ClassTem t = new ClassTem();
            // GetAttribute is given the label's Content template, and each returned entry is
            // matched against the known {PR:WS_...} tokens below; entries that match no case are
            // left in the template as written.
            string[] mArray = t.GetAttribute(strTemplate);
            StringBuilder sb = new StringBuilder();
            // SeparatePages returns a Hashtable whose "content" entry is the body for the
            // requested page and whose "pagetxt" entry holds the page links built on the
            // "view-{id}" base, so paging stays on this article.
            Hashtable ht = t.SeparatePages(Temodel.Content.ToString(), page, "view-" + id);
            // The detail block is built before the loop, whether or not the template contains
            // {PR:WS_Detail}.
            sb.Append(ht["content"].ToString());
            sb.Append("</p><div class=\"info_page\">");
            sb.Append(ht["pagetxt"].ToString());
            sb.Append("</div>");

            if (mArray.Length != 0)
            {
                for (int i = 0; i < mArray.Length; i++)
                {

                    switch (mArray[i].ToString())
                    {

                        case "{PR:WS_ID}":
                            // Replace swaps every occurrence of the token, so a duplicate entry in
                            // mArray finds nothing left to replace on its second pass.
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Id.ToString());
                            break;

                        case "{PR:WS_Title}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Title.ToString());
                            break;
                        case "{PR:WS_Form}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Form.ToString());
                            break;
                        case "{PR:WS_Picture}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.ImgUrl.ToString());
                            break;
                        case "{PR:WS_AddDate}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.AddTime.ToString());
                            break;
                        case "{PR:WS_Detail}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), sb.ToString());
                            break;
                        case "{PR:WS_Author}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Author.ToString());
                            break;
                    }

                }
            }
            // The Keyword and Zhaiyao tokens are replaced after the loop on every call, whether or
            // not GetAttribute returned them.
            strTemplate = strTemplate.Replace("{PR:WS_Keyword}", Temodel.Keyword.ToString());
            strTemplate = strTemplate.Replace("{PR:WS_Zhaiyao}", Temodel.Zhaiyao.ToString());

            return strTemplate;
        }
        #endregion

        #region DIY_Contents
        /// <summary>
        /// 节点页面输出单页标签
        /// </summary>
        /// <returns></returns>
        public string DIY_Contents_Str(jallaria.Model.SystemLable Temp)
        {
            string page = "";
            int id = 0;
            // Info "0" makes the label follow the page's query-string ID; any other Info is parsed
            // as a fixed class ID, and non-numeric Info throws.
            if (Temp.Info == "0")
            {
                id = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
            }
            else
            {
                id = Convert.ToInt32(Temp.Info);
            }
            page = HttpContext.Current.Request.QueryString["page"];
            if (page == null) page = "1";
            string strTemplate = Temp.Content.ToString();

            // The record is fetched by channel ID through GetModelByClassId rather than by article
            // ID, so one channel yields one page body.
            jallaria.Model.Article Temodel = bll.GetModelByClassId(id);
            if (Temodel == null)
            {
                return "该信息不存在或标签参数错误！";
            }
            ClassTem t = new ClassTem();
            string[] mArray = t.GetAttribute(strTemplate);
            StringBuilder sb = new StringBuilder();
            // Page links use the "Contents-{id}" base, the same URL form that DIY_ContentsInfo
            // links to.
            Hashtable ht = t.SeparatePages(Temodel.Content.ToString(), page, "Contents-" + id);
            sb.Append(ht["content"].ToString());
            sb.Append("</p><div class=\"info_page\">");
            sb.Append(ht["pagetxt"].ToString());
            sb.Append("</div>");

            if (mArray.Length != 0)
            {
                for (int i = 0; i < mArray.Length; i++)
                {

                    // Only four tokens are recognised here; Keyword and Zhaiyao, which
                    // DIY_NewsInfo fills, stay in this template as written.
                    switch (mArray[i].ToString())
                    {

                        case "{PR:WS_ID}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Id.ToString());
                            break;
                        case "{PR:WS_Title}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Title.ToString());
                            break;
                        case "{PR:WS_Intro}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Daodu.ToString());
                            break;
                        case "{PR:WS_Detail}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), sb.ToString());
                            break;
                    }

                }
            }

            return strTemplate;
        }



        #endregion

        #region ContentsInfo
        /// <summary>
        /// 标签输出单页
        /// </summary>
        /// <returns></returns>
        public string DIY_ContentsInfo(jallaria.Model.SystemLable Temp)
        {
            // Info is class ID|image flag|width|height, read by position with no count check;
            // int.Parse throws on a non-numeric class ID.
            string[] sz = Temp.Info.Split('|');
            int ClassId = int.Parse(sz[0].ToString());
            string isimg = sz[1].ToString();
            string width = sz[2].ToString();
            string height = sz[3].ToString();
            jallaria.Model.Article Temodel = bll.GetModelByClassId(ClassId);
            if (Temodel == null)
            {
                return "该信息不存在或标签参数错误！";
            }
            string content = Temp.Content.ToString();
            ClassTem t = new ClassTem();
            string[] mArray = t.GetAttribute(content);
            StringBuilder sb = new StringBuilder();
            // Flag "1" floats the record's ImgUrl image to the left of the intro; width and height
            // are inserted as text, so "120" becomes width="120".
            if (isimg == "1")
            {
                sb.Append("<img src=\"" + Temodel.ImgUrl + "\" width=\"" + width + "\" height=\"" + height + "\" hspace=\"5\" vspace=\"5\"  align=\"left\">");
            }

            // Only {PR:WS_Intro} is substituted, with the Daodu text; any other token stays in the
            // output as written.
            sb.Append(content.Replace("{PR:WS_Intro}", Temodel.Daodu.ToString()));
            // The teaser always ends with a link to Contents-{ClassId}.aspx, the page that
            // DIY_Contents_Str renders.
            sb.Append("<a href=\"Contents-" + ClassId + ".aspx\">[详细]......</a>");

            return sb.ToString();
        }
        #endregion


        #region SY_ProductList_Str
        /// <summary>
        /// 产品列表图片格式
        /// </summary>
        /// <returns></returns>
        public string SY_ProductList_Str(jallaria.Model.SystemLable Temp)
        {
            // This local declaration hides the bll field, so GetListBySql below is called on a
            // Products object, although the SQL still reads the Article table.
            jallaria.BLL.Products bll = new jallaria.BLL.Products();
            StringBuilder sb = new StringBuilder();
            string[] sz = Temp.Info.Split('|');
            // Exactly eleven Info fields are required; otherwise the error text includes the count
            // actually received, which points to a label with a missing or extra separator.
            if (sz.Length != 11)
            {
                sb.Append("标签参数错误！" + sz.Length);
                return sb.ToString();
            }
            // The field order is class ID, scroll mode, record count, title length, box width, box
            // height, image width, image height and border colour; the title length sits in the
            // fourth field even though it is read after the box size.
            int classid = Convert.ToInt32(sz[0].ToString());
            string sl = sz[1].ToString();
            int number = Convert.ToInt32(sz[2].ToString());
            int width = Convert.ToInt32(sz[4].ToString());
            int height = Convert.ToInt32(sz[5].ToString());

            int namelength = Convert.ToInt32(sz[3].ToString());
            int imgwidth = Convert.ToInt32(sz[6].ToString());
            int imgheight = Convert.ToInt32(sz[7].ToString());
            string bordercolor = sz[8].ToString();
            string pro = sz[9].ToString();
            /*-----------------------------------------------------------*/
            StringBuilder strWhere = new StringBuilder();
            string topString;
            // As in the article list, a count of zero or less becomes TOP 1, so the query always
            // asks for at least one row.
            if (number <= 0) topString = " top 1 Article.*,Channel.title as lmtitle"; else topString = " top " + number + " Article.*,Channel.title as lmtitle";
            // Products are rows of the Article table marked IsType 'Products'; the channel filter
            // below follows the same zero, negative and positive rules as SY_NewsList_Str.
            strWhere.Append(" where Article.IsType='Products'");
            //当ID=0则为指定分类的所有信息（一级栏目显示所有子栏目文章）ID<0则自动获取当前分类ID
            if (classid != 0)
            {
                if (classid < 0)
                {
                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["ID"]))
                    {
                        strWhere.Append(" and Article.ClassList like '%," + Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]) + ",%'");
                    }
                }
                else
                {
                    strWhere.Append(" and Article.ClassList like '%," + classid + ",%'");
                }

            }


            StringBuilder sql = new StringBuilder();
            sql.Append("select ");
            sql.Append(topString);
            sql.Append(" from ");
            sql.Append(" Article left join Channel on Article.ClassId=Channel.ID");
            sql.Append(strWhere);
            sql.Append(" order by Article.ID desc");


            DataSet ds = bll.GetListBySql(sql.ToString());

            /*-----------------------------------------------------------*/
            if (ds.Tables[0].Rows.Count == 0)
            {
                sb.Append("暂无信息");
            }
            else
            {
                int rowcount;  //总行数
                rowcount = ds.Tables[0].Rows.Count;

                // sl picks the layout. "0" and "1" place floated product tiles in a fixed-size box
                // with overflow hidden, "2" and "3" lay them in a single table row, and "4"
                // renders them without scrolling. Any other value returns an empty string even
                // when products exist.
                if (sl == "0" || sl == "1") {
                    // The box ID ends with the label's Id, so two scrolling labels on one page get
                    // different element IDs for their Marquee instances.
                    sb.Append("<div id=\"marqueediv" + Temp.Id + "\" style=\"width:" + width + "px;height:" + height + "px;overflow:hidden;\">\r\n ");
                    for (int j = 0; j < rowcount ; j++)   //几行
                    {
                        sb.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"float:left;margin-left:10px;\">\r\n");
                        sb.Append("<tr>\r\n");
                        // Each tile links both image and title to Proview-{id}.aspx; the image is
                        // fetched through Http_ImgLoad.ashx at the configured image size inside a
                        // border of the configured colour.
                        sb.Append("<td style=\"border:1px solid " + bordercolor + "\"><a href=\"Proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\"><img src=/Tools/Http_ImgLoad.ashx?w=" + imgwidth + "&h=" + imgheight + "&gurl=" + ds.Tables[0].Rows[j]["imgurl"] + "></a></td>\r\n");
                        sb.Append("</tr>\r\n");
                        sb.Append("<tr>\r\n");
                        // The title goes to Utils.GetSubString with start 0, namelength and ".."
                        // as arguments.
                        sb.Append("<td height=30 align=\"center\"><a href=\"Proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + Utils.GetSubString(ds.Tables[0].Rows[j]["title"].ToString(), 0, namelength, "..") + "</a></td>\r\n");
                        sb.Append("</tr>\r\n");
                        sb.Append("</table>\r\n");
                    }

                    sb.Append("</div>\r\n");
                    // The mode value itself is passed as Marquee's second argument after the box
                    // ID, followed by fixed numbers and the box size; modes 2 and 3 pass a
                    // different fixed set.
                    sb.Append("<script>new Marquee(\"marqueediv" + Temp.Id + "\"," + sl + ",5," + width + "," + height + ",10,4000,156)</script>");
                }

                if (sl == "2" || sl == "3") {
                    sb.Append("<div id=\"marqueediv" + Temp.Id + "\" style=\"width:" + width + "px;height:" + height + "px;overflow:hidden;\">\r\n ");
                    // Each tile becomes a cell of one table row, so the tiles stay side by side on
                    // a single line.
                    sb.Append("<table  cellspacing=\"0\" cellpadding=\"0\" style=\"display:inline\">");
                    sb.Append("<tr>" );
                   
                    for (int j = 0; j < rowcount; j++)   //几行
                    {
                        sb.Append("<td>");
                        sb.Append("<table  border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"margin-left:10px;\">\r\n");
                        sb.Append("<tr>\r\n");
                        sb.Append("<td style=\"border:1px solid " + bordercolor + "\"><a href=\"Proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\"><img src=/Tools/Http_ImgLoad.ashx?w=" + imgwidth + "&h=" + imgheight + "&gurl=" + ds.Tables[0].Rows[j]["imgurl"] + "></a></td>\r\n");
                        sb.Append("</tr>\r\n");
                        sb.Append("<tr>\r\n");
                        sb.Append("<td height=30 align=\"center\"><a href=\"Proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + Utils.GetSubString(ds.Tables[0].Rows[j]["title"].ToString(), 0, namelength, "..") + "</a></td>\r\n");
                        sb.Append("</tr>\r\n");
                        sb.Append("</table>\r\n");
                        sb.Append("</td>");
                    }
                    sb.Append("</tr>");
                    sb.Append("</table>");
                    sb.Append("</div>\r\n");
                    sb.Append("<script>new Marquee(\"marqueediv" + Temp.Id + "\"," + sl + ",1," + width + "," + height + ",20,0,0)</script>");
                }
                if (sl == "4" )
                {
                    // Mode 4 drops overflow hidden and the Marquee script, so all fetched tiles
                    // show at once and may grow past the box height.
                    sb.Append("<div id=\"marqueediv" + Temp.Id + "\" style=\"width:" + width + "px;height:" + height + "px;\">\r\n ");
                    for (int j = 0; j < rowcount; j++)   //几行
                    {
                        sb.Append("<table  border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"float:left;margin-left:10px;\">\r\n");
                        sb.Append("<tr>\r\n");
                        sb.Append("<td style=\"border:1px solid " + bordercolor + "\"><a href=\"Proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\"><img src=/Tools/Http_ImgLoad.ashx?w=" + imgwidth + "&h=" + imgheight + "&gurl=" + ds.Tables[0].Rows[j]["imgurl"] + "></a></td>\r\n");
                        sb.Append("</tr>\r\n");
                        sb.Append("<tr>\r\n");
                        sb.Append("<td height=30 align=\"center\"><a href=\"Proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + Utils.GetSubString(ds.Tables[0].Rows[j]["title"].ToString(), 0, namelength, "..")+ "</a></td>\r\n");
                        sb.Append("</tr>\r\n");
                        sb.Append("</table>\r\n");
                    }

                    sb.Append("</div>\r\n");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region SY_ProList
        /// <summary>
        /// 产品列表取文字格式
        /// </summary>
        /// <returns></returns>
        public string SY_ProductList(jallaria.Model.SystemLable Temp)
        {
            // Info fields are layout type, page size, title length (sl), image width, image height
            // and border colour, read by position with no count check.
            string[] sz = Temp.Info.Split('|');
            string ptype = sz[0].ToString();
            int pagesize = Convert.ToInt32(sz[1].ToString());
            int sl = Convert.ToInt32(sz[2].ToString());
            int tpx = Convert.ToInt32(sz[3].ToString());
            int tpy = Convert.ToInt32(sz[4].ToString());
            // The tile sizes come from the image size: the cell is 4 pixels larger each way, and
            // the table adds 30 pixels of height for the title row. For a 120 by 90 image, the
            // cell is 124 by 94 and the table 124 by 124.
            int kdx = tpx + 4;
            int kdy = tpy + 4;
            int tablekdx = kdx;
            int tablekdy = kdy + 30;
            string namecolor = sz[5].ToString();
            string prosj = sz[6].ToString();
            /*-----------------------------------------------------------*/
            int tagid;
            // id and Page are read as in SY_NewsList; a missing id becomes 0.
            tagid = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"]);
            int page = 1;
            if (HttpContext.Current.Request.QueryString["Page"] != null && HttpContext.Current.Request.QueryString["Page"] != "")
            {
                page = Convert.ToInt32(HttpContext.Current.Request.QueryString["Page"]);
            }


            System.Text.StringBuilder TableString = new System.Text.StringBuilder();
            // This list goes through the Article business object with IsType 'Products' and the
            // shared ClassList match, and the page is passed as page minus one.
            DataSet ds = bll.GetPageList(pagesize, page - 1, " ClassList like '%," + tagid + ",%' and IsType='Products' ", " id desc");
            if (ds.Tables[0].Rows.Count == 0)
            {
                TableString.Append("暂无此类信息");
            }
            else
            {
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    // ptype "1" wraps each tile in ProList divs with the full title and the Daodu
                    // text; any other value renders a compact tile whose title goes through
                    // Utils.GetSubString with sl.
                    if (ptype == "1")
                    {
                        TableString.Append("<div class=\"ProList\">\r\n");
                        TableString.Append("<div class=\"ProListPic\">\r\n");
                        TableString.Append("<table width=\"" + tablekdx + "\" height=\"" + tablekdy + "\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"float:left;margin-left:10px; display:inline\">");
                        TableString.Append("<tr>");
                        // namecolor is used as the border colour of the image cell.
                        TableString.Append("<td width=\"" + kdx + "\" height=\"" + kdy + "\" align=\"center\" valign=\"middle\" style=\"border:1px solid " + namecolor + "\">");
                        TableString.Append("<A href=\"proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\"><img src=/Tools/Http_ImgLoad.ashx?w=" + tpx + "&h=" + tpy + "&gurl=" + ds.Tables[0].Rows[j]["imgurl"] + "></a>\r\n");
                        TableString.Append("</td>");
                        TableString.Append("</tr>");
                        TableString.Append("</table>");
                        TableString.Append("</div>\r\n");
                        TableString.Append("<div class=\"ProListTitle\">\r\n");
                        TableString.Append("<A href=\"proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + ds.Tables[0].Rows[j]["Title"] + "</a>");
                        TableString.Append("</div>\r\n");
                        TableString.Append("<div class=\"ProListTitleIntro\">\r\n");
                        TableString.Append(ds.Tables[0].Rows[j]["Daodu"]);
                        TableString.Append("</div>\r\n");
                        TableString.Append("</div>\r\n");
                    }
                    else
                    {
                        TableString.Append("<table width=\"" + tablekdx + "\" height=\"" + tablekdy + "\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"float:left;margin-left:10px; display:inline\">");
                        TableString.Append("<tr>");
                        TableString.Append("<td width=\"" + kdx + "\" height=\"" + kdy + "\" align=\"center\" valign=\"middle\" style=\"border:1px solid " + namecolor + "\">");
                        TableString.Append("<A href=\"proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\"><img src=/Tools/Http_ImgLoad.ashx?w=" + tpx + "&h=" + tpy + "&gurl=" + ds.Tables[0].Rows[j]["imgurl"] + "></a>\r\n");
                        TableString.Append("</td>");
                        TableString.Append("</tr>");
                        TableString.Append("<tr>");
                        TableString.Append("<td height=\"30\" align=\"center\">");
                        TableString.Append("<A href=\"proview-" + ds.Tables[0].Rows[j]["id"] + ".aspx\">" + Utils.GetSubString(ds.Tables[0].Rows[j]["title"].ToString(), 0, sl, "..") + "</a>");
                        TableString.Append("</td>");
                        TableString.Append("</tr>");
                        TableString.Append("</table>");
                    }
                    if (j > pagesize)
                    {
                        break;
                    }
                }
            }
            /*-----------------------------------------------------------*/
            string templateIndex;
            // Page links start from "Products-{tagid}-p" and come from GoToPagerPro rather than
            // from the article pager.
            templateIndex = "Products-" + tagid;

            if (!(page > 0)) page = 1;
            templateIndex += "-p";
            /*------------*/
            Pagination pages = new Pagination();
            string pageString = pages.GoToPagerPro(page, pagesize, templateIndex, " classlist like '%," + tagid + ",%'");

            /*------------*/
            TableString.Append("<div class=\"page\">");
            TableString.Append(pageString);
            TableString.Append("</div>");

            return TableString.ToString();
        }
        #endregion

        #region SY_ProductInfo
        /// <summary>
        /// 产品内容信息
        /// </summary>
        /// <returns></returns>
        public string SY_ProductInfo(jallaria.Model.SystemLable Temp)
        {
            string page = "";
            int id = 0;
            id = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
            // Unlike DIY_NewsInfo, an ID of 0 or below, including a missing one, returns the
            // not-found notice before any lookup.
            if (!(id > 0))
            {
                return "没有找到相关数据!";
            }
            page = HttpContext.Current.Request.QueryString["page"];
            if (page == null) page = "1";
            string strTemplate = Temp.Content.ToString();

            jallaria.Model.Article Temodel = bll.GetModel(id);
            if (Temodel == null)
            {
                return "没有找到相关数据!";
            }
            ClassTem t = new ClassTem();
            string[] mArray = t.GetAttribute(strTemplate);
            StringBuilder sb = new StringBuilder();
            // The body is paged on the "proview-{id}" base, so page links stay on this product
            // page.
            Hashtable ht = t.SeparatePages(Temodel.Content.ToString(), page, "proview-" + id);
            sb.Append(ht["content"].ToString());
            sb.Append("</p><div class=\"info_page\">");
            sb.Append(ht["pagetxt"].ToString());
            sb.Append("</div>");

            if (mArray.Length != 0)
            {
                for (int i = 0; i < mArray.Length; i++)
                {

                    // This token set adds {PR:WS_UpDate}, filled from UpdateTime, to the tokens
                    // DIY_NewsInfo handles, apart from Keyword and Zhaiyao.
                    switch (mArray[i].ToString())
                    {

                        case "{PR:WS_ID}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Id.ToString());
                            break;

                        case "{PR:WS_Title}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Title.ToString());
                            break;
                        case "{PR:WS_Form}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Form.ToString());
                            break;
                        case "{PR:WS_Picture}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.ImgUrl.ToString());
                            break;
                        case "{PR:WS_AddDate}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.AddTime.ToString());
                            break;
                        case "{PR:WS_UpDate}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.UpdateTime.ToString());
                            break;
                        case "{PR:WS_Detail}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), sb.ToString());
                            break;
                        case "{PR:WS_Author}":
                            strTemplate = strTemplate.Replace(mArray[i].ToString(), Temodel.Author.ToString());
                            break;
                    }

                }
            }


            return strTemplate;
        }
        #endregion


        #region NavMenu
        /// <summary>
        /// 网站导航菜单
        /// </summary>
        public string NavMenu()
        {
            StringBuilder sb = new StringBuilder();
            string list = "";
            // The menu is built on a cache miss and stored under "navmenu" with a duration of 300
            // passed to CacheHelp.Insert; until that entry goes, channel changes do not show in
            // the menu.
            if (CacheHelp.Get("navmenu") == null)
            {
                list = GetMenuList();
                CacheHelp.Insert("navmenu", list, 300, CacheItemPriority.Normal);

            }
            // The markup is always read back from the cache rather than taken from list, so a hit
            // and a miss take the same path.
            sb.Append(CacheHelp.Get("navmenu") as string);
            return sb.ToString();
        }
        #endregion

        #region GetMenuList
        /// <summary>
        /// 网站导航菜单
        /// </summary>
        public string GetMenuList()
        {
            jallaria.BLL.Channel ChannelBll = new jallaria.BLL.Channel();
            // Only top-level channels (ParentId 0) with ishide 1 are listed, sorted by ClassOrder.
            DataSet ds = ChannelBll.GetListStrSql("select title,TypeName,id,ClassLayer,IsOut,OutUrl from Channel where ParentId=0 and ishide=1 order by ClassOrder asc");
            StringBuilder sb = new StringBuilder();
            sb.Append("<div id=\"navMenu\">\r\n<ul>\r\n");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    sb.Append("<li");
                    // The first item gets the class onelink, so the first top-level channel can be
                    // styled on its own.
                    if (i == 0) sb.Append(" class=\"onelink\"");

                    // A channel whose TypeName is "Link" or whose IsOut is 1 links to its OutUrl;
                    // any other links to {TypeName}-{id}.aspx, such as "Article-3.aspx". int.Parse
                    // throws if IsOut is empty or not a number.
                    if (ds.Tables[0].Rows[i]["TypeName"].ToString() == "Link" || int.Parse(ds.Tables[0].Rows[i]["IsOut"].ToString()) == 1)
                    {
                        sb.Append("><a href=\"" + ds.Tables[0].Rows[i]["OutUrl"] + "\"");
                    }
                    else
                        sb.Append("><a href=\"" + ds.Tables[0].Rows[i]["TypeName"] + "-" + ds.Tables[0].Rows[i]["id"] + ".aspx\"");
                    // Here the children are queried only to decide whether the item gets
                    // rel='dropmenu{id}', the attribute that ties it to the drop-down list written
                    // further down with the same ID.
                    DataSet ds1 = ChannelBll.GetListStrSql("select title,id from Channel where ishide=1 and ParentId=" + ds.Tables[0].Rows[i]["id"] + " order by ClassLayer asc");
                    if (ds1.Tables[0].Rows.Count > 0) sb.Append(" rel='dropmenu" + ds.Tables[0].Rows[i]["id"] + "'");
                    sb.Append(">" + ds.Tables[0].Rows[i]["title"] + "</a></li>\r\n");
                }
            }

            sb.Append("</ul>\r\n</div>\r\n");
            // The order of output matters: the drop-down script is included after the menu, the
            // child lists follow it, and the startchrome call comes last, once navMenu and every
            // dropmenu list are in the page.
            sb.Append("<script type=\"text/javascript\" src=\"/Templates/Default/js/dropdown.js\"></script>\r\n");

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The child query runs a second time here, so each top-level channel costs two
                    // child lookups per build; the cache in NavMenu keeps these lookups off most
                    // requests.
                    DataSet ds1 = ChannelBll.GetListStrSql("select title,id from Channel where ishide=1 and ParentId=" + ds.Tables[0].Rows[i]["id"] + " order by ClassLayer asc");
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        sb.Append("<ul id=\"dropmenu" + ds.Tables[0].Rows[i]["id"] + "\" class=\"dropMenu\">\r\n");
                        for (int j = 0; j < ds1.Tables[0].Rows.Count; j++)
                        {
                            // Children follow the parent's link rule: under an external parent
                            // every child links to the parent's OutUrl, and under an internal
                            // parent each child uses the parent's TypeName with its own ID.
                            if (ds.Tables[0].Rows[i]["TypeName"].ToString() == "Link" || int.Parse(ds.Tables[0].Rows[i]["IsOut"].ToString()) == 1)
                            {
                                sb.Append("<li><a href=\"" + ds.Tables[0].Rows[i]["OutUrl"] + "\">" + ds1.Tables[0].Rows[j]["title"] + "</a></li>\r\n");
                            }
                            else
                                sb.Append("<li><a href=\"" + ds.Tables[0].Rows[i]["TypeName"] + "-" + ds1.Tables[0].Rows[j]["id"] + ".aspx\">" + ds1.Tables[0].Rows[j]["title"] + "</a></li>\r\n");
                        }
                        sb.Append("</ul>\r\n");
                    }
                }
            }
            sb.Append("<script type=\"text/javascript\">cssdropdown.startchrome(\"navMenu\")</script> ");
            return sb.ToString();
        }
        #endregion


        #region ClassMenu
        /// <summary>
        /// 取栏目列表
        /// </summary>
        /// <returns></returns>
        public string ClassMenu(int Pid, string type)
        {
            // jia.gif marks first-layer channels and bai.gif marks deeper ones, which also get a
            // 10-pixel indent.
            string sign = "<img src=/Templates/Default/images/jia.gif align=absmiddle />";
            string lastsign = "<img src=/Templates/Default/images/bai.gif align=absmiddle />";
            System.Text.StringBuilder classmenu = new System.Text.StringBuilder();
            classmenu.Append("<ul>\r\n");
            System.Data.DataTable tb;
            // The channel table is cached for each Pid and type, so channel edits only show up
            // once the cached entry is gone.
            if (CacheHelp.Get("classmenu" + Pid + type) == null)
            {
                tb = cbll.GetList(Pid, type);
                CacheHelp.Insert("classmenu" + Pid + type, tb, 300, CacheItemPriority.Normal);
            }
            // The table is always read back from the cache after the optional insert; the key
            // joins Pid and type, so Pid 12 with type "Article" gives "classmenu12Article".
            tb = CacheHelp.Get("classmenu" + Pid + type) as System.Data.DataTable;
            if (tb.Rows.Count > 0)
            {
                for (int i = 0; i < tb.Rows.Count;i++ )
                {
                    // Only layer 1 and deeper layers are told apart, so layers 2 and 3 get the
                    // same indent and icon.
                    if (System.Convert.ToInt32(tb.Rows[i]["classLayer"].ToString()) == 1)
                    {
                        classmenu.Append("<li>" + sign + "<a href=\"" + tb.Rows[i]["TypeName"] + "-" + tb.Rows[i]["id"] + ".aspx\">" + tb.Rows[i]["Title"] + "</a></li>\r\n");
                    }
                    else
                    {
                        classmenu.Append("<li style=\"padding-left:10px;\">" + lastsign + "<a href=\"" + tb.Rows[i]["TypeName"] + "-" + tb.Rows[i]["id"] + ".aspx\">" + tb.Rows[i]["Title"] + "</a></li>\r\n");
                    }
                }  
            }

            classmenu.Append("</ul>\r\n");
            return classmenu.ToString();
        }
        #endregion

        #region GetLi
        /// <summary>
        /// Appends the channel tree below Pid to the caller's builder depth-first: each channel's
        /// li is written and is then followed by its own children through a recursive call, so
        /// descendants come directly after their parent. No ul wrapper or caching is added, and
        /// each channel triggers one Get_List call for its children.
        /// </summary>
        public void GetLi(int Pid, string type, System.Text.StringBuilder classmenu)
        {
            string sign = "<img src=/Templates/Default/images/jia.gif align=absmiddle />";
            string lastsign = "<img src=/Templates/Default/images/bai.gif align=absmiddle />";
            List<jallaria.Model.Channel> list = cbll.Get_List(Pid, type);
            foreach (jallaria.Model.Channel item in list)
            {
                if (item.ClassLayer == 1)
                {
                    classmenu.Append("<li>" + sign + "<a href=\"" + item.TypeName + "-" + item.Id + ".aspx\">" + item.Title + "</a></li>\r\n");
                }
                else
                {
                    classmenu.Append("<li style=\"padding-left:10px;\">" + lastsign + "<a href=\"" + item.TypeName + "-" + item.Id + ".aspx\">" + item.Title + "</a></li>\r\n");
                }
                // The recursion ends at channels for which Get_List returns an empty list.
                GetLi(item.Id, type, classmenu);

            }

        }
        #endregion

        #region GetSite
        /// <summary>
        /// 当前位置路径
        /// </summary>
        /// <returns></returns>
        public string GetSite(string Bytab)
        {
            string url = "";
            int id = 0;
            // Both modes read the record ID from the query string; any Bytab other than "Article"
            // or "Channel" returns an empty string, as does an ID with no record.
            id = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
            if (Bytab == "Article")
            {
                jallaria.Model.Article model = bll.GetModel(id);
                if (model == null) return url;
                // ClassList is wrapped in commas, so the split gives empty first and last entries
                // that the loop skips: ",3,7," splits into "", "3", "7", "" and yields " >> " plus
                // the link for 3, then " >> " plus the link for 7, in stored order.
                string[] classlist = model.ClassList.ToString().Split(',');
                for (int i = 1; i < classlist.Length - 1; i++)
                {

                    url += " >> " + UrlStr(int.Parse(classlist[i].ToString()));
                }

            }
            if (Bytab == "Channel")
            {
                jallaria.Model.Channel model = cbll.GetModel(id);
                if (model == null) return url;
                // For a channel page, the trail is built the same way from the channel's own
                // ClassList.
                string[] classlist = model.ClassList.ToString().Split(',');
                for (int i = 1; i < classlist.Length - 1; i++)
                {

                    url += " >> " + UrlStr(int.Parse(classlist[i].ToString()));
                }
            }
            return url;

        }

        /// <summary>
        /// Builds one trail link, {TypeName}-{Id}.aspx with the channel title, by loading the
        /// channel again for each step of the trail.
        /// </summary>
        private string UrlStr(int id)
        {
            jallaria.Model.Channel model = cbll.GetModel(id);
            return "<a href=\"" + model.TypeName + "-" + model.Id + ".aspx\">" + model.Title.ToString() + "</a>";
        }
        #endregion
        #region GetLinks
        /// <summary>
        /// 取网站友情链接
        /// </summary>
        /// <param name="top">取几条</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderby">排序</param>
        /// <returns></returns>
        public string GetLinks(int top, string strWhere, string orderby)
        {
            jallaria.BLL.Links linkbll = new jallaria.BLL.Links();
            StringBuilder tabString = new StringBuilder();
            // top, strWhere and orderby are passed straight to Links.GetList.
            DataSet ds = linkbll.GetList(top, strWhere, orderby);
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    // IsImage 1 writes a list item with the logo image and the title as alt text;
                    // other links are written as bare text anchors separated by two non-breaking
                    // spaces, so a mix of both puts li elements and inline anchors side by side.
                    if (Convert.ToInt32(dr["IsImage"]) == 1)
                    {
                        tabString.Append("<li>");
                        tabString.Append("<a target=\"_blank\" href=\"" + dr["WebUrl"] + "\">");
                        tabString.Append("<img src=\"" + dr["ImgUrl"] + "\" alt=\"" + dr["Title"].ToString() + "\" />");
                        tabString.Append("</a>");
                        tabString.Append("</li>\n");

                    }
                    else
                    {
                        tabString.Append("<a target=\"_blank\" href=\"" + dr["WebUrl"] + "\">");
                        tabString.Append(dr["Title"].ToString());
                        tabString.Append("</a>&nbsp;&nbsp;");
                    }

                }
            }
            return tabString.ToString();
        }
        #endregion

        #region 取当前的留言信息
        /// <summary>
        /// 独立的留言系统，如需可应根据栏目调用
        /// </summary>
        /// <returns></returns>
        public string GetListMsg()
        {
            // The page size is fixed at two messages, and the same size goes to the pager.
            int pageSize = 2;  /*取得每页数据条数*/
            int page = 1;
            if (HttpContext.Current.Request.QueryString["Page"] != null && HttpContext.Current.Request.QueryString["Page"] != "")
            {
                page = Convert.ToInt32(HttpContext.Current.Request.QueryString["Page"]);
            }
            StringBuilder tempString = new StringBuilder();
            // Only messages with IsLock 0 are listed, newest AddTime first with ID breaking ties;
            // page is passed as page minus one, as in the other lists.
            DataSet ds = new BLL.Feedback().GetPageList(pageSize, page - 1, "IsLock=0", "AddTime desc,id desc");
            if (ds.Tables[0].Rows.Count == 0)
            {
                tempString.Append("暂无此类信息");
            }
            else
            {
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    tempString.Append("<dl>");
                    // The user name and the message text are HTML-encoded before output.
                    tempString.Append("<dt><span>发表时间：" + ds.Tables[0].Rows[j]["AddTime"].ToString() + "</span><b>昵称：</b>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[j]["UserName"].ToString()) + "</dt>");
                    tempString.Append("<dd>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[j]["Content"].ToString()));
                    // The reply block appears only when ReContent is non-empty, with ReTime shown
                    // in its heading.
                    if (ds.Tables[0].Rows[j]["ReContent"].ToString()!= "")
                    {
                        tempString.Append("<div class=\"reply\"><h3><span>" + ds.Tables[0].Rows[j]["ReTime"].ToString() + "</span>管理员答复：</h3>"+ ds.Tables[0].Rows[j]["ReContent"].ToString()+"</div>");
                    }
                    tempString.Append("</dd>");
                    tempString.Append("</dl>");
                    if (j > pageSize)
                    {
                        break;
                    }
                }
            }
            /*-----------------------------------------------------------*/
            string templateIndex;
            // Pager links use the base "Gbook-p", and GoToPagerMsg counts with the same IsLock=0
            // filter as the list query.
            templateIndex = "Gbook";

            if (!(page > 0)) page = 1;
            templateIndex += "-p";
            /*------------*/
            Pagination pages = new Pagination();
            string pageString = pages.GoToPagerMsg(page, pageSize, templateIndex, " IsLock=0");

            /*------------*/
            tempString.Append("<div class=\"page\">");
            tempString.Append(pageString);
            tempString.Append("</div>");
            return tempString.ToString();
        }
        #endregion
    }
}
