<%@ WebHandler Language="C#" CodeBehind="hot.ashx.cs" Class="CALRELIO.Web.Service.Hot" %>
