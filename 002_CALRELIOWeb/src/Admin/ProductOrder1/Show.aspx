<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Show.aspx.cs" Inherits="CALRELIO.Web.Admin.ProductOrder1.Show" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看产品订单</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>查看产品订单</h2>
        <p><a href="list.aspx">返回订单列表</a></p>
        <table>
            <tr><td>产　　品：</td><td><asp:TextBox ID="TxtKeMu" runat="server" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>姓　　名：</td><td><asp:TextBox ID="TxtName" runat="server" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>电子邮箱：</td><td><asp:TextBox ID="TxtEmail" runat="server" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>Q　　Q：</td><td><asp:TextBox ID="TxtQQ" runat="server" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>电　　话：</td><td><asp:TextBox ID="TxtPhone" runat="server" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>地　　址：</td><td><asp:TextBox ID="TxtAddress" runat="server" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>备　　注：</td><td><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" ReadOnly="true" /></td></tr>
        </table>
    </form>
</body>
</html>
