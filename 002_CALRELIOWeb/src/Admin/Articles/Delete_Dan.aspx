<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Delete_Dan.aspx.cs" Inherits="CALRELIO.Web.Admin.Articles.Delete_Dan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>删除单页</title>
</head>
<body>
    <h2>删除单页</h2>
    <p>单页文章随栏目一起管理，请到 <a href="List_Dan.aspx">单页列表</a> 中选中后删除。</p>
</body>
</html>
