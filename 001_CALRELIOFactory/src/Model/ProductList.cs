/*
 * Data holder for one ProductList row, mapped to columns by property name.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 产品分类（表 ProductList）
    /// </summary>
    public class ProductList
    {
        public int id { get; set; }
        public string name { get; set; }
        public int fatherid { get; set; }
        public int orders { get; set; }
        public int states { get; set; }
    }
}
