/*
 * Generates the site's static HTML pages by filling template files with generated content. Fill
 * reads a template and replaces each {tag:Name key="value" …} with the output of the matching
 * LblHelper method; any tag it does not recognise is left in place. MenuPages writes the numbered
 * list pages for a menu, ArticlePages writes one page per article, and WritePage writes single
 * pages such as the home page. The menu and article methods go through Run, which turns the page
 * count or any exception into a message. WritePage instead returns true or false.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using CALRELIO.BLL;

namespace CALRELIO.Factory
{
    /// <summary>
    /// 静态页面生成：读取模板集（Template 设置，位于网站的 template/ 下），
    /// 把模板中的标签 {tag:方法名 参数="值" …} 换成 LblHelper 同名方法的结果，
    /// 页面写到 LblHelper 链接所指的地址：OutputDirectoryShow 下的 栏目id.html、栏目id__n.html、栏目id_文章id.html，首页为网站根目录的 index.html。
    /// </summary>
    public class StaticGenerated
    {
        /// <summary>
        /// Group 1 is the method name and group 2 is the whole run of key="value" pairs, whose
        /// values cannot contain a quote. For example, {tag:ArtList num="5" len="20"} gives group 1
        /// ArtList and group 2 ` num="5" len="20"`.
        /// </summary>
        private static readonly Regex TagRegex = new Regex("\\{tag:(\\w+)((?:\\s+\\w+=\"[^\"]*\")*)\\s*\\}");
        /// <summary>
        /// Applied to a tag's group 2 to split it into name/value pairs.
        /// </summary>
        private static readonly Regex ParamRegex = new Regex("(\\w+)=\"([^\"]*)\"");
        /// <summary>
        /// One helper and one pair of business objects serve every tag and page this generator
        /// produces.
        /// </summary>
        private LblHelper lbl = new LblHelper();
        private Menu menuBll = new Menu();
        private Articles artBll = new Articles();

        /// <summary>
        /// 首页：网站根目录的 index.html（也是主菜单 1 的页面 1.html）
        /// </summary>
        public bool StaticIndex()
        {
            // With home true, the page is written to the output folder as 1.html and also to the
            // site root as index.html.
            return WritePage("index.html", true);
        }

        /// <summary>
        /// 一个栏目的列表页（单页栏目则为它的文章页）
        /// </summary>
        public string StaticMenu_ArtList(string menuId)
        {
            // A non-numeric menuId makes int.Parse throw, and Run reports that as a failure
            // message. If GetModel yields null, reading menu.Types throws in MenuPages, which Run
            // also reports.
            return Run(delegate { return MenuPages(menuBll.GetModel(int.Parse(menuId))); });
        }

        /// <summary>
        /// 全部栏目的列表页（跳转链接型栏目没有页面）
        /// </summary>
        public string StaticMenu_All()
        {
            return Run(delegate
            {
                int count = 0;
                // Only menus of types 1, 2 and 3 are included, and menus 1 and 2 are skipped. The
                // result is the total number of pages written for all of them.
                foreach (CALRELIO.Model.Menu menu in menuBll.GetModelList("types in (1,2,3) and id not in (1,2)"))
                {
                    count += MenuPages(menu);
                }
                return count;
            });
        }

        /// <summary>
        /// 一个栏目的文章页
        /// </summary>
        public string StaticArtForMenu(string menuId)
        {
            // The id is parsed to an int before it goes into the where clause. Type 4 articles get
            // no page.
            return Run(delegate { return ArticlePages("menuid=" + int.Parse(menuId) + " and types!=4"); });
        }

        /// <summary>
        /// 全部文章页（片段没有页面）
        /// </summary>
        public string StaticArtAll()
        {
            // Every article attached to a menu, except type 4.
            return Run(delegate { return ArticlePages("menuid!=0 and types!=4"); });
        }

        public bool StaticMessageBoard()
        {
            return WritePage("messageboard.html", false);
        }

        public bool StaticProductOrder()
        {
            return WritePage("order.html", false);
        }

        public void StaticSearch()
        {
            WritePage("search.html", false);
        }

        /// <summary>
        /// 不分页的页面（首页、留言、订单、搜索）：以主菜单 1 为位置，写到 OutputDirectoryShow 下的同名文件；
        /// 首页写为 1.html，并写到网站根目录的 index.html
        /// </summary>
        private bool WritePage(string template, bool home)
        {
            // Any failure, such as a missing template or a write error, gives false with no
            // message.
            try
            {
                // These pages are positioned at menu "1", page 0 of 1.
                string html = Fill(template, "1", 0, 1);
                File.WriteAllText(OutputPath(home ? "1.html" : template), html);
                if (home)
                {
                    File.WriteAllText(Path.Combine(SiteRoot(), "index.html"), html);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 栏目的各列表页：页码从 0 起，第 0 页为 栏目id.html，第 n 页为 栏目id__n.html；单页栏目写它的文章页
        /// </summary>
        private int MenuPages(CALRELIO.Model.Menu menu)
        {
            // Type 3 menus have no list page; their type 3 articles are written as article pages
            // instead, and that count is returned.
            if (menu.Types == 3)
            {
                return ArticlePages("menuid=" + menu.Id + " and types=3");
            }
            string template = string.IsNullOrEmpty(menu.templatelist) ? "list.html" : menu.templatelist;
            // The ArtList setting is the number of articles per page. A missing or non-numeric
            // value throws, and 0 throws DivideByZeroException; Run reports both.
            int perPage = int.Parse(ConfigurationManager.AppSettings["ArtList"]);
            // Counts the articles in this menu and in the menus whose fathermenuid is this menu.
            int articles = artBll.GetModelList("menuid in (select id from menu where fathermenuid=" + menu.Id + " or id =" + menu.Id + ")").Count;
            // Ceiling division, with at least one page. With 23 articles and 10 per page,
            // (23+9)/10 = 3 pages. With 0 articles it is still 1 page.
            int countPage = Math.Max(1, (articles + perPage - 1) / perPage);
            for (int page = 0; page < countPage; page++)
            {
                // For menu 5 with 3 pages this writes 5.html, 5__1.html and 5__2.html.
                File.WriteAllText(OutputPath(menu.Id + (page == 0 ? "" : "__" + page) + ".html"), Fill(template, menu.Id.ToString(), page, countPage));
            }
            return countPage;
        }

        /// <summary>
        /// 文章页 栏目id_文章id.html，页码 -1 表示以文章id定位
        /// </summary>
        private int ArticlePages(string strWhere)
        {
            // strWhere is passed straight to GetModelList as the query filter.
            List<CALRELIO.Model.Articles> list = artBll.GetModelList(strWhere);
            foreach (CALRELIO.Model.Articles art in list)
            {
                // An article with a null menuid makes .Value throw.
                CALRELIO.Model.Menu menu = menuBll.GetModel(art.menuid.Value);
                // If the menu is missing or has no article template, article.html is used.
                string template = menu == null || string.IsNullOrEmpty(menu.templateart) ? "article.html" : menu.templateart;
                // Page -1 tells the tag methods that id is an article id, not a menu id. The file
                // is named menuid_articleid.html.
                File.WriteAllText(OutputPath(art.menuid + "_" + art.id + ".html"), Fill(template, art.id.ToString(), -1, 1));
            }
            return list.Count;
        }

        /// <summary>
        /// Callers always get a text result, never an exception: either the page count or the
        /// exception's message.
        /// </summary>
        private static string Run(Func<int> generate)
        {
            try
            {
                return "生成完成，共生成 " + generate() + " 个页面。";
            }
            catch (Exception ex)
            {
                return "生成失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 读模板，逐个标签调用 LblHelper
        /// </summary>
        private string Fill(string template, string id, int page, int countPage)
        {
            // The Template setting is joined to the file name with no separator, so a subfolder
            // setting must end with one.
            string path = Path.Combine(Path.Combine(SiteRoot(), "template"), ConfigurationManager.AppSettings["Template"] + template);
            return TagRegex.Replace(File.ReadAllText(path, Encoding.UTF8), delegate(Match tag)
            {
                // A new dictionary for each tag; if a key is repeated, the later value wins.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (Match param in ParamRegex.Matches(tag.Groups[2].Value))
                {
                    dic[param.Groups[1].Value] = param.Groups[2].Value;
                }
                // Matching on the method name is case-sensitive.
                switch (tag.Groups[1].Value)
                {
                    case "WeiZhi": return lbl.WeiZhi(dic, id, page);
                    case "MenuList": return lbl.MenuList(dic, id, page);
                    case "Slide": return lbl.Slide(dic);
                    case "ArtList": return lbl.ArtList(dic, id, page);
                    case "ArtDuan": return lbl.ArtDuan(dic);
                    case "Menu": return lbl.Menu(dic, id, page);
                    case "Link": return lbl.Link(dic);
                    case "Ad": return lbl.Ad(dic, "");
                    case "Pages": return lbl.Pages(dic, id, page, countPage);
                    case "HotSearch": return lbl.HotSearch(dic, id, page);
                    case "HotArticles": return lbl.HotArticles(dic);
                    case "ArtContent": return lbl.ArtContent(dic, id);
                    // An unknown name returns the whole tag unchanged, so it stays in the page.
                    default: return tag.Value;
                }
            });
        }

        /// <summary>
        /// 网站根目录（网站运行时即应用目录）
        /// </summary>
        private static string SiteRoot()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        private static string OutputPath(string fileName)
        {
            // Trimming the slashes stops Path.Combine treating a value such as "/html/" as rooted,
            // which would discard the site root. That value becomes "html".
            string dir = Path.Combine(SiteRoot(), ConfigurationManager.AppSettings["OutputDirectoryShow"].Trim('/'));
            // Does nothing if the folder already exists, so every write can call it.
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, fileName);
        }
    }
}
