<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="CALRELIO.Web.Admin._default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站后台</title>
</head>
<body>
    <h2>网站后台</h2>
    <ul>
        <li><a href="WebInfo_Up.aspx?id=1">网站信息</a></li>
        <li>菜单：<a href="Menu/List.aspx?id=1">主菜单</a> | <a href="Menu/Add.aspx">添加主菜单</a> | <a href="Menu/List.aspx?id=2">副菜单</a> | <a href="Menu/Add.aspx?id=2">添加副菜单</a></li>
        <li>文章：<a href="Articles/List.aspx">文章列表</a> | <a href="Articles/Add.aspx">添加文章</a> | <a href="Articles/Add.aspx?type=2">添加图片文章</a> | <a href="Articles/List_Dan.aspx">单页列表</a> | <a href="Articles/List_Duan.aspx">片段列表</a> | <a href="Articles/Add.aspx?type=4">添加片段</a></li>
        <li>友情链接：<a href="Links/List.aspx">链接列表</a> | <a href="Links/Add.aspx">添加链接</a></li>
        <li>幻灯片：<a href="Slide/List.aspx">幻灯片列表</a> | <a href="Slide/Add.aspx">添加幻灯片</a> | <a href="Slide/List.aspx?type=2">广告位列表</a> | <a href="Slide/Add.aspx?type=2">添加广告位</a></li>
        <li>留言：<a href="MessageBoard1/List.aspx">留言列表</a> | <a href="MessageBoard1/Add.aspx">添加留言</a></li>
        <li>产品：<a href="ProductList1/List.aspx">产品分类</a> | <a href="ProductList1/Add.aspx">添加分类</a> | <a href="ProductOrder1/List.aspx">产品订单</a></li>
        <li><a href="Users/List.aspx">会员列表</a></li>
        <li><a href="Static/Static.aspx">静态生成</a></li>
        <li><a href="PasswordChange.aspx">修改密码</a> | <a href="Logout.aspx">退出</a></li>
    </ul>
</body>
</html>
