/*
 * Stores a message-board entry from the form's text boxes after a session login check in
 * Page_Load. The fields are copied as typed and stamped with the current system time and states 1.
 * The result of Add picks between a success redirect to list.aspx and a failure alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.MessageBoard1
{
    public partial class Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断是否登录
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            #endregion
        }

        protected void BtnSave_Click(object sender, EventArgs e)
        {

            CALRELIO.BLL.MessageBoard Bll = new CALRELIO.BLL.MessageBoard();
            CALRELIO.Model.MessageBoard Model = new CALRELIO.Model.MessageBoard();
            Model.name = TxtName.Text;
            Model.phone = TxtPhone.Text;
            Model.content = TxtContent.Text;
            Model.email = TxtEmail.Text;
            Model.qq = TxtQQ.Text;
            Model.title = TxtTitle.Text;
            Model.addtime = PublicMethod.GetSystemTime();
            // New entries start with states 1.
            Model.states = 1;
            //返回正确值
            if (Bll.Add(Model))
            {
                CALRELIO.Common.MessageBox.ShowAndRedirect(this, "添加成功！", "list.aspx");
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "添加失败");
            }
        }
    }
}
