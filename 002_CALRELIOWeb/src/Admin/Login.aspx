<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CALRELIO.Web.Admin.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>后台登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>网站后台登录</h2>
        <p>用户名：<asp:TextBox ID="txtUsername" runat="server" MaxLength="30" /></p>
        <p>密　码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" MaxLength="30" /></p>
        <p>验证码：<asp:TextBox ID="CheckCode" runat="server" MaxLength="4" Width="60" />
            <img src="CheckCode.ashx" alt="验证码" title="看不清？点击换一张" onclick="this.src='CheckCode.ashx?'+new Date().getTime()" style="cursor:pointer;vertical-align:middle" /></p>
        <p><asp:ImageButton ID="btnLogin" runat="server" ImageUrl="images/login.gif" AlternateText="登录" OnClick="btnLogin_Click1" /></p>
        <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
