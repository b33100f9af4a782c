/*
 * Slide and advertisement table access: thin wrappers passing the table name "SlidePicUrl" to
 * DbHelperSQLite for lookup, model or DataSet lists, insert, update and multi-id delete.
 */
using System.Collections.Generic;
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 幻灯片与广告位
    /// </summary>
    public class SlidePicUrl
    {
        public Model.SlidePicUrl GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.SlidePicUrl>("SlidePicUrl", id);
        }

        public List<Model.SlidePicUrl> GetModelList(string strWhere)
        {
            return DbHelperSQLite.GetModelList<Model.SlidePicUrl>("SlidePicUrl", strWhere);
        }

        public DataSet GetList(string strWhere)
        {
            // Returns raw rows; callers can tell slides from ad slots by the types column (1 or 2,
            // per the model).
            return DbHelperSQLite.Query("select * from SlidePicUrl where " + strWhere);
        }

        public bool Add(Model.SlidePicUrl model)
        {
            return DbHelperSQLite.Add("SlidePicUrl", model);
        }

        public bool Update(Model.SlidePicUrl model)
        {
            return DbHelperSQLite.Update("SlidePicUrl", model);
        }

        public bool DeleteList(string idlist)
        {
            return DbHelperSQLite.DeleteList("SlidePicUrl", idlist);
        }
    }
}
