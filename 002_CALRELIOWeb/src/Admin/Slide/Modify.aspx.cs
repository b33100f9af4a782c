/*
 * Edits one slide record. ShowInfo loads the link, picture path, order, type and name, and keeps
 * the path, id and type in labels. BtnSave_Click keeps the stored path unless a new file is
 * posted. A file of at most 1048576 bytes is uploaded through PicPro, and its returned name is
 * prefixed with the UpLoadShow app setting. The model is then saved and the browser sent to the
 * list for the same type.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CALRELIO.BLL;
using CALRELIO.Common;

namespace CALRELIO.Web.Admin.Slide
{
    public partial class Modify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='/admin/Login.aspx'</script>");
                Response.End();
            }
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }
        private void ShowInfo(int id)
        {
            CALRELIO.BLL.SlidePicUrl bll = new CALRELIO.BLL.SlidePicUrl();
            CALRELIO.Model.SlidePicUrl model = bll.GetModel(id);
            this.TxtUrl.Text = model.url;
            this.ImgSlide.ImageUrl = model.pic;
            // This stored path is what BtnSave_Click saves when no new file is chosen.
            this.lblSlideImg.Text = model.pic;
            this.lblId.Text = id.ToString();
            this.TxtOrders.Text = model.orders.ToString();
            this.lbltype.Text = model.types.ToString();
            this.txtname.Text = model.name;
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            string SlideImg = this.lblSlideImg.Text;
            #region 幻灯图片处理
            if (!string.IsNullOrEmpty(this.FUSlide.PostedFile.FileName))
            {
                // 1048576 bytes is 1 MB; a larger file stops the whole save.
                if (FUSlide.PostedFile.ContentLength > 1048576)//判断文件大小是否超过指定大小
                {
                    MessageBox.ShowFail(this, "文件过大，不可以上传。");
                    return;
                }
                try
                {
                    PicPro pp = new PicPro();
                    SlideImg = System.Configuration.ConfigurationManager.AppSettings["UpLoadShow"] + pp.UpLoadImage(FUSlide, PublicMethod.OutTimeTicks());
                }
                catch
                {
                    // After a failed upload SlideImg still holds the old path, and the save below
                    // still runs.
                    MessageBox.Show(this, "上传失败，请重试（网络原因）");
                }
            }

            #endregion

            CALRELIO.Model.SlidePicUrl model = new CALRELIO.Model.SlidePicUrl();
            model.id = int.Parse(lblId.Text);
            model.pic = SlideImg;
            model.url = TxtUrl.Text;
            // An empty order box saves 0; other non-numeric text makes int.Parse throw.
            model.orders = TxtOrders.Text == "" ? 0 : int.Parse(TxtOrders.Text);
            model.types = int.Parse(lbltype.Text);
            model.states = 1;
            model.name = txtname.Text;
            CALRELIO.BLL.SlidePicUrl bll = new SlidePicUrl();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功", "List.aspx?type=" + lbltype.Text);
        }
    }
}
