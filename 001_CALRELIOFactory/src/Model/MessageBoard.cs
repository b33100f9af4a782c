/*
 * Data holder for one MessageBoard row; null string fields are left out of inserts and updates,
 * while states is always written.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 留言（表 MessageBoard）
    /// </summary>
    public class MessageBoard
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
    }
}
