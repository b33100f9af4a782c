<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="CALRELIO.Web.Admin.Slide.Modify" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改幻灯片</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>修改幻灯片 / 广告位</h2>
        <p><a href="List.aspx">返回幻灯片列表</a> | <a href="List.aspx?type=2">返回广告位列表</a></p>
        <table>
            <tr><td>编　　号：</td><td><asp:Label ID="lblId" runat="server" />
                <asp:Label ID="lblSlideImg" runat="server" style="display:none" />
                <asp:Label ID="lbltype" runat="server" style="display:none" /></td></tr>
            <tr><td>名　　称：</td><td><asp:TextBox ID="txtname" runat="server" MaxLength="50" Width="300" /></td></tr>
            <tr><td>当前图片：</td><td><asp:Image ID="ImgSlide" runat="server" AlternateText="无图片" /></td></tr>
            <tr><td>更换图片：</td><td><asp:FileUpload ID="FUSlide" runat="server" />（不选则保留当前图片，不超过 1MB）</td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="TxtUrl" runat="server" Width="300" /></td></tr>
            <tr><td>排　　序：</td><td><asp:TextBox ID="TxtOrders" runat="server" Width="60" />（数字，越小越靠前）</td></tr>
            <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
