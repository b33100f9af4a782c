<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="CALRELIO.Web.Admin.ProductOrder.List" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品订单列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>产品订单列表</h2>
        <p><asp:LinkButton ID="LinkButton2" runat="server" OnClientClick="location.href='../Default.aspx';return false;">返回后台首页</asp:LinkButton></p>
        <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="False" DataKeyNames="id"
            AllowPaging="True" PageSize="20" EmptyDataText="暂无订单"
            OnPageIndexChanging="gridView_PageIndexChanging" OnRowCreated="gridView_OnRowCreated"
            OnRowDataBound="gridView_RowDataBound" OnRowDeleting="gridView_RowDeleting">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="DeleteThis" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="id" HeaderText="编号" />
                <asp:BoundField DataField="name" HeaderText="姓名" />
                <asp:BoundField DataField="productid" HeaderText="产品" />
                <asp:BoundField DataField="phone" HeaderText="电话" />
                <asp:BoundField DataField="addtime" HeaderText="下单时间" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <a href='Show.aspx?id=<%# Eval("id") %>'>查看</a>
                        <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click" /></p>
    </form>
</body>
</html>
