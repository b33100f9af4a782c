/*
 * Saves a new link from the form for a logged-in admin. The name, address and sort order are
 * checked first, then an optional image of up to 1 MB is uploaded. The record is stored as a plain
 * link, or as an image link when an image was saved, and the page then redirects to List.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Links
{
    public partial class Add : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
        }

        protected void BtnSave_Click(object sender, EventArgs e)
        {
            // Each failed check appends its own message, so all problems are reported together
            // instead of stopping at the first one.
            string str_error = "";

            #region 验证
            if (TxtLinkName.Text.Trim().Length == 0)
            {
                str_error = str_error + "链接不能为空！\\n";
            }
            if (TxtLinkUrl.Text.Trim().Length == 0)
            {
                str_error = str_error + "链接地址不能为空！\\n";
            }
            if (!CALRELIO.Common.PageValidate.IsNumber(TxtOrders.Text.Trim()))
            {
                str_error = str_error + "同类排序，必须是数字！\\n";
            }

            if (str_error != "")
            {
                CALRELIO.Common.MessageBox.ShowFail(this, str_error);
                return;
            }
            #endregion

            #region 图片处理
            string FileName = string.Empty;
            if (FUpic.PostedFile.FileName != "")
            {
                // The limit is 1024 * 1024 = 1,048,576 bytes; a larger file ends the save before
                // anything is uploaded or stored.
                if (FUpic.PostedFile.ContentLength > 1024 * 1024)
                {
                    CALRELIO.Common.MessageBox.ShowFail(this, "图片过大，请裁剪。");
                    return;
                }
                CALRELIO.Common.PicPro picpro = new CALRELIO.Common.PicPro();
                FileName = picpro.UpLoadImage(FUpic, PublicMethod.OutTimeTicks());
            }
            #endregion

            string name = TxtLinkName.Text.Trim();
            string url = TxtLinkUrl.Text;
            string pic = FileName;
            // This parse is reached only after the IsNumber check above has passed.
            int orders = int.Parse(TxtOrders.Text);
            int types = 1;////普通链接
            // A non-empty upload result switches the link from type 1 to type 2.
            if (pic != string.Empty)
            {
                types = 2;//图片链接
            }

            CALRELIO.Model.Links model = new CALRELIO.Model.Links();
            model.name = name;
            model.url = url;
            model.pic = pic;
            model.orders = orders;
            model.types = types;
            CALRELIO.BLL.Links bll = new CALRELIO.BLL.Links();
            bll.Add(model);
            CALRELIO.Common.MessageBox.ShowAndRedirect(this, "保存成功！", "List.aspx");
        }

    }
}
