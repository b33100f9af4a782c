<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="CALRELIO.Web.Admin.ProductList1.Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加产品分类</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>添加产品分类</h2>
        <p><a href="List.aspx">返回产品分类列表</a></p>
        <table>
            <tr><td>上级分类：</td><td><asp:DropDownList ID="DDLPro" runat="server" /></td></tr>
            <tr><td>分类名称：</td><td><asp:TextBox ID="TxtProName" runat="server" MaxLength="50" Width="300" /></td></tr>
            <tr><td>排　　序：</td><td><asp:TextBox ID="TxtOrders" runat="server" Text="0" Width="60" />（数字）</td></tr>
            <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
