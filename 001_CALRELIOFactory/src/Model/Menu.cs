/*
 * Data holder for one Menu row; the capitalised names still match lowercase columns, because both
 * the mapping and Update compare names ignoring case.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 栏目（表 Menu）
    /// </summary>
    public class Menu
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? FatherMenuId { get; set; }
        /// <summary>
        /// StaticGenerated treats Types 3 as a single-page menu and picks menus with Types 1 to 3
        /// for generation.
        /// </summary>
        public int? Types { get; set; }
        public string url { get; set; }
        public string descript { get; set; }
        public string keywords { get; set; }
        public int Orders { get; set; }
        public int Groups { get; set; }
        public int states { get; set; }
        public string templateart { get; set; }
        public string templatelist { get; set; }
    }
}
