/*
 * Data holder for one ProductOrder row; the int fields states, types and productid are always
 * included in inserts, while null strings are omitted.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 产品订单（表 ProductOrder）
    /// </summary>
    public class ProductOrder
    {
        public int id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string qq { get; set; }
        public string phone { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string addtime { get; set; }
        public int states { get; set; }
        public int types { get; set; }
        public int productid { get; set; }
        public string address { get; set; }
    }
}
