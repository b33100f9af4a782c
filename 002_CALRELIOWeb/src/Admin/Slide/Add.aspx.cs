/*
 * Admin form that adds a slide or picture entry. An optional image of at most 1 MB is uploaded,
 * and the entry is saved with state 1 under the type given by the query string's "type", or type 1
 * when none is given. After saving, it shows a message and returns to List.aspx for that type.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALRELIO.Common;
namespace CALRELIO.Web
{
    public partial class Slide_Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断是否登录
            // This page redirects to the absolute path /admin/Login.aspx. Response.End stops the
            // request.
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='/admin/Login.aspx'</script>");
                Response.End();
            }
            #endregion

            //如果是可以看到的幻灯则面板为幻灯面板
            if (Request.Params["type"] != null && Request.Params["type"].Trim() != "")
            {
                // Page_Load runs on every request, including the save postback. So the dropdown is
                // reset to the query-string type, or to "1", before BtnSave_Click reads it.
                DDLSlideType.SelectedValue = Request.Params["type"];
            }
            else
            {
                DDLSlideType.SelectedValue = "1";
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            #region 处理图片
            // Stays empty when no file is chosen, and is saved that way.
            string SlideFileName = string.Empty;

            if (string.IsNullOrEmpty(FUSlide.PostedFile.FileName))
            { }
            else
            {
                //和要求文件大小
                if (FUSlide.PostedFile.ContentLength > 1024 * 1024)
                {
                    MessageBox.ShowFail(this, "文件过大，不可以上传。");
                    return;
                }
                try
                {
                    CALRELIO.Common.PicPro picpro = new PicPro();
                    // The stored path is the UpLoadShow setting followed by the name UpLoadImage
                    // returns.
                    SlideFileName = ConfigurationManager.AppSettings["UpLoadShow"] + picpro.UpLoadImage(FUSlide, PublicMethod.OutTimeTicks());////上传
                }
                catch
                {
                    // Any upload exception shows a message and saves nothing.
                    CALRELIO.Common.MessageBox.Show(this, "上传失败，请重试（网络原因）");
                    return;
                }
            }
            #endregion

            //定义
            CALRELIO.Model.SlidePicUrl model = new CALRELIO.Model.SlidePicUrl();
            model.pic = SlideFileName;
            model.url = this.TxtUrl.Text;
            //1 图片在上 2顺序
            model.orders = TxtOrders.Text == "" ? 0 : int.Parse(TxtOrders.Text);
            model.name = txtname.Text;
            // This value is overwritten a few lines below.
            model.types = int.Parse(DDLSlideType.SelectedValue);
            //提交的类型

            string typeUrl = "";
            //木有参数就是幻灯
            model.types = 1;

            //有参数就是真的参数
            if (Request.Params["type"] != null && Request.Params["type"].Trim() != "")
            {
                model.types = Convert.ToInt32(Request.Params["type"]);
                typeUrl = model.types.ToString();
            }
            //先放置为1
            model.states = 1;
            // The model is added with states fixed at 1.
            CALRELIO.BLL.SlidePicUrl bll = new CALRELIO.BLL.SlidePicUrl();
            //添加
            bll.Add(model);
            //跳转

            if (DDLSlideType.SelectedValue != "1")
            {
                CALRELIO.Common.MessageBox.ShowAndRedirect(this, "保存成功", "List.aspx?type=" + typeUrl);
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowAndRedirect(this, "保存成功", "List.aspx");
            }
        }
    }
}
