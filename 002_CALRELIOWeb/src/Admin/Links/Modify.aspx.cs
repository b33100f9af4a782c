/*
 * Admin page that edits a link record. ShowInfo loads the link named by the id query value, fills
 * the form, and keeps its id, stored picture path and types in labels so the postback can rebuild
 * the record. BtnSave_Click checks the sort order, optionally uploads a replacement picture, and
 * passes the record to BLL.Links.Update.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Links
{
    public partial class Modify : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = System.Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }
        private void ShowInfo(int id)
        {
            CALRELIO.BLL.Links bll = new CALRELIO.BLL.Links();
            CALRELIO.Model.Links model = bll.GetModel(id);
            TxtLinkName.Text = model.name;
            TxtLinkUrl.Text = model.url;
            TxtOrders.Text = model.orders.ToString();
            lblid.Text = id.ToString();
            lblpic.Text = model.pic;
            lbltypes.Text = model.types.ToString();
            // The uploadshow prefix is used for display only; lblpic keeps the bare stored path
            // that is saved back.
            ImgLinks.ImageUrl = ConfigurationManager.AppSettings["uploadshow"] + model.pic;
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            // The order is checked first because int.Parse below throws on non-numeric text.
            if (!CALRELIO.Common.PageValidate.IsNumber(TxtOrders.Text.Trim()))
            {
                Common.MessageBox.ShowFail(this, "同类排序，必须是数字！");
                return;
            }
            CALRELIO.Model.Links model = new CALRELIO.Model.Links();
            model.id = int.Parse(lblid.Text);
            model.name = TxtLinkName.Text;
            model.url = TxtLinkUrl.Text;
            model.pic = lblpic.Text;
            model.orders = int.Parse(TxtOrders.Text);
            model.types = int.Parse(lbltypes.Text);
            // With no file chosen, the picture path and types from the labels are kept unchanged.
            if (FUpic.PostedFile.FileName != "")
            {
                // Files over 1 MB (1024 * 1024 = 1,048,576 bytes) are rejected before the upload.
                if (FUpic.PostedFile.ContentLength > 1024 * 1024)
                {
                    Common.MessageBox.ShowFail(this, "图片过大，请裁剪。");
                    return;
                }
                CALRELIO.Common.PicPro picpro = new CALRELIO.Common.PicPro();
                model.pic = picpro.UpLoadImage(FUpic, PublicMethod.OutTimeTicks());
                // Uploading a picture always sets types to 2, whatever the link was before.
                model.types = 2;//图片链接
            }
            CALRELIO.BLL.Links bll = new CALRELIO.BLL.Links();
            bll.Update(model);
            Common.MessageBox.ShowAndRedirect(this, "修改成功！", "list.aspx");
        }
    }
}
