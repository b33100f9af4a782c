/*
 * Calls the BLL classes directly against a database that TestDb.Reset rebuilds from the schema
 * before every test, since xUnit makes a new instance per test. Because the database is fresh, the
 * first rows a test adds get predictable ids, which the DeleteList and Hot tests rely on.
 */
using System.Collections.Generic;
using CALRELIO.BLL;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// The data layer rules the jobs rest on, on a fresh database from the schema.
    /// </summary>
    public class DataTests
    {
        public DataTests()
        {
            TestDb.Reset();
        }

        /// <summary>
        /// Builds the smallest article the tests need: type "1" as a string and a fixed add time,
        /// with hot left for the data layer to default.
        /// </summary>
        private static Model.Articles Article(string title, int menuid)
        {
            Model.Articles model = new Model.Articles();
            model.title = title;
            model.menuid = menuid;
            model.types = "1";
            model.addtime = "2026/12/13 10:00:00";
            return model;
        }

        [Fact]
        public void AddedArticleComesBackThroughGetModelAndTheCallersWhereString()
        {
            Articles bll = new Articles();
            bll.Add(Article("第一篇", 5));
            bll.Add(Article("第二篇", 6));

            // The where string is passed as given, with ORDER BY and limit riding along after the
            // condition; only the menu 5 article fits.
            List<Model.Articles> list = bll.GetModelList(" menuid=5 and types!=4 ORDER BY id desc limit 10");

            Assert.Single(list);
            Assert.Equal("第一篇", list[0].title);
            Assert.Equal(5, bll.GetModel(list[0].id).menuid);
            Assert.Equal(0, bll.GetModel(list[0].id).hot);
            // A missing id gives null rather than an empty model.
            Assert.Null(bll.GetModel(99));
        }

        [Fact]
        public void DeleteListRemovesEachIdOfTheList()
        {
            Links bll = new Links();
            foreach (string name in new[] { "a", "b", "c" })
            {
                Model.Links link = new Model.Links();
                link.name = name;
                bll.Add(link);
            }

            // In the fresh table the three links got ids 1, 2 and 3, so removing 1 and 3 leaves
            // only b.
            bll.DeleteList("1,3");

            List<Model.Links> left = bll.GetModelList("1=1");
            Assert.Single(left);
            Assert.Equal("b", left[0].name);
        }

        [Fact]
        public void GetMaxIdIsTheIdTheNextInsertGets()
        {
            Menu bll = new Menu();
            // GetMaxId returns the id the next row will take, and one more once that row is added.
            int next = bll.GetMaxId();
            Model.Menu menu = new Model.Menu();
            menu.Name = "关于我们";
            menu.FatherMenuId = 1;
            bll.Add(menu);

            Assert.Equal("关于我们", bll.GetModel(next).Name);
            Assert.Equal(next + 1, bll.GetMaxId());
        }

        [Fact]
        public void HotAddsOneToTheHitCount()
        {
            Articles bll = new Articles();
            bll.Add(Article("热门", 5));

            bll.Hot(1);
            bll.Hot(1);

            Assert.Equal(2, bll.GetModel(1).hot);
        }

        [Fact]
        public void LoginAcceptsTheRightPasswordOnly()
        {
            Admin bll = new Admin();
            Assert.Single(bll.GetModelListForLogin("admin", "admin"));
            Assert.Empty(bll.GetModelListForLogin("admin", "wrong"));
            Assert.Empty(bll.GetModelListForLogin("nobody", "admin"));
        }
    }
}
