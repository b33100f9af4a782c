/*
 * Edits the site-wide settings record and replaces the template's logo and icon files. After the
 * login check, the first load fills the form from the record whose id is in the query string. It
 * also points the logo image at the active template folder named by the "template" app setting.
 * Each upload button checks that a file was chosen and is no larger than one megabyte, then saves
 * it under a fixed name in that template's images folder, replacing the earlier file. Save copies
 * every text box into a new model and updates the record with id 1.
 */
using System;
using System.Configuration;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CALRELIO.Common;
using CALRELIO.BLL;

namespace CALRELIO.Web.Admin
{
    public partial class WebInfo_Up : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                // This page sits one folder higher than the other admin pages, so the redirect
                // target has no ../ prefix.
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='Login.aspx'</script>");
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
            WebInfo bll = new WebInfo();
            CALRELIO.Model.WebInfo model = bll.GetModel(id);
            this.TxtYingXiao.Text = model.yingxiao;
            this.txtWebName.Text = model.websitename;
            this.TxtTemplate.Text = model.templatepath;
            this.TxtSiteName.Text = model.webindexname;
            this.TxtRecord.Text = model.record;
            this.TxtQQ.Text = model.QQ;
            this.TxtPost.Text = model.postcode;
            this.TxtPhone.Text = model.phone;
            this.TxtKeywords.Text = model.keywords;
            this.TxtFootWords.Text = model.footwords;
            this.TxtEmail.Text = model.email;
            this.TxtDes.Text = model.description;
            this.TxtCopyright.Text = model.copyright;
            this.TxtCompanyName.Text = model.companyname;
            this.TxtAllPhone.Text = model.allphone;
            this.TxtAddress.Text = model.address;
            this.TxtHotSearch.Text = model.hotsearch;

            // The image URL is built from the same app setting that the uploads use, so the
            // preview follows whichever template is configured.
            this.ImgLogo.ImageUrl = "/template/" + System.Configuration.ConfigurationManager.AppSettings["template"] + "images/logo.gif";

        }
        protected void BtnUpLogo_Click(object sender, EventArgs e)
        {
            if (this.FULogo.PostedFile.FileName == "")
            {
                MessageBox.ShowFail(this, "您似乎没有选择图片哦。请选择图片文件");
                return;
            }
            // 1048576 bytes is 1024 × 1024, one megabyte; a file of exactly that size is still
            // accepted.
            if (this.FULogo.PostedFile.ContentLength > 1048576)//判断文件大小是否超过指定大小
            {
                MessageBox.ShowFail(this, "文件过大，不可以上传。");
                return;
            }
            try
            {
                // MapPath turns the virtual template folder into a disk path. The upload is then
                // written as logo.gif, whatever its original name or format, replacing any file
                // already there.
                string path = Server.MapPath("~/template/" + System.Configuration.ConfigurationManager.AppSettings["template"] + "/images/");
                this.FULogo.PostedFile.SaveAs(path + "logo.gif");

                // Setting the URL again after saving refreshes the preview on the page that comes
                // back.
                this.ImgLogo.ImageUrl = "/template/" + System.Configuration.ConfigurationManager.AppSettings["template"] + "images/logo.gif";
                MessageBox.Show(this, "上传成功");
            }
            catch
            {
                // Any exception while mapping or saving, such as a missing folder or a refused
                // write, ends up here with the same failure message.
                MessageBox.Show(this, "上传失败，请重试（网络原因）");
            }
        }
        protected void BtnIco_Click(object sender, EventArgs e)
        {
            if (this.FUIco.PostedFile.FileName == "")
            {
                MessageBox.ShowFail(this, "您似乎没有选择图片哦。请选择图片文件");
                return;
            }
            if (this.FUIco.PostedFile.ContentLength > 1048576)//判断文件大小是否超过指定大小
            {
                MessageBox.ShowFail(this, "文件过大，不可以上传。");
                return;
            }
            try
            {
                string path = Server.MapPath("~/template/" + System.Configuration.ConfigurationManager.AppSettings["template"] + "/images/");
                // The icon is saved as ico.ico in the same folder; unlike the logo, no preview is
                // refreshed.
                this.FUIco.PostedFile.SaveAs(path + "ico.ico");

                MessageBox.Show(this, "上传成功");
            }
            catch
            {
                MessageBox.Show(this, "上传失败，请重试（网络原因）");
            }
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            CALRELIO.Model.WebInfo model = new CALRELIO.Model.WebInfo();
            // Always updates the record with id 1, whatever id the page was opened with.
            model.id = 1;
            model.websitename = txtWebName.Text;
            model.webindexname = TxtSiteName.Text;
            model.companyname = TxtCompanyName.Text;
            model.email = TxtEmail.Text;
            model.phone = TxtPhone.Text;
            model.allphone = TxtAllPhone.Text;
            model.postcode = TxtPost.Text;
            model.address = TxtAddress.Text;
            model.QQ = TxtQQ.Text;
            model.description = TxtDes.Text;
            model.keywords = TxtKeywords.Text;
            model.record = TxtRecord.Text;
            model.copyright = TxtCopyright.Text;
            model.templatepath = TxtTemplate.Text;
            model.footwords = TxtFootWords.Text;
            model.yingxiao = TxtYingXiao.Text;
            model.hotsearch = TxtHotSearch.Text;
            WebInfo bll = new WebInfo();
            bll.Update(model);
            MessageBox.Show(this, "修改成功！");
        }
    }
}
