<%@ WebHandler Language="C#" CodeBehind="CheckCode.ashx.cs" Class="CALRELIO.Web.Admin.CheckCode" %>
