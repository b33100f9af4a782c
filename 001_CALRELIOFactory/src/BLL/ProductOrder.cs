/*
 * Product-order table access via DbHelperSQLite: reads one order by id, lists orders as a DataSet,
 * inserts a new order and deletes by an id list; no update is offered.
 */
using System.Data;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 产品订单
    /// </summary>
    public class ProductOrder
    {
        public Model.ProductOrder GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.ProductOrder>("ProductOrder", id);
        }

        public DataSet GetList(string strWhere)
        {
            return DbHelperSQLite.Query("select * from ProductOrder where " + strWhere);
        }

        public bool Add(Model.ProductOrder model)
        {
            return DbHelperSQLite.Add("ProductOrder", model);
        }

        public bool DeleteList(string idlist)
        {
            return DbHelperSQLite.DeleteList("ProductOrder", idlist);
        }
    }
}
