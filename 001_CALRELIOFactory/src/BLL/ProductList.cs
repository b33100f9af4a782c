/*
 * Product-category table access: thin wrappers passing the table name "ProductList" to
 * DbHelperSQLite for lookup, filtered lists, insert, update and multi-id delete.
 */
using System.Collections.Generic;
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 产品分类
    /// </summary>
    public class ProductList
    {
        public Model.ProductList GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.ProductList>("ProductList", id);
        }

        public List<Model.ProductList> GetModelList(string strWhere)
        {
            // Rows become Model.ProductList objects; a NULL fatherid, orders or states becomes 0,
            // because those properties are non-nullable.
            return DbHelperSQLite.GetModelList<Model.ProductList>("ProductList", strWhere);
        }

        public DataSet GetList(string strWhere)
        {
            return DbHelperSQLite.Query("select * from ProductList where " + strWhere);
        }

        public bool Add(Model.ProductList model)
        {
            return DbHelperSQLite.Add("ProductList", model);
        }

        public bool Update(Model.ProductList model)
        {
            return DbHelperSQLite.Update("ProductList", model);
        }

        public bool DeleteList(string idlist)
        {
            return DbHelperSQLite.DeleteList("ProductList", idlist);
        }
    }
}
