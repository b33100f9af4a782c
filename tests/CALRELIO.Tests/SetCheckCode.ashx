<%@ WebHandler Language="C#" Class="SetCheckCode" %>
// 只用于测试：放进测试自己那份网站拷贝，替看验证码图片的人把 code 写入 Session["CheckCode"]。产品中没有它。
using System.Web;
using System.Web.SessionState;

public class SetCheckCode : IHttpHandler, IRequiresSessionState
{
    public void ProcessRequest(HttpContext context)
    {
        context.Session["CheckCode"] = context.Request["code"];
    }

    public bool IsReusable
    {
        get { return false; }
    }
}
