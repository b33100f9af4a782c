<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="CALRELIO.Web.Admin.Menu.Modify" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改菜单</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>修改菜单</h2>
        <asp:Label ID="LblId" runat="server" style="display:none" />
        <asp:Label ID="LblGroup" runat="server" style="display:none" />
        <table>
            <tr>
                <td>父菜单：</td>
                <td><asp:DropDownList ID="DDLFatherID" runat="server" /></td>
            </tr>
            <tr>
                <td>菜单名称：</td>
                <td><asp:TextBox ID="TxtMenuName" runat="server" Width="300" MaxLength="50" /></td>
            </tr>
            <tr>
                <td>排序：</td>
                <td><asp:TextBox ID="TxtOrders" runat="server" Width="60" />（数字，越小越靠前）</td>
            </tr>
            <tr>
                <td>关键词：</td>
                <td><asp:TextBox ID="TxtKeywords" runat="server" Width="500" /></td>
            </tr>
            <tr>
                <td>描述：</td>
                <td><asp:TextBox ID="TxtDes" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td>
            </tr>
            <tr>
                <td>菜单类型：</td>
                <td><asp:DropDownList ID="DDLMenuType" runat="server">
                        <asp:ListItem Value="1" Text="文章列表型" />
                        <asp:ListItem Value="2" Text="图片列表型" />
                        <asp:ListItem Value="3" Text="单页文章型" />
                        <asp:ListItem Value="4" Text="跳转链接" />
                    </asp:DropDownList></td>
            </tr>
            <tr>
                <td>链接地址：</td>
                <td><asp:TextBox ID="TxtUrl" runat="server" Width="500" />（跳转链接型填写）</td>
            </tr>
            <tr>
                <td>列表模板：</td>
                <td><asp:TextBox ID="templatelist" runat="server" Width="300" /></td>
            </tr>
            <tr>
                <td>文章模板：</td>
                <td><asp:TextBox ID="templateart" runat="server" Width="300" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
