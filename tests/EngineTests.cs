/*
 * xUnit tests that render template text through the Host of a seeded Site. They compare the HTML
 * the label engine produces for settings, PR fields, news, product and content labels, menus,
 * breadcrumbs, links and the guestbook. SiteRows and LongList supply the rows. Through
 * IClassFixture each test class gets one fixture instance shared by its tests, and the cache test
 * class gets its own SiteRows instance. Render takes a page path, a query string and a template;
 * Run takes a delegate in place of the template and returns the string it yields.
 */
using System.Text;
using jallaria.DBUtility;
using jallaria.Web.UI;
using Xunit;

namespace jallaria.Tests
{
    /// <summary>
    /// Channels, articles, products, links, messages and labels for the template engine's jobs.
    /// </summary>
    public class SiteRows : Site
    {
        /// <summary>
        /// Seed rows. Channel 1 News has child 2 Company, and 4 Products has child 5 Phones.
        /// Channel 6 Blog is an outside link (IsOut 1 with an OutUrl) holding 7 Posts, 3 About is a
        /// single-page Contents channel, and 8 Hidden has IsHide 0. Articles carry their class path
        /// in ClassList, and Feedback 3 is locked. Each SystemLable selects its label kind through
        /// Title and its settings through the pipe-separated Info.
        /// </summary>
        public SiteRows() : base(@"
insert into Channel (ID, Title, TypeName, ParentId, ClassLayer, ClassList, ClassOrder, IsHide, IsOut, OutUrl) values
 (1, 'News', 'Article', 0, 1, ',1,', 1, 1, 0, ''), (2, 'Company', 'Article', 1, 2, ',1,2,', 1, 1, 0, ''),
 (3, 'About', 'Contents', 0, 1, ',3,', 2, 1, 0, ''), (4, 'Products', 'Products', 0, 1, ',4,', 3, 1, 0, ''),
 (5, 'Phones', 'Products', 4, 2, ',4,5,', 1, 1, 0, ''), (6, 'Blog', 'Link', 0, 1, ',6,', 4, 1, 1, 'http://blog.example/'),
 (7, 'Posts', 'Article', 6, 2, ',6,7,', 1, 1, 0, ''), (8, 'Hidden', 'Article', 0, 1, ',8,', 5, 0, 0, '');
insert into Article (ID, ClassId, ClassList, IsType, Title, Form, Author, ImgUrl, Keyword, Zhaiyao, Daodu, Content, AddTime, UpdateTime) values
 (1, 2, ',1,2,', 'Article', 'First news', 'Here', 'Ann', '/UploadFiles/a.png', 'kw1', 'sum1', 'intro1', 'page one[NextPage]page two', '2024-01-02 10:00:00', '2024-01-05 10:00:00'),
 (2, 2, ',1,2,', 'Article', 'Second news', '', '', '', '', '', 'intro2', 'two', '2024-01-03 10:00:00', '2024-01-03 10:00:00'),
 (6, 7, ',6,7,', 'Article', 'Post one', '', '', '', '', '', '', 'post', '2024-01-06 10:00:00', '2024-01-06 10:00:00'),
 (9, 3, ',3,', 'Contents', 'About us', '', '', '/UploadFiles/about.png', 'kw9', 'sum9', 'about intro', 'about text', '2024-01-01 10:00:00', '2024-01-01 10:00:00'),
 (7, 4, ',4,', 'Products', 'Case', '', '', '/UploadFiles/Pro/c.png', '', '', '', '', '2024-01-07 10:00:00', '2024-01-07 10:00:00'),
 (4, 5, ',4,5,', 'Products', 'Phone X', '', '', '/UploadFiles/Pro/x.png', '', '', 'x intro', 'spec', '2024-01-04 10:00:00', '2024-01-04 10:00:00'),
 (5, 5, ',4,5,', 'Products', 'Phone Y long name', '', '', '/UploadFiles/Pro/y.png', '', '', 'y intro', 'spec y', '2024-01-05 10:00:00', '2024-01-05 10:00:00');
insert into Links (ID, Title, WebUrl, ImgUrl, IsImage, SortId) values
 (1, 'Friend', 'http://friend.example/', '', 0, 2), (2, 'Logo', 'http://logo.example/', '/l.png', 1, 1), (3, 'Another', 'http://another.example/', '', 0, 1);
insert into Feedback (ID, UserName, Content, ReContent, ReTime, AddTime, IsLock) values
 (1, 'amy', 'hello <b>', 'thanks', '2024-02-02 09:00:00', '2024-02-01 08:00:00', 0), (2, 'bob', 'second', '', '2024-02-03 08:00:00', '2024-02-03 08:00:00', 0),
 (3, 'eve', 'locked', '', '2024-02-05 08:00:00', '2024-02-05 08:00:00', 1), (4, 'cat', 'third', '', '2024-02-04 08:00:00', '2024-02-04 08:00:00', 0);
insert into SystemLable (Name, Title, Info, Content) values
 ('SY_Grid', 'SY_NewsList_Str', '5|2|1|6|0|yyyy-MM-dd|0|0', ''), ('SY_Bad', 'SY_NewsList_Str', '5|2', ''),
 ('SY_ClassGrid', 'SY_NewsList_Str', '5|1|0|0|0|null|-1|0', ''), ('SY_NoCount', 'SY_NewsList_Str', '0|1|0|0|0|null|0|0', ''),
 ('SY_NewsPage', 'SY_NewsList', '1|1|0|0|red|0', ''), ('SY_ProPage', 'SY_ProductsList', '0|1|10|120|90|#ccc|0', ''), ('SY_About3', 'SY_ContentsInfo', '3|1|100|80', '{PR:WS_Intro}'),
 ('SY_Strip0', 'SY_ProductsList_Str', '0|0|1|5|300|100|60|40|#ccc|0|0', ''), ('SY_Strip2', 'SY_ProductsList_Str', '0|2|1|5|300|100|60|40|#ccc|0|0', ''),
 ('SY_Strip4', 'SY_ProductsList_Str', '0|4|1|5|300|100|60|40|#ccc|0|0', ''), ('SY_StripClass', 'SY_ProductsList_Str', '-1|4|0|5|300|100|60|40|#ccc|0|0', ''),
 ('SY_Odd', 'SY_Unknown', '', '');")
        { }
    }

