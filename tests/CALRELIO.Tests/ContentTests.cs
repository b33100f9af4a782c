/*
 * Drives the back office's add, list, modify and delete pages over HTTP and checks each result
 * twice: in the HTML the site sends back and in its database through SiteFixture.Scalar. Rows a
 * page needs are often seeded straight into the database with SQL. Ids are then looked up by the
 * unique names each test gives its rows, so the tests in the shared "site" collection need none of
 * each other's data. Save is the common path for form pages: it loads the page first, so that
 * Browser.Post has that page's hidden state to send back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// The back office's content pages through the started site, read back from the lists and the database.
    /// Each test makes its own rows, named after what it keeps.
    /// </summary>
    [Collection("site")]
    public class ContentTests
    {
        /// <summary>
        /// Shared by every class in the "site" collection, so all tests here hit one started site
        /// and one database file.
        /// </summary>
        private readonly SiteFixture site;
        /// <summary>
        /// Built in the constructor, which xUnit runs once per test, so each test gets its own
        /// cookie jar and session.
        /// </summary>
        private readonly Browser b;

        /// <summary>
        /// Logs in here, so every test starts with an admin session and never touches the login
        /// page itself.
        /// </summary>
        public ContentTests(SiteFixture site)
        {
            this.site = site;
            b = new Browser(site);
            b.Login();
        }

        /// <summary>
        /// Returns the HTML the site answers with.
        /// </summary>
        private string Save(string path, Dictionary<string, string> fields)
        {
            // The Get must come first because Post builds its form from b.Html, the last page
            // read; without it the post would carry another page's fields and view state.
            b.Get(path);
            // Changes the caller's dictionary; since fields override the page's values, the save
            // button is always the one pressed.
            fields["BtnSave"] = "保存";
            return b.Post(path, fields);
        }

        private long Id(string sql)
        {
            // Converts whatever integer type the query yields to long, so ids compare with the
            // long values Scalar returns elsewhere.
            return Convert.ToInt64(site.Scalar(sql));
        }

        [Fact]
        public void MenuAddListAndModify()
        {
            // The first menu is of type 1 with order 3; the second is of type 3 and sends no
            // order, so the page's own TxtOrders value goes with it.
            Assert.Contains("保存成功", Save("/Admin/Menu/Add.aspx", new Dictionary<string, string> { { "TxtMenuName", "Menu列表" }, { "TxtOrders", "3" }, { "DDLMenuType", "1" } }));
            Assert.Contains("保存成功", Save("/Admin/Menu/Add.aspx", new Dictionary<string, string> { { "TxtMenuName", "Menu单页" }, { "DDLMenuType", "3" } }));
            long list = Id("select Id from Menu where Name='Menu列表'");
            long single = Id("select Id from Menu where Name='Menu单页'");
            // Saving a type 3 menu also creates an article titled after the menu, which is found
            // here by that title.
            long article = Id("select id from Articles where title='Menu单页'");
            // The single-page menu's url joins both ids: menu 12 with article 40 gives
            // "12_40.html".
            Assert.Equal(single + "_" + article + ".html", site.Scalar("select url from Menu where Id=" + single));
            Assert.Equal(single, Id("select menuid from Articles where id=" + article));

            string html = b.Get("/Admin/Menu/List.aspx?id=1");
            // Exact cell runs pin the grid's column order (name, parent, type label), so a change
            // in the grid's columns breaks these checks.
            Assert.Contains("<td>Menu列表</td><td>首页</td><td>文章列表型</td>", html);
            Assert.Contains("<td>Menu单页</td><td>首页</td><td>单页文章型</td>", html);

            // Only the name is sent; every other field is whatever the modify page showed, so
            // Orders must come back unchanged.
            Assert.Contains("保存成功", Save("/Admin/Menu/Modify.aspx?id=" + list, new Dictionary<string, string> { { "TxtMenuName", "Menu列表改" } }));
            Assert.Equal("Menu列表改", site.Scalar("select Name from Menu where Id=" + list));
            // A long literal, because an int 3 would not equal the 64-bit value Scalar returns
            // when both are compared as objects.
            Assert.Equal(3L, site.Scalar("select Orders from Menu where Id=" + list));
        }

        [Fact]
        public void MenuDeleteIsRefusedWhileTheMenuHasArticles()
        {
            // last_insert_rowid ties the article to the menu inserted just before it, so the
            // statements must run in this order in one call. Both menus sit under FatherMenuId 2,
            // which is the list that id=2 shows.
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('Menu有文章', 2, 1, 2); insert into Articles (title, menuid, addtime) values ('Menu文章', last_insert_rowid(), '2026/12/13 10:00:00'); insert into Menu (Name, FatherMenuId, Types, Groups) values ('Menu空', 2, 1, 2);");

            // First by ticking the row's box and pressing 删除选中: refused, and the row is still in
            // the database.
            Assert.Contains("不可删除", b.DeleteRow("/Admin/Menu/List.aspx?id=2", "Menu有文章"));
            Assert.Equal(1L, site.Scalar("select count(*) from Menu where Name='Menu有文章'"));
            // Then by the row's own 删除 link: refused again, and the returned list still shows the
            // row.
            string html = b.DeleteRow("/Admin/Menu/List.aspx?id=2", "Menu有文章", true);
            Assert.Contains("不可删除", html);
            Assert.Contains("<td>Menu有文章</td>", html);
            // The menu with no articles goes away by its link, and the same returned page drops it
            // while keeping the other.
            html = b.DeleteRow("/Admin/Menu/List.aspx?id=2", "Menu空", true);
            Assert.Equal(0L, site.Scalar("select count(*) from Menu where Name='Menu空'"));
            Assert.Contains("<td>Menu有文章</td>", html);
            Assert.DoesNotContain("<td>Menu空</td>", html);
        }

        [Fact]
        public void ArticleAddListFilterSearchAndDelete()
        {
            // Types 1 under father 1 makes this menu one of the choices for ordinary articles, as
            // the type=1 and type=2 checks below rely on.
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('Art栏目', 1, 1, 1)");
            long menu = Id("select Id from Menu where Name='Art栏目'");
            // The page is loaded without ?type, so the stored types is 1 (checked below) and the
            // HTML content is stored as sent.
            Assert.Contains("保存成功", Save("/Admin/Articles/Add.aspx", new Dictionary<string, string> { { "DDLMenuID", menu.ToString() }, { "TxtTitle", "Art文章" }, { "TxtContent", "<p>内容</p>" } }));
            Assert.Equal("<p>内容</p>", site.Scalar("select content from Articles where title='Art文章'"));
            Assert.Equal(1L, site.Scalar("select types from Articles where title='Art文章'"));

            Assert.Contains("<td>Art文章</td><td>Art栏目</td>", b.Get("/Admin/Articles/List.aspx"));
            // Filtering by menu posts the menu id through DDLSearch and presses BtnSearchID.
            Assert.Contains("Art文章", b.Post("/Admin/Articles/List.aspx", new Dictionary<string, string> { { "DDLSearch", menu.ToString() }, { "BtnSearchID", "筛选栏目" } }));
            // Searches by a title prefix; no cell may start with "Menu", so articles such as the
            // one the menu test creates are filtered out.
            string found = b.Post("/Admin/Articles/List.aspx", new Dictionary<string, string> { { "txtSKeyword", "Art文" }, { "BtnSearchKey", "按标题搜索" } });
            Assert.Contains("Art文章", found);
            Assert.DoesNotContain("<td>Menu", found);
            Assert.Contains("<td>Art文章</td><td>Art栏目</td>", b.Get("/Admin/Articles/List.aspx?type=1"));
            // b.Html is still the type=1 list, whose menu drop-down offers this menu and no option
            // labelled 首页.
            Assert.Contains("value=\"" + menu + "\">Art栏目</option>", b.Html);
            Assert.DoesNotContain(">首页</option>", b.Html);
            // The type=2 list neither shows the type 1 article nor offers its menu.
            Assert.DoesNotContain("<td>Art文章</td>", b.Get("/Admin/Articles/List.aspx?type=2"));
            Assert.DoesNotContain(">Art栏目</option>", b.Html);

            // Deletes by ticking the box; the result is checked in the database, not in the page.
            b.DeleteRow("/Admin/Articles/List.aspx", "<td>Art文章</td>");
            Assert.Equal(0L, site.Scalar("select count(*) from Articles where title='Art文章'"));
        }

        [Fact]
        public void PictureArticleKeepsItsPictureAndThumbnail()
        {
            // Types 2 makes this a menu for picture articles, which the type=2 add page offers.
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('Art图片', 1, 2, 1)");
            long menu = Id("select Id from Menu where Name='Art图片'");

            // "@file:p.gif" makes Post upload Browser.Picture under the file name p.gif.
            Assert.Contains("保存成功", Save("/Admin/Articles/Add.aspx?type=2", new Dictionary<string, string> { { "DDLMenuID", menu.ToString() }, { "TxtTitle", "Art图" }, { "FUHandPic", "@file:p.gif" } }));

            // handpic is a site path. For "/upload/mmX.gif", both Root/upload/mmX.gif and
            // Root/upload/X.gif must exist.
            string handpic = (string)site.Scalar("select handpic from Articles where title='Art图'");
            Assert.StartsWith("/upload/mm", handpic);
            Assert.True(File.Exists(Path.Combine(site.Root, handpic.TrimStart('/'))));
            Assert.True(File.Exists(Path.Combine(site.Root, "upload", handpic.Substring("/upload/mm".Length))));
        }

        [Fact]
        public void ArticleModifyKeepsItsRecommendationAndHits()
        {
            // tui 1 and hot 7 are seeded directly; the modify form is told nothing about them, so
            // a save that sent only a new title must leave both as they were.
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('Art改', 1, 1, 1); insert into Articles (title, menuid, types, tui, hot, addtime) values ('Art推荐', last_insert_rowid(), 1, 1, 7, '2026/12/13 10:00:00')");
            long id = Id("select id from Articles where title='Art推荐'");

            Assert.Contains("修改成功", Save("/Admin/Articles/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtTitle", "Art推荐改" } }));

            Assert.Equal("Art推荐改", site.Scalar("select title from Articles where id=" + id));
            Assert.Equal(1L, site.Scalar("select tui from Articles where id=" + id));
            Assert.Equal(7L, site.Scalar("select hot from Articles where id=" + id));
        }

        [Fact]
        public void FragmentsAndSinglePagesHaveTheirOwnLists()
        {
            // A type 4 save answers with a page naming List_Duan.aspx and stores types 4. Such an
            // article then shows in List_Duan and not in the ordinary list.
            Assert.Contains("List_Duan.aspx", Save("/Admin/Articles/Add.aspx?type=4", new Dictionary<string, string> { { "TxtTitle", "Art片段" }, { "TxtContent", "电话 123" } }));
            Assert.Equal(4L, site.Scalar("select types from Articles where title='Art片段'"));
            Assert.Contains("Art片段", b.Get("/Admin/Articles/List_Duan.aspx"));
            Assert.DoesNotContain("Art片段", b.Get("/Admin/Articles/List.aspx"));

            // A type 3 row with menuid 0 is inserted directly and must show in List_Dan.
            site.Scalar("insert into Articles (title, menuid, types, addtime) values ('Art单页', 0, 3, '2026/12/13 10:00:00')");
            Assert.Contains("Art单页", b.Get("/Admin/Articles/List_Dan.aspx"));
        }

        [Fact]
        public void LinkAddWithAndWithoutPictureModifyAndDelete()
        {
            // A link saved without a picture gets types 1; one saved with an FUpic upload gets
            // types 2.
            Assert.Contains("保存成功", Save("/Admin/Links/Add.aspx", new Dictionary<string, string> { { "TxtLinkName", "Link文字" }, { "TxtLinkUrl", "link.example" }, { "TxtOrders", "1" } }));
            Assert.Contains("保存成功", Save("/Admin/Links/Add.aspx", new Dictionary<string, string> { { "TxtLinkName", "Link图片" }, { "TxtLinkUrl", "link.example" }, { "TxtOrders", "2" }, { "FUpic", "@file:l.gif" } }));
            Assert.Equal(1L, site.Scalar("select types from Links where name='Link文字'"));
            Assert.Equal(2L, site.Scalar("select types from Links where name='Link图片'"));
            // Unlike handpic, pic holds only the name inside upload, and the list adds "/upload/"
            // when it renders the image.
            string pic = (string)site.Scalar("select pic from Links where name='Link图片'");
            Assert.True(File.Exists(Path.Combine(site.Root, "upload", pic)));
            Assert.Contains("<img src='/upload/" + pic + "'/>", b.Get("/Admin/Links/List.aspx"));

            long id = Id("select id from Links where name='Link文字'");
            // Only the name is sent; the other fields go back as the modify page showed them.
            Assert.Contains("修改成功", Save("/Admin/Links/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtLinkName", "Link文字改" } }));
            Assert.Equal("Link文字改", site.Scalar("select name from Links where id=" + id));

            // Deleted through the row's own link rather than its checkbox.
            b.DeleteRow("/Admin/Links/List.aspx", "Link文字改", true);
            Assert.Equal(0L, site.Scalar("select count(*) from Links where name='Link文字改'"));
        }

        [Fact]
        public void LinkWithoutNameIsRefused()
        {
            // An empty name must be refused with the page's message.
            string html = Save("/Admin/Links/Add.aspx", new Dictionary<string, string> { { "TxtLinkName", "" }, { "TxtLinkUrl", "link.example" }, { "TxtOrders", "1" } });

            Assert.Contains("链接不能为空！", html);
            // Counts rows with this url and an empty name, which must stay at zero after the
            // refusal.
            Assert.Equal(0L, site.Scalar("select count(*) from Links where url='link.example' and name=''"));
        }

        [Fact]
        public void SlidesAndAdSlotsAddModifyAndDelete()
        {
            // The plain add page answers with a page naming List.aspx', and the type=2 add answers
            // with List.aspx?type=2. The ad slot sends no picture, while the slide's picture is
            // stored with its "/upload/" prefix.
            Assert.Contains("List.aspx'", Save("/Admin/Slide/Add.aspx", new Dictionary<string, string> { { "txtname", "Slide幻灯" }, { "TxtUrl", "/slide" }, { "FUSlide", "@file:s.gif" } }));
            Assert.Contains("List.aspx?type=2", Save("/Admin/Slide/Add.aspx?type=2", new Dictionary<string, string> { { "txtname", "Slide广告" }, { "TxtUrl", "/slide" } }));
            Assert.Equal(1L, site.Scalar("select types from SlidePicUrl where name='Slide幻灯'"));
            Assert.StartsWith("/upload/", (string)site.Scalar("select pic from SlidePicUrl where name='Slide幻灯'"));
            Assert.Contains("Slide幻灯", b.Get("/Admin/Slide/List.aspx"));
            Assert.Contains("Slide广告", b.Get("/Admin/Slide/List.aspx?type=2"));

            long id = Id("select id from SlidePicUrl where name='Slide广告'");
            // Modifying a type 2 row sends back to the type=2 list, so the row keeps its type;
            // only Orders changes, to 5.
            Assert.Contains("List.aspx?type=2", Save("/Admin/Slide/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtOrders", "5" } }));
            Assert.Equal(5L, site.Scalar("select orders from SlidePicUrl where id=" + id));

            // Deleted from the type=2 list, where the ad slot is shown.
            b.DeleteRow("/Admin/Slide/List.aspx?type=2", "Slide广告");
            Assert.Equal(0L, site.Scalar("select count(*) from SlidePicUrl where name='Slide广告'"));
        }

        [Fact]
        public void MessageAddShowModifyAndDelete()
        {
            // Show must give back both the content and the name, the name as a text box value.
            Assert.Contains("添加成功", Save("/Admin/MessageBoard1/Add.aspx", new Dictionary<string, string> { { "TxtName", "张三" }, { "TxtTitle", "Msg留言" }, { "TxtContent", "Msg内容" } }));
            long id = Id("select id from MessageBoard where title='Msg留言'");
            Assert.Contains("Msg留言", b.Get("/Admin/MessageBoard1/List.aspx"));
            string shown = b.Get("/Admin/MessageBoard1/Show.aspx?id=" + id);
            Assert.Contains("Msg内容", shown);
            Assert.Contains("value=\"张三\"", shown);

            // Only the title is sent; the check below makes sure addtime is still set after this
            // save.
            Assert.Contains("修改成功", Save("/Admin/MessageBoard1/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtTitle", "Msg留言改" } }));
            Assert.Equal("Msg留言改", site.Scalar("select title from MessageBoard where id=" + id));
            Assert.NotEqual("", site.Scalar("select addtime from MessageBoard where id=" + id));

            b.DeleteRow("/Admin/MessageBoard1/List.aspx", "Msg留言改");
            Assert.Equal(0L, site.Scalar("select count(*) from MessageBoard where id=" + id));
        }

        [Fact]
        public void ProductCategoryAddModifyAndDelete()
        {
            // DDLPro 1 picks the parent, which the list then shows by name in the cell after the
            // category.
            Assert.Contains("添加成功", Save("/Admin/ProductList1/Add.aspx", new Dictionary<string, string> { { "DDLPro", "1" }, { "TxtProName", "Cat分类" }, { "TxtOrders", "1" } }));
            long id = Id("select id from ProductList where name='Cat分类'");
            Assert.Contains("<td>Cat分类</td><td>全部产品</td>", b.Get("/Admin/ProductList1/List.aspx"));

            Assert.Contains("修改成功", Save("/Admin/ProductList1/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtProName", "Cat分类改" } }));
            Assert.Equal("Cat分类改", site.Scalar("select name from ProductList where id=" + id));

            b.DeleteRow("/Admin/ProductList1/List.aspx", "Cat分类改");
            Assert.Equal(0L, site.Scalar("select count(*) from ProductList where id=" + id));
        }

        [Fact]
        public void ProductOrderListShowAndDelete()
        {
            // The order's productid is taken from the product inserted just before it, through
            // last_insert_rowid.
            site.Scalar("insert into ProductList (name, fatherid) values ('Order产品', 1); insert into ProductOrder (name, phone, address, productid) values ('Order客户', '555', 'Order地址', last_insert_rowid())");
            long id = Id("select id from ProductOrder where name='Order客户'");

            // The list joins each order to its product and shows the customer, then the product
            // name.
            Assert.Contains("<td>Order客户</td><td>Order产品</td>", b.Get("/Admin/ProductOrder1/List.aspx"));
            Assert.Contains("Order地址", b.Get("/Admin/ProductOrder1/Show.aspx?id=" + id));
            // The product is removed under the order; Show must still answer with a success status
            // (Get asserts it) and report the product as deleted.
            site.Scalar("delete from ProductList where name='Order产品'");
            Assert.Contains("产品已被删除", b.Get("/Admin/ProductOrder1/Show.aspx?id=" + id));

            b.DeleteRow("/Admin/ProductOrder1/List.aspx", "Order客户");
            Assert.Equal(0L, site.Scalar("select count(*) from ProductOrder where id=" + id));
        }

        [Fact]
        public void UserListAndDelete()
        {
            // Users have no add page here, so the member is seeded with SQL.
            site.Scalar("insert into Users (username, email) values ('Member会员', 'member@example.com')");

            Assert.Contains("Member会员", b.Get("/Admin/Users/List.aspx"));
            b.DeleteRow("/Admin/Users/List.aspx", "Member会员");
            Assert.Equal(0L, site.Scalar("select count(*) from Users where username='Member会员'"));
        }
    }
}
