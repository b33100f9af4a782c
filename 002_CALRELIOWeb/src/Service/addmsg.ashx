<%@ WebHandler Language="C#" CodeBehind="addmsg.ashx.cs" Class="CALRELIO.Web.Service.AddMsg" %>
