using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// The back office's content jobs (A6-A13) through the started site, read back from the lists and the database.
    /// Each test makes its own rows, named after its job.
    /// </summary>
    [Collection("site")]
    public class ContentTests
    {
        private readonly SiteFixture site;
        private readonly Browser b;

        public ContentTests(SiteFixture site)
        {
            this.site = site;
            b = new Browser(site);
            b.Login();
        }

        private string Save(string path, Dictionary<string, string> fields)
        {
            b.Get(path);
            fields["BtnSave"] = "保存";
            return b.Post(path, fields);
        }

        private long Id(string sql)
        {
            return Convert.ToInt64(site.Scalar(sql));
        }

        [Fact]
        public void MenuAddListAndModify()
        {
            Assert.Contains("保存成功", Save("/Admin/Menu/Add.aspx", new Dictionary<string, string> { { "TxtMenuName", "A6列表" }, { "TxtOrders", "3" }, { "DDLMenuType", "1" } }));
            Assert.Contains("保存成功", Save("/Admin/Menu/Add.aspx", new Dictionary<string, string> { { "TxtMenuName", "A6单页" }, { "DDLMenuType", "3" } }));
            long list = Id("select Id from Menu where Name='A6列表'");
            long single = Id("select Id from Menu where Name='A6单页'");
            long article = Id("select id from Articles where title='A6单页'");
            Assert.Equal(single + "_" + article + ".html", site.Scalar("select url from Menu where Id=" + single));
            Assert.Equal(single, Id("select menuid from Articles where id=" + article));

            string html = b.Get("/Admin/Menu/List.aspx?id=1");
            Assert.Contains("<td>A6列表</td><td>首页</td><td>文章列表型</td>", html);
            Assert.Contains("<td>A6单页</td><td>首页</td><td>单页文章型</td>", html);

            Assert.Contains("保存成功", Save("/Admin/Menu/Modify.aspx?id=" + list, new Dictionary<string, string> { { "TxtMenuName", "A6列表改" } }));
            Assert.Equal("A6列表改", site.Scalar("select Name from Menu where Id=" + list));
            Assert.Equal(3L, site.Scalar("select Orders from Menu where Id=" + list));
        }

        [Fact]
        public void MenuDeleteIsRefusedWhileTheMenuHasArticles()
        {
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('A6有文章', 2, 1, 2); insert into Articles (title, menuid, addtime) values ('A6文章', last_insert_rowid(), '2026/12/13 10:00:00'); insert into Menu (Name, FatherMenuId, Types, Groups) values ('A6空', 2, 1, 2);");

            Assert.Contains("不可删除", b.DeleteRow("/Admin/Menu/List.aspx?id=2", "A6有文章"));
            Assert.Equal(1L, site.Scalar("select count(*) from Menu where Name='A6有文章'"));
            string html = b.DeleteRow("/Admin/Menu/List.aspx?id=2", "A6有文章", true);
            Assert.Contains("不可删除", html);
            Assert.Contains("<td>A6有文章</td>", html);
            html = b.DeleteRow("/Admin/Menu/List.aspx?id=2", "A6空", true);
            Assert.Equal(0L, site.Scalar("select count(*) from Menu where Name='A6空'"));
            Assert.Contains("<td>A6有文章</td>", html);
            Assert.DoesNotContain("<td>A6空</td>", html);
        }

        [Fact]
        public void ArticleAddListFilterSearchAndDelete()
        {
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('A7栏目', 1, 1, 1)");
            long menu = Id("select Id from Menu where Name='A7栏目'");
            Assert.Contains("保存成功", Save("/Admin/Articles/Add.aspx", new Dictionary<string, string> { { "DDLMenuID", menu.ToString() }, { "TxtTitle", "A7文章" }, { "TxtContent", "<p>内容</p>" } }));
            Assert.Equal("<p>内容</p>", site.Scalar("select content from Articles where title='A7文章'"));
            Assert.Equal(1L, site.Scalar("select types from Articles where title='A7文章'"));

            Assert.Contains("<td>A7文章</td><td>A7栏目</td>", b.Get("/Admin/Articles/List.aspx"));
            Assert.Contains("A7文章", b.Post("/Admin/Articles/List.aspx", new Dictionary<string, string> { { "DDLSearch", menu.ToString() }, { "BtnSearchID", "筛选栏目" } }));
            string found = b.Post("/Admin/Articles/List.aspx", new Dictionary<string, string> { { "txtSKeyword", "A7文" }, { "BtnSearchKey", "按标题搜索" } });
            Assert.Contains("A7文章", found);
            Assert.DoesNotContain("<td>A6", found);
            Assert.Contains("<td>A7文章</td><td>A7栏目</td>", b.Get("/Admin/Articles/List.aspx?type=1"));
            Assert.Contains("value=\"" + menu + "\">A7栏目</option>", b.Html);
            Assert.DoesNotContain(">首页</option>", b.Html);
            Assert.DoesNotContain("<td>A7文章</td>", b.Get("/Admin/Articles/List.aspx?type=2"));
            Assert.DoesNotContain(">A7栏目</option>", b.Html);

            b.DeleteRow("/Admin/Articles/List.aspx", "<td>A7文章</td>");
            Assert.Equal(0L, site.Scalar("select count(*) from Articles where title='A7文章'"));
        }

        [Fact]
        public void PictureArticleKeepsItsPictureAndThumbnail()
        {
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('A7图片', 1, 2, 1)");
            long menu = Id("select Id from Menu where Name='A7图片'");

            Assert.Contains("保存成功", Save("/Admin/Articles/Add.aspx?type=2", new Dictionary<string, string> { { "DDLMenuID", menu.ToString() }, { "TxtTitle", "A7图" }, { "FUHandPic", "@file:p.gif" } }));

            string handpic = (string)site.Scalar("select handpic from Articles where title='A7图'");
            Assert.StartsWith("/upload/mm", handpic);
            Assert.True(File.Exists(Path.Combine(site.Root, handpic.TrimStart('/'))));
            Assert.True(File.Exists(Path.Combine(site.Root, "upload", handpic.Substring("/upload/mm".Length))));
        }

        [Fact]
        public void ArticleModifyKeepsItsRecommendationAndHits()
        {
            site.Scalar("insert into Menu (Name, FatherMenuId, Types, Groups) values ('A7改', 1, 1, 1); insert into Articles (title, menuid, types, tui, hot, addtime) values ('A7推荐', last_insert_rowid(), 1, 1, 7, '2026/12/13 10:00:00')");
            long id = Id("select id from Articles where title='A7推荐'");

            Assert.Contains("修改成功", Save("/Admin/Articles/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtTitle", "A7推荐改" } }));

            Assert.Equal("A7推荐改", site.Scalar("select title from Articles where id=" + id));
            Assert.Equal(1L, site.Scalar("select tui from Articles where id=" + id));
            Assert.Equal(7L, site.Scalar("select hot from Articles where id=" + id));
        }

        [Fact]
        public void FragmentsAndSinglePagesHaveTheirOwnLists()
        {
            Assert.Contains("List_Duan.aspx", Save("/Admin/Articles/Add.aspx?type=4", new Dictionary<string, string> { { "TxtTitle", "A7片段" }, { "TxtContent", "电话 123" } }));
            Assert.Equal(4L, site.Scalar("select types from Articles where title='A7片段'"));
            Assert.Contains("A7片段", b.Get("/Admin/Articles/List_Duan.aspx"));
            Assert.DoesNotContain("A7片段", b.Get("/Admin/Articles/List.aspx"));

            site.Scalar("insert into Articles (title, menuid, types, addtime) values ('A7单页', 0, 3, '2026/12/13 10:00:00')");
            Assert.Contains("A7单页", b.Get("/Admin/Articles/List_Dan.aspx"));
        }

        [Fact]
        public void LinkAddWithAndWithoutPictureModifyAndDelete()
        {
            Assert.Contains("保存成功", Save("/Admin/Links/Add.aspx", new Dictionary<string, string> { { "TxtLinkName", "A8文字" }, { "TxtLinkUrl", "a8.example" }, { "TxtOrders", "1" } }));
            Assert.Contains("保存成功", Save("/Admin/Links/Add.aspx", new Dictionary<string, string> { { "TxtLinkName", "A8图片" }, { "TxtLinkUrl", "a8.example" }, { "TxtOrders", "2" }, { "FUpic", "@file:l.gif" } }));
            Assert.Equal(1L, site.Scalar("select types from Links where name='A8文字'"));
            Assert.Equal(2L, site.Scalar("select types from Links where name='A8图片'"));
            string pic = (string)site.Scalar("select pic from Links where name='A8图片'");
            Assert.True(File.Exists(Path.Combine(site.Root, "upload", pic)));
            Assert.Contains("<img src='/upload/" + pic + "'/>", b.Get("/Admin/Links/List.aspx"));

            long id = Id("select id from Links where name='A8文字'");
            Assert.Contains("修改成功", Save("/Admin/Links/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtLinkName", "A8文字改" } }));
            Assert.Equal("A8文字改", site.Scalar("select name from Links where id=" + id));

            b.DeleteRow("/Admin/Links/List.aspx", "A8文字改", true);
            Assert.Equal(0L, site.Scalar("select count(*) from Links where name='A8文字改'"));
        }

        [Fact]
        public void LinkWithoutNameIsRefused()
        {
            string html = Save("/Admin/Links/Add.aspx", new Dictionary<string, string> { { "TxtLinkName", "" }, { "TxtLinkUrl", "a8.example" }, { "TxtOrders", "1" } });

            Assert.Contains("链接不能为空！", html);
            Assert.Equal(0L, site.Scalar("select count(*) from Links where url='a8.example' and name=''"));
        }

        [Fact]
        public void SlidesAndAdSlotsAddModifyAndDelete()
        {
            Assert.Contains("List.aspx'", Save("/Admin/Slide/Add.aspx", new Dictionary<string, string> { { "txtname", "A9幻灯" }, { "TxtUrl", "/a9" }, { "FUSlide", "@file:s.gif" } }));
            Assert.Contains("List.aspx?type=2", Save("/Admin/Slide/Add.aspx?type=2", new Dictionary<string, string> { { "txtname", "A9广告" }, { "TxtUrl", "/a9" } }));
            Assert.Equal(1L, site.Scalar("select types from SlidePicUrl where name='A9幻灯'"));
            Assert.StartsWith("/upload/", (string)site.Scalar("select pic from SlidePicUrl where name='A9幻灯'"));
            Assert.Contains("A9幻灯", b.Get("/Admin/Slide/List.aspx"));
            Assert.Contains("A9广告", b.Get("/Admin/Slide/List.aspx?type=2"));

            long id = Id("select id from SlidePicUrl where name='A9广告'");
            Assert.Contains("List.aspx?type=2", Save("/Admin/Slide/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtOrders", "5" } }));
            Assert.Equal(5L, site.Scalar("select orders from SlidePicUrl where id=" + id));

            b.DeleteRow("/Admin/Slide/List.aspx?type=2", "A9广告");
            Assert.Equal(0L, site.Scalar("select count(*) from SlidePicUrl where name='A9广告'"));
        }

        [Fact]
        public void MessageAddShowModifyAndDelete()
        {
            Assert.Contains("添加成功", Save("/Admin/MessageBoard1/Add.aspx", new Dictionary<string, string> { { "TxtName", "张三" }, { "TxtTitle", "A10留言" }, { "TxtContent", "A10内容" } }));
            long id = Id("select id from MessageBoard where title='A10留言'");
            Assert.Contains("A10留言", b.Get("/Admin/MessageBoard1/List.aspx"));
            string shown = b.Get("/Admin/MessageBoard1/Show.aspx?id=" + id);
            Assert.Contains("A10内容", shown);
            Assert.Contains("value=\"张三\"", shown);

            Assert.Contains("修改成功", Save("/Admin/MessageBoard1/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtTitle", "A10留言改" } }));
            Assert.Equal("A10留言改", site.Scalar("select title from MessageBoard where id=" + id));
            Assert.NotEqual("", site.Scalar("select addtime from MessageBoard where id=" + id));

            b.DeleteRow("/Admin/MessageBoard1/List.aspx", "A10留言改");
            Assert.Equal(0L, site.Scalar("select count(*) from MessageBoard where id=" + id));
        }

        [Fact]
        public void ProductCategoryAddModifyAndDelete()
        {
            Assert.Contains("添加成功", Save("/Admin/ProductList1/Add.aspx", new Dictionary<string, string> { { "DDLPro", "1" }, { "TxtProName", "A11分类" }, { "TxtOrders", "1" } }));
            long id = Id("select id from ProductList where name='A11分类'");
            Assert.Contains("<td>A11分类</td><td>全部产品</td>", b.Get("/Admin/ProductList1/List.aspx"));

            Assert.Contains("修改成功", Save("/Admin/ProductList1/Modify.aspx?id=" + id, new Dictionary<string, string> { { "TxtProName", "A11分类改" } }));
            Assert.Equal("A11分类改", site.Scalar("select name from ProductList where id=" + id));

            b.DeleteRow("/Admin/ProductList1/List.aspx", "A11分类改");
            Assert.Equal(0L, site.Scalar("select count(*) from ProductList where id=" + id));
        }

        [Fact]
        public void ProductOrderListShowAndDelete()
        {
            site.Scalar("insert into ProductList (name, fatherid) values ('A12产品', 1); insert into ProductOrder (name, phone, address, productid) values ('A12客户', '555', 'A12地址', last_insert_rowid())");
            long id = Id("select id from ProductOrder where name='A12客户'");

            Assert.Contains("<td>A12客户</td><td>A12产品</td>", b.Get("/Admin/ProductOrder1/List.aspx"));
            Assert.Contains("A12地址", b.Get("/Admin/ProductOrder1/Show.aspx?id=" + id));
            site.Scalar("delete from ProductList where name='A12产品'");
            Assert.Contains("产品已被删除", b.Get("/Admin/ProductOrder1/Show.aspx?id=" + id));

            b.DeleteRow("/Admin/ProductOrder1/List.aspx", "A12客户");
            Assert.Equal(0L, site.Scalar("select count(*) from ProductOrder where id=" + id));
        }

        [Fact]
        public void UserListAndDelete()
        {
            site.Scalar("insert into Users (username, email) values ('A13会员', 'a13@example.com')");

            Assert.Contains("A13会员", b.Get("/Admin/Users/List.aspx"));
            b.DeleteRow("/Admin/Users/List.aspx", "A13会员");
            Assert.Equal(0L, site.Scalar("select count(*) from Users where username='A13会员'"));
        }
    }
}
