/*
 * Friendly-link table access: thin wrappers that pass the table name "Links" to DbHelperSQLite for
 * lookup by id, filtered lists as models or as a DataSet, insert, update and multi-id delete.
 */
using System.Collections.Generic;
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 友情链接
    /// </summary>
    public class Links
    {
        public Model.Links GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.Links>("Links", id);
        }

        public List<Model.Links> GetModelList(string strWhere)
        {
            return DbHelperSQLite.GetModelList<Model.Links>("Links", strWhere);
        }

        public DataSet GetList(string strWhere)
        {
            return DbHelperSQLite.Query("select * from Links where " + strWhere);
        }

        public bool Add(Model.Links model)
        {
            return DbHelperSQLite.Add("Links", model);
        }

        public bool Update(Model.Links model)
        {
            return DbHelperSQLite.Update("Links", model);
        }

        public bool DeleteList(string idlist)
        {
            // idlist is a comma-separated id string such as "2,5"; each piece must be an integer.
            return DbHelperSQLite.DeleteList("Links", idlist);
        }
    }
}
