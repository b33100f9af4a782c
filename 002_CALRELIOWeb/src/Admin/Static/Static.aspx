<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Static.aspx.cs" Inherits="CALRELIO.Web.Admin.Static.Static" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>静态生成</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>静态生成</h2>
        <p><asp:Button ID="btn_staticAll" runat="server" Text="全部生成" OnClick="btn_staticAll_Click" /></p>
        <p><asp:Button ID="BtnStaticIndex" runat="server" Text="生成首页" OnClick="BtnStaticIndex_Click" /></p>
        <p>栏目：<asp:DropDownList ID="DDLMenu" runat="server" />
            <asp:Button ID="BtnStaticMenu" runat="server" Text="生成选定栏目列表" OnClick="BtnStaticMenu_Click" />
            <asp:Button ID="BtnStaticArtList" runat="server" Text="生成选定栏目的文章" OnClick="BtnStaticArtList_Click" /></p>
        <p><asp:Button ID="BtnMenuAll" runat="server" Text="生成全部栏目" OnClick="BtnMenuAll_Click" />
            <asp:Button ID="BtnArtAll" runat="server" Text="生成全部文章" OnClick="BtnArtAll_Click" /></p>
        <p><asp:Button ID="BtnStaMessageBoard" runat="server" Text="生成留言页" OnClick="BtnStaMessageBoard_Click" />
            <asp:Button ID="BtnProductOrder" runat="server" Text="生成订单页" OnClick="BtnProductOrder_Click" />
            <asp:Button ID="btnSearch" runat="server" Text="生成搜索页" OnClick="btnSearch_Click" /></p>
    </form>
</body>
</html>
