/*
 * Data holder for the site-information row read and updated by BLL.WebInfo. Every property except
 * id is a string, so Update writes only the fields that are set and leaves null ones unchanged in
 * the table.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 网站信息（表 WebInfo）
    /// </summary>
    public class WebInfo
    {
        public int id { get; set; }
        public string websitename { get; set; }
        public string webindexname { get; set; }
        public string companyname { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string allphone { get; set; }
        public string postcode { get; set; }
        public string address { get; set; }
        public string QQ { get; set; }
        public string description { get; set; }
        public string keywords { get; set; }
        public string record { get; set; }
        public string copyright { get; set; }
        public string templatepath { get; set; }
        public string footwords { get; set; }
        public string yingxiao { get; set; }
        public string hotsearch { get; set; }
    }
}
