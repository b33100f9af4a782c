<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="CALRELIO.Web.Admin.Menu.List" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>菜单列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>菜单列表</h2>
        <p>菜单组：<asp:Label ID="lblid" runat="server" />
            <asp:Label ID="lbladd" runat="server" />
            | <asp:LinkButton ID="LinkButton2" runat="server" OnClientClick="location.href='Add.aspx'+location.search;return false;">添加菜单</asp:LinkButton></p>
        <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="False" DataKeyNames="id"
            AllowPaging="True" PageSize="20" EmptyDataText="暂无菜单"
            OnPageIndexChanging="gridView_PageIndexChanging" OnRowCreated="gridView_OnRowCreated"
            OnRowDataBound="gridView_RowDataBound" OnRowDeleting="gridView_RowDeleting">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="DeleteThis" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Id" HeaderText="编号" />
                <asp:BoundField DataField="Name" HeaderText="名称" />
                <asp:BoundField DataField="FatherMenuId" HeaderText="父菜单" />
                <asp:BoundField DataField="Types" HeaderText="类型" />
                <asp:BoundField DataField="Orders" HeaderText="排序" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <a href='Modify.aspx?id=<%# Eval("Id") %>'>修改</a>
                        <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click" /></p>
    </form>
</body>
</html>
