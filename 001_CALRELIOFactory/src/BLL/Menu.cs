/*
 * Menu-table access through DbHelperSQLite. Unlike most other tables, Menu deletes a single row by
 * id rather than by an id list, and it also offers the next id through GetMaxId.
 */
using System.Collections.Generic;
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class Menu
    {
        public Model.Menu GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.Menu>("Menu", id);
        }

        public List<Model.Menu> GetModelList(string strWhere)
        {
            return DbHelperSQLite.GetModelList<Model.Menu>("Menu", strWhere);
        }

        public DataSet GetList(string strWhere)
        {
            return DbHelperSQLite.Query("select * from Menu where " + strWhere);
        }

        public bool Add(Model.Menu model)
        {
            return DbHelperSQLite.Add("Menu", model);
        }

        public bool Update(Model.Menu model)
        {
            // Update finds the id property ignoring case, so the Id property of Model.Menu serves
            // as the row key.
            return DbHelperSQLite.Update("Menu", model);
        }

        public bool Delete(int id)
        {
            // True only when exactly one row with that id was removed.
            return DbHelperSQLite.Execute("delete from Menu where id=@p0", id) == 1;
        }

        public int GetMaxId()
        {
            return DbHelperSQLite.GetMaxId("Menu");
        }
    }
}