    public class EngineTests : IClassFixture<SiteRows>
    {
        private readonly Host host;

        public EngineTests(SiteRows site)
        {
            host = site.Host;
        }

        /// <summary>
        /// The text expected in place of {INCLUDE_top.html} in this setup.
        /// </summary>
        private const string Notice = "<html><body><p>127.0.0.1 has no valid licence key.</p></body></html>";

        [Fact]
        public void TagsAreReplacedBySettingsIncludesAndLabels()
        {
            // Traced left to right: the PB tags give the site name and the template folder, and an
            // unknown PB tag gives NOT FIND. An unknown WS tag vanishes, an SY tag with no row
            // stays as written, and a row whose Title names no label kind gives the fixed message.
            Assert.Equal("jallaria|Templates/Default|NOT FIND||{SY_Missing}|不存在此类型标签|" + Notice,
                host.Render("Default.aspx", "", "{PB_WEBNAME}|{PB_WEBTEM}|{PB_NOPE}|{WS_X}|{SY_Missing}|{SY_Odd}|{INCLUDE_top.html}"));
        }

        [Fact]
        public void PrTagsComeFromTheArticleOfIdOrFromTheClassPageOnContents()
        {
            // On view.aspx the article comes from ID, and PR_DESCRIPTION shows its Zhaiyao value.
            Assert.Equal("First news|kw1|sum1", host.Render("view.aspx", "ID=1", "{PR_TITLE}|{PR_KEYWORD}|{PR_DESCRIPTION}"));
            // On Contents.aspx the ID is a channel, so the page uses article 9, the first article
            // of class 3. PRC_CHANNEL gives that channel's title.
            Assert.Equal("About us|kw9|About", host.Render("Contents.aspx", "ID=3", "{PR_TITLE}|{PR_KEYWORD}|{PRC_CHANNEL}"));
        }

