<%@ WebHandler Language="C#" CodeBehind="order.ashx.cs" Class="CALRELIO.Web.Service.Order" %>
