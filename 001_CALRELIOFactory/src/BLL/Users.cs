/*
 * Member-table access limited to querying rows as a DataSet with a caller-built condition and
 * deleting by comma-separated ids.
 */
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 会员
    /// </summary>
    public class Users
    {
        public DataSet GetList(string strWhere)
        {
            return DbHelperSQLite.Query("select * from Users where " + strWhere);
        }

        public bool DeleteList(string idlist)
        {
            return DbHelperSQLite.DeleteList("Users", idlist);
        }
    }
}
