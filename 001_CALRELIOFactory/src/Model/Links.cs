/*
 * Data holder for one Links row, mapped to columns by property name.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 友情链接（表 Links，types 1 文字链接，2 图片链接）
    /// </summary>
    public class Links
    {
        public int id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string pic { get; set; }
        public int orders { get; set; }
        public int types { get; set; }
    }
}
