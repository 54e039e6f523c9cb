/*
 * Checks, against a site whose database has only the schema, that both a plain page and a
 * parameterised address render nothing but the licence notice naming 127.0.0.1.
 */
using Xunit;

namespace jallaria.Tests
{
    public class EmptySite : Site
    {
        /// <summary>
        /// Passes no rows, so the database holds schema.sql alone.
        /// </summary>
        public EmptySite() : base("") { }
    }

    public class PageTests : IClassFixture<EmptySite>
    {
        private readonly Host host;

        public PageTests(EmptySite site)
        {
            host = site.Host;
        }

        [Fact]
        public void PagesAndRoutesShowTheLicenceNoticeWithTheHost()
        {
            Assert.Equal("<html><body><p>127.0.0.1 has no valid licence key.</p></body></html>", host.Get("Default.aspx", ""));
            Assert.Equal("<html><body><p>127.0.0.1 has no valid licence key.</p></body></html>", host.Get("Article-7-p2.aspx", ""));
        }
    }
}
