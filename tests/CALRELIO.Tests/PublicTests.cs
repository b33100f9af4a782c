/*
 * Checks the site as a visitor meets it: the start command's routing, a few plain pages, the .ashx
 * services behind the board, order and search pages, the hit counter, and the static pages the
 * back office writes. Most tests use a fresh Browser without logging in and seed their rows
 * through SiteFixture.Scalar; only the static-page test logs in. Send goes around Browser.Get's
 * status check, so a test can read status codes and headers itself, and it still leaves the reply
 * body in b.Html.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// The started site as a visitor uses it, and the static pages the back office writes for it.
    /// </summary>
    [Collection("site")]
    public class PublicTests
    {
        private readonly SiteFixture site;

        public PublicTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// A form, when given, goes URL-encoded with only the listed fields, not as the multipart
        /// postback that Browser.Post builds.
        /// </summary>
        private HttpResponseMessage Send(Browser b, HttpMethod method, string path, Dictionary<string, string> form = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, site.BaseUrl + path);
            if (form != null)
            {
                request.Content = new FormUrlEncodedContent(form);
            }
            return b.Send(request);
        }

        [Fact]
        public void StartCommandServesTheLoginPageAndSendsTheRootToIndex()
        {
            // Redirects are off, so the reply to "/" can be seen rather than followed.
            Browser b = new Browser(site, false);
            Assert.Contains("txtUsername", b.Get("/Admin/Login.aspx"));

            HttpResponseMessage root = Send(b, HttpMethod.Get, "/");
            Assert.Equal(HttpStatusCode.Found, root.StatusCode);
            Assert.EndsWith("/index.html", root.Headers.Location.ToString());
        }

        [Fact]
        public void PlainPagesOpen()
        {
            Browser b = new Browser(site);
            // These only need to open, which Get asserts, and to show a marker from their own
            // markup.
            Assert.Contains("出错了", b.Get("/Error.aspx"));
            Assert.Contains("Button1", b.Get("/test.aspx"));
            Assert.Contains("form1", b.Get("/Admin/Users/WebForm1.aspx"));
        }

        [Fact]
        public void MessageFromTheBoardPageIsStored()
        {
            Browser b = new Browser(site);
            // The service answers with the bare text and no page around it, hence the exact Equal.
            Send(b, HttpMethod.Post, "/Service/addmsg.ashx", new Dictionary<string, string> { { "name", "访客" }, { "title", "Board留言" }, { "content", "你好" } });

            Assert.Equal("添加成功", b.Html);
            Assert.Equal("你好", site.Scalar("select content from MessageBoard where title='Board留言'"));
        }

        [Fact]
        public void OrderPageOffersCategoriesThenTheirProductsAndStoresTheOrder()
        {
            // A category under fatherid 1, then a product under that category by way of
            // last_insert_rowid.
            site.Scalar("insert into ProductList (name, fatherid, orders) values ('Shop大类', 1, 1); insert into ProductList (name, fatherid) values ('Shop产品', last_insert_rowid())");
            long father = Convert.ToInt64(site.Scalar("select id from ProductList where name='Shop大类'"));
            long product = Convert.ToInt64(site.Scalar("select id from ProductList where name='Shop产品'"));
            Browser b = new Browser(site);

            // Without an id the service lists categories as options with single-quoted values.
            // With a category's id it lists exactly that category's products, here one option.
            Assert.Contains("<option value='" + father + "'>Shop大类</option>", b.Get("/Service/ProductListFather.ashx"));
            Assert.Equal("<option value='" + product + "'>Shop产品</option>", b.Get("/Service/ProductListFather.ashx?id=" + father));

            Send(b, HttpMethod.Post, "/Service/order.ashx", new Dictionary<string, string> { { "types", "1" }, { "productid", product.ToString() }, { "name", "Shop客户" }, { "address", "某地" } });
            Assert.Equal("添加成功", b.Html);
            // product is a long, matching the integer Scalar returns for productid.
            Assert.Equal(product, site.Scalar("select productid from ProductOrder where name='Shop客户'"));
        }

        [Fact]
        public void SearchListsMatchingArticleTitles()
        {
            // The second row is a type 4 fragment whose title also contains "Find"; the exact
            // Equal below proves that only the type 1 article is listed.
            site.Scalar("insert into Articles (title, menuid, types, addtime) values ('Find搜索结果', 1, 1, '2026/12/13 10:00:00'); insert into Articles (title, types) values ('Find片段', 4)");
            long id = Convert.ToInt64(site.Scalar("select id from Articles where title='Find搜索结果'"));

            string html = new Browser(site).Get("/Service/search.ashx?q=" + Uri.EscapeDataString("Find"));

            // One li followed by a space, linked as /html/menuid_id.html: for id 57 with menuid 1
            // that is "/html/1_57.html".
            Assert.Equal("<li><a href='/html/1_" + id + ".html' title='Find搜索结果'>Find搜索结果</a></li> ", html);
        }

        [Fact]
        public void ArticleHitIsCounted()
        {
            // hot starts at 4, so one call to hot.ashx must leave 5.
            site.Scalar("insert into Articles (title, menuid, hot, addtime) values ('Hit点击', 1, 4, '2026/12/13 10:00:00')");
            long id = Convert.ToInt64(site.Scalar("select id from Articles where title='Hit点击'"));

            new Browser(site).Get("/Service/hot.ashx?id=" + id);

            Assert.Equal(5L, site.Scalar("select hot from Articles where id=" + id));
        }

        [Fact]
        public void StaticPagesAreWrittenFromTheBackOfficeAndOpen()
        {
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups, keywords) values ('Gen栏目', 1, 1, 1, 'Gen'); insert into Articles (title, menuid, types, content, addtime, keywords) values ('Gen文章', last_insert_rowid(), 1, 'Gen正文', '2026/12/13 10:00:00', 'Gen')");
            long menu = Convert.ToInt64(site.Scalar("select Id from Menu where Name='Gen栏目'"));
            long article = Convert.ToInt64(site.Scalar("select id from Articles where title='Gen文章'"));
            Browser b = new Browser(site);
            b.Login();
            // Loaded once so the first press has the page's hidden state. Each press then posts
            // the page returned by the one before.
            b.Get("/Admin/Static/Static.aspx");
            Func<string, string> press = delegate(string button)
            {
                // Sends the chosen menu and names one button with the value "x"; all other fields
                // come from b.Html.
                return b.Post("/Admin/Static/Static.aspx", new Dictionary<string, string> { { "DDLMenu", menu.ToString() }, { button, "x" } });
            };

            Assert.Contains("首页生成成功", press("BtnStaticIndex"));
            // For the one menu chosen in DDLMenu, exactly one page is written.
            Assert.Contains("生成完成，共生成 1 个页面。", press("BtnStaticMenu"));
            Assert.Contains("生成完成", press("BtnMenuAll"));
            Assert.Contains("生成完成，共生成 1 个页面。", press("BtnStaticArtList"));
            Assert.Contains("生成完成", press("BtnArtAll"));
            Assert.Contains("生成成功", press("BtnStaMessageBoard"));
            Assert.Contains("生成成功", press("BtnProductOrder"));
            // Its reply is not checked here; search.html is read at the end instead.
            press("btnSearch");
            // index.html is removed before btn_staticAll, so reading /index.html afterwards proves
            // that this button wrote it again.
            File.Delete(Path.Combine(site.Root, "index.html"));
            press("btn_staticAll");

            // Menu pages are /html/menuid.html, and article pages are /html/menuid_articleid.html.
            Assert.Contains("<a href='/html/" + menu + ".html'>Gen栏目</a>", b.Get("/index.html"));
            Assert.Contains("<a href='/html/" + menu + "_" + article + ".html'>Gen文章</a>", b.Get("/html/" + menu + ".html"));
            Assert.Contains("Gen正文", b.Get("/html/" + menu + "_" + article + ".html"));
            Assert.Contains("/Service/addmsg.ashx", b.Get("/html/messageboard.html"));
            Assert.Contains("/Service/ProductListFather.ashx", b.Get("/html/order.html"));
            Assert.Contains("/Service/search.ashx", b.Get("/html/search.html"));
        }
    }
}
