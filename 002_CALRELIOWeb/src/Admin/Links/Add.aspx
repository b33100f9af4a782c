<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="CALRELIO.Web.Admin.Links.Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加友情链接</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>添加友情链接</h2>
        <p><a href="List.aspx">返回链接列表</a></p>
        <table>
            <tr><td>链接名称：</td><td><asp:TextBox ID="TxtLinkName" runat="server" MaxLength="50" Width="300" /></td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="TxtLinkUrl" runat="server" Width="300" /></td></tr>
            <tr><td>排　　序：</td><td><asp:TextBox ID="TxtOrders" runat="server" Text="0" Width="60" />（数字，越小越靠前）</td></tr>
            <tr><td>链接图片：</td><td><asp:FileUpload ID="FUpic" runat="server" />（可不选；选了图片即为图片链接，不超过 1MB）</td></tr>
            <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