        [Fact]
        public void NewsGridListsArticlesInRowsAndColumns()
        {
            // Only IsType 'Article' rows appear, newest first (6, 2, 1), each title led by its
            // channel link. The 2, 6 and yyyy-MM-dd in SY_Grid's Info match the two cells per row,
            // the six-character titles and the date format.
            Assert.Equal("<table width='100%'  border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n <tr>\r\n "
                + "<td valign='top' >[<a href=Article-7.aspx>Posts]</a> <a href='view.aspx?id=6'>Post o</a>&nbsp;&nbsp;<span>2024-01-06</span></td>"
                + "<td valign='top' >[<a href=Article-2.aspx>Company]</a> <a href='view.aspx?id=2'>Second</a>&nbsp;&nbsp;<span>2024-01-03</span></tr>\r\n <tr>\r\n "
                + "<td valign='top' >[<a href=Article-2.aspx>Company]</a> <a href='view.aspx?id=1'>First </a>&nbsp;&nbsp;<span>2024-01-02</span></td></tr>\r\n </table>\r\n ",
                host.Render("Default.aspx", "", "{SY_Grid}"));
        }

        [Fact]
        public void NewsGridChecksItsParametersAndTakesTheClassOfIdAndACountOfZero()
        {
            // Info with too few fields yields the error text.
            Assert.Equal("错误！", host.Render("Default.aspx", "", "{SY_Bad}"));
            // With -1 in the seventh field, the class comes from ID=2, so article 6 in class 7 is
            // left out.
            string byClass = host.Render("Article.aspx", "ID=2", "{SY_ClassGrid}");
            Assert.Contains("view.aspx?id=2", byClass);
            Assert.Contains("view.aspx?id=1", byClass);
            Assert.DoesNotContain("view.aspx?id=6", byClass);
            // A count of zero still yields one row, the newest article, with no channel link and
            // no date.
            Assert.Equal("<table width='100%'  border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n <tr>\r\n <td valign='top' ><a href='view.aspx?id=6'>Post one</a></tr>\r\n </table>\r\n ",
                host.Render("Default.aspx", "", "{SY_NoCount}"));
        }

        [Fact]
        public void NewsListPagesTheClassWithItsPager()
        {
            // Article.aspx ID=1 also lists articles of child class 2, whose ClassList is ',1,2,'.
            // At one article per page, the newer article 2 comes first and the pager links
            // Article-1-p2.aspx.
            Assert.Equal("<div class=\"NewList\"><ul>\r\n<li>[Company]<A href=\"view-2.aspx\">Second news</a></li></ul></div>\r\n"
                + "<div class=\"page\"><span>1</span> <a href=\"Article-1-p2.aspx\">2</a> </div>", host.Render("Article.aspx", "ID=1", "{SY_NewsPage}"));
            // Page=2 moves on to the older article.
            Assert.Contains("First news", host.Render("Article.aspx", "ID=1&Page=2", "{SY_NewsPage}"));
        }

        [Fact]
        public void NewsInfoShowsTheArticleSplitIntoPages()
        {
            // Formatted with the current culture, as the rendered date is.
            string added = new System.DateTime(2024, 1, 2, 10, 0, 0).ToString();
            // Content is cut at [NextPage]; page 1 shows the first part and links page 2 as
            // view-1-p2.aspx.
            Assert.Equal("<h1>First news</h1><div>" + added + " Ann Here</div><div>page one</p><div class=\"info_page\"><span>1</span> <a href=\"view-1-p2.aspx\">2</a> </div></div>",
                host.Render("view.aspx", "ID=1", "{SY_NewsInfo}"));
            // A lowercase page key still selects page 2.
            Assert.Equal("<h1>First news</h1><div>" + added + " Ann Here</div><div>page two</p><div class=\"info_page\"><a href=\"view-1-p1.aspx\">1</a> <span>2</span> </div></div>",
                host.Render("view.aspx", "ID=1&page=2", "{SY_NewsInfo}"));
        }

        [Fact]
        public void ContentsShowsThePageOfTheClass()
        {
            // Content without [NextPage] leaves the page-link div empty.
            Assert.Equal("<h1>About us</h1><div>about text</p><div class=\"info_page\"></div></div>", host.Render("Contents.aspx", "ID=3", "{SY_Contents}"));
        }

        [Fact]
        public void ContentsInfoShowsTheSummaryOfTheClassPage()
        {
            // Info '3|1|100|80' selects class 3's page and a 100 by 80 image. The template's
            // {PR:WS_Intro} becomes the Daodu text 'about intro', followed by a link to
            // Contents-3.aspx.
            Assert.Equal("<img src=\"/UploadFiles/about.png\" width=\"100\" height=\"80\" hspace=\"5\" vspace=\"5\"  align=\"left\">about intro<a href=\"Contents-3.aspx\">[详细]......</a>",
                host.Render("Default.aspx", "", "{SY_About3}"));
        }

