/*
 * Seeds two menus, menu 3 under 1 and a type 3 menu 4 under 3 with its own url, then renders the
 * top-level menu list from template strings.
 */
using System.Collections.Generic;
using CALRELIO.Factory;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// LblHelper's menu list, on a fresh database from the schema.
    /// </summary>
    public class LblHelperTests
    {
        public LblHelperTests()
        {
            TestDb.Reset();
            TestDb.Execute(@"
INSERT INTO Menu (Id, Name, FatherMenuId, Types, Groups, descript, keywords) VALUES (3, '关于', 1, 1, 1, '介绍', '公司');
INSERT INTO Menu (Id, Name, FatherMenuId, Types, Groups, url, descript, keywords) VALUES (4, '简介', 3, 3, 1, '4_9.html', '简介描述', '简介词');");
        }

        [Fact]
        public void ChildMenusLinkByTheirOwnTypeAndShowTheirKeywords()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                { "fatherid", "1" },
                { "floop", "<li title='keywordss'>nameschild</li>" },
                { "cbox", "<ul>child</ul>" },
                { "cloop", "<a href='urls' title='keywordss'>names</a>" }
            };

            // In the templates, names, keywordss and urls are replaced per menu, and child is
            // replaced by the children block; menu 4's stored url 4_9.html comes out under /html/.
            string html = new LblHelper().MenuList(dic, "", 0);

            Assert.Equal("<li title='公司'>关于<ul><a href='/html/4_9.html' title='简介词'>简介</a></ul></li>", html);
        }
    }
}
