<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="CALRELIO.Web.Admin.ProductList.List" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品分类列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>产品分类列表</h2>
        <p><asp:LinkButton ID="LinkButton2" runat="server" OnClientClick="location.href='Add.aspx';return false;">添加分类</asp:LinkButton></p>
        <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="False" DataKeyNames="id"
            AllowPaging="True" PageSize="20" EmptyDataText="暂无分类"
            OnPageIndexChanging="gridView_PageIndexChanging" OnRowCreated="gridView_OnRowCreated"
            OnRowDataBound="gridView_RowDataBound" OnRowDeleting="gridView_RowDeleting">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="DeleteThis" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="id" HeaderText="编号" />
                <asp:BoundField DataField="name" HeaderText="分类名称" />
                <asp:BoundField DataField="fatherid" HeaderText="上级分类" />
                <asp:BoundField DataField="orders" HeaderText="排序" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <a href='Modify.aspx?id=<%# Eval("id") %>'>修改</a>
                        <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click" /></p>
    </form>
</body>
</html>
