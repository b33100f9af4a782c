<%@ WebHandler Language="C#" CodeBehind="search.ashx.cs" Class="CALRELIO.Web.Service.Search" %>
