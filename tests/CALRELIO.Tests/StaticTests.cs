/*
 * Seeds a fresh test database with menus, articles, a slide and a link, runs one static-generation
 * method per test, then reads the written HTML files and asserts on exact markup, page counts and
 * pager text. The constructor runs before every test, so each test starts from the same rows and
 * an empty html folder.
 */
using System;
using System.IO;
using CALRELIO.Factory;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// StaticGenerated with the site's default template set, the test folder standing as the site root.
    /// ArtList is 2 in the test settings.
    /// </summary>
    public class StaticTests
    {
        private static readonly string Root = AppDomain.CurrentDomain.BaseDirectory;

        public StaticTests()
        {
            TestDb.Reset();
            // Deleting earlier output keeps files left by another test from satisfying these
            // assertions.
            if (Directory.Exists(Path.Combine(Root, "html")))
            {
                Directory.Delete(Path.Combine(Root, "html"), true);
            }
            // Menu 4 is a child of menu 3, and menu 5 stores a fixed url naming article 4; article
            // 1 is the only row with tui set.
            TestDb.Execute(@"
INSERT INTO Menu (Id, Name, FatherMenuId, Types, Groups, Orders, keywords) VALUES (3, '新闻中心', 1, 1, 1, 2, '新闻,动态');
INSERT INTO Menu (Id, Name, FatherMenuId, Types, Groups, Orders) VALUES (4, '公司新闻', 3, 1, 1, 1);
INSERT INTO Menu (Id, Name, FatherMenuId, Types, Groups, Orders, url) VALUES (5, '关于我们', 1, 3, 1, 1, '5_4.html');
INSERT INTO Articles (id, title, menuid, types, addtime, content, keywords, tui) VALUES (1, '开业大吉', 4, 1, '2026/12/01 09:00:00', '<p>正文一</p>', '开业', 1);
INSERT INTO Articles (id, title, menuid, types, addtime, content, keywords) VALUES (2, '新品发布', 3, 1, '2026/12/02 09:00:00', '<p>正文二</p>', '新品');
INSERT INTO Articles (id, title, menuid, types, addtime, content, keywords) VALUES (3, '年终总结', 4, 1, '2026/12/03 09:00:00', '<p>正文三</p>', '总结');
INSERT INTO Articles (id, title, menuid, types, addtime, content, keywords) VALUES (4, '关于我们', 5, 3, '2026/12/04 09:00:00', '<p>公司简介</p>', '简介');
INSERT INTO SlidePicUrl (id, name, pic, url, types) VALUES (1, '横幅', '/upload/1.jpg', 'http://example.com/', 1);
INSERT INTO Links (id, name, url) VALUES (1, '友站', 'example.org');");
        }

        private static string Read(string path)
        {
            return File.ReadAllText(Path.Combine(Root, path));
        }

        [Fact]
        public void HomePageIsFilledFromTheData()
        {
            Assert.True(new StaticGenerated().StaticIndex());

            string html = Read("index.html");
            Assert.DoesNotContain("{tag:", html);
            Assert.Contains("<a href='/html/1.html'>首页</a>", html);
            // A child menu is expected nested inside its parent's list item.
            Assert.Contains("<li><a href='/html/3.html'>新闻中心</a><ul><li><a href='/html/4.html'>公司新闻</a></li></ul></li>", html);
            Assert.Contains("<li><a href='/html/5_4.html'>关于我们</a></li>", html);
            Assert.Contains("<img src='/upload/1.jpg' alt='横幅' />", html);
            // Article pages are named menuid_articleid, so article 2 in menu 3 gives 3_2.html.
            Assert.Contains("<li><a href='/html/3_2.html'>新品发布</a> 2026/12/02</li>", html);
            // The tui article is expected here without a date.
            Assert.Contains("<li><a href='/html/4_1.html'>开业大吉</a></li>", html);
            Assert.Contains("<a href='/urljump.html?url=example.org'>友站</a>", html);
        }

        [Fact]
        public void MenuWithMoreArticlesThanArtListGetsPagesWithAPager()
        {
            // Menu 3 covers articles 2, 1 and 3 from itself and child menu 4; three articles at
            // two per page gives two pages.
            Assert.Equal("生成完成，共生成 2 个页面。", new StaticGenerated().StaticMenu_ArtList("3"));

            string first = Read("html/3.html");
            // Later pages use a double underscore and a zero-based index, so page two is 3__1.
            string second = Read("html/3__1.html");
            // Articles run newest first by addtime: 3 and 2 fill page one, leaving 1 for page two.
            Assert.Contains("<a href='/html/4_3.html'>年终总结</a>", first);
            Assert.Contains("<a href='/html/3_2.html'>新品发布</a>", first);
            Assert.Contains("<a href='/html/4_1.html'>开业大吉</a>", second);
            // Only text from the first h2 on is checked, so earlier mentions of the title
            // elsewhere on the page do not count.
            Assert.DoesNotContain("开业大吉", first.Substring(first.IndexOf("<h2>")));
            Assert.Contains("<a href='/html/3__1.html'>下一页</a>", first);
            Assert.Contains("第1页/共2页", first);
            Assert.Contains("<a href='/html/3.html'>上一页</a>", second);
            Assert.Contains("第2页/共2页", second);
        }

        [Fact]
        public void ArticlePageHoldsItsContentAndCountsItsHit()
        {
            // Each of the four seeded articles gets one page.
            Assert.Equal("生成完成，共生成 4 个页面。", new StaticGenerated().StaticArtAll());

            string html = Read("html/4_1.html");
            Assert.Contains("<h1>开业大吉</h1>", html);
            Assert.Contains("<p>正文一</p>", html);
            Assert.Contains("<a href='/html/3.html'>新闻中心</a> &gt; <a href='/html/4.html'>公司新闻</a>", html);
            Assert.Contains("/Service/hot.ashx?id=", html);
            // Article 4 in menu 5 lands at 5_4.html, the url stored on menu 5.
            Assert.Contains("<h1>关于我们</h1>", Read("html/5_4.html"));
        }
    }
}
