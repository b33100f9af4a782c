<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="CALRELIO.Web.Error" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>出错了</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>抱歉，页面出错了。</h2>
        <p><a href="/">返回首页</a></p>
    </form>
</body>
</html>
