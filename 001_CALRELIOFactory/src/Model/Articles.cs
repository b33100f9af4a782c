/*
 * Data holder for one Articles row, filled and written by DbHelperSQLite through same-named
 * properties.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 文章（表 Articles）
    /// </summary>
    public class Articles
    {
        public int id { get; set; }
        public string title { get; set; }
        public string keywords { get; set; }
        public string description { get; set; }
        public string author { get; set; }
        public int authorid { get; set; }
        public string content { get; set; }
        /// <summary>
        /// Nullable, so Update skips it when it is unset; StaticGenerated reads menuid.Value and
        /// builds article page names from it.
        /// </summary>
        public int? menuid { get; set; }
        public string addtime { get; set; }
        public string addtimeunix { get; set; }
        public string source { get; set; }
        public string handpic { get; set; }
        public int? hot { get; set; }
        public string types { get; set; }
        /// <summary>
        /// A plain int, so Add and Update always write it, even when it is left at 0.
        /// </summary>
        public int tui { get; set; }
        public string productUrl { get; set; }
        public string productprice { get; set; }
        public string productpic { get; set; }
        public string downurl { get; set; }
        public string discuss { get; set; }
        public int states { get; set; }
    }
}
