/*
 * Site-information table access: reads the settings row by id and writes the set fields back
 * through DbHelperSQLite.
 */
namespace CALRELIO.BLL
{
    /// <summary>
    /// 网站信息
    /// </summary>
    public class WebInfo
    {
        public Model.WebInfo GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.WebInfo>("WebInfo", id);
        }

        public bool Update(Model.WebInfo model)
        {
            return DbHelperSQLite.Update("WebInfo", model);
        }
    }
}
