/*
 * Data holder for one Admin row; property names must match column names for DbHelperSQLite's
 * mapping.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 管理员（表 Admin）
    /// </summary>
    public class Admin
    {
        public int id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string nikename { get; set; }
    }
}
