<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="CALRELIO.Web.Admin.Links.Modify" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改友情链接</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>修改友情链接</h2>
        <p><a href="List.aspx">返回链接列表</a></p>
        <table>
            <tr><td>编　　号：</td><td><asp:Label ID="lblid" runat="server" />
                <asp:Label ID="lblpic" runat="server" style="display:none" />
                <asp:Label ID="lbltypes" runat="server" style="display:none" /></td></tr>
            <tr><td>链接名称：</td><td><asp:TextBox ID="TxtLinkName" runat="server" MaxLength="50" Width="300" /></td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="TxtLinkUrl" runat="server" Width="300" /></td></tr>
            <tr><td>排　　序：</td><td><asp:TextBox ID="TxtOrders" runat="server" Width="60" />（数字，越小越靠前）</td></tr>
            <tr><td>当前图片：</td><td><asp:Image ID="ImgLinks" runat="server" AlternateText="无图片" /></td></tr>
            <tr><td>更换图片：</td><td><asp:FileUpload ID="FUpic" runat="server" />（不选则保留当前图片，不超过 1MB）</td></tr>
            <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
