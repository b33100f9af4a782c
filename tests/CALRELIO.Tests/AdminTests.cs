/*
 * Admin tests that drive the running site over HTTP through the Browser helper, and check database
 * results with site.Scalar. The tests share one SiteFixture through the "site" collection, which
 * xUnit runs serially, so a test that changes shared data puts it back.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// Login, admin home, logout, password and site info, through the started site.
    /// </summary>
    [Collection("site")]
    public class AdminTests
    {
        /// <summary>
        /// The shared fixture, which xUnit injects into the constructor.
        /// </summary>
        private readonly SiteFixture site;

        public AdminTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void AdminLogsInAndStaysOnTheAdminHome()
        {
            string html = new Browser(site).Login();

            // A successful login lands on the admin home, which links to Static.aspx and
            // Logout.aspx and has no not-logged-in alert.
            Assert.Contains("Static/Static.aspx", html);
            Assert.Contains("Logout.aspx", html);
            Assert.DoesNotContain("您似乎没有登录", html);
        }

        [Fact]
        public void WrongCodeIsRefused()
        {
            // WXYZ contains Z, which CheckCode never draws, so it cannot equal the session code.
            Assert.Contains("您填写的验证码不正确", new Browser(site).Login("admin", "WXYZ"));
        }

        [Fact]
        public void CodeImageIsDrawnAndPutInTheSession()
        {
            Browser b = new Browser(site);
            // Requesting the image puts a code in this browser's session.
            HttpResponseMessage image = b.Send(new HttpRequestMessage(HttpMethod.Get, site.BaseUrl + "/Admin/CheckCode.ashx"));
            Assert.Equal("image/png", image.Content.Headers.ContentType.MediaType);

            b.Get("/Admin/Login.aspx");
            // The code "1" can never match, because CheckCode never draws the digit 1. The .x and
            // .y fields post the login image button's click.
            string html = b.Post("/Admin/Login.aspx", new Dictionary<string, string> { { "txtUsername", "admin" }, { "txtPass", "admin" }, { "CheckCode", "1" }, { "btnLogin.x", "1" }, { "btnLogin.y", "1" } });
            Assert.Contains("您填写的验证码不正确", html);
        }

        [Fact]
        public void LoginLocksAfterRepeatedFailures()
        {
            Browser b = new Browser(site);
            // Three failed logins in the same browser; the fourth attempt must report the lock.
            for (int i = 0; i < 3; i++)
            {
                Assert.Contains("登陆失败", b.Login("wrong"));
            }
            Assert.Contains("系统登录锁定", b.Login());
        }

        [Fact]
        public void AdminPagesAndTheirPostbacksStopAVisitorWhoIsNotLoggedIn()
        {
            Browser admin = new Browser(site);
            admin.Login();
            // Adds a link row so that its modify page has a real id to open.
            site.Scalar("insert into Links (name, url, orders, types) values ('访客链接', 'example.org', 1, 1)");
            string link = site.Scalar("select id from Links where name='访客链接'").ToString();
            foreach (string page in new[] { "/Admin/Menu/Modify.aspx?id=1", "/Admin/Links/Modify.aspx?id=" + link, "/Admin/Menu/Add.aspx", "/Admin/Users/List.aspx", "/Admin/Menu/List.aspx", "/Admin/Static/Static.aspx",
                "/Admin/Articles/List.aspx", "/Admin/Articles/List_Dan.aspx", "/Admin/Articles/List_Duan.aspx", "/Admin/Articles/Add.aspx", "/Admin/PasswordChange.aspx" })
            {
                Browser visitor = new Browser(site);
                // Without a session, the page shows the alert and ends before any form is
                // rendered.
                Assert.DoesNotContain("__VIEWSTATE", visitor.Get(page));
                Assert.Contains("您似乎没有登录", visitor.Html);
                // The visitor gets the admin's copy of the page, so its postback carries a real
                // form. That postback must still be stopped.
                visitor.Html = admin.Get(page);
                Assert.DoesNotContain("__VIEWSTATE", visitor.Post(page, new Dictionary<string, string> { { "TxtMenuName", "访客菜单" }, { "TxtLinkName", "访客改名" }, { "TxtOrders", "1" }, { "BtnSave", "保存" } }));
            }
            // Checks that none of the visitor postbacks created a menu or renamed the link.
            Assert.Equal(0L, site.Scalar("select count(*) from Menu where Name='访客菜单'"));
            Assert.Equal("访客链接", site.Scalar("select name from Links where id=" + link));
        }

        [Fact]
        public void LogoutEndsTheSessionAndGoesToTheSiteHome()
        {
            Browser b = new Browser(site);
            b.Login();

            HttpResponseMessage response = b.Send(new HttpRequestMessage(HttpMethod.Get, site.BaseUrl + "/Admin/Logout.aspx"));

            // HttpClient follows the redirect, so the final request's path shows where logout sent
            // the browser.
            Assert.Equal("/index.html", response.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("您似乎没有登录", b.Get("/Admin/Default.aspx"));
        }

        [Fact]
        public void PasswordChangeTakesTheOldPasswordAndLetsTheNewOneIn()
        {
            Browser b = new Browser(site);
            b.Login();
            b.Get("/Admin/PasswordChange.aspx");
            // The wrong old password is refused.
            Assert.Contains("原密码错误", b.Post("/Admin/PasswordChange.aspx", new Dictionary<string, string> { { "TxtPWY", "bad" }, { "TxtPW1", "new123" }, { "TxtPW2", "new123" }, { "BtnSave", "保存" } }));
            try
            {
                Assert.Contains("密码修改成功", b.Post("/Admin/PasswordChange.aspx", new Dictionary<string, string> { { "TxtPWY", "admin" }, { "TxtPW1", "new123" }, { "TxtPW2", "new123" }, { "BtnSave", "保存" } }));
                Assert.Contains("Static/Static.aspx", new Browser(site).Login("new123"));
                Assert.Contains("登陆失败", new Browser(site).Login("admin"));
            }
            finally
            {
                // Puts back the stored admin password so other tests can still log in.
                site.Scalar("update Admin set password='42D833B4F86CFEE2' where id=1");
            }
        }

        [Fact]
        public void SiteInfoSavesEachNameInItsOwnFieldAndTakesTheLogo()
        {
            Browser b = new Browser(site);
            b.Login();
            b.Get("/Admin/WebInfo_Up.aspx?id=1");

            // Each name must land in its own WebInfo column.
            Assert.Contains("修改成功", b.Post("/Admin/WebInfo_Up.aspx?id=1", new Dictionary<string, string> { { "txtWebName", "测试网站" }, { "TxtSiteName", "测试首页" }, { "TxtHotSearch", "产品|服务" }, { "BtnSave", "保存" } }));
            Assert.Equal("测试网站", site.Scalar("select websitename from WebInfo where id=1"));
            Assert.Equal("测试首页", site.Scalar("select webindexname from WebInfo where id=1"));

            Assert.Contains("上传成功", b.Post("/Admin/WebInfo_Up.aspx?id=1", new Dictionary<string, string> { { "FULogo", "@file:logo.gif" }, { "BtnUpLogo", "上传Logo" } }));
            // The uploaded logo must be written with the same byte length as Browser.Picture.
            Assert.Equal(Browser.Picture.Length, new FileInfo(Path.Combine(site.Root, "template/default/images/logo.gif")).Length);
        }
    }
}
