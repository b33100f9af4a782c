<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="CALRELIO.Web.Slide_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加幻灯片</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>添加幻灯片 / 广告位</h2>
        <p><a href="List.aspx">返回幻灯片列表</a> | <a href="List.aspx?type=2">返回广告位列表</a></p>
        <table>
            <tr><td>名　　称：</td><td><asp:TextBox ID="txtname" runat="server" MaxLength="50" Width="300" /></td></tr>
            <tr><td>图　　片：</td><td><asp:FileUpload ID="FUSlide" runat="server" />（不超过 1MB）</td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="TxtUrl" runat="server" Width="300" /></td></tr>
            <tr><td>排　　序：</td><td><asp:TextBox ID="TxtOrders" runat="server" Text="0" Width="60" />（数字，越小越靠前）</td></tr>
            <tr><td>类　　型：</td><td><asp:DropDownList ID="DDLSlideType" runat="server">
                    <asp:ListItem Value="1" Text="幻灯片" />
                    <asp:ListItem Value="2" Text="广告位" />
                </asp:DropDownList></td></tr>
            <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
