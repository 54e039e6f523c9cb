using System.Data;
using System.Linq;
using jallaria.DBUtility;
using jallaria.Web.UI;
using Xunit;

namespace jallaria.Tests
{
    public class DataRows : Site
    {
        public DataRows() : base(@"
insert into Article (ID, ClassList, Title) values (1, ',3,', 'a1'), (2, ',3,', 'a2'), (3, ',3,', 'a3'), (4, ',4,', 'a4'), (5, ',3,', 'a5');")
        { }
    }

    public class DataTests : IClassFixture<DataRows>
    {
        private readonly Host host;

        public DataTests(DataRows site)
        {
            host = site.Host;
        }

        [Fact]
        public void TopIsRewrittenToLimit()
        {
            Assert.Equal("select Title from Article order by ID desc limit 2", DbHelperSQLite.ToSQLite("select top 2 Title from Article order by ID desc"));
            Assert.Equal("a5,a4", host.Run("Default.aspx", "", () =>
                string.Join(",", new BLL.Article().GetListBySql(" select  top 2  Title from Article order by ID desc").Tables[0].AsEnumerable().Select(r => r["Title"]))));
        }
    
        [Fact]
        public void PagesAreZeroBasedAndThePagerCountsTheSameRows()
        {
            Assert.Equal("a2,a1", host.Run("Default.aspx", "", () =>
                string.Join(",", new BLL.Article().GetPageList(2, 1, "ClassList like '%,3,%'", "ID desc").Tables[0].AsEnumerable().Select(r => r["Title"]))));
            Assert.Equal("<a href=\"Article-3-p1.aspx\">1</a> <span>2</span> ", host.Run("Default.aspx", "", () =>
                new Pagination().GoToPager(2, 2, "Article-3-p", " classlist like '%,3,%'")));
        }

        [Fact]
        public void SeparatePagesSplitsAtNextPage()
        {
            var pages = new ClassTem().SeparatePages("one[NextPage]two[NextPage]three", "2", "view-9");
            Assert.Equal("two", pages["content"]);
            Assert.Equal("<a href=\"view-9-p1.aspx\">1</a> <span>2</span> <a href=\"view-9-p3.aspx\">3</a> ", pages["pagetxt"]);
            var single = new ClassTem().SeparatePages("only", "1", "view-9");
            Assert.Equal("only", single["content"]);
            Assert.Equal("", single["pagetxt"]);
        }
    }
}