        [Fact]
        public void ProductStripWritesEachModeAndTakesTheClassOfId()
        {
            // Case (ID 7) is the newest product.
            const string cell = "<td height=30 align=\"center\"><a href=\"Proview-7.aspx\">Case</a></td>";
            string scrolling = host.Render("Default.aspx", "", "{SY_Strip0}");
            Assert.Contains(cell, scrolling);
            // Mode 0, in the second Info field, writes a script call ending with these numbers,
            // among them the 5, 300 and 100 from Info.
            Assert.EndsWith(",0,5,300,100,10,4000,156)</script>", scrolling);
            string sideways = host.Render("Default.aspx", "", "{SY_Strip2}");
            Assert.Contains("style=\"display:inline\"><tr><td>", sideways);
            // Mode 2 lays the cells out inline and ends its script call with other numbers.
            Assert.EndsWith(",2,1,300,100,20,0,0)</script>", sideways);
            string still = host.Render("Default.aspx", "", "{SY_Strip4}");
            // Mode 4 writes no script; its images go through Http_ImgLoad at the 60 by 40 size
            // from Info.
            Assert.Contains("<img src=/Tools/Http_ImgLoad.ashx?w=60&h=40&gurl=/UploadFiles/Pro/c.png>", still);
            Assert.DoesNotContain("<script>", still);
            // Class -1 takes class 5 from ID. With 0 in the count field only the newest product,
            // Phone Y long name (ID 5), appears, cut to five characters plus '..'.
            string byClass = host.Render("Products.aspx", "ID=5", "{SY_StripClass}");
            Assert.Contains("<a href=\"Proview-5.aspx\">Phone..</a>", byClass);
            Assert.DoesNotContain("Proview-4", byClass);
        }

        [Fact]
        public void ProductListPagesTheClassWithItsPager()
        {
            // At one product per page in class 5, Phone Y long name comes first. Its image sits in
            // a cell 4 pixels larger than the 120 by 90 from Info, bordered in #ccc, and its title
            // is cut to ten characters plus '..'. Links use lowercase proview-N.aspx.
            string list = host.Render("Products.aspx", "ID=5", "{SY_ProPage}");
            Assert.Contains("<td width=\"124\" height=\"94\" align=\"center\" valign=\"middle\" style=\"border:1px solid #ccc\"><A href=\"proview-5.aspx\"><img src=/Tools/Http_ImgLoad.ashx?w=120&h=90&gurl=/UploadFiles/Pro/y.png></a>", list);
            Assert.Contains("<A href=\"proview-5.aspx\">Phone Y lo..</a>", list);
            Assert.DoesNotContain("proview-4", list);
            Assert.EndsWith("<div class=\"page\"><span>1</span> <a href=\"Products-5-p2.aspx\">2</a> </div>", list);
            string second = host.Render("Products.aspx", "ID=5&Page=2", "{SY_ProPage}");
            // Page 2 shows the older Phone X, whose title is short enough to stay whole.
            Assert.Contains("<A href=\"proview-4.aspx\">Phone X</a>", second);
            Assert.EndsWith("<div class=\"page\"><a href=\"Products-5-p1.aspx\">1</a> <span>2</span> </div>", second);
        }

        [Fact]
        public void ProductInfoShowsTheProductOfId()
        {
            // Without an ID the label writes the no-data message.
            Assert.Equal("<h1>Phone X</h1><img src=\"/UploadFiles/Pro/x.png\" alt=\"\" /><div>spec</p><div class=\"info_page\"></div></div>", host.Render("Proview.aspx", "ID=4", "{SY_ProductsInfo}"));
            Assert.Equal("没有找到相关数据!", host.Render("Proview.aspx", "", "{SY_ProductsInfo}"));
        }

