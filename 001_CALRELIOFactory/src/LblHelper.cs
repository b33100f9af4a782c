/*
 * Expands page-template tags into HTML fragments: breadcrumbs, menu trees, slides, article lists,
 * single articles, links, ads, pager links, keyword lists and recommended articles. Each public
 * method receives one tag's parameters as a dictionary and reads only the keys it knows. It then
 * loads records through the BLL classes, passing hand-built SQL condition strings, and fills the
 * tag's template by replacing placeholder words such as "urls", "names" and "pics" once per
 * record. Generated links follow one scheme under AppSettings["OutputDirectoryShow"]: a menu page
 * is "<id>.html", its later pages are "<id>__<n>.html", and an article is "<menuid>_<id>.html".
 * Several methods take a page id plus a flag, where -1 means that id is an article id rather than
 * a menu id. Problems are reported as returned message strings, and no state is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Text;
using System.Configuration;
using CALRELIO.BLL;


namespace CALRELIO.Factory
{
    /// <summary>
    /// 标签处理类
    /// </summary>
    public class LblHelper
    {


        /// <summary>
        /// 网站位置
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="MenuID">栏目ID</param>
        /// <returns>网站位置</returns>
        public string WeiZhi(Dictionary<string, string> dic,string MenuID,int types)
        {
            // The keys are scanned instead of indexed, so a tag without "rep" leaves the template
            // empty and every crumb then renders as an empty string.
            string rep = "";
            Dictionary<string, string>.KeyCollection list = dic.Keys;
            foreach (string key in list)
            {
                if (key == "rep")//替换
                {
                    rep = dic["rep"];
                }
            }
            Menu menubll = new Menu();
            CALRELIO.Model.Menu menuModel = new CALRELIO.Model.Menu();
            Articles artbll = new Articles();
            // A types value of -1 means MenuID holds an article id, so the article is loaded first
            // and its menuid picks the menu to start from.
            if (types == -1)
            {
                menuModel = menubll.GetModel(artbll.GetModel(int.Parse(MenuID)).menuid.Value);
            }
            else
            {
                menuModel = menubll.GetModel(int.Parse(MenuID));
            }
            ArrayList arr = new ArrayList();
            // The current menu is always the first crumb. "names" becomes the menu name and "urls"
            // becomes the output directory plus "<Id>.html".
            arr.Add(rep.Replace("names", menuModel.Name).Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"]+ menuModel.Id  + ".html"));
            // Walks up through parent menus until the parent id is 1 or 2. Those two are treated
            // as roots and never get a crumb of their own.
            while (menuModel.FatherMenuId != 1 && menuModel.FatherMenuId != 2)
            {
                menuModel = menubll.GetModel(menuModel.FatherMenuId.Value);
                arr.Add(rep.Replace("names", menuModel.Name).Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + menuModel.Id + ".html"));
            }
            // Crumbs were collected from the current menu upward, so reversing them puts the
            // outermost menu first. For menu 10 under 5 under 1, the list [10, 5] becomes 5 then
            // 10.
            arr.Reverse();
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            for (int i = 0; i < arr.Count; i++)
            {
                strb.Append(arr[i].ToString());
            }
            return strb.ToString();

        }

        /// <summary>
        /// 菜单名称
        /// </summary>
        /// <param name="Menuid">栏目ID</param>
        /// <returns>菜单名称</returns>
        private string  MenuName(int Menuid)
        {
            // This assumes the menu exists. A null model from GetModel would make the Name access
            // throw.
            Menu menubll = new Menu();
           CALRELIO.Model.Menu menuModel  = menubll.GetModel(Menuid);
           return menuModel.Name;
        }
        /// <summary>
        /// 菜单列表
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="Menuid">栏目ID</param>
        /// <returns>菜单列表</returns>
        public string MenuList(Dictionary<string, string> dic, string Menuid,int type)
        {
            Menu menubll = new Menu();
            List<CALRELIO.Model.Menu> list = new List<CALRELIO.Model.Menu>();
            List<CALRELIO.Model.Menu> listson = new List<CALRELIO.Model.Menu>();
            // With type -1 the incoming id is an article id, and it is swapped for that article's
            // menu id before any query is built.
            if (type == -1)
            {
                Articles artbll = new Articles();
                Menuid = artbll.GetModel(int.Parse(Menuid)).menuid.ToString();
            }
            string fatherid = "";
            string order = "";
            string showtype = "";
            string floop = "";
            string cbox = "";
            string cloop = "";
            // Six tag keys are read here. Any key that is absent stays an empty string, and that
            // choice then selects the default branches below.
            Dictionary<string, string>.KeyCollection list1 = dic.Keys;
            foreach (string key in list1)
            {
                if (key == "fatherid")
                {
                    fatherid = dic["fatherid"];
                }
                if (key == "showtype")
                {
                    showtype = dic["showtype"];
                }
                if (key == "order")
                {
                    order = dic["order"];
                }
                if (key == "floop")
                {
                    floop = dic["floop"];
                }
                if (key == "cbox")
                {
                    cbox = dic["cbox"];
                }
                if (key == "cloop")
                {
                    cloop = dic["cloop"];
                }
            }

            string tempMenuid = "";
            // A fatherid given in the tag takes precedence over the current menu. If neither is
            // present, the method returns a message instead of querying.
            if (string.IsNullOrEmpty(fatherid) || fatherid == "")
            {
                if (string.IsNullOrEmpty(Menuid) || Menuid == "")
                {
                    return "参数不足，请提供足够的参数。";
                }

                tempMenuid = Menuid;
            }
            else
            {
                tempMenuid = fatherid;
            }
            // Both values are concatenated into SQL below. SqlNumber turns any id with a character
            // other than a digit, comma or space into "0", and SqlOrder reduces order to "asc",
            // "desc" or empty.
            tempMenuid = SqlNumber(tempMenuid);
            order = SqlOrder(order);
            // "brother" lists the siblings of tempMenuid, meaning menus that share its parent.
            // Only menus with states=1 are kept, and ids 1 and 2 are left out. When no order is
            // given they sort by orders descending.
            if (showtype == "brother")
            {
                if (order != "")
                {
                    list = menubll.GetModelList("fathermenuid = (select fathermenuid from menu where id=" + tempMenuid + " ) and states=1 and id not in (1,2) order by orders " + order + "");
                }
                else
                {
                    list = menubll.GetModelList("fathermenuid = (select fathermenuid from menu where id=" + tempMenuid + "  )and states=1 and id not in (1,2) order by orders desc");
                }
            }
            else
            {
                // Any other showtype lists the direct children of tempMenuid, using the same
                // states and id filters.
                if (order != "")
                {
                    list = menubll.GetModelList("fathermenuid = " + tempMenuid + " and states=1 and id not in (1,2) order by orders " + order);
                }
                else
                {
                    list = menubll.GetModelList("fathermenuid = " + tempMenuid + "  and states=1 and id not in (1,2) order by orders desc");
                }
                // If the menu has no children, the list falls back to its siblings. A leaf menu
                // therefore still shows the level it belongs to.
                if (list.Count < 1)//如果一级菜单必须与当前菜单一致
                {
                    if (order != "")
                    {
                        list = menubll.GetModelList("fathermenuid = (select fathermenuid from menu where id=" + tempMenuid + " ) and states=1 and id not in (1,2) order by orders " + order + "");
                    }
                    else
                    {
                        list = menubll.GetModelList("fathermenuid = (select fathermenuid from menu where id=" + tempMenuid + "  )and states=1 and id not in (1,2) order by orders desc");
                    }
                }

            }
            if (list.Count < 0)
            {
                return "根据标签没有取到值，请检查标签是否正确，或检查是否菜单不存在。";
            }
            else
            {
                string okloop = "";
                string okloop2 = "";
                // floop is split at its first "child" marker, and the 5 skipped characters are
                // that word. For example "<li>names child</li>" gives okloop "<li>names " and
                // okloop2 "</li>".
                if (floop !="" && floop.IndexOf("child") != -1)
                {
                    okloop = floop.Substring(0, floop.IndexOf("child"));
                    okloop2 = floop.Substring(floop.IndexOf("child")+5, floop.Length-floop.IndexOf("child") - 5);

                }


                string okbox = "";
                string okbox2 = "";
                // cbox is split the same way. okbox opens the block of child items and okbox2
                // closes it.
                if (cbox != "" && cbox.IndexOf("child") != -1)
                {
                    okbox = cbox.Substring(0, cbox.IndexOf("child"));
                    okbox2 = cbox.Substring(cbox.IndexOf("child") + 5, cbox.Length - cbox.IndexOf("child") - 5);

                }
                System.Text.StringBuilder  str = new System.Text.StringBuilder();
                if (floop != "")
                {
                    // Two levels are rendered only when floop holds the "child" marker and cloop
                    // is given. Otherwise the single-level branch below uses floop whole.
                    if (floop.IndexOf("child") != -1 && cloop != "")
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // The child query has no states or id filter and always sorts by
                            // orders ascending, whatever the tag's order says.
                            listson = menubll.GetModelList("FatherMenuId=" + list[i].Id + " order by orders asc");
                            if (listson.Count > 0)//含子菜单
                            {
                                // Types 4 uses its url exactly as stored. Types 3 gets the output
                                // directory prefixed to its url, and any other type links to
                                // "<Id>.html".
                                if (list[i].Types == 4)
                                {
                                    // The "descriptions" and "keywordss" replacements are chained
                                    // onto the StringBuilder that Append returns. They therefore
                                    // rewrite everything appended so far, not only this item.
                                    str.Append(okloop.Replace("urls", list[i].url).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss",list[i].keywords);
                                }
                                else
                                {
                                    str.Append(okloop.Replace("urls",(list[i].Types==3?ConfigurationManager.AppSettings["OutputDirectoryShow"]+list[i].url:ConfigurationManager.AppSettings["OutputDirectoryShow"] +list[i].Id + ".html")).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                                }
                                // For a menu with children the output order is okloop, okbox, each
                                // child through cloop, okbox2, then okloop2 filled from the parent
                                // menu.
                                str.Append(okbox);
                                for (int j = 0; j < listson.Count; j++)
                                {
                                    if (listson[j].Types == 4)
                                    {
                                        str.Append(cloop.Replace("urls", listson[j].url).Replace("names", listson[j].Name)).Replace("descriptions", listson[j].descript).Replace("keywordss", listson[j].keywords);
                                    }
                                    else
                                    {
                                        // A single-page child (Types 3) links to its own url.
                                        str.Append( cloop.Replace("urls", (listson[j].Types == 3 ? ConfigurationManager.AppSettings["OutputDirectoryShow"] + listson[j].url : ConfigurationManager.AppSettings["OutputDirectoryShow"] + listson[j].Id + ".html")).Replace("names", listson[j].Name)).Replace("descriptions", listson[j].descript).Replace("keywordss", listson[j].keywords);
                                    }
                                }
                                str.Append(okbox2);
                                if (list[i].Types == 4)
                                {
                                    str.Append( okloop2.Replace("urls", list[i].url).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                                }
                                else
                                {
                                    str.Append( okloop2.Replace("urls", (list[i].Types == 3 ? ConfigurationManager.AppSettings["OutputDirectoryShow"] + list[i].url : ConfigurationManager.AppSettings["OutputDirectoryShow"] + list[i].Id + ".html")).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                                }

                            }
                            else
                            {
                                if (list[i].Types == 4)
                                {
                                    str.Append(okloop.Replace("urls", list[i].url).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                                }
                                else
                                {
                                    str.Append(okloop.Replace("urls", (list[i].Types == 3 ? ConfigurationManager.AppSettings["OutputDirectoryShow"] + list[i].url : ConfigurationManager.AppSettings["OutputDirectoryShow"] + list[i].Id + ".html")).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                                }
                                // A menu without children gets no okbox wrapper. Its okloop2 is
                                // appended without its own placeholder replacements.
                                str.Append(okloop2);
                            }

                        }
                    
        }
                    else//只有一层
                    {
                        // In single-level mode each menu is rendered through the whole floop, with
                        // no child queries.
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i].Types == 4)
                            {
                                str.Append(floop.Replace("urls", list[i].url).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                            }
                            else
                            {
                                str.Append(floop.Replace("urls", (list[i].Types==3? ConfigurationManager.AppSettings["OutputDirectoryShow"]+ list[i].url:ConfigurationManager.AppSettings["OutputDirectoryShow"] + list[i].Id + ".html")).Replace("names", list[i].Name)).Replace("descriptions", list[i].descript).Replace("keywordss", list[i].keywords);
                            }
                        }
                    
                    
                    }
                    return str.ToString(); 
                }
                else
                {
                    // An empty floop renders nothing and returns this message, even when menus
                    // were found.
                    return "标签中父类循环体为空,因此不输出菜单";;
                }


            }
        }
        /// <summary>
        /// 幻灯片
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <returns>幻灯片标签的值</returns>
        public string Slide(Dictionary<string, string> dic)//幻灯片
        {
            SlidePicUrl picbll = new SlidePicUrl();
            // Slides are the SlidePicUrl records with types=1, sorted by orders ascending. No tag
            // parameter changes this query.
            List<CALRELIO.Model.SlidePicUrl> list = picbll.GetModelList("types = 1 order by orders asc");
            if (list.Count < 1)
            {
                return "没有幻灯片，请添加。";
            }
            else
            {
                System.Text.StringBuilder strb = new System.Text.StringBuilder();
                Dictionary<string, string>.KeyCollection picKeyCol = dic.Keys;
                string loop  = "";
                string sloop = "";
                foreach (string picKey in picKeyCol)//读标签集合，
                {
                    if (picKey == "loop") // 幻灯片循环体
                    {
                        loop  = dic["loop"];
                    }
                    if (picKey == "sloop") // 幻灯片循环体
                    {
                        sloop = dic["sloop"];
                    }
                }
                // "loop" takes precedence: "sloop" is used only when "loop" is empty. With neither
                // one the method returns a message.
                if (loop != "")
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // "param" becomes the 1-based position of the slide, so the third slide
                        // gets "3".
                        strb.Append(loop.Replace("urls", list[i].url ).Replace("pics", list[i].pic).Replace("names", list[i].name ).Replace("param", (i + 1).ToString()));
                    }
                }
                else
                {
                    if (sloop != "")
                    {
                        string pic = "";
                        for (int i = 0; i < list.Count; i++)
                        {
                           pic = list[i].pic;
                           // sloop uses a variant of the picture whose file name is prefixed with
                           // "mm" after the last '/'. For example "/up/a.jpg" becomes
                           // "/up/mma.jpg". A path with no '/' gets "mm" in front of the whole
                           // string.
                           strb.Append(sloop.Replace("urls", list[i].url).Replace("pics", pic.Substring(0, pic.LastIndexOf('/') + 1) + "mm" + pic.Substring(pic.LastIndexOf('/') + 1, pic.Length - pic.LastIndexOf('/') - 1)).Replace("param", (i + 1).ToString())).Replace("names", list[i].name);
                        }
                    }
                    else
                    {
                        return "幻灯片标签没有找到循环体。" ;
                    }

                }
                return strb.ToString();
            }
        }
        /// <summary>
        /// 文章列表
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="MenuId">网站位置</param>
        /// <param name="CurrentPage">当前页</param>
        /// <returns>文章列表</returns>
        public string ArtList(Dictionary<string, string> dic, string MenuId,int CurrentPage)
        {
            Dictionary<string, string>.KeyCollection dicKeyCol = dic.Keys;
            string  id= "";
            string  fbox= "";
            string  loop= "";
            // The order defaults to "desc" here, unlike the other parameters, so a tag without
            // "order" still sorts newest id first.
            string  order= "desc";
            string  limit= "";
            string pics = "";
            string type = "";
            string first = "";
            foreach (string dicKey in dicKeyCol)
            {
                if (dicKey == "id")
                {
                    id = dic["id"];
                }
                if (dicKey == "first")
                {
                    first = dic["first"];
                }
                if (dicKey == "fbox")
                {
                    fbox = dic["fbox"];
                }
                if (dicKey == "loop")
                {
                    loop = dic["loop"];
                }
                if (dicKey == "order")
                {
                    order = dic["order"];
                }
                if (dicKey == "limit")
                {
                    limit = dic["limit"];
                }
                if (dicKey == "pics")
                {
                    pics = dic["pics"];
                }
                if (dicKey == "type")
                {
                    type = dic["type"];
                }
            }
            // Without a "limit" in the tag, the row count comes from AppSettings["ArtList"].
            if (limit == "")//如果limit为空
            {
                limit = ConfigurationManager.AppSettings["ArtList"]; //把配置文件里的记录总数赋值给 limit
            }
            // All four values are concatenated into SQL below. A non-numeric id or limit becomes
            // "0", and order is reduced to "asc" or "desc".
            id = SqlNumber(id);
            MenuId = SqlNumber(MenuId);
            order = SqlOrder(order);
            limit = SqlNumber(limit);
            Articles artbll = new Articles();
            List<CALRELIO.Model.Articles> list = new List<CALRELIO.Model.Articles>();
            //如果标签中id值不为空
            if (id != "")
            {
                // With an id in the tag, articles come from that menu only. types=4 is always
                // excluded. "pics" keeps only types=2, and "menulist" takes the menu plus its
                // direct children with no types filter.
                switch (type)
                {
                    case "random":
                        list = artbll.GetModelList(" menuid=" + id + " and types!=4 ORDER BY RANDOM() limit " + limit);
                        break;
                    case "hot":
                        list = artbll.GetModelList(" menuid=" + id + " and types!=4 ORDER BY hot " + order + " limit " + limit);
                        break;
                    case "order":
                        list = artbll.GetModelList(" menuid=" + id + "  and types!=4 ORDER BY id  " + order + " limit " + limit);
                        break;
                    case "pics":
                        list = artbll.GetModelList(" menuid=" + id + " and types=2 ORDER BY id  " + order + " limit " + limit);
                        break;
                    case "menulist":
                        list = artbll.GetModelList( "menuid in (select id from menu where fathermenuid=" + id + " or id =" + id + ") ORDER BY id  " + order + "   limit " + limit );
                        break;
                    default :
                        list = artbll.GetModelList( " menuid=" + id + " and types!=4 ORDER BY id " + order + " limit " + limit);
                        break;

                }
            }
            else
            {

                // CurrentPage -1 marks a page built for an article, and here the lists are drawn
                // from the whole site with no menu restriction.
                if (CurrentPage == -1)
                {

                    switch (type)
                    {
                        case "random":
                            list = artbll.GetModelList("types!=4 ORDER BY RANDOM() limit " + limit);
                            break;
                        case "hot":
                            list = artbll.GetModelList(" types!=4  ORDER BY hot " + order + " limit " + limit);
                            break;
                        case "order":
                            list = artbll.GetModelList(" types!=4 ORDER BY id  " + order + " limit " + limit);
                            break;
                        case "pics":
                            list = artbll.GetModelList(" types!=4  and types=2 ORDER BY id  " + order + " limit " + limit);
                            break;
                        default:
                            list = artbll.GetModelList(" types!=4 ORDER BY id " + order + " limit " + limit);
                            break;

                    }
                }
                else//分页查询
                {
                    // On a menu page, "hot", "order" and the default list the menu plus its direct
                    // children. "random" and "pics" ignore MenuId and draw site-wide.
                    if (MenuId != "")//如果有菜单ID
                    {
                        switch (type)
                        {
                            case "random":
                                list = artbll.GetModelList(" types!=4 ORDER BY RANDOM() limit " + limit);
                                break;
                            case "hot":
                                 list = artbll.GetModelList( "menuid in (select id from menu where fathermenuid=" 
                                     +MenuId + " or id =" + MenuId + ") ORDER BY hot " + order + " limit " + limit);
                                break;
                            case "order":
                                list = artbll.GetModelList("menuid in (select id from menu where fathermenuid="
                                     + MenuId + " or id =" + MenuId + ") ORDER BY id  " 
                                     + order + " limit " + limit);
                                break;
                            case "pics":
                                list = artbll.GetModelList(" types!=4 and types=2 ORDER BY id  " + order + " limit " + limit);
                                break;
                            case "menulist":
                                // Only "menulist" pages. limit is re-read from config, and the SQL
                                // becomes "limit offset, count" with offset = limit × CurrentPage.
                                // With ArtList 10 and CurrentPage 2 that is "limit 20, 10", the
                                // third page of ten.
                                limit = ConfigurationManager.AppSettings["ArtList"];
                                list = artbll.GetModelList("menuid in (select id from menu where fathermenuid=" +
                                     MenuId + " or id =" + MenuId+ ") ORDER BY id  " + order + "   limit " +
                                     int.Parse(limit) * CurrentPage + ", " + limit);
                                break;
                            default:
                                list = artbll.GetModelList("menuid in (select id from menu where fathermenuid=" +
                                    MenuId + " or id =" + MenuId + ") ORDER BY id " + order + " limit " + limit);
                                break;

                        }
                    }
                    else
                    {


                        switch (type)
                        {
                            case "random":
                                list = artbll.GetModelList(" types!=4 ORDER BY RANDOM() limit " + limit);
                                break;
                            case "hot":
                                list = artbll.GetModelList(" types!=4  ORDER BY hot " + order + " limit " + limit);
                                break;
                            case "order":
                                list = artbll.GetModelList(" types!=4  ORDER BY id  " + order + " limit " + limit);
                                break;
                            case "pics":
                                list = artbll.GetModelList(" types!=4  and types=2 ORDER BY id  " + order + " limit " + limit);
                                break;
                            default:
                                list = artbll.GetModelList(" types!=4  ORDER BY id " + order + " limit " + limit);
                                break;

                        }
                    }
                }
            }
            // fbox wraps the whole list. fbox1 runs up to and including its first '>', and fbox2
            // starts at its last '<'. For example "<ul class='a'></ul>" gives "<ul class='a'>" and
            // "</ul>".
            if (list.Count > 0)
            {
                //fbox
                string fbox1 = "";
                string fbox2= "";
                if (fbox != "")
                {
                    fbox1 = fbox.Substring(0,fbox.IndexOf('>')+1);
                    fbox2 = fbox.Substring(fbox.LastIndexOf('<') ,fbox.Length-fbox.LastIndexOf('<'));
                }
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                str.Append(fbox1);
                // "first" is applied to the first article only, and "loop" is then applied to
                // every article, including that first one. An empty "first" adds nothing.
                str.Append(LblReplace(list[0], first));
                str.Append(LblReplace(list, loop));
                str.Append(fbox2);
                return str.ToString();
            }
            else
            {
                return "本分类下没有文章。";
            }
        }
        /// <summary>
        /// 文章段落
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <returns>文章段落</returns>
        public string ArtDuan(Dictionary<string, string> dic)
        {
            Dictionary<string, string>.KeyCollection dicKeyCol = dic.Keys;
            string id = "";
            string rep = "";
            foreach (string dicKey in dicKeyCol)
            {
                if (dicKey == "id")
                {
                    id = dic["id"];
                }
                if (dicKey == "rep")
                {
                    rep = dic["rep"];
                }
            }
            // The id is not filtered here. int.Parse throws FormatException for a value that is
            // not a whole number.
            if (id != "")
            {
                var artbll = new Articles();
                CALRELIO.Model.Articles model = artbll.GetModel(int.Parse(id));
                if (model != null)
                {
                    // A single article fills the "rep" template through the same placeholder set
                    // that article lists use.
                    return LblReplace(model, rep);
                }
                else
                {
                    return "文章不存在，请检查id";
                }
            }
            else
            {
                return "请输入id 参数。";
            }


        }
        /// <summary>
        /// 菜单
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="menuId">网站位置</param>
        /// <param name="CurrentPage">当前页</param>
        /// <returns> 菜单的链接</returns>
        public string Menu(Dictionary<string, string> dic, string menuId, int CurrentPage)
        {
            Dictionary<string, string>.KeyCollection dicKeyCol = dic.Keys;
            string id = "";
            string type = "";
            string rep = "";
            foreach (string dicKey in dicKeyCol)
            {
                //获得标签参数，以下
                if (dicKey == "id")
                {
                    id = dic["id"];
                }
                if (dicKey == "type")
                {
                    type = dic["type"];
                }
                if (dicKey == "rep")
                {
                    rep = dic["rep"];
                }
            }

            if (id == "")//如果设置中没有设ID 默认从设置的网站位置开始
            {
                // Without an id in the tag, the page's own id is used. On article pages
                // (CurrentPage -1) it is swapped for the article's menu id.
                id = menuId;
                if (CurrentPage == -1)
                {
                    //首页 细节 =  网站位置就是文章id
                    var artbll = new Articles();
                    // menuid is nullable, and ToString on a null value gives an empty string. That
                    // empty id sends the code below to the menuId branch.
                    id = artbll.GetModel(int.Parse(menuId)).menuid.ToString();//页面中的Tag
                }
            }

            Menu menubll = new Menu();
            CALRELIO.Model.Menu menuModel = new CALRELIO.Model.Menu();
            // This branch is reached when the tag gave no id and either menuId was empty or the
            // article had no menu. Then menuId itself is looked up.
            if (id == "")//如果是默认的，再判断，有没有MenuId
            {
                if (menuId == "")
                {
                    return "没有找到菜单的ID";
                }
                menuModel = menubll.GetModel(int.Parse(menuId));//以传进来的MenuId为准
            }
            else
            {
                menuModel = menubll.GetModel(int.Parse(id));//以 标签设置的 Menu中的 ID 或当前页的ID
            }
            if (menuModel == null)
            {

                return  "菜单没有渠道值";
            }

            // Types 3 links to the output directory plus its stored url, and every other type
            // links to "<id>.html". Types 4 gets no special case here, unlike in MenuList.
            return rep.Replace("urls", (menuModel.Types == 3 ? ConfigurationManager.AppSettings["OutputDirectoryShow"] + menuModel.url : ConfigurationManager.AppSettings["OutputDirectoryShow"] + id + ".html")).Replace("names", menuModel.Name).Replace("keywordss", menuModel.keywords).Replace("descriptions", menuModel.descript);

        }
        /// <summary>
        /// 页面链接
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <returns>页面链接字符串</returns>
        public string Link(Dictionary<string, string> dic)//页面链接
        {

            string box = "";
            string loop = "";
            Dictionary<string, string>.KeyCollection dicKeyCol = dic.Keys;
            foreach (string dicKey in dicKeyCol)
            {
                //获得标签参数，以下
                if (dicKey == "box")
                {
                    box = dic["box"];
                }
                if (dicKey == "loop")
                {
                    loop = dic["loop"];
                }
            }
            string boxkaitou = "";
            string boxjiewei = "";
            // box is split around the word "loop", and the 4 skipped characters are that word. For
            // example "<ul>loop</ul>" gives "<ul>" and "</ul>". A box without "loop" makes
            // Substring throw.
            if (box != "")
            {
                boxkaitou = box.Substring(0, box.IndexOf("loop"));
                boxjiewei = box.Substring(box.IndexOf("loop") + 4, box.Length - box.IndexOf("loop") - 4);
            }

            if (loop != "")
            {
                Links linkBll = new Links();
                // "1=1" is an always-true condition, so every link record is loaded in the BLL's
                // default order.
                List<CALRELIO.Model.Links>  linkList =  linkBll.GetModelList("1=1");
                if (linkList.Count < 1)
                {
                    // No links yields an empty string rather than a message, so the box wrapper is
                    // not output either.
                    return "";
                }
                else
                {
                    System.Text.StringBuilder str = new System.Text.StringBuilder();
                    str.Append(boxkaitou);
                    for (int i = 0; i < linkList.Count; i++)
                    {
                        // Each link url is prefixed with AppSettings["UrlJump"] rather than the
                        // output directory.
                        str.Append(loop.Replace("names", linkList[i].name).Replace("urls", ConfigurationManager.AppSettings["UrlJump"] + linkList[i].url));
                    }
                    str.Append(boxjiewei);
                    return str.ToString();
                }
            }
            else
            {
                return "标签循环体错误。";
            }

        }
        /// <summary>
        /// 广告
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="AdId">广告的ID</param>
        /// <returns>广告</returns>
        public string Ad(Dictionary<string, string> dic, string AdId)
        {
            string  id = "" ;
            string  rep = "" ;
            Dictionary<string, string>.KeyCollection dicKeyCol = dic.Keys;
            foreach (string dicKey in dicKeyCol)
            {
                //获得标签参数，以下
                if (dicKey == "id")
                {
                    id = dic["id"];
                }
                if (dicKey == "rep")
                {
                    rep = dic["rep"];
                }
            }
            if (id == "")
            {
                // The tag's id wins over the AdId passed in. Only when both are empty does the
                // method report a missing id.
                id = AdId;
            }
            SlidePicUrl picBll = new SlidePicUrl();
            if (id != "")
            {
                // Ads are read from the same SlidePicUrl table as slides, selected by id alone.
                // The id is not filtered, so int.Parse throws on a non-numeric value.
                CALRELIO.Model.SlidePicUrl picModel = picBll.GetModel(int.Parse(id));
                if (picModel != null)
                {
                   return    rep.Replace("urls", picModel.url).Replace("pics", picModel.pic).Replace("names", picModel.name);
                }
                else
                {
                    return "没有获得任何值";
                }
            }
            else
            {
               return "没有找到id";
            }

        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="dic">标</param>
        /// <param name="MenuId">MenuId</param>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="CountPage">总页数</param>
        /// <returns>分页 字符串</returns>
        public string Pages(Dictionary<string, string> dic, string MenuId, int CurrentPage, int CountPage)
        {
            Dictionary<string, string>.KeyCollection dicCol = dic.Keys;
            string index = "";
            string lastpage = "";
            string nextpage = "";
            string endpage = "";
            string currentpage = "";
            string countpage = "";
            foreach (string dicKey in dicCol)
            {
                //获得标签参数，以下
                if (dicKey == "index")
                {
                    index = dic["index"];
                }
                if (dicKey == "lastpage")
                {
                    lastpage = dic["lastpage"];
                }
                if (dicKey == "nextpage")
                {
                    nextpage = dic["nextpage"];
                }
                if (dicKey == "endpage")
                {
                    endpage = dic["endpage"];
                }
                if (dicKey == "currentpage")
                {
                    currentpage = dic["currentpage"];
                }
                if (dicKey == "countpage")
                {
                    countpage = dic["countpage"];
                }
                //获得标签参数，以上
            }
            System.Text.StringBuilder  str = new System.Text.StringBuilder();
            // The "index" link always points at the menu's first page, "<MenuId>.html".
            str.Append(index.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ".html"));

            // With one page, the previous, current and next links all point to the first page, and
            // the single numbered link reads "1".
            if (CountPage == 1)
            {
                //如果总页数为1
                str.Append(lastpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ".html"));
                str.Append(currentpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ".html").Replace("pages", "1"));
                str.Append(nextpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ".html"));
             
            }
            else
            {
                if (CountPage <= 8 && CountPage > 1)
                {
                    //如果总页数<=8并且>1  显示所有
                    // CurrentPage is zero-based. Page 0 is "<MenuId>.html" and page n is
                    // "<MenuId>__n.html". With CountPage 5 and CurrentPage 2, the previous link is
                    // "__1", the numbered links run "", "__1" … "__4", and the next link is "__3".
                    str.Append(lastpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ((CurrentPage - 1) <= 0 ? "" : "__" + (CurrentPage - 1)) + ".html"));
                    for (int i = 0; i < CountPage; i++)//循环所有页面
                    {
                        str.Append(currentpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + (i == 0 ? "" : "__" + "" + i) + ".html").Replace("pages", (i + 1).ToString()));
                    }
                    str.Append(nextpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ((CountPage - CurrentPage == 1) ? "__" + CurrentPage : "__" + (CurrentPage + 1)) + ".html"));
                }
                else //如果总页数超过8
                {

                    // The previous link goes to page CurrentPage - 1, or to the first page when
                    // CurrentPage is 0 or 1. For example CurrentPage 1 gives "<MenuId>.html".
                    str.Append(lastpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ((CurrentPage - 1) <= 0 ? "" : "__" + (CurrentPage - 1)) + ".html"));
                    // With at least 8 pages left from the current one, 7 numbered links start at
                    // the current page. For CountPage 20 and CurrentPage 3 they are i = 3…9,
                    // labelled 4 to 10.
                    if (CountPage - CurrentPage >= 8)//如果剩余页大于等于8
                    {
                        for (int i = CurrentPage; i < CurrentPage + 7; i++)//循环当前和剩下7
                        {
                            str.Append(currentpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + (i == 0 ? "" : "__" + "" + i) + ".html").Replace("pages", (i + 1).ToString()));
                        }
                    }
                    else//剩余不够8
                    {
                        // Near the end the window is shifted back so it ends at the last page. For
                        // CountPage 20 and CurrentPage 15, 5 pages remain, the start is 15 - 3 =
                        // 12, and 8 links are labelled 13 to 20.
                        for (int i = CurrentPage - (8 - (CountPage - CurrentPage)); i < CountPage; i++)
                        {
                            str.Append(currentpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + (i == 0 ? "" : "__" + "" + i) + ".html").Replace("pages", (i + 1).ToString()));
                        }
                    }
                    // On the last page (CountPage - CurrentPage == 1) the next link points to the
                    // current page itself. Otherwise it points to "__" plus CurrentPage + 1.
                    str.Append(nextpage.Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + MenuId + ((CountPage - CurrentPage == 1) ? "__" + (CurrentPage) : "__" + (CurrentPage + 1)) + ".html"));

                }

            }
            // The counter shows the 1-based current page as "pages" and the total as "counts". For
            // example CurrentPage 2 of 5 reads "3" and "5".
            str.Append(countpage.Replace("pages", (CurrentPage + 1).ToString()).Replace("counts", CountPage.ToString()));
            return str.ToString();
        }
        /// <summary>
        /// 站点热搜
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="id">当前栏目id或当前文章ID</param>
        /// <param name="CurrentPage">当前页面类型</param>
        /// <returns>站点热搜</returns>
        public string HotSearch(Dictionary<string, string> dic, string id,int CurrentPage)
        {
            string  rep = "" ;
            string types = "";
            Dictionary<string, string>.KeyCollection dicCol = dic.Keys;
            foreach (string dicKey in dicCol)
            {
                //获得标签参数，以下
                if (dicKey == "rep")
                {
                    rep = dic["rep"];
                }
                if (dicKey == "types")
                {
                    types = dic["types"];
                }
            }
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            string[] arrhotstr;
            // "hot" takes the site-wide hot-search terms from WebInfo record 1, split on '|'. Any
            // other value uses the current page's keywords, split on ','.
            if (types == "hot")
            {
                WebInfo webinfobll = new WebInfo();
                CALRELIO.Model.WebInfo webInfoModel = webinfobll.GetModel(1);
                arrhotstr = webInfoModel.hotsearch.Split('|');
            }
            else
            {
                // CurrentPage -1 means id is an article id, so the article's keywords are used.
                // Otherwise id is read as a menu id.
                if (CurrentPage == -1)
                {
                    Articles artbll = new Articles();
                     arrhotstr = artbll.GetModel(int.Parse(id)).keywords.Split(',');
                }
                else
                {
                    Menu menubll = new Menu();
                    arrhotstr = menubll.GetModel(int.Parse(id)).keywords.Split(',');
                }
            }
           
            // Each term fills the "rep" template once. An empty keyword string still gives one
            // empty term, so the template is output once with "keywords" blanked.
            for (int i = 0; i < arrhotstr.Length; i++)
            {
                str.Append(rep.Replace("keywords", arrhotstr[i]));
            }
            return str.ToString();
        }
        /// <summary>
        /// 热门文章
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <returns>热门文章的值</returns>
        public string HotArticles(Dictionary<string, string> dic)
        {
            string rep = "";
            string limit = "";
            string types = "";
            Dictionary<string, string>.KeyCollection dicCol = dic.Keys;
            foreach (string dicKey in dicCol)
            {
                //获得标签参数，以下
                if (dicKey == "rep")
                {
                    rep = dic["rep"];
                }
                if (dicKey == "limit")
                {
                    limit = dic["limit"];
                }
                if (dicKey == "types")
                {
                    types = dic["types"];
                }
            }
            // Only limit is concatenated into SQL here, so only limit needs filtering. types is
            // matched against fixed case labels.
            limit = SqlNumber(limit);

            Articles artbll = new Articles();
            List<CALRELIO.Model.Articles> listart = new List<CALRELIO.Model.Articles>();
            // The lists come from recommended articles (tui==1). "hot" and the default build the
            // same query, newest id first, while "random" shuffles them.
            switch (types )
            {
                case  "hot" :
                    listart = artbll.GetModelList("tui==1 order by id desc limit " + limit);
                break;
                case "random":
                    listart = artbll.GetModelList("tui==1  ORDER BY RANDOM() desc limit " + limit);
                break;
                    default:
                    listart = artbll.GetModelList("tui==1 order by id desc limit " + limit);
                break;
            }
            if (listart.Count > 0)
            {
                return LblReplace(listart, rep);
            }
            else
            {
                // If no article is recommended, the newest articles that have a menu (menuid!=0)
                // are used instead, with the same limit.
                listart = artbll.GetModelList("1==1 and menuid!=0 order by id desc limit " + limit);
                if (listart.Count > 0)
                {
                    return LblReplace(listart, rep);
                }
                else
                {
                    return "网站没有文章";
                }
            }


        }
        /// <summary>
        /// 文章细节
        /// </summary>
        /// <param name="dic">标签集合</param>
        /// <param name="ArtId">文章ID</param>
        /// <returns>文章细节</returns>
        public string ArtContent(Dictionary<string, string> dic, string ArtId)
        {

            string rep = "";
            Dictionary<string, string>.KeyCollection dicCol = dic.Keys;
            foreach (string dicKey in dicCol)
            {
                //获得标签参数，以下
                if (dicKey == "rep")
                {
                    rep = dic["rep"];
                }
            }
            Articles artbll = new Articles();

            // An empty ArtId returns a message. Any other value must parse as an int or int.Parse
            // throws.
            if (ArtId == "")
            {
                return "没有获得所需要的id";
            }
            else
            {
                CALRELIO.Model.Articles artModel = artbll.GetModel(int.Parse(ArtId));
                if (artModel == null)
                {
                    return "参数不正确";
                }
                else
                {
                    return LblReplace(artModel, rep);
                }
            }
        }
        #region  私有函数

        /// <summary>
        /// 文章列表替换函数
        /// </summary>
        /// <param name="list">文章集合</param>
        /// <param name="rep">替换类型参数</param>
        /// <returns>文章列表字符串</returns>
        private string LblReplace(List<CALRELIO.Model.Articles> list, string rep)
        {
            // Concatenates each article rendered through the single-article overload below, in
            // list order, with no separator.
            System.Text.StringBuilder strUlResult = new System.Text.StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                strUlResult.Append(LblReplace(list[i], rep));
            }
            return strUlResult.ToString();
        }
        /// <summary>
        /// 文章列表替换函
        /// </summary>
        /// <param name="model">文章Model</param>
        /// <param name="rep">替换标签</param>
        /// <returns>文章列表字符串</returns>
        private string LblReplace(CALRELIO.Model.Articles model, string rep)
        {
            // Each Replace runs over the text produced so far, so a placeholder word inside an
            // earlier inserted value is replaced as well. "urls" becomes "<menuid>_<id>.html", so
            // menu 3 and article 42 give "3_42.html". An empty handpic falls back to the
            // template's images/logo.gif. "times" takes the first 10 characters of addtime and
            // "timey" takes 5 characters from index 5, so addtime needs at least 10 characters.
            // "menuname" costs one menu lookup per article.
            return rep.Replace("descriptions", model.description)
            .Replace("urls", ConfigurationManager.AppSettings["OutputDirectoryShow"] + model.menuid + "_" + model.id + ".html")
            .Replace("names", model.title)
            .Replace("pics", (model.handpic == "" ? "/template/" + ConfigurationManager.AppSettings["Template"]
                        + "images/logo.gif" : model.handpic))
            .Replace("times", (model.addtime.Substring(0, 10)))
            .Replace("timey", (model.addtime.Substring(5, 5)))
            .Replace("sources", (model.source))
            .Replace("authors", (model.author))
            .Replace("titles", (model.title))
            .Replace("productUrls", (model.productUrl))
            .Replace("keywords", (model.keywords))
            .Replace("productprices", (model.productprice))
            .Replace("productpic", (model.productpic))
            .Replace("downurl", (model.downurl))
            .Replace("discuss", (model.discuss))
            .Replace("contents",(model.content))
            .Replace("menuname",(MenuName(model.menuid.Value)))
            .Replace("menuurl", ConfigurationManager.AppSettings["OutputDirectoryShow"]+model.menuid+".html");
        }
        /// <summary>
        /// 数字参数过滤，只保留数字、逗号和空格
        /// </summary>
        /// <param name="value">标签参数</param>
        /// <returns>可放入查询条件的值</returns>
        private string SqlNumber(string value)
        {
            // Null or empty input is returned unchanged, and callers treat an empty result as "no
            // value given".
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Any character other than a digit, comma or space makes the whole value "0". For
            // example "12, 13" passes through as it is, while "12a" becomes "0".
            foreach (char c in value)
            {
                if ((c < '0' || c > '9') && c != ',' && c != ' ')
                {
                    return "0";
                }
            }
            return value;
        }
        /// <summary>
        /// 排序参数过滤，只允许 asc 或 desc
        /// </summary>
        /// <param name="value">标签参数</param>
        /// <returns>可放入查询条件的排序方向</returns>
        private string SqlOrder(string value)
        {
            // Empty stays empty, so callers that test for an empty order still take their default
            // branch.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Only a value that reads "asc" after trimming and lowercasing gives "asc". For
            // example " ASC " gives "asc", and every other non-empty value gives "desc".
            return value.Trim().ToLower() == "asc" ? "asc" : "desc";
        }
        #endregion
    

    }

}
