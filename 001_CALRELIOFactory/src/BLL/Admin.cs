/*
 * Admin-table access through DbHelperSQLite: reads or updates one admin by id, and finds login
 * matches by username and encrypted password.
 */
using System.Collections.Generic;

namespace CALRELIO.BLL
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class Admin
    {
        public Model.Admin GetModel(int id)
        {
            return DbHelperSQLite.GetModel<Model.Admin>("Admin", id);
        }

        public bool Update(Model.Admin model)
        {
            return DbHelperSQLite.Update("Admin", model);
        }

        /// <summary>
        /// 用户名与密码都相符的管理员（密码以 DESEncrypt 加密后比较）
        /// </summary>
        public List<Model.Admin> GetModelListForLogin(string username, string pass)
        {
            // The plain password goes through DESEncrypt.Encrypt before the query, so a row
            // matches only if its password column holds that exact hex text; an empty list means
            // no match.
            return DbHelperSQLite.GetModelList<Model.Admin>("Admin", "username=@p0 and password=@p1", username, Common.DEncrypt.DESEncrypt.Encrypt(pass));
        }
    }
}
