/*
 * Message-board table access via DbHelperSQLite: fetches one message by id, queries rows as a
 * DataSet, and supports add, update and delete by a comma-separated id list.
 */
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 留言
    /// </summary>
    public class MessageBoard
    {
        public Model.MessageBoard GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.MessageBoard>("MessageBoard", id);
        }

        public DataSet GetList(string strWhere)
        {
            return DbHelperSQLite.Query("select * from MessageBoard where " + strWhere);
        }

        public bool Add(Model.MessageBoard model)
        {
            // Null strings are left out of the insert, so those columns take the table defaults;
            // states is an int and is always inserted.
            return DbHelperSQLite.Add("MessageBoard", model);
        }

        public bool Update(Model.MessageBoard model)
        {
            return DbHelperSQLite.Update("MessageBoard", model);
        }

        public bool DeleteList(string idlist)
        {
            return DbHelperSQLite.DeleteList("MessageBoard", idlist);
        }
    }
}