        [Fact]
        public void NavMenuListsTheShownRootsWithTheirDropMenus()
        {
            // Only roots with IsHide 1 appear, in ClassOrder, and the first item gets class
            // onelink. Roots with children get a rel naming their dropmenu list. Contents links to
            // Contents-3.aspx, while Blog and its child Posts both link to Blog's OutUrl.
            Assert.Equal("<div id=\"navMenu\">\r\n<ul>\r\n"
                + "<li class=\"onelink\"><a href=\"Article-1.aspx\" rel='dropmenu1'>News</a></li>\r\n"
                + "<li><a href=\"Contents-3.aspx\">About</a></li>\r\n"
                + "<li><a href=\"Products-4.aspx\" rel='dropmenu4'>Products</a></li>\r\n"
                + "<li><a href=\"http://blog.example/\" rel='dropmenu6'>Blog</a></li>\r\n</ul>\r\n</div>\r\n"
                + "<script type=\"text/javascript\" src=\"/Templates/Default/js/dropdown.js\"></script>\r\n"
                + "<ul id=\"dropmenu1\" class=\"dropMenu\">\r\n<li><a href=\"Article-2.aspx\">Company</a></li>\r\n</ul>\r\n"
                + "<ul id=\"dropmenu4\" class=\"dropMenu\">\r\n<li><a href=\"Products-5.aspx\">Phones</a></li>\r\n</ul>\r\n"
                + "<ul id=\"dropmenu6\" class=\"dropMenu\">\r\n<li><a href=\"http://blog.example/\">Posts</a></li>\r\n</ul>\r\n"
                + "<script type=\"text/javascript\">cssdropdown.startchrome(\"navMenu\")</script> ", host.Render("Default.aspx", "", "{PB_NAVMENU}"));
        }

        /// <summary>
        /// The root row gets jia.gif; the child row gets bai.gif and a 10-pixel indent.
        /// </summary>
        private const string ClassItems = "<li><img src=/Templates/Default/images/jia.gif align=absmiddle /><a href=\"Products-4.aspx\">Products</a></li>\r\n"
            + "<li style=\"padding-left:10px;\"><img src=/Templates/Default/images/bai.gif align=absmiddle /><a href=\"Products-5.aspx\">Phones</a></li>\r\n";

        [Fact]
        public void ClassMenuAndGetLiListTheProductClassesUnderTheirParents()
        {
            // PB_CLASSMENU on Products.aspx lists the Products type wrapped in ul. ClassMenu and
            // GetLi can also be called directly; GetLi appends its items to the given
            // StringBuilder without the wrapper.
            Assert.Equal("<ul>\r\n" + ClassItems + "</ul>\r\n", host.Render("Products.aspx", "", "{PB_CLASSMENU}"));
            Assert.Contains("<a href=\"Article-2.aspx\">Company</a>", host.Run("Article.aspx", "", () => new LableReplace().ClassMenu(0, "Article")));
            Assert.Equal(ClassItems, host.Run("Products.aspx", "", () =>
            {
                var items = new StringBuilder();
                new LableReplace().GetLi(0, "Products", items);
                return items.ToString();
            }));
        }

        [Fact]
        public void BreadcrumbsFollowTheClassListOfTheClassOrTheArticle()
        {
            // The path is built from the channel IDs in a ClassList, here ',1,2,'.
            const string path = " >> <a href=\"Article-1.aspx\">News</a> >> <a href=\"Article-2.aspx\">Company</a>";
            Assert.Equal(path, host.Render("Article.aspx", "ID=2", "{PB_NAVBYCID}"));
            // view.aspx uses the ClassList of article 1, which holds the same IDs.
            Assert.Equal(path, host.Render("view.aspx", "ID=1", "{PB_NAVBYNID}"));
            // With no ID, both tags render empty.
            Assert.Equal("|", host.Render("view.aspx", "", "{PB_NAVBYNID}|{PB_NAVBYCID}"));
        }

        [Fact]
        public void LinksListTitlesAndPicturesInTheirOrder()
        {
            // Text links are ordered by SortId, so Another (1) precedes Friend (2), each followed
            // by two non-breaking spaces. Logo, with IsImage 1, appears only in the picture list.
            Assert.Equal("<a target=\"_blank\" href=\"http://another.example/\">Another</a>&nbsp;&nbsp;<a target=\"_blank\" href=\"http://friend.example/\">Friend</a>&nbsp;&nbsp;"
                + "|<li><a target=\"_blank\" href=\"http://logo.example/\"><img src=\"/l.png\" alt=\"Logo\" /></a></li>\n", host.Render("Default.aspx", "", "{PB_LINKSTITLE}|{PB_LINKSPIC}"));
        }

