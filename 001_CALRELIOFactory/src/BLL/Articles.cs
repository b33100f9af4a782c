/*
 * Article-table operations, each passing the table name "Articles" to the shared DbHelperSQLite
 * routines. GetList returns raw rows as a DataSet, while GetModelList maps each row to a
 * Model.Articles by property name.
 */
using System.Collections.Generic;
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 文章
    /// </summary>
    public class Articles
    {
        public Model.Articles GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.Articles>("Articles", id);
        }

        public List<Model.Articles> GetModelList(string strWhere)
        {
            return DbHelperSQLite.GetModelList<Model.Articles>("Articles", strWhere);
        }

        public DataSet GetList(string strWhere)
        {
            // strWhere is appended after "where" as is, so the caller must pass a complete
            // condition such as "menuid=3".
            return DbHelperSQLite.Query("select * from Articles where " + strWhere);
        }

        public bool Add(Model.Articles model)
        {
            return DbHelperSQLite.Add("Articles", model);
        }

        public bool Update(Model.Articles model)
        {
            return DbHelperSQLite.Update("Articles", model);
        }

        public bool DeleteList(string idlist)
        {
            return DbHelperSQLite.DeleteList("Articles", idlist);
        }

        public int GetMaxId()
        {
            // One more than the largest id, or 1 when the table is empty.
            return DbHelperSQLite.GetMaxId("Articles");
        }

        /// <summary>
        /// 文章点击数加一
        /// </summary>
        public void Hot(int id)
        {
            // The increment happens inside the database, so no read of the current count is needed
            // first.
            DbHelperSQLite.Execute("update Articles set hot=hot+1 where id=@p0", id);
        }
    }
}
