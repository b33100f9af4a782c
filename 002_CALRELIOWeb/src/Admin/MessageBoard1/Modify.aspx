<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="CALRELIO.Web.Admin.MessageBoard1.Modify" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改留言</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>修改留言</h2>
        <p><a href="List.aspx">返回留言列表</a></p>
        <table>
            <tr><td>编　　号：</td><td><asp:Label ID="lblid" runat="server" /></td></tr>
            <tr><td>姓　　名：</td><td><asp:TextBox ID="TxtName" runat="server" MaxLength="50" Width="300" /></td></tr>
            <tr><td>标　　题：</td><td><asp:TextBox ID="TxtTitle" runat="server" MaxLength="100" Width="300" /></td></tr>
            <tr><td>电子邮箱：</td><td><asp:TextBox ID="TxtEmail" runat="server" MaxLength="100" Width="300" /></td></tr>
            <tr><td>Q　　Q：</td><td><asp:TextBox ID="TxtQQ" runat="server" MaxLength="20" Width="300" /></td></tr>
            <tr><td>电　　话：</td><td><asp:TextBox ID="TxtPhone" runat="server" MaxLength="30" Width="300" /></td></tr>
            <tr><td>留言内容：</td><td><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
            <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