        [Fact]
        public void GuestbookPagesTheOpenMessagesWithTheirReplyTime()
        {
            // Locked message 3 is left out, and the rest come newest first, two per page: cat and
            // bob, then amy on page 2 via Gbook-p2.aspx.
            Assert.Equal("<dl><dt><span>发表时间：" + new System.DateTime(2024, 2, 4, 8, 0, 0) + "</span><b>昵称：</b>cat</dt><dd>third</dd></dl>"
                + "<dl><dt><span>发表时间：" + new System.DateTime(2024, 2, 3, 8, 0, 0) + "</span><b>昵称：</b>bob</dt><dd>second</dd></dl>"
                + "<div class=\"page\"><span>1</span> <a href=\"Gbook-p2.aspx\">2</a> </div>", host.Render("Gbook.aspx", "", "{PB_LISTMSG}"));
            // The message text is HTML-encoded. A reply block with ReTime appears only for amy,
            // the one message with a non-empty ReContent.
            Assert.Equal("<dl><dt><span>发表时间：" + new System.DateTime(2024, 2, 1, 8, 0, 0) + "</span><b>昵称：</b>amy</dt><dd>hello &lt;b&gt;"
                + "<div class=\"reply\"><h3><span>" + new System.DateTime(2024, 2, 2, 9, 0, 0) + "</span>管理员答复：</h3>thanks</div></dd></dl>"
                + "<div class=\"page\"><a href=\"Gbook-p1.aspx\">1</a> <span>2</span> </div>", host.Render("Gbook.aspx", "Page=2", "{PB_LISTMSG}"));
        }
    }

    /// <summary>
    /// Thirteen articles in class 9, listed 13 to a page in both list styles.
    /// </summary>
    public class LongList : Site
    {
        /// <summary>
        /// The recursive CTE inserts thirteen articles titled Item 1 to Item 13 with class path
        /// ',9,'. The two labels differ only in the fourth Info field.
        /// </summary>
        public LongList() : base(@"
insert into Article (ClassList, Title) with recursive n(i) as (select 1 union all select i + 1 from n where i < 13) select ',9,', 'Item ' || i from n;
insert into SystemLable (Name, Title, Info, Content) values
 ('SY_LongPic', 'SY_NewsList', '13|0|0|1|red|0', ''), ('SY_LongText', 'SY_NewsList', '13|0|0|0|red|0', '');")
        { }
    }

    public class LongListTests : IClassFixture<LongList>
    {
        private readonly Host host;

        public LongListTests(LongList site)
        {
            host = site.Host;
        }

        [Fact]
        public void NewsListShowsEveryRowOfAPageAboveTwelve()
        {
            // Both 13-per-page lists must still contain Item 1, so no row of a 13-row page is
            // dropped.
            foreach (string list in host.Render("Article.aspx", "ID=9", "{SY_LongPic}|{SY_LongText}").Split('|'))
                Assert.Contains("<A href=\"view-1.aspx\">Item 1</a>", list);
        }
    }

    public class MenuCacheTests : IClassFixture<SiteRows>
    {
        private readonly Host host;

        public MenuCacheTests(SiteRows site)
        {
            host = site.Host;
        }

        [Fact]
        public void MenusAreCachedSoChannelEditsShowOnlyLater()
        {
            // Both menus are rendered first, before the channel titles change.
            string nav = host.Render("Default.aspx", "", "{PB_NAVMENU}");
            string classes = host.Render("Products.aspx", "", "{PB_CLASSMENU}");
            // GetSingle runs the update; ExecuteScalar gives null for it, and + "" turns that into
            // the string Run expects.
            host.Run("Default.aspx", "", () => DbHelperSQLite.GetSingle("update Channel set Title='Renamed'") + "");
            // Both menus stay as first rendered, while the breadcrumb, built afresh, shows the new
            // title.
            Assert.Equal(nav, host.Render("Default.aspx", "", "{PB_NAVMENU}"));
            Assert.Equal(classes, host.Render("Products.aspx", "", "{PB_CLASSMENU}"));
            Assert.Contains("Renamed", host.Render("Article.aspx", "ID=2", "{PB_NAVBYCID}"));
        }
    }
}
