/*
 * Edits one menu entry. The first GET loads the entry named by the id query value into the form,
 * and Save builds a new model from the form and hands it to the business layer's Update. The id
 * and group travel between these two steps in label text, so the save reads them back from LblId
 * and LblGroup rather than from the query string. The parent list offers only entries of the same
 * group, and the user is sent back to that group's list after saving.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CALRELIO.Common;
namespace CALRELIO.Web.Admin.Menu
{
    public partial class Modify : System.Web.UI.Page
    {
        CALRELIO.BLL.Menu bll = new CALRELIO.BLL.Menu();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                // Without an id value the form stays empty; otherwise a value such as "12" becomes
                // 12 before the entry is loaded.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int Id = Convert.ToInt32(Request.Params["id"]);
                    dataBind(Id);
                }
            }
        }
        private void dataBind(int Id)
        {
            CALRELIO.Model.Menu info = bll.GetModel(Id);
            this.TxtDes.Text = info.descript;
            this.TxtKeywords.Text = info.keywords;
            this.TxtMenuName.Text = info.Name;
            this.TxtOrders.Text = info.Orders.ToString();
            this.TxtUrl.Text = info.url;
            this.templatelist.Text = info.templatelist;
            this.templateart.Text = info.templateart;
            this.DDLMenuType.SelectedValue = info.Types.ToString();
            // Type 3 entries keep their link field read-only on this page.
            if (info.Types == 3)//如果是栏目单页，则不能给栏目链接设置
            {
                this.TxtUrl.Enabled = false;
            }
            // Labels keep their text across the postback, which is how BtnSave gets back the id
            // and group.
            this.LblId.Text = Id.ToString();
            this.LblGroup.Text = info.Groups.ToString();

            #region 父栏目绑定
            // Lists entries whose parent id and group both equal this entry's group, sorted by the
            // orders column; for group 2 the filter reads FatherMenuId=2 and groups=2.
            DataSet ds = bll.GetList("FatherMenuId=" + info.Groups + "  and groups=" + info.Groups + "  order by orders asc");
            this.DDLFatherID.DataSource = ds;

            this.DDLFatherID.DataTextField = "Name";
            this.DDLFatherID.DataValueField = "id";
            this.DDLFatherID.DataBind();
            // The selection is set after DataBind so that the list already holds the item to
            // select.
            this.DDLFatherID.SelectedValue = info.FatherMenuId.ToString();

            #endregion
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            if (this.TxtMenuName.Text.Trim().Length == 0)
            {
                MessageBox.ShowSuccess(this, "菜单名称不能为空！");
                return;
            }
            string str_Orders = this.TxtOrders.Text.Trim();
            // The sort order falls back to 1 when it is empty or fails the number check: "" and
            // "abc" both give 1, while "5" stays 5.
            if (!string.IsNullOrEmpty(str_Orders))
            {
                if (!PageValidate.IsNumber(str_Orders))
                {
                    str_Orders = "1";
                }
            }
            else
            {
                str_Orders = "1";
            }

            CALRELIO.Model.Menu model = new CALRELIO.Model.Menu();
            // The id and group come from the labels filled on load, not from the query string.
            model.Id = int.Parse(this.LblId.Text);
            model.FatherMenuId = int.Parse(this.DDLFatherID.SelectedValue);
            model.Name = this.TxtMenuName.Text.Trim();
            model.Orders = int.Parse(str_Orders);
            model.keywords = TxtKeywords.Text.Trim();
            model.descript = TxtDes.Text.Trim();
            model.Types = int.Parse(this.DDLMenuType.SelectedValue);
            model.url = this.TxtUrl.Text;
            model.Groups = int.Parse(this.LblGroup.Text);
            // Every save sets states to 1, whatever value was stored before.
            model.states = 1;
            model.templateart = this.templateart.Text;
            model.templatelist = this.templatelist.Text;
            bll.Update(model);

            // Returns to the list for this entry's group, for example List.aspx?id=2.
            MessageBox.ShowAndRedirect(this, "保存成功", "List.aspx?id=" + this.LblGroup.Text);
        }
    }
}
