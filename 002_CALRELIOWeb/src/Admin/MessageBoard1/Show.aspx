<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Show.aspx.cs" Inherits="CALRELIO.Web.Admin.MessageBoard1.Show" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看留言</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>查看留言</h2>
        <p><a href="list.aspx">返回留言列表</a></p>
        <table>
            <tr><td>姓　　名：</td><td><asp:TextBox ID="TxtName" runat="server" MaxLength="50" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>标　　题：</td><td><asp:TextBox ID="TxtTitle" runat="server" MaxLength="100" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>电子邮箱：</td><td><asp:TextBox ID="TxtEmail" runat="server" MaxLength="100" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>Q　　Q：</td><td><asp:TextBox ID="TxtQQ" runat="server" MaxLength="20" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>电　　话：</td><td><asp:TextBox ID="TxtPhone" runat="server" MaxLength="30" Width="300" ReadOnly="true" /></td></tr>
            <tr><td>留言内容：</td><td><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" ReadOnly="true" /></td></tr>
            <tr><td>留言时间：</td><td><asp:TextBox ID="Txttime" runat="server" Width="300" ReadOnly="true" /></td></tr>
        </table>
    </form>
</body>
</html>
